/*
 * Drives the main window without a database. Tests write status rows straight into the local XML
 * stores, show the window through UiHelper and call its handlers by name. They then check list
 * rows, status bar texts, menu checks and the log pane. Settings live in statics such as
 * ServerParams, so each test starts with FreshAppData and puts back what it changes. Waits on file
 * watchers pump messages until a private flag or the list changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalraNo.Faxing.FaxInterface;
using Xunit;

namespace GalraNo.Faxing.FaxSvcManager.Tests
{
	public class MainWindowTests
	{
		private static string Status(frmFaxSvcManager main, string panel)
		{
			return UiHelper.Get<StatusBarPanel>(main, panel).Text;
		}

		/// <summary>
		/// Appends rows {FaxID, ToName, StatusCode, age in days} to the status file. ModifiedTime
		/// is now minus that age, so "30" gives a row a month old.
		/// </summary>
		private static void WriteOutbound(params string[][] rows)
		{
			FaxStatusDB.Filename = WorkingFolders.FaxDbsFolder + "FaxStatusDB.xml";
			FaxStatusDB.Instance.LoadData();
			DataTable table = FaxStatusDB.Instance.GetDataSet().Tables[0];
			foreach (string[] row in rows)
			{
				DataRow added = table.Rows.Add();
				added["FaxID"] = row[0];
				added["ToName"] = row[1];
				added["StatusCode"] = row[2];
				added["ModifiedTime"] = DateTime.Now.AddDays(-int.Parse(row[3])).ToString();
				added["SentTime"] = DateTime.Now.ToString();
				added["FaxService"] = "Protus";
			}
			FaxStatusDB.Instance.SaveData();
		}

		[Fact]
		public void StartShowsSplashProgressThenTheMainWindow()
		{
			UiHelper.FreshAppData();
			using (frmSplash splash = new frmSplash())
			{
				// The splash holds the main window in a private field, so the progress handler is
				// attached before Show starts the startup work.
				frmFaxSvcManager main = UiHelper.Get<frmFaxSvcManager>(splash, "dlg");
				List<string> messages = new List<string>();
				main.ProgressUpdate += delegate (object sender, ProgressEventArg e) { messages.Add(e.Message); };
				splash.Show();
				// Startup runs while messages are pumped and is over once the main window is
				// visible and the splash hidden.
				UiHelper.PumpUntil(delegate { return main.Visible && !splash.Visible; });

				Assert.Contains("Initializing Working folders...", messages);
				// The splash label keeps the last progress message.
				Assert.Equal(UiHelper.Get<Label>(splash, "label1").Text, messages[messages.Count - 1]);
				Assert.Equal("0 pending, 0 failed, 0 sent", Status(main, "statusFaxCount"));
				Assert.StartsWith("GalraNo Faxing Service is stopped -- Protus (Manual startup)", Status(main, "statusSvcState"));
				main.Close();
			}
		}

		[Fact]
		public void ExitSavesTheWindowSettingsAndTheNextStartRestoresThem()
		{
			UiHelper.FreshAppData();
			frmFaxSvcManager main = UiHelper.ShowMain();
			// The menu item is passed as sender; the shared handler uses it to tell which view was
			// chosen.
			UiHelper.Call(main, "mnuViewItems_Click", UiHelper.Get<MenuItem>(main, "menuViewFailedItems"), EventArgs.Empty);
			UiHelper.Call(main, "mnuShowLog_Click", null, EventArgs.Empty);
			main.Size = new Size(640, 480);
			// Exit disposes the window and saves the view, the log pane state and the size, which
			// the next ShowMain reads back.
			UiHelper.Call(main, "menuExit_Click", null, EventArgs.Empty);
			Assert.True(main.IsDisposed);

			main = UiHelper.ShowMain();
			Assert.True(UiHelper.Get<MenuItem>(main, "menuViewFailedItems").Checked);
			Assert.False(UiHelper.Get<MenuItem>(main, "menuViewAllItems").Checked);
			Assert.True(UiHelper.Get<MenuItem>(main, "mnuShowLog").Checked);
			Assert.Equal(new Size(640, 480), main.Size);
			main.Close();
		}

		[Fact]
		public void OutboundListGroupsAgesFiltersSortsAndRefreshes()
		{
			UiHelper.FreshAppData();
			// Rows older than 7 days are aged out: F4 at 30 days is hidden, so three of the four
			// rows show.
			ServerParams.AgedData = 7;
			WriteOutbound(new[] { "F1", "Carol", "Sent", "0" }, new[] { "F2", "Alice", "Error", "1" },
				new[] { "F3", "Bob", "scheduled", "2" }, new[] { "F4", "Dave", "Sent", "30" });
			frmFaxSvcManager main = UiHelper.ShowMain();
			ListView list = UiHelper.Get<ListView>(main, "lvwFaxStatus");

			Assert.Equal(3, list.Items.Count);
			Assert.Equal("1 pending, 1 failed, 1 sent", Status(main, "statusFaxCount"));
			Dictionary<string, ListViewItem> items = new Dictionary<string, ListViewItem>();
			foreach (ListViewItem item in list.Items) items[item.Tag.ToString()] = item;
			// Sent rows are blue with image 1, failed rows red and pending rows image 0. Column 8
			// holds the grouped status: Error becomes Failed and scheduled becomes Pending.
			Assert.Equal(Color.Blue, items["F1"].ForeColor);
			Assert.Equal(1, items["F1"].ImageIndex);
			Assert.Equal(Color.Red, items["F2"].ForeColor);
			Assert.Equal("Failed", items["F2"].SubItems[8].Text);
			Assert.Equal("Pending", items["F3"].SubItems[8].Text);
			Assert.Equal(0, items["F3"].ImageIndex);
			items["F1"].Checked = true;
			items["F2"].Selected = true;
			// Refresh rebuilds the list but keeps checks and selection by fax id.
			UiHelper.Call(main, "menuViewRefresh_Click", null, EventArgs.Empty);
			Assert.Equal("F1", Assert.Single(list.CheckedItems.Cast<ListViewItem>()).Tag);
			Assert.Equal("F2", Assert.Single(list.SelectedItems.Cast<ListViewItem>()).Tag);

			// The context menu item and the main menu item stay in step, so choosing Sent from the
			// context menu checks menuViewSentItems.
			UiHelper.Call(main, "mnuViewItems_Click", UiHelper.Get<MenuItem>(main, "ctxMenuItemSentItems"), EventArgs.Empty);
			Assert.True(UiHelper.Get<MenuItem>(main, "menuViewSentItems").Checked);
			Assert.Single(list.Items);
			Assert.Equal("0 pending, 0 failed, 1 sent", Status(main, "statusFaxCount"));
			// The status text joins the display style and the item filter, here View all and Sent.
			UiHelper.Call(main, "menuDisplayStyle_Click", UiHelper.Get<MenuItem>(main, "menuViewAll"), EventArgs.Empty);
			Assert.Equal("View all Sent", Status(main, "statusDisplayStyle"));
			UiHelper.Call(main, "mnuViewItems_Click", UiHelper.Get<MenuItem>(main, "menuViewAllItems"), EventArgs.Empty);

			// Column 2 holds the recipient: the first click sorts ascending with Alice first, the
			// second descending with Carol first.
			UiHelper.Call(main, "lvwFaxStatus_ColumnClick", list, new ColumnClickEventArgs(2));
			Assert.Equal("Alice", list.Items[0].SubItems[2].Text);
			UiHelper.Call(main, "lvwFaxStatus_ColumnClick", list, new ColumnClickEventArgs(2));
			Assert.Equal("Carol", list.Items[0].SubItems[2].Text);

			// Last 100 refreshes on its own once the file changes.
			UiHelper.Call(main, "menuDisplayStyle_Click", UiHelper.Get<MenuItem>(main, "menuLast100"), EventArgs.Empty);
			// Clears the flag, then waits until the file watcher sets it after the write.
			UiHelper.Set(main, "m_bStatusChanged", false);
			WriteOutbound(new[] { "F5", "Erin", "Cancelled", "0" });
			UiHelper.PumpUntil(delegate { return UiHelper.Get<bool>(main, "m_bStatusChanged"); });
			// A last update of MinValue makes the window treat a refresh as due at once.
			UiHelper.Set(main, "m_lastViewUpdate", DateTime.MinValue);
			UiHelper.PumpUntil(delegate { return list.Items.Count == 4; });
			// Cancelled counts as failed, so F2 and F5 give 2 failed; F4 stays aged out, leaving
			// four rows.
			Assert.Equal("1 pending, 2 failed, 1 sent", Status(main, "statusFaxCount"));
			main.Close();
		}

		[Fact]
		public void InboundListShowsReceivedFaxesWhenInboundFaxingIsOn()
		{
			UiHelper.FreshAppData();
			ServerParams.InboundFaxingEnabled = true;
			try
			{
				InboundFaxDB.Filename = WorkingFolders.FaxDbsFolder + "InboundFaxDB.xml";
				InboundFaxDB.Instance.LoadData();
				DataTable table = InboundFaxDB.Instance.GetDataSet().Tables[0];
				// Values are added in column order; I2 is newer and failed.
				table.Rows.Add("I1", DateTime.Now.AddHours(-2), DBNull.Value, "P1", 1, "5551111", "Received", "I1.tif", "first");
				table.Rows.Add("I2", DateTime.Now, DBNull.Value, "P2", 2, "5552222", "Failed", "I2.tif", "second");
				InboundFaxDB.Instance.SaveData();

				frmFaxSvcManager main = UiHelper.ShowMain();
				ListView inbound = UiHelper.Get<ListView>(main, "lvwInboundFax");
				Assert.Equal(2, inbound.Items.Count);
				// Newest first, and the failed fax is shown red.
				Assert.Equal("I2", inbound.Items[0].Tag);
				Assert.Equal(Color.Red, inbound.Items[0].ForeColor);
				Assert.Equal("0 pending, 0 failed, 0 sent, 2 received", Status(main, "statusFaxCount"));
				Assert.True(UiHelper.Get<MenuItem>(main, "mnuShowInbound").Enabled);

				// After a change of working folders the list and its watcher follow the new folder's file.
				WorkingFolders.AppDataFolder = WorkingFolders.AppDataFolder + "Moved";
				WorkingFolders.SaveFile();
				string moved = "<InboundFaxDB><InboundFax><FaxID>I3</FaxID><ReceivedDateTime>2026-12-13T10:00:00</ReceivedDateTime>"
					+ "<PortNumber>3</PortNumber><Status>Received</Status></InboundFax></InboundFaxDB>";
				File.WriteAllText(WorkingFolders.FaxDbsFolder + "InboundFaxDB.xml", moved);
				UiHelper.Call(main, "menuViewRefresh_Click", null, EventArgs.Empty);
				Assert.Equal("I3", Assert.Single(inbound.Items.Cast<ListViewItem>()).Tag);
				// The watcher must now fire for the file in the new location.
				UiHelper.Set(main, "m_bStatusChanged", false);
				File.WriteAllText(WorkingFolders.FaxDbsFolder + "InboundFaxDB.xml", moved.Replace("I3", "I4"));
				UiHelper.PumpUntil(delegate { return UiHelper.Get<bool>(main, "m_bStatusChanged"); });

				SplitContainer split = UiHelper.Get<SplitContainer>(main, "spcMainForm");
				bool collapsed = split.Panel1Collapsed;
				UiHelper.Call(main, "mnuShowOutbound_Click", null, EventArgs.Empty);
				// Show outbound toggles whether the outbound pane is collapsed.
				Assert.NotEqual(collapsed, split.Panel1Collapsed);
				main.Close();
			}
			finally
			{
				ServerParams.InboundFaxingEnabled = false;
			}
		}

		[Fact]
		public void LogPaneShowsTheLogFilteredByLevel()
		{
			UiHelper.FreshAppData();
			// One entry each at error, key event and debug level; the default level must show the
			// first two only.
			Logger.Error(System.Reflection.MethodBase.GetCurrentMethod(), "disk {0} full", "D");
			Logger.Key(System.Reflection.MethodBase.GetCurrentMethod(), "fax sent");
			NgDiags.Debug(System.Reflection.MethodBase.GetCurrentMethod(), "polling");
			frmFaxSvcManager main = UiHelper.ShowMain();
			RichTextBox log = UiHelper.Get<RichTextBox>(main, "textStatus");
			// The log pane stays hidden until the toolbar button shows it.
			Assert.False(log.Visible);

			UiHelper.Call(main, "toolBar1_ButtonClick", null, new ToolBarButtonClickEventArgs(UiHelper.Get<ToolBarButton>(main, "tbbShowSvcInfo")));
			Assert.True(log.Visible);
			Assert.Contains("disk D full", log.Text);
			Assert.Contains("fax sent", log.Text);
			Assert.DoesNotContain("polling", log.Text);
			// Method names appear only when code display is turned on.
			Assert.DoesNotContain("LogPaneShowsTheLogFilteredByLevel", log.Text);

			UiHelper.Call(main, "menuLogLevelDebug_Click", null, EventArgs.Empty);
			// Debug level adds the polling entry, and code display adds the method as
			// Class.Method.
			UiHelper.Call(main, "menuLogCode_Click", null, EventArgs.Empty);
			Assert.Contains("polling", log.Text);
			Assert.Contains("MainWindowTests.LogPaneShowsTheLogFilteredByLevel", log.Text);
			// Errors only drops the key event and is stored in ServerParams.LogLevel, which the
			// test resets to KeyEvents.
			UiHelper.Call(main, "menuLogLevelErrorsOnly_Click", null, EventArgs.Empty);
			Assert.DoesNotContain("fax sent", log.Text);
			Assert.Equal(LogLevel.ErrorsOnly, ServerParams.LogLevel);
			ServerParams.LogLevel = LogLevel.KeyEvents;
			main.Close();
		}
	}
}
