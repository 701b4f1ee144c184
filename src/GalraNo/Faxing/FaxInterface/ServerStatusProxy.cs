using System;
using System.Net;
using System.Text;

namespace GalraNo.Faxing.FaxInterface
{
	/// <summary>
	/// The client of the fax service's status port on this machine: plain HTTP GET requests to
	/// http://localhost:PORT/NAME?key=value..., answered with plain text. A failed request throws
	/// (WebException; an error the service reports comes as HTTP 500 with its message).
	/// </summary>
	public class ServerStatusProxy
	{
		private readonly int m_httpPort;

		public ServerStatusProxy(int httpPort)
		{
			m_httpPort = httpPort;
		}

		/// <summary>
		/// "Connected" when every queue database is connected, else "Disconnected".
		/// </summary>
		public string GetDBConnectionStatus()
		{
			return Request("GetDBConnectionStatus");
		}

		/// <summary>
		/// One line per queue: folder, data source and state.
		/// </summary>
		public string GetDBConnectionStatusDetails()
		{
			return Request("GetDBConnectionStatusDetails");
		}

		public void DeleteFaxStatusRecord(string faxId)
		{
			Request("DeleteFaxStatusRecord", "faxId", faxId);
		}

		public void MoveFilesByName(string from, string to, string faxId)
		{
			Request("MoveFilesByName", "from", from, "to", to, "faxId", faxId);
		}

		/// <param name="args">names and values, alternately.</param>
		private string Request(string name, params string[] args)
		{
			StringBuilder url = new StringBuilder(string.Format("http://localhost:{0}/{1}", m_httpPort, name));
			for (int n = 0; n < args.Length; n += 2)
			{
				url.Append(n == 0 ? '?' : '&').Append(args[n]).Append('=').Append(Uri.EscapeDataString(args[n + 1] ?? string.Empty));
			}
			using (WebClient client = new WebClient())
			{
				client.Proxy = null; // the service is on this machine: never through a proxy
				client.Encoding = Encoding.UTF8;
				return client.DownloadString(url.ToString());
			}
		}
	}
}
