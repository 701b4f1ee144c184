// Stand-in for the GalraNo Faxing Service, the fax server's host program (a Windows service) that
// sends and receives the faxes. That program is not part of this repository, so this small
// ServiceBase program takes its place for the manager: FaxSvcControl starts it under
// mono-service (on Windows it would be an installed service), and it answers the requests of
// ServerStatusProxy on http://localhost:ServerParams.HttpPort/ with the program's own classes:
//   GET /GetDBConnectionStatus         "Connected" when every working-folder queue's database
//                                      is connected, else "Disconnected"
//   GET /GetDBConnectionStatusDetails  one line per queue: folder, DSN and state
//   GET /DeleteFaxStatusRecord?faxId=  deletes the fax's FaxStatusDB record ("Deleted" or
//                                      "Not found")
//   GET /MoveFilesByName?from=&to=&faxId=  FaxUtils.MoveFilesByName(from, to, faxId, false)
// Answers are plain text; a failure is HTTP 500 with its message, an unknown request HTTP 404.
// It sends no faxes. It reads ServerParams.xml and WorkingFolders.xml from its own folder: the
// same files as the manager's, since it is built beside GalraNo.Faxing.FaxSvcManager.exe.
//
// Usage: mono-service -l:LOCKFILE -d:DIR GalraNo.Faxing.FaxService.exe   (stop: kill -TERM PID)
using System;
using System.Collections.Specialized;
using System.Data;
using System.Net;
using System.Reflection;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using GalraNo.Faxing.FaxInterface;

namespace GalraNo.Faxing.FaxService
{
	public class FaxService : ServiceBase
	{
		private HttpListener m_listener;

		public FaxService()
		{
			ServiceName = FaxSvcControl.ServiceName;
		}

		public static void Main()
		{
			ServiceBase.Run(new FaxService());
		}

		protected override void OnStart(string[] args)
		{
			ServerParams.Initialize(false);
			WorkingFolders.Initialize(false);
			m_listener = new HttpListener();
			m_listener.Prefixes.Add(string.Format("http://localhost:{0}/", ServerParams.HttpPort));
			m_listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
			Logger.Key(MethodBase.GetCurrentMethod(), "{0} started on port {1}", ServiceName, ServerParams.HttpPort);
		}

		protected override void OnStop()
		{
			m_listener.Close();
			Logger.Key(MethodBase.GetCurrentMethod(), "{0} stopped", ServiceName);
		}

		private void Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = m_listener.GetContext();
				}
				catch (Exception)
				{
					return; // the listener was closed
				}
				int code = 200;
				string text;
				try
				{
					text = Answer(context.Request.Url.AbsolutePath.Trim('/'), context.Request.QueryString);
					if (text == null)
					{
						code = 404;
						text = "Unknown request";
					}
				}
				catch (Exception ex)
				{
					FaxErrors.PublishException(ex, MethodBase.GetCurrentMethod());
					code = 500;
					text = ex.Message;
				}
				try
				{
					byte[] body = Encoding.UTF8.GetBytes(text);
					context.Response.StatusCode = code;
					context.Response.ContentType = "text/plain; charset=utf-8";
					context.Response.ContentLength64 = body.Length;
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
				}
				catch (Exception)
				{
					// the client went away
				}
			}
		}

		private static string Answer(string name, NameValueCollection query)
		{
			switch (name)
			{
				case "GetDBConnectionStatus":
				case "GetDBConnectionStatusDetails":
					bool all = true;
					StringBuilder details = new StringBuilder();
					foreach (FaxQueue queue in WorkingFolders.FaxQueues)
					{
						queue.CheckDatabaseConnection();
						bool connected = queue.IsDBConnected;
						all &= connected;
						details.AppendFormat("{0} ({1}): {2}\n", queue.FolderPath, queue.DataSource,
							connected ? "Connected" : "Disconnected");
					}
					if (name == "GetDBConnectionStatus")
					{
						return all ? "Connected" : "Disconnected";
					}
					return details.Length == 0 ? "No fax queues" : details.ToString().TrimEnd('\n');
				case "DeleteFaxStatusRecord":
					FaxStatusDB.Instance.LoadData();
					DataRow row = FaxStatusDB.Instance.GetRow(query["faxId"]);
					if (row == null)
					{
						return "Not found";
					}
					row.Delete();
					FaxStatusDB.Instance.SaveData();
					return "Deleted";
				case "MoveFilesByName":
					FaxUtils.MoveFilesByName(query["from"], query["to"], query["faxId"], false);
					return "Moved";
				default:
					return null;
			}
		}
	}
}
