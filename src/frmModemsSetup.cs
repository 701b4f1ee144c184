/*
 * Shows the modems held by a FaxMan object in a DataGrid, where the user can start auto detection
 * and edit the Init text, the class flags and the send and receive flags. The FaxMan is created in
 * the constructor with its detect-completed handler attached, bound to the grid on Load and
 * disposed when the form closes. While detection runs, a one-second timer animates the status
 * label and both buttons stay disabled. They come back when the completion event fires or after
 * about sixty ticks. OK calls Update on every modem, gives any port without a status entry a "New
 * modem" entry, and then closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DataTech.FaxManNet;

using GalraNo.Faxing.FaxInterface;

namespace GalraNo.Faxing.FaxSvcManager
{
	/// <summary>
	/// Summary description for Modems.
	/// </summary>
	public class frmModemsSetup : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdAutoDetect;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.DataGrid grdModems;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Timer timProgress;
		/// <summary>
		/// Counts the timer ticks since the last auto detect started; it drives both the dots and
		/// the timeout.
		/// </summary>
		private int progressCounter = 0;
		/// <summary>
		/// Lives from the constructor until Modems_Closing disposes it.
		/// </summary>
		private FaxMan fax;
		
		public frmModemsSetup()
		{
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			fax = new FaxMan();
			// The handler is attached here, before any AutoDetect can be started.
			fax.ModemDetectCompleted += new FaxMan.ModemDetectCompletedHandler(fax_ModemDetectCompleted);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cmdAutoDetect = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.grdModems = new System.Windows.Forms.DataGrid();
			this.lblStatus = new System.Windows.Forms.Label();
			this.timProgress = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.grdModems)).BeginInit();
			this.SuspendLayout();
			// 
			// cmdAutoDetect
			// 
			this.cmdAutoDetect.Location = new System.Drawing.Point(12, 321);
			this.cmdAutoDetect.Name = "cmdAutoDetect";
			this.cmdAutoDetect.Size = new System.Drawing.Size(128, 24);
			this.cmdAutoDetect.TabIndex = 0;
			this.cmdAutoDetect.Text = "&Auto Detect Modems";
			this.cmdAutoDetect.Click += new System.EventHandler(this.cmdAutoDetect_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(422, 321);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(106, 24);
			this.cmdOK.TabIndex = 1;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// grdModems
			// 
			this.grdModems.CaptionText = "Configured Modems";
			this.grdModems.DataMember = "";
			this.grdModems.Dock = System.Windows.Forms.DockStyle.Top;
			this.grdModems.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.grdModems.Location = new System.Drawing.Point(0, 0);
			this.grdModems.Name = "grdModems";
			this.grdModems.Size = new System.Drawing.Size(540, 285);
			this.grdModems.TabIndex = 2;
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(12, 296);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(516, 22);
			this.lblStatus.TabIndex = 3;
			// 
			// timProgress
			// 
			this.timProgress.Interval = 1000;
			this.timProgress.Tick += new System.EventHandler(this.timProgress_Tick);
			// 
			// frmModemsSetup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(540, 353);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.grdModems);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdAutoDetect);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmModemsSetup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Modems";
			this.Load += new System.EventHandler(this.Modems_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Modems_Closing);
			((System.ComponentModel.ISupportInitialize)(this.grdModems)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void Modems_Load(object sender, System.EventArgs e)
		{
			// The table style is built before the list is bound. Its MappingName must match the
			// bound list, or the grid falls back to its default columns.
			UpdateGrid();
			grdModems.DataSource = fax.Modems;
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// The file name is set before the shared instance loads, so LoadData reads the FaxDBS
			// file under the app data folder.
			ModemStatusDB.Filename = WorkingFolders.AppDataFolder + "FaxDBS\\ModemStatusDB.xml";
			ModemStatusDB.Instance.LoadData();

			ModemStatus modemStatus;
	
			foreach (Modem m in fax.Modems)
			{
  			// Update runs for every modem, whether or not it already has a status entry.
  			m.Update();

				modemStatus = ModemStatusDB.Instance.GetModemStatus(m.Port);
				// Only ports with no status entry get a new "New modem" entry, each saved at once.
				// Entries that already exist are left alone.
				if (modemStatus == null)
				{
					modemStatus = new ModemStatus();	
					modemStatus.PortNumber = m.Port;
					modemStatus.StatusDescription = "New modem";
					ModemStatusDB.Instance.UpdateAndSave(modemStatus);
				}
			}
			Close();	
		}

		private void UpdateGrid()
		{
			DataGridTableStyle ts = new DataGridTableStyle();
			ts.MappingName = "Modems";

			DataGridTextBoxColumn tcPort = new DataGridTextBoxColumn();
			tcPort.HeaderText = "Port";
			tcPort.MappingName = "Port";
			tcPort.Width = 35;
			tcPort.Alignment = HorizontalAlignment.Center;
			tcPort.ReadOnly = true;
			ts.GridColumnStyles.Add(tcPort);

	
			DataGridTextBoxColumn tcInit = new DataGridTextBoxColumn();
			tcInit.HeaderText = "Init";
			tcInit.MappingName = "Init";
			tcInit.Width = 150;
			ts.GridColumnStyles.Add(tcInit);
			
			DataGridBoolColumn tcIsClass1 = new DataGridBoolColumn();
			tcIsClass1.HeaderText = "Class 1";
			tcIsClass1.MappingName = "IsClass1";
			tcIsClass1.ReadOnly = false ;
			tcIsClass1.TrueValue= true;
			tcIsClass1.FalseValue = false;
			// With nulls off, the checkbox toggles only between true and false, with no third
			// state.
			tcIsClass1.AllowNull = false;
			tcIsClass1.Width = 50;
			ts.GridColumnStyles.Add(tcIsClass1);
			
			DataGridBoolColumn tcIsClass2 = new DataGridBoolColumn();
			tcIsClass2.HeaderText = "Class 2";
			tcIsClass2.MappingName = "IsClass2";
			tcIsClass2.ReadOnly = false ;
			tcIsClass2.TrueValue= true;
			tcIsClass2.FalseValue = false;
			tcIsClass2.AllowNull = false;
			tcIsClass2.Width = 50;
			ts.GridColumnStyles.Add(tcIsClass2);
			
			DataGridBoolColumn tcIsClass20 = new DataGridBoolColumn();
			tcIsClass20.HeaderText = "Class 2.0";
			tcIsClass20.MappingName = "IsClass20";
			tcIsClass20.ReadOnly = false ;
			tcIsClass20.TrueValue= true;
			tcIsClass20.FalseValue = false;
			tcIsClass20.AllowNull = false;
			tcIsClass20.Width = 60;
			ts.GridColumnStyles.Add(tcIsClass20);

			DataGridBoolColumn tcIsClass21 = new DataGridBoolColumn();
			tcIsClass21.HeaderText = "Class 2.1";
			tcIsClass21.MappingName = "IsClass21";
			tcIsClass21.ReadOnly = false ;
			tcIsClass21.TrueValue= true;
			tcIsClass21.FalseValue = false;
			tcIsClass21.AllowNull = false;
			tcIsClass21.Width = 60;
			ts.GridColumnStyles.Add(tcIsClass21);

			DataGridBoolColumn tcSend = new DataGridBoolColumn();
			tcSend.HeaderText = "Send";
			tcSend.MappingName = "Send";
			tcSend.ReadOnly = false;
			tcSend.TrueValue= true;
			tcSend.FalseValue = false;
			tcSend.AllowNull = false;
			tcSend.Width = 50;
			ts.GridColumnStyles.Add(tcSend);

			DataGridBoolColumn tcReceive = new DataGridBoolColumn();
			tcReceive.HeaderText = "Receive";
			tcReceive.MappingName = "Receive";
			tcReceive.ReadOnly = false;
			tcReceive.TrueValue= true;
			tcReceive.FalseValue = false;
			tcReceive.AllowNull = false;
			tcReceive.Width = 50;
			ts.GridColumnStyles.Add(tcReceive);

			// Clearing first keeps a repeated call from adding a second style with the same
			// mapping name.
			grdModems.TableStyles.Clear();
			grdModems.TableStyles.Add(ts);
		}

		private void fax_ModemDetectCompleted(object sender)
		{
			timProgress.Enabled = false;
			lblStatus.Text = "Auto detect completed";
			// Refreshing shows the modems that detection added to the bound list.
			grdModems.Refresh();
			cmdAutoDetect.Enabled = true;
			cmdOK.Enabled = true;
		}

		private void Modems_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Runs for every close, through OK or the window frame.
			fax.Dispose();	
		}
		
		private void timProgress_Tick(object sender, System.EventArgs e)
		{
			progressCounter++;
			System.Text.StringBuilder sb = new System.Text.StringBuilder("Auto detecting modems, please wait");
			// The dots cycle from 0 to 19: tick 1 gives one dot, tick 20 gives none, tick 21 gives
			// one again.
			sb.Append('.', progressCounter % 20);
			lblStatus.Text = sb.ToString();
			// At 1000 ms per tick, the 61st tick (about a minute) gives up waiting. Detection is
			// not cancelled, so a later completion event still overwrites the label.
			if (progressCounter > 60)
			{
				timProgress.Enabled = false;
				cmdAutoDetect.Enabled = true;
				cmdOK.Enabled = true;
				lblStatus.Text = "Modem detection failed";
			}			
		}

		private void cmdAutoDetect_Click(object sender, System.EventArgs e)
		{
			// The counter is reset so that each run gets the full wait.
			progressCounter = 0;
			timProgress.Enabled = true;  // show some progress
			cmdAutoDetect.Enabled = false;
			// Both buttons stay off until the completion handler or the timeout turns them back
			// on.
			cmdOK.Enabled = false;
			fax.Modems.AutoDetect();
		}
	}
}
