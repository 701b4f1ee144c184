/*
 * Checks the Test button of the server properties dialog against a local web service process. The
 * test points the app's status reports URL setting at a free port and starts the service there
 * with one account id and password. It then opens the dialog from the main menu and presses Test
 * with the right and then a wrong password. The finally restores the URL setting, closes the
 * window and kills the process.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using GalraNo.Faxing.FaxInterface;
using Xunit;

namespace GalraNo.Faxing.FaxSvcManager.Tests
{
	// The Test button on the MyFax page of Configure > Server Properties, against the stand-in of the
	// MyFax status reports web service (stubs/MyFaxService), which the test project references so that
	// MyFaxService.exe is copied beside the test assembly.
	public class MyFaxTests
	{
		/// <summary>
		/// Key of the status reports web service URL in the app's settings.
		/// </summary>
		private const string UrlSetting = "GalraNo_Faxing_FaxSvcManager_ProtusWebService_Status_x0020_Reports";

		[Fact]
		public void MyFaxTestButtonAcceptsTheAccountAndShowsTheServiceRefusalOfAWrongPassword()
		{
			UiHelper.FreshAppData();
			ServerParams.FaxService = ServerType.Protus;
			int port = ServiceJobTests.FreePort();
			// Properties.Settings.Default is read by reflection from the app assembly.
			SettingsBase settings = (SettingsBase)typeof(frmServerConfig).Assembly
				.GetType("GalraNo.Faxing.FaxSvcManager.Properties.Settings").GetProperty("Default").GetValue(null, null);
			object url = settings[UrlSetting];
			settings[UrlSetting] = "http://localhost:" + port + "/";
			Process service = StartStandIn(port);
			frmFaxSvcManager main = null;
			try
			{
				main = UiHelper.ShowMain();
				List<string> shown = new List<string>();
				bool opened = false;
				UiHelper.OnModal(delegate (Form form)
				{
					// The opened flag makes the callback handle the server dialog only once.
					if (!(form is frmServerConfig) || opened) return false;
					opened = true;
					// Index 1 selects the provider page whose property grid holds the account.
					UiHelper.Control<ComboBox>(form, "cmbSvrProps").SelectedIndex = 1;
					ProtusProps account = (ProtusProps)UiHelper.Control<PropertyGrid>(form, "prpServer").SelectedObject;
					account.AccountID = 1234567;
					foreach (string password in new[] { "s3cret", "nope" })
					{
						account.LoginPassword = password;
						// Each press is answered separately, so shown collects one message per
						// password, in order.
						shown.AddRange(UiHelper.AnswerMessageBoxes(null, delegate { UiHelper.Control<Button>(form, "cmdTest").PerformClick(); }));
					}
					UiHelper.Control<Button>(form, "btnCancel").PerformClick();
					return true;
				}, delegate { UiHelper.Call(main, "menuCfgServerProps_Click", null, EventArgs.Empty); });
				Assert.Equal(new[] { "Successful connection!", "Invalid user ID or password" }, shown);
			}
			finally
			{
				settings[UrlSetting] = url;
				if (main != null) main.Close();
				service.Kill();
				service.WaitForExit(10000);
			}
		}

		// Starts "mono MyFaxService.exe PORT 1234567 s3cret" and waits for its "listening on" line.
		private static Process StartStandIn(int port)
		{
			// The service executable is looked for beside the test assembly.
			string exe = Path.Combine(Path.GetDirectoryName(typeof(MyFaxTests).Assembly.Location), "MyFaxService.exe");
			ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " 1234567 s3cret");
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			Process process = Process.Start(info);
			// ReadLine blocks until the first output line arrives, so the port is listening before
			// the test goes on.
			Assert.StartsWith("listening on ", process.StandardOutput.ReadLine());
			return process;
		}
	}
}
