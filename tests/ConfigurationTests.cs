/*
 * Drives three configuration dialogs the way a user would, calling their private handlers and
 * reading their controls through UiHelper. Each test then reloads the saved settings or database
 * to show that OK persisted them. Each test starts from UiHelper.FreshAppData and seeds the state
 * that the dialog reads when it opens.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GalraNo.Faxing.FaxInterface;
using Xunit;

namespace GalraNo.Faxing.FaxSvcManager.Tests
{
	public class ConfigurationTests
	{
		[Fact]
		public void ServerPropertiesOkSavesEverySettingsFile()
		{
			UiHelper.FreshAppData();
			// LocalModem makes the dialog offer the FaxMan page at index 1, which the asserts
			// below expect.
			ServerParams.FaxService = ServerType.LocalModem;
			ServerParams.SaveFile();
			using (frmServerConfig dialog = new frmServerConfig())
			{
				dialog.Show();
				ComboBox pages = UiHelper.Get<ComboBox>(dialog, "cmbSvrProps");
				PropertyGrid grid = UiHelper.Get<PropertyGrid>(dialog, "prpServer");
				Assert.Equal("FaxMan Properties", pages.Items[1]);
				pages.SelectedIndex = 1;
				Assert.Equal("FaxManProps", grid.SelectedObject.GetType().Name);
				// The page object is reached by reflection rather than a cast, so only its type
				// name ties the test to it.
				grid.SelectedObject.GetType().GetProperty("StationId").SetValue(grid.SelectedObject, "GALRANO-1", null);
				pages.SelectedIndex = 0;
				SchedulerProps scheduler = (SchedulerProps)grid.SelectedObject;
				scheduler.AgedData = 12;
				scheduler.DataMaintenanceRunTime = new TimeSpan(3, 30, 0);
				scheduler.LoggingLevel = LogLevel.Everything;
				UiHelper.Call(dialog, "btnOK_Click", null, EventArgs.Empty);
			}

			// Overwriting the in-memory values first means the asserts after Initialize(true) pass
			// only if the values were read back from the saved files.
			ServerParams.AgedData = 7;
			ServerParams.DataMaintenanceRunTime = TimeSpan.Zero;
			ServerParams.LogLevel = LogLevel.KeyEvents;
			FaxManParams.StationId = string.Empty;
			ServerParams.Initialize(true);
			FaxManParams.Initialize(true);
			Assert.Equal(12, ServerParams.AgedData);
			Assert.Equal(new TimeSpan(3, 30, 0), ServerParams.DataMaintenanceRunTime);
			Assert.Equal(LogLevel.Everything, ServerParams.LogLevel);
			Assert.Equal(ServerType.LocalModem, ServerParams.FaxService);
			Assert.Equal("GALRANO-1", FaxManParams.StationId);
			// OK also writes the files of the other server types, though LocalModem is the one
			// selected.
			Assert.True(File.Exists(Path.Combine(AppParams.AppDir, "ProtusParams.xml")));
			Assert.True(File.Exists(Path.Combine(AppParams.AppDir, "RightFaxParams.xml")));
			// Saves Protus and the earlier values again, so the file does not keep this test's
			// choices.
			ServerParams.LogLevel = LogLevel.KeyEvents;
			ServerParams.AgedData = 7;
			ServerParams.FaxService = ServerType.Protus;
			ServerParams.SaveFile();
		}

		[Fact]
		public void WorkingFoldersDeleteKeyRemovesAQueueAndOkSaves()
		{
			string data = UiHelper.FreshAppData();
			WorkingFolders.ResetFaxQueues(2);
			WorkingFolders.SetFaxQueue(0, new FaxQueue(data + "Q1", "FaxQueueDB", "faxuser", "faxpass"));
			WorkingFolders.SetFaxQueue(1, new FaxQueue(data + "Q2", "OtherDB", "other", "secret"));
			WorkingFolders.SaveFile();
			using (FrmWorkingFolders dialog = new FrmWorkingFolders())
			{
				dialog.Show();
				ListView list = UiHelper.Get<ListView>(dialog, "lvwFaxFolders");
				Assert.Equal("OtherDB", list.Items[1].SubItems[1].Text);
				// Selecting the first row and sending Delete through the key handler removes Q1,
				// leaves the OtherDB queue and enables OK.
				list.Items[0].Selected = true;
				UiHelper.Call(dialog, "lvwFaxFolders_KeyDown", list, new KeyEventArgs(Keys.Delete));
				Assert.Single(list.Items);
				Assert.True(UiHelper.Get<Button>(dialog, "btnOK").Enabled);
				UiHelper.Get<TextBox>(dialog, "txtAppDataFolder").Text = data + "Moved";
				UiHelper.Call(dialog, "btnOK_Click", null, EventArgs.Empty);
			}
			WorkingFolders.Initialize(true);
			Assert.Single(WorkingFolders.FaxQueues);
			Assert.Equal("secret", WorkingFolders.FaxQueues[0].Password);
			Assert.Equal(data + "Q2", WorkingFolders.FaxQueues[0].FolderPath);
			// The folder is compared in its MakeDirPath form, the form in which it comes back
			// after the save.
			Assert.Equal(FaxUtils.MakeDirPath(data + "Moved"), WorkingFolders.AppDataFolder);
		}

		[Fact]
		public void DialingRulesNewRemoveRenumbersAndTestShowsTheRewrite()
		{
			UiHelper.FreshAppData();
			FaxDialingRuleDB.Instance.LoadData();
			string[] masks = { "1+", "561???????", "9~" };
			for (int n = 0; n < masks.Length; n++)
			{
				FaxDialingRule rule = new FaxDialingRule();
				rule.RuleId = n + 1;
				rule.Mask = masks[n];
				FaxDialingRuleDB.Instance.UpdateAndSave(rule);
			}
			using (frmRulesListDialog dialog = new frmRulesListDialog())
			{
				dialog.Show();
				ListView list = UiHelper.Get<ListView>(dialog, "lvwRules");
				Assert.Equal(3, list.Items.Count);
				list.Items[0].Selected = true;
				// Removing rule 1, with the confirmation answered Yes, renumbers the other two
				// rules to 1 and 2.
				UiHelper.AnswerMessageBoxes("Yes", delegate { UiHelper.Call(dialog, "cmdRemove_Click", null, EventArgs.Empty); });
				Assert.Equal(new[] { "1", "2" }, new[] { list.Items[0].Text, list.Items[1].Text });

				// When New opens the rule editor, the callback fills it in and clicks OK; it
				// returns false for any other form.
				UiHelper.OnModal(delegate (Form form)
				{
					if (!(form is frmRuleEditorDialog)) return false;
					UiHelper.Control<TextBox>(form, "txtMask").Text = "561???????";
					UiHelper.Control<NumericUpDown>(form, "nudStripAtDigitCount").Value = 3;
					UiHelper.Control<Button>(form, "cmdOK").PerformClick();
					return true;
				}, delegate { UiHelper.Call(dialog, "cmdNew_Click", null, EventArgs.Empty); });
				// The new rule takes the next id, 3.
				Assert.Equal(3, list.Items.Count);
			}

			FaxDialingRuleDB.Instance.LoadData();
			DataRow[] rows = FaxDialingRuleDB.Instance.GetAllRows();
			Assert.Equal(new object[] { 1, "561???????", 2, "9~", 3, "561???????" },
				new object[] { rows[0]["RuleId"], rows[0]["Mask"], rows[1]["RuleId"], rows[1]["Mask"], rows[2]["RuleId"], rows[2]["Mask"] });

			// Rule 1 matches first and strips nothing.
			using (frmDialingRulesTest test = new frmDialingRulesTest())
			{
				test.Show();
				// Spaces and punctuation do not reach the reported number: (561) 555-1234 comes
				// back as 5615551234.
				UiHelper.Get<TextBox>(test, "txtNumber").Text = "(561) 555-1234";
				// With a null answer the helper returns the texts of the message boxes shown, here
				// exactly one.
				Assert.Equal(new[] { "Rule id 1 executed, modified number is 5615551234" },
					UiHelper.AnswerMessageBoxes(null, delegate { UiHelper.Call(test, "cmdTest_Click", null, EventArgs.Empty); }).ToArray());
			}
		}
	}
}
