/*
 * Checks the settings dialogs. Cover page override and inbound folder are saved by their OK
 * handlers and read back through ServerParams.Initialize. The modems dialog adds auto-detected
 * modems to the modems file and the modem status store. The about and update dialogs report
 * AppParams.AppVer. Each test puts back the ServerParams fields, environment variable or update
 * file it changes.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DataTech.FaxManNet;
using GalraNo.Faxing.FaxInterface;
using Xunit;

namespace GalraNo.Faxing.FaxSvcManager.Tests
{
	public class DialogTests
	{
		[Fact]
		public void CoverPageOverrideAndInboundFaxSetupSaveTheirSettings()
		{
			UiHelper.FreshAppData();
			using (frmCoverPageOverride dialog = new frmCoverPageOverride())
			{
				dialog.Show();
				UiHelper.Control<TextBox>(dialog, "txtCoverPage").Text = "/srv/fax/cover.doc";
				UiHelper.Call(dialog, "cmdOk_Click", null, EventArgs.Empty);
			}
			using (frmInboundFaxSetup dialog = new frmInboundFaxSetup())
			{
				dialog.Show();
				Assert.False(UiHelper.Get<Button>(dialog, "cmdOk").Enabled);
				UiHelper.Get<TextBox>(dialog, "txtInboundFaxFolder").Text = "/srv/fax/in/";
				UiHelper.Get<CheckBox>(dialog, "chkAddPortToPath").Checked = true;
				UiHelper.Call(dialog, "cmdOk_Click", null, EventArgs.Empty);
			}
			// The in-memory values are cleared first, so the asserts after Initialize(true) prove
			// the values came back from the saved settings.
			ServerParams.CoverPageOverride = string.Empty;
			ServerParams.InboundFaxFolder = string.Empty;
			ServerParams.AppendPortToInboundFaxFolder = false;
			ServerParams.Initialize(true);
			Assert.Equal("/srv/fax/cover.doc", ServerParams.CoverPageOverride);
			Assert.Equal("/srv/fax/in/", ServerParams.InboundFaxFolder);
			Assert.True(ServerParams.AppendPortToInboundFaxFolder);

			using (frmCoverPageOverride dialog = new frmCoverPageOverride())
			{
				dialog.Show();
				Assert.Equal("/srv/fax/cover.doc", UiHelper.Control<TextBox>(dialog, "txtCoverPage").Text);
				// An empty text clears the override on save, as the second Initialize shows.
				UiHelper.Control<TextBox>(dialog, "txtCoverPage").Text = string.Empty;
				UiHelper.Call(dialog, "cmdOk_Click", null, EventArgs.Empty);
			}
			ServerParams.Initialize(true);
			Assert.Equal(string.Empty, ServerParams.CoverPageOverride);
			// Restores the cleared inbound settings and saves them, so later tests start without
			// an inbound folder.
			ServerParams.InboundFaxFolder = string.Empty;
			ServerParams.AppendPortToInboundFaxFolder = false;
			ServerParams.SaveFile();
		}

		[Fact]
		public void ModemsAutoDetectAndOkAddNewModemStatusRows()
		{
			string data = UiHelper.FreshAppData();
			string modems = data + "modems.txt";
			// One modem line for port 1, with fields separated by semicolons: port, then init
			// string, then flags.
			File.WriteAllText(modems, "1;AT&F;true;false;false;false;true;true\n");
			// The dialog's modem list comes from the file this variable names: one modem at open,
			// two after auto detect.
			Environment.SetEnvironmentVariable("FAXMAN_MODEMS", modems);
			ModemStatusDB.Filename = data + "FaxDBS/ModemStatusDB.xml";
			ModemStatusDB.Instance.LoadData();
			// Port 1 already has a status row with a sent count, which OK must leave as it is.
			ModemStatus known = new ModemStatus();
			known.PortNumber = 1;
			known.StatusDescription = "Idle";
			known.SentFaxCount = 4;
			ModemStatusDB.Instance.UpdateAndSave(known);
			try
			{
				using (frmModemsSetup dialog = new frmModemsSetup())
				{
					dialog.Show();
					DataGrid grid = UiHelper.Get<DataGrid>(dialog, "grdModems");
					Assert.Single((Modems)grid.DataSource);
					// Appended after the dialog opened, so only auto detect can pick up port 3.
					File.AppendAllText(modems, "3;ATZ;false;true;false;false;true;false\n");
					UiHelper.Call(dialog, "cmdAutoDetect_Click", null, EventArgs.Empty);
					Label status = UiHelper.Get<Label>(dialog, "lblStatus");
					// OK stays disabled while detection runs. Detection finishes in the
					// background, so messages are pumped until the status label reports
					// completion.
					Assert.False(UiHelper.Get<Button>(dialog, "cmdOK").Enabled);
					UiHelper.PumpUntil(delegate { return status.Text == "Auto detect completed"; });
					Assert.Equal(2, ((Modems)grid.DataSource).Count);
					((Modems)grid.DataSource)[1].Init = "ATZ E0";
					UiHelper.Call(dialog, "cmdOK_Click", null, EventArgs.Empty);
				}
				Assert.Contains("3;ATZ E0;", File.ReadAllText(modems));
				ModemStatusDB.Instance.LoadData();
				Assert.Equal("Idle", ModemStatusDB.Instance.GetModemStatus(1).StatusDescription);
				Assert.Equal(4, ModemStatusDB.Instance.GetModemStatus(1).SentFaxCount);
				// A port with no status row gets one described as New modem.
				Assert.Equal("New modem", ModemStatusDB.Instance.GetModemStatus(3).StatusDescription);
			}
			finally
			{
				Environment.SetEnvironmentVariable("FAXMAN_MODEMS", null);
			}
		}

		[Fact]
		public void AboutAndCheckForUpdatesShowTheVersion()
		{
			using (FrmAbout about = new FrmAbout())
			{
				about.Show();
				Assert.Equal("Version " + AppParams.AppVer, UiHelper.Control<Label>(about, "lblVersion").Text);
			}
			// The update dialog compares the version in AppDir/Updates/LatestVersion.txt with
			// AppVer.
			string latest = Path.Combine(AppParams.AppDir, "Updates", "LatestVersion.txt");
			Directory.CreateDirectory(Path.GetDirectoryName(latest));
			try
			{
				File.WriteAllText(latest, "99.1.0\n");
				Assert.Equal("Version 99.1.0 is available. This is version " + AppParams.AppVer + ".", CheckForUpdates());
				File.WriteAllText(latest, AppParams.AppVer);
				Assert.EndsWith(AppParams.AppVer + " is up to date.", CheckForUpdates());
				File.Delete(latest);
				// With no file, the result text names the missing file.
				Assert.Contains("LatestVersion.txt", CheckForUpdates());
			}
			finally
			{
				File.Delete(latest);
			}
		}

		/// <summary>
		/// Shows the update dialog and returns its result label, which is already set once Show
		/// returns.
		/// </summary>
		private static string CheckForUpdates()
		{
			using (frmCheckForUpdates dialog = new frmCheckForUpdates())
			{
				dialog.Show();
				return UiHelper.Control<Label>(dialog, "lblResult").Text;
			}
		}
	}
}
