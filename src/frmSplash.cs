using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;

using GalraNo.Faxing.FaxInterface;

namespace GalraNo.Faxing.FaxSvcManager
{
	/// <summary>
	/// Summary description for Splash.
	/// </summary>
	public class frmSplash : System.Windows.Forms.Form
	{
		private bool bHideSplash = false;
		/// <summary>
		/// The main form is built with the splash, before the message loop starts. Its progress
		/// events feed the splash label.
		/// </summary>
		private frmFaxSvcManager dlg = new frmFaxSvcManager();
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label label1;
		private bool bFirst = true;
		
		[DllImport("user32.dll")]
		static extern bool OpenIcon(IntPtr hwnd);
		[DllImport("user32.dll")] // set windows handler as foreground.
		static extern bool SetForegroundWindow(IntPtr hwnd);

		public frmSplash()
		{
			// Required for Windows Form Designer support
			//
			InitializeComponent();
      dlg.ProgressUpdate += new EventHandler<ProgressEventArg>(dlg_Progress);
     }

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// If another process with this name is running, restore and focus its main window
			// instead of starting a second copy.
			Process[] psTemp = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);
			if (psTemp.Length > 1)
			{
				// The list holds this process too, in no set place: take the other one.
				Process running = psTemp[0].Id == Process.GetCurrentProcess().Id ? psTemp[1] : psTemp[0];
				OpenIcon(running.MainWindowHandle);
				SetForegroundWindow(running.MainWindowHandle);
 			}
			else
			{
				Application.EnableVisualStyles();
				Application.Run(new frmSplash());
			}
		}

		/// <summary>
		/// The first tick, 1000 ms after load, shows the main form. The splash hides on the first
		/// tick after that form's Shown event.
		/// </summary>
		private void frmSplash_Load(object sender, System.EventArgs e)
		{
			// start the timer that will start the closing
			timer1.Start(); // the tick event is our handler
			CenterToScreen();
			dlg.Shown += new EventHandler(dlg_Shown);
			dlg.FormClosed += new FormClosedEventHandler(dlg_FormClosed);

		}

    void dlg_Progress(object sender, ProgressEventArg e)
    {
      label1.Text = e.Message;
			// Repaints immediately so the message appears even while loading keeps the UI thread
			// busy.
			label1.Refresh();

      Trace.WriteLine(e.Message);
     }

    /// <summary>
    /// The splash is the form passed to Application.Run, so closing it here ends the application.
    /// </summary>
    void dlg_FormClosed(object sender, FormClosedEventArgs e)
    {
			// this is so that if the user completed the setup it will finish the process 
			// also. this is signaled though the dlg_FormClosed event.
      Close();
     }

		private void dlg_Shown(object sender, EventArgs e)
		{
			bHideSplash = true;	// this signals our event timer to hide our SplashDlg.
     }

    /// <summary>
    /// Hidden, not closed, because closing the splash would end the message loop.
    /// </summary>
    void HideSplash()
    {
      timer1.Stop();
      this.Hide(); 
     }

    private void timer1_Tick(object sender, EventArgs e)
    {
			// Shows the main form only once.
			if (bFirst)
			{
				Trace.WriteLine("Show the dialog...");
				dlg.Show();
			}
			bFirst = false;

      if (bHideSplash)
      {
        // Later progress messages no longer reach the hidden splash. FormClosed stays attached so
        // closing the main form still ends the app.
        dlg.ProgressUpdate -= new EventHandler<ProgressEventArg>(dlg_Progress);
        dlg.Shown -= new EventHandler(dlg_Shown);
				
        // taking this out will make the hidden dlg to show up in the taskbar
        HideSplash();
      }
    }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSplash));
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// label1
			// 
			this.label1.AutoEllipsis = true;
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			this.label1.Location = new System.Drawing.Point(32, 161);
			this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(150, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Initializing Server parameters...";
			// 
			// frmSplash
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::GalraNo.Faxing.FaxSvcManager.Properties.Resources.Splash;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(412, 216);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "frmSplash";
			this.ShowInTaskbar = false;
			this.Text = "Splash";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmSplash_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
