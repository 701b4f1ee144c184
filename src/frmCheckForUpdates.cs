/*
 * Fetches the newest version string from the update location when the dialog loads and shows
 * whether it beats the running version, or the exception message if any step fails.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using GalraNo.Faxing.FaxInterface;

namespace GalraNo.Faxing.FaxSvcManager
{
	/// <summary>
	/// Help > Check for updates: reads the newest version from the update location of app.config
	/// (a URL, file:// included, or a path relative to the program folder) and compares it with
	/// the running version.
	/// </summary>
	public class frmCheckForUpdates : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblResult;
		private System.Windows.Forms.Button btnOK;

		public frmCheckForUpdates()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblResult = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblResult
			// 
			this.lblResult.Location = new System.Drawing.Point(16, 16);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new System.Drawing.Size(330, 48);
			this.lblResult.TabIndex = 0;
			this.lblResult.Text = "Checking for updates...";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(258, 72);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// frmCheckForUpdates
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(362, 108);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblResult);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCheckForUpdates";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Check for updates";
			this.Load += new System.EventHandler(this.frmCheckForUpdates_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void frmCheckForUpdates_Load(object sender, EventArgs e)
		{
			try
			{
				Uri location = new Uri(new Uri(FaxUtils.MakeDirPath(AppParams.AppDir)), Properties.Settings.Default.UpdateLocation);
				// Text that is not a version, even after surrounding whitespace is trimmed, throws
				// and ends in the catch below.
				Version newest = new Version(new WebClient().DownloadString(location).Trim());
				// Versions compare by number, not as text: 1.10 is newer than 1.9, and 2.1.0 is
				// newer than 2.1 because a missing part ranks lowest.
				if (newest > new Version(AppParams.AppVer))
				{
					lblResult.Text = "Version " + newest + " is available. This is version " + AppParams.AppVer + ".";
				}
				else
				{
					lblResult.Text = "GalraNo Fax Service Manager " + AppParams.AppVer + " is up to date.";
				}
			}
			catch (Exception ex)
			{
				lblResult.Text = ex.Message;
			}
		}
	}
}
