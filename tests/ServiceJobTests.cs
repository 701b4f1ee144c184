/*
 * Runs the manager's service-dependent actions against a real fax service: starting and stopping
 * it from the toolbar, restarting an automatically started service after the working-folders
 * dialog, removing faxes through the service, and clearing modem counts. Each test runs inside
 * WithService, which requires a stopped service and sets up a fresh data folder and a free status
 * port saved to ServerParams.xml. When the test ends, WithService stops the service and restores
 * the port and the file. The tests reach private fields and handlers through UiHelper and share
 * static settings and status singletons, so the assembly turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using GalraNo.Faxing.FaxInterface;
using Microsoft.Win32;
using Xunit;

namespace GalraNo.Faxing.FaxSvcManager.Tests
{
	// The jobs that need the fax service (stubs/FaxService under mono-service): service control
	// from the main window, Remove Fax through the service, and the modem status window.
	public class ServiceJobTests
	{
		/// <summary>
		/// This path is relative to HKLM and is used with Registry.LocalMachine; StartKey is the
		/// form with the root name, which Registry.GetValue and SetValue need.
		/// </summary>
		private const string ServiceKey = @"SYSTEM\CurrentControlSet\Services\" + FaxSvcControl.ServiceName;
		private const string StartKey = @"HKEY_LOCAL_MACHINE\" + ServiceKey;

		// A fresh application data folder and a free status port; afterwards the service is
		// stopped and the port and ServerParams.xml are restored.
		private static void WithService(Action<string> body)
		{
			FaxSvcControl fsc = new FaxSvcControl();
			// If this fails, the try has not begun, so a service this test did not start is not
			// stopped.
			Assert.True(fsc.IsStopped, "the fax service is already running; stop it before this test");
			string data = UiHelper.FreshAppData();
			ServerParams.Initialize(false);
			int savedPort = ServerParams.HttpPort;
			string settings = Path.Combine(AppParams.AppDir, "ServerParams.xml");
			// Null means no settings file existed, so the finally deletes the file instead of
			// rewriting it.
			byte[] savedSettings = File.Exists(settings) ? File.ReadAllBytes(settings) : null;
			// The free port is written to the file as well as set in memory; the finally restores
			// both.
			ServerParams.HttpPort = FreePort();
			ServerParams.SaveFile();
			try
			{
				body(data);
			}
			finally
			{
				// Stops the service whether the body started it or the window started it on load.
				fsc.StopSvc();
				ServerParams.HttpPort = savedPort;
				if (savedSettings != null) File.WriteAllBytes(settings, savedSettings); else File.Delete(settings);
			}
		}

		internal static int FreePort()
		{
			// Port 0 lets the OS pick an unused loopback port; stopping the listener releases it
			// for the test to use.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		private static string SvcState(frmFaxSvcManager main)
		{
			return UiHelper.Get<StatusBarPanel>(main, "statusSvcState").Text;
		}

		private static int ServicePid()
		{
			int pid;
			// Returns 0 when the lock file is missing or its trimmed text is not an integer; for
			// example, " 1234\n" gives 1234.
			return File.Exists(FaxSvcControl.LockFile) && int.TryParse(File.ReadAllText(FaxSvcControl.LockFile).Trim(), out pid) ? pid : 0;
		}

		[Fact]
		public void ToolbarStartsAndStopsTheService()
		{
			WithService(delegate
			{
				frmFaxSvcManager main = UiHelper.ShowMain();
				try
				{
					ToolBarButton button = UiHelper.Get<ToolBarButton>(main, "tbbSvcControl");
					Assert.StartsWith("GalraNo Faxing Service is stopped -- Protus (Manual startup)", SvcState(main));
					// The first click starts the stopped service; the button then reads Stop
					// Service and the status bar adds the DB status.
					UiHelper.Call(main, "toolBar1_ButtonClick", null, new ToolBarButtonClickEventArgs(button));
					Assert.True(new FaxSvcControl().IsRunning);
					Assert.Equal("GalraNo Faxing Service is running -- Protus (Manual startup) -- DB Status: Connected", SvcState(main));
					Assert.Equal("Stop Service", button.Text);

					UiHelper.Call(main, "toolBar1_ButtonClick", null, new ToolBarButtonClickEventArgs(button));
					Assert.True(new FaxSvcControl().IsStopped);
					Assert.StartsWith("GalraNo Faxing Service is stopped -- Protus (Manual startup)", SvcState(main));
					Assert.Equal("Start Service", button.Text);
				}
				finally
				{
					main.Close();
				}
			});
		}

		[Fact]
		public void AutomaticServiceStartsWithTheWindowAndRestartsAfterWorkingFolders()
		{
			// Records whether the key and its Start value existed, so the finally can either
			// rewrite the old value, delete only the value, or delete the key that SetValue
			// created.
			bool keyExisted = Registry.LocalMachine.OpenSubKey(ServiceKey) != null;
			object savedStart = Registry.GetValue(StartKey, "Start", null);
			// Start = 2 makes the status bar read Automatic startup, and the window starts the
			// service when it opens.
			Registry.SetValue(StartKey, "Start", 2, RegistryValueKind.DWord);
			try
			{
				WithService(delegate
				{
					frmFaxSvcManager main = UiHelper.ShowMain();
					try
					{
						Assert.StartsWith("GalraNo Faxing Service is running -- Protus (Automatic startup) -- DB Status: ", SvcState(main));
						// A restart shows up later as a different nonzero PID in the lock file.
						int pid = ServicePid();
						Assert.NotEqual(0, pid);

						// OK is enabled by an edit in the dialog; the test stands in for that edit.
						UiHelper.OnModal(delegate (Form form)
						{
							// Returning false leaves other forms to be offered again on later
							// ticks.
							if (!(form is FrmWorkingFolders)) return false;
							Button ok = UiHelper.Control<Button>(form, "btnOK");
							ok.Enabled = true;
							ok.PerformClick();
							return true;
						}, delegate { UiHelper.Call(main, "menuCfgWorkingFolderProps_Click", null, EventArgs.Empty); });

						// Polls for up to 30 s until a new process has written the lock file and
						// the service reports running.
						UiHelper.PumpUntil(delegate { int now = ServicePid(); return now != 0 && now != pid && new FaxSvcControl().IsRunning; });
						Assert.StartsWith("GalraNo Faxing Service is running -- Protus (Automatic startup)", SvcState(main));
					}
					finally
					{
						main.Close();
					}
				});
			}
			finally
			{
				if (savedStart != null) Registry.SetValue(StartKey, "Start", savedStart, RegistryValueKind.DWord);
				else if (keyExisted) using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ServiceKey, true)) key.DeleteValue("Start", false);
				else Registry.LocalMachine.DeleteSubKey(ServiceKey, false);
			}
		}

		[Fact]
		public void RemoveFaxDeletesTheRecordAndArchivesTheFilesThroughTheService()
		{
			WithService(delegate (string data)
			{
				// F2 is in queue Q1 (its files in Q1\Sent, its fax_result row Sent); F1 is in no queue.
				string id = "SVT" + Guid.NewGuid().ToString("N").Substring(0, 12);
				// The random suffix keeps these IDs unique across runs. F9 stays in the status
				// file throughout; it shows whether the file was rewritten by the manager.
				string f1 = id + "A", f2 = id + "B", f9 = id + "C";
				FaxQueue queue = new FaxQueue(data + "Q1", "FaxQueueDB", "faxuser", "faxpass");
				WorkingFolders.ResetFaxQueues(1);
				WorkingFolders.SetFaxQueue(0, queue);
				WorkingFolders.SaveFile();
				Directory.CreateDirectory(Path.Combine(data, "Q1", "Sent"));
				File.WriteAllText(Path.Combine(data, "Q1", "Sent", f2 + ".FMI"), "DocType=Letter\n");
				File.WriteAllText(Path.Combine(data, "Q1", "Sent", f2 + ".tif"), "image");
				OdbcConnection db = DatabaseTests.Db();
				DatabaseTests.Sql(db, "INSERT INTO fax_result (fax_result_id, fax_status) VALUES (?, 'Sent')", f2);

				FaxStatusDB.Filename = WorkingFolders.FaxDbsFolder + "FaxStatusDB.xml";
				FaxStatusDB.Instance.LoadData();
				DataTable table = FaxStatusDB.Instance.GetDataSet().Tables[0];
				foreach (string fax in new[] { f1, f2, f9 })
				{
					DataRow row = table.Rows.Add();
					row["FaxID"] = fax;
					// F1 gets the status Error, while F2 and F9 get Sent.
					row["StatusCode"] = fax == f1 ? "Error" : "Sent";
					row["ModifiedTime"] = row["SentTime"] = DateTime.Now.ToString();
				}
				FaxStatusDB.Instance.SaveData();
				try
				{
					// The service is started before the window opens, so Remove Fax goes through
					// it.
					Assert.True(new FaxSvcControl().StartSvc());
					frmFaxSvcManager main = UiHelper.ShowMain();
					try
					{
						ListView list = UiHelper.Get<ListView>(main, "lvwFaxStatus");
						foreach (string fax in new[] { f1, f2 })
						{
							// The manager's own copy drops F9 unsaved: a delete by the manager would save
							// that copy and lose F9 from the file, a delete by the service keeps it.
							FaxStatusDB.Instance.GetRow(f9).Delete();
							// Selects exactly one item, the one whose Tag equals the fax ID.
							foreach (ListViewItem item in list.Items) item.Selected = (string)item.Tag == fax;
							// A null answer clicks the first button of each box; each removal must
							// show exactly one box, with the success text.
							List<string> shown = UiHelper.AnswerMessageBoxes(null, delegate { UiHelper.Call(main, "menuRemoveFax_Click", null, EventArgs.Empty); });
							Assert.Equal(new[] { "Fax removed successfully" }, shown);
						}
						// Reloads from the file to see what the service saved, not the manager's
						// in-memory copy.
						FaxStatusDB.Instance.LoadData();
						Assert.Null(FaxStatusDB.Instance.GetRow(f1));
						Assert.Null(FaxStatusDB.Instance.GetRow(f2));
						Assert.NotNull(FaxStatusDB.Instance.GetRow(f9));
						Assert.Single(list.Items);

						// F2's files move from Q1\Sent to a dated Archive folder under Q1, leaving
						// Sent empty.
						string archive = Path.Combine(data, "Q1", "Archive", DateTime.Now.ToString("yyyy-MM-dd"), "Sent");
						Assert.True(File.Exists(Path.Combine(archive, f2 + ".FMI")));
						Assert.True(File.Exists(Path.Combine(archive, f2 + ".tif")));
						Assert.Empty(Directory.GetFiles(Path.Combine(data, "Q1", "Sent")));
					}
					finally
					{
						main.Close();
					}
				}
				finally
				{
					// The DELETE matches nothing if the row is already gone.
					DatabaseTests.Sql(db, "DELETE FROM fax_result WHERE fax_result_id = ?", f2);
					db.Dispose();
					queue.DBClient.Dispose();
				}
			});
		}

		[Fact]
		public void ModemStatusClearCountsOnlyWhileStoppedAndKeepsItsSize()
		{
			WithService(delegate
			{
				ModemStatusDB.Filename = WorkingFolders.FaxDbsFolder + "ModemStatusDB.xml";
				ModemStatusDB.Instance.LoadData();
				// The counts are nonzero (4, 2, 3) so that the clear has something to reset.
				ModemStatusDB.Instance.UpdateAndSave(new ModemStatus { PortNumber = 1, StatusDescription = "Idle", SentFaxCount = 4, FailedFaxCount = 2, ReceivedFaxCount = 3 });
				FaxSvcControl fsc = new FaxSvcControl();
				Assert.True(fsc.StartSvc());

				frmModemStatus status = new frmModemStatus();
				status.Show();
				UiHelper.Pump(200);
				Button clear = UiHelper.Control<Button>(status, "cmdClearCounts");
				Assert.False(clear.Enabled);
				// Clear stays disabled while the service runs; cell [0, 2] shows the sent count of
				// 4 read from the file.
				Assert.Equal(4, UiHelper.Get<DataGrid>(status, "grdModems")[0, 2]);
				Assert.True(fsc.StopSvc());
				// Waits until the window notices the stop and enables the button.
				UiHelper.PumpUntil(delegate { return clear.Enabled; });

				clear.PerformClick();
				ModemStatusDB.Instance.LoadData();
				ModemStatus modem = ModemStatusDB.Instance.GetModemStatus(1);
				Assert.Equal(new[] { 0, 0, 0 }, new[] { modem.SentFaxCount, modem.FailedFaxCount, modem.ReceivedFaxCount });
				// The clear zeroes only the three counts and keeps the status description.
				Assert.Equal("Idle", modem.StatusDescription);

				// The bounds are set before closing; a new window opened with the same rectangle
				// shows that size and position are saved and restored.
				status.Bounds = new Rectangle(60, 70, 520, 360);
				status.Close();
				status = new frmModemStatus();
				status.Show();
				UiHelper.Pump(200);
				Assert.Equal(new Rectangle(60, 70, 520, 360), status.Bounds);
				status.Close();
			});
		}
	}
}
