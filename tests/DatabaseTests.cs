/*
 * Drives the manager's windows and dialogs against a live ODBC queue database. Each test opens its
 * own connection and seeds a fresh app data folder with one queue folder. It adds matching rows to
 * the local status file and the fax_result table, then calls form handlers by name and checks
 * message box texts, list rows, files on disk and database values. Setup runs before the main
 * window is shown, so the saved queue list and status rows are on disk when it starts. Fax ids
 * begin with a random tag, so Done, run from each finally, deletes only the rows that test
 * inserted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalraNo.Faxing.FaxInterface;
using Xunit;

namespace GalraNo.Faxing.FaxSvcManager.Tests
{
	// The jobs that use the queue database: the PostgreSQL that src/Database/setup-postgres.sh sets
	// up as ODBC system DSN FaxQueueDB (login faxuser, password faxpass).
	public class DatabaseTests
	{
		/// <summary>
		/// One fixed timestamp, noon yesterday, for every seeded status row; the remove test
		/// rebuilds the archive date folder from it as yyyy-MM-dd, so the row time and the expected
		/// path agree.
		/// </summary>
		private static readonly DateTime Modified = DateTime.Today.AddDays(-1).AddHours(12);

		/// <summary>
		/// Opens a new connection through the system DSN with the queue login. The caller owns it
		/// and must dispose it, which the tests do with using or through Done.
		/// </summary>
		internal static OdbcConnection Db()
		{
			OdbcConnection db = new OdbcConnection("DSN=FaxQueueDB;UID=faxuser;PWD=faxpass");
			db.Open();
			return db;
		}

		// Runs the SQL with the values in the place of its ? marks; returns the first column of its first row.
		internal static object Sql(OdbcConnection db, string sql, params object[] values)
		{
			using (OdbcCommand command = new OdbcCommand(sql, db))
			{
				// ODBC binds parameters by position, so the unnamed parameters are added in the
				// order of the ? marks.
				foreach (object value in values) command.Parameters.Add(new OdbcParameter(null, value));
				// Also used for UPDATE, INSERT and DELETE, whose scalar result the callers ignore.
				return command.ExecuteScalar();
			}
		}

		// A tag that starts this test's fax ids, so its fax_result rows are its own.
		private static string Tag()
		{
			// A T plus the first eight hex digits of a new GUID, e.g. T1a2b3c4d. Done deletes with
			// LIKE tag%, so suffixed ids such as tag + "P" are removed too.
			return "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		/// <summary>
		/// A fresh app data folder with the one queue folder Q; each fax {id, subfolder, StatusCode,
		/// fax_status} gets its .FMI and .tif in that subfolder of Q, a FaxStatusDB row and a
		/// fax_result row.
		/// </summary>
		private static FaxQueue Setup(OdbcConnection db, params string[][] faxes)
		{
			// FreshAppData's path is joined by plain concatenation here, so it must end with a
			// separator.
			string folder = UiHelper.FreshAppData() + "Q";
			Directory.CreateDirectory(folder);
			// The queue uses the same DSN and login as Db, so the window and the test read the
			// same fax_result rows.
			FaxQueue queue = new FaxQueue(folder, "FaxQueueDB", "faxuser", "faxpass");
			// Replaces the saved queue list with just this queue and writes it, so the window
			// shown afterwards loads only Q.
			WorkingFolders.ResetFaxQueues(1);
			WorkingFolders.SetFaxQueue(0, queue);
			WorkingFolders.SaveFile();
			// The file name is set before LoadData, so the singleton reads this app data folder's
			// status file.
			FaxStatusDB.Filename = WorkingFolders.FaxDbsFolder + "FaxStatusDB.xml";
			FaxStatusDB.Instance.LoadData();
			DataTable table = FaxStatusDB.Instance.GetDataSet().Tables[0];
			foreach (string[] fax in faxes)
			{
				// An empty subfolder (the pending case) makes Path.Combine return Q itself, so
				// pending faxes sit directly in the queue folder.
				Directory.CreateDirectory(Path.Combine(folder, fax[1]));
				File.WriteAllText(Path.Combine(Path.Combine(folder, fax[1]), fax[0] + ".FMI"), "DocType=Letter\n");
				File.WriteAllText(Path.Combine(Path.Combine(folder, fax[1]), fax[0] + ".tif"), "image");
				DataRow row = table.Rows.Add();
				row["FaxID"] = fax[0];
				row["JobID"] = "J-" + fax[0];
				row["ToName"] = "Alice";
				row["FromName"] = "Zed";
				// StatusCode (fax[2]) is the file-side state, while fax_status (fax[3]) below is
				// the database-side state; each test sets both.
				row["StatusCode"] = fax[2];
				row["StatusInfo"] = "Info " + fax[2];
				row["ModifiedTime"] = Modified.ToString();
				row["SentTime"] = Modified.ToString();
				row["FaxService"] = "Protus";
				row["QueueFolder"] = folder;
				Sql(db, "INSERT INTO fax_result (fax_result_id, to_name, to_fax, doc_type, doc_id, person_id, fax_status) "
					+ "VALUES (?, 'Alice', '5551234', 'Letter', 'D7', 'P9', ?)", fax[0], fax[3]);
			}
			// Saved once, after all rows are added and before any window reads the file.
			FaxStatusDB.Instance.SaveData();
			return queue;
		}

		/// <summary>
		/// Closes the main window if it was shown, deletes fax_result rows whose id starts with the
		/// tag, then disposes the connection. Tests that seed no faxes pass "-"; its pattern
		/// matches no id Tag makes, since those start with T.
		/// </summary>
		private static void Done(OdbcConnection db, Form main, string tag)
		{
			if (main != null) main.Close();
			Sql(db, "DELETE FROM fax_result WHERE fax_result_id LIKE ?", tag + "%");
			db.Dispose();
		}

		/// <summary>
		/// Matches the row's Tag, the fax id, as a string and returns null when absent; the remove
		/// test uses the null to prove a row is gone.
		/// </summary>
		private static ListViewItem Row(frmFaxSvcManager main, string faxId)
		{
			foreach (ListViewItem item in UiHelper.Get<ListView>(main, "lvwFaxStatus").Items)
			{
				if (item.Tag.ToString() == faxId) return item;
			}
			return null;
		}

		// Runs the handler and returns the texts of the message boxes that it shows.
		private static List<string> Boxes(Form form, string handler, EventArgs e)
		{
			return UiHelper.AnswerMessageBoxes(null, delegate { UiHelper.Call(form, handler, null, e); });
		}

		/// <summary>
		/// Runs the connection test four times: at the current schema version, one behind, one
		/// ahead, and with a wrong password.
		/// </summary>
		[Fact]
		public void QueueDialogListsTheDsnAndVerifyDatabaseReportsLoginAndSchemaVersion()
		{
			string folder = UiHelper.FreshAppData();
			using (OdbcConnection db = Db())
			using (FrmFaxFolder dialog = new FrmFaxFolder(new FaxQueue(folder, "FaxQueueDB", "faxuser", "faxpass")))
			{
				// Shown before its controls are read, so the dialog's load-time setup has run.
				dialog.Show();
				ComboBox dsns = UiHelper.Get<ComboBox>(dialog, "cmbDataSource");
				Assert.Contains("FaxQueueDB", dsns.Items.Cast<object>());
				Assert.Equal("FaxQueueDB", dsns.SelectedItem);
				Assert.Equal(new[] { "Test successful" }, Boxes(dialog, "btnTestConn_Click", EventArgs.Empty));
				// The finally puts the shared schema_version row back even when an assertion
				// fails, so later tests see the current version.
				try
				{
					Sql(db, "UPDATE schema_version SET version = ?", NgVersion.SchemaVersion - 1);
					Assert.Equal(new[] { "Database Schema Version is not up to date!" }, Boxes(dialog, "btnTestConn_Click", EventArgs.Empty));
					Sql(db, "UPDATE schema_version SET version = ?", NgVersion.SchemaVersion + 1);
					Assert.Equal(new[] { "Software Version is older than the database!" }, Boxes(dialog, "btnTestConn_Click", EventArgs.Empty));
				}
				finally
				{
					Sql(db, "UPDATE schema_version SET version = ?", NgVersion.SchemaVersion);
				}
				// Changed only after the version checks, so the password is the sole difference;
				// the expected text is the server's login error.
				UiHelper.Get<TextBox>(dialog, "txtPassword").Text = "wrong";
				Assert.Contains("password authentication failed", Assert.Single(Boxes(dialog, "btnTestConn_Click", EventArgs.Empty)));
			}
		}

		[Fact]
		public void FaxDetailsAndTheRowTooltipShowTheDatabaseRowAndTheStatusFields()
		{
			string tag = Tag();
			OdbcConnection db = Db();
			frmFaxSvcManager main = null;
			try
			{
				// One fax that is Sent both in the status file and in the database, with its files
				// in the Sent subfolder.
				Setup(db, new[] { tag, "Sent", "Sent", "Sent" });
				main = UiHelper.ShowMain();
				ListViewItem item = Row(main, tag);
				item.Selected = true;
				// The right-click opens the menu first; its check is what connects the queue.
				UiHelper.Call(main, "ctxFaxJob_Popup", null, EventArgs.Empty);
				string details = Assert.Single(Boxes(main, "menuFaxDetails_Click", EventArgs.Empty));
				// Each expected line ends in a newline, so a field such as Fax# = 5551234 can't
				// match a longer value.
				foreach (string line in new[] { "Fax Result Id = " + tag, "To Name = Alice", "Fax# = 5551234", "Doc Type = Letter",
					"Doc ID = D7", "Person ID = P9", "Fax Status = Sent", "From Name = Zed", "Job ID = J-" + tag,
					"Fax Service = Protus", "Status Code = Sent", "Status Info = Info Sent" })
				{
					Assert.Contains(line + "\n", details);
				}

				// The hover handler must set the tooltip to exactly the text the details box
				// showed.
				UiHelper.Call(main, "lvwFaxStatus_ItemMouseHover", null, new ListViewItemMouseHoverEventArgs(item));
				Assert.Equal(details, item.ToolTipText);
			}
			finally
			{
				Done(db, main, tag);
			}
		}

		[Fact]
		public void RescheduleIsRefusedWhilePendingAndOtherwiseRequeuesTheFax()
		{
			string tag = Tag();
			OdbcConnection db = Db();
			frmFaxSvcManager main = null;
			try
			{
				// Three faxes by suffix: P is pending in Q itself, S is sent and F failed, each in
				// its status subfolder.
				FaxQueue queue = Setup(db, new[] { tag + "P", "", "scheduled", "Pending" },
					new[] { tag + "S", "Sent", "Sent", "Sent" }, new[] { tag + "F", "Failed", "Error", "Failed" });
				main = UiHelper.ShowMain();
				Row(main, tag + "P").Selected = true;
				UiHelper.Call(main, "ctxFaxJob_Popup", null, EventArgs.Empty);
				// The popup hides Reschedule for the pending fax, yet the click handler still
				// refuses it on its own.
				Assert.False(UiHelper.Get<MenuItem>(main, "menuReschedule").Visible);
				Assert.Equal(new[] { "Cannot reschedule fax since its status is still Pending" }, Boxes(main, "menuReschedule_Click", EventArgs.Empty));

				// Sent through the right-click menu, Failed through the toolbar for the checked row.
				Row(main, tag + "S").Selected = true;
				Assert.Empty(Boxes(main, "menuReschedule_Click", EventArgs.Empty));
				// Checked rather than selected: the toolbar path works on the checked row.
				Row(main, tag + "F").Checked = true;
				Assert.Empty(Boxes(main, "toolBar1_ButtonClick", new ToolBarButtonClickEventArgs(UiHelper.Get<ToolBarButton>(main, "tbbReschedule"))));

				// Reloads from disk so the checks below read what the handlers saved.
				FaxStatusDB.Instance.LoadData();
				// A requeue sets the database status back to Pending and the file status to
				// scheduled. It also moves both files from the status subfolder into Q itself.
				foreach (string id in new[] { tag + "S", tag + "F" })
				{
					Assert.Equal("Pending", Sql(db, "SELECT fax_status FROM fax_result WHERE fax_result_id = ?", id));
					Assert.Equal("scheduled", FaxStatusDB.Instance.GetRow(id)["StatusCode"]);
					Assert.True(File.Exists(Path.Combine(queue.FolderPath, id + ".FMI")));
					Assert.True(File.Exists(Path.Combine(queue.FolderPath, id + ".tif")));
				}
				// The subfolders exist from Setup, so GetFiles returns an empty array rather than
				// throwing.
				Assert.Empty(Directory.GetFiles(Path.Combine(queue.FolderPath, "Sent")));
				Assert.Empty(Directory.GetFiles(Path.Combine(queue.FolderPath, "Failed")));
			}
			finally
			{
				Done(db, main, tag);
			}
		}

		[Fact]
		public void RemoveFaxIsRefusedWhilePendingAndOtherwiseArchivesTheFiles()
		{
			// Precondition: the fax service must be stopped, otherwise the test fails at once with
			// this message.
			Assert.True(new FaxSvcControl().IsStopped, "the fax service is running; stop it before this test");
			string tag = Tag();
			OdbcConnection db = Db();
			frmFaxSvcManager main = null;
			try
			{
				FaxQueue queue = Setup(db, new[] { tag + "P", "", "scheduled", "Pending" }, new[] { tag + "S", "Sent", "Sent", "Sent" });
				main = UiHelper.ShowMain();
				Row(main, tag + "P").Selected = true;
				Assert.Equal(new[] { "Cannot remove a fax in a pending state" }, Boxes(main, "menuRemoveFax_Click", EventArgs.Empty));
				Row(main, tag + "S").Selected = true;
				Assert.Equal(new[] { "Fax removed successfully" }, Boxes(main, "menuRemoveFax_Click", EventArgs.Empty));

				FaxStatusDB.Instance.LoadData();
				Assert.Null(FaxStatusDB.Instance.GetRow(tag + "S"));
				Assert.NotNull(FaxStatusDB.Instance.GetRow(tag + "P"));
				Assert.Null(Row(main, tag + "S"));
				// Archive path is Q/Archive/<ModifiedTime date as yyyy-MM-dd>/Sent, so a row
				// modified yesterday lands under yesterday's date folder.
				string archive = Path.Combine(Path.Combine(Path.Combine(queue.FolderPath, "Archive"), Modified.ToString("yyyy-MM-dd")), "Sent");
				Assert.True(File.Exists(Path.Combine(archive, tag + "S.FMI")));
				Assert.True(File.Exists(Path.Combine(archive, tag + "S.tif")));
				Assert.Empty(Directory.GetFiles(Path.Combine(queue.FolderPath, "Sent")));
			}
			finally
			{
				Done(db, main, tag);
			}
		}

		[Fact]
		public void WorkingFoldersKeepsAnEditWhileTheWindowRefreshesBehindIt()
		{
			OdbcConnection db = Db();
			frmFaxSvcManager main = null;
			try
			{
				// With no faxes, Setup only makes Q and saves the one-queue list.
				string folder = Setup(db).FolderPath;
				// Created so the edited path names a real folder.
				Directory.CreateDirectory(folder + "2");
				// Stored provider credentials, which the dialog shows disabled for this service.
				WorkingFolders.FaxQueues[0].RightFaxUserId = "rfuser";
				WorkingFolders.FaxQueues[0].RightFaxPassword = "rfpass";
				WorkingFolders.SaveFile();
				main = UiHelper.ShowMain();
				// The instance before the edit. The later Assert.Same proves the edit changes this
				// queue in place rather than replacing it.
				FaxQueue kept = WorkingFolders.FaxQueues[0];
				using (FrmWorkingFolders dialog = new FrmWorkingFolders())
				{
					dialog.Show();
					UiHelper.Get<ListView>(dialog, "lvwFaxFolders").Items[0].Selected = true;
					// Answers only the folder dialog that Edit opens: it types the new path and
					// presses OK. Returning false lets any other form through untouched.
					UiHelper.OnModal(delegate (Form form)
					{
						if (!(form is FrmFaxFolder)) return false;
						UiHelper.Control<TextBox>(form, "txtFaxFolder").Text = folder + "2";
						UiHelper.Control<Button>(form, "btnOK").PerformClick();
						return true;
					}, delegate { UiHelper.Call(dialog, "btnEditFolder_Click", null, EventArgs.Empty); });
					// A refresh of the main window while the working folders dialog is still open;
					// the pending edit must survive it.
					UiHelper.Call(main, "UpdateStatusDisplay");
					UiHelper.Call(dialog, "btnOK_Click", null, EventArgs.Empty);
				}
				UiHelper.Call(main, "UpdateStatusDisplay");
				Assert.Equal(folder + "2", WorkingFolders.FaxQueues[0].FolderPath);
				Assert.Same(kept, WorkingFolders.FaxQueues[0]);
				// The stored provider login must survive the edit even though the dialog shows it
				// disabled.
				Assert.Equal(new[] { "rfuser", "rfpass" }, new[] { kept.RightFaxUserId, kept.RightFaxPassword });
			}
			finally
			{
				Done(db, main, "-");
			}
		}

		[Fact]
		public void HealthCheckReconnectsAQueueWhoseConnectionTheServerDropped()
		{
			OdbcConnection db = Db();
			frmFaxSvcManager main = null;
			try
			{
				Setup(db);
				main = UiHelper.ShowMain();
				FaxQueue queue = WorkingFolders.FaxQueues[0];
				// The health check timer runs from startup; the test calls its tick directly
				// instead of waiting.
				Assert.True(UiHelper.Get<System.Windows.Forms.Timer>(main, "timDBCheck").Enabled);
				UiHelper.Call(main, "timDBCheck_Tick", null, EventArgs.Empty);
				Assert.True(queue.IsDBConnected);

				// The server ends the queue's session (only that one: others may be using the database).
				object pid = queue.DBClient.ExecuteSmartValue("SELECT pg_backend_pid()").Value;
				// The second argument makes pg_terminate_backend wait up to 5000 ms for that
				// process to exit. The cast turns the ODBC parameter into an integer.
				Sql(db, "SELECT pg_terminate_backend(CAST(? AS integer), 5000)", pid);
				// The queue reports the drop before any tick runs; the next tick must reconnect
				// it.
				Assert.False(queue.IsDBConnected);
				UiHelper.Call(main, "timDBCheck_Tick", null, EventArgs.Empty);
				Assert.True(queue.IsDBConnected);
			}
			finally
			{
				Done(db, main, "-");
			}
		}
	}
}
