/*
 * Lets the user view and edit server-wide fax settings through a PropertyGrid, then save them. The
 * constructor initializes the static parameter classes. Load fills the selector with the scheduler
 * page plus one page for the configured fax service. Changing the selection swaps the object shown
 * in the grid. OK writes all four parameter sets to their files, and Test checks the stored MyFax
 * credentials against the web service.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalraNo.Faxing.FaxInterface;
using GalraNo.Faxing.FaxSvcManager.ProtusWebService;
namespace GalraNo.Faxing.FaxSvcManager
{
	/// <summary>
	/// Summary description for ServerConfig.
	/// </summary>
	public class frmServerConfig : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PropertyGrid prpServer;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ComboBox cmbSvrProps;
		private System.Windows.Forms.Button cmdTest;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmServerConfig()
		{
            // ServerParams is initialized first because Load and the selector read
            // ServerParams.FaxService.
            ServerParams.Initialize(false);
            InitializeComponent();
            ProtusParams.Initialize(false);
            RightFaxParams.Initialize(false);
            FaxManParams.Initialize(false);
            this.prpServer.Focus();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmServerConfig));
            this.prpServer = new System.Windows.Forms.PropertyGrid();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cmbSvrProps = new System.Windows.Forms.ComboBox();
            this.cmdTest = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // prpServer
            // 
            this.prpServer.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.prpServer.Location = new System.Drawing.Point(17, 35);
            this.prpServer.Name = "prpServer";
            this.prpServer.Size = new System.Drawing.Size(535, 312);
            this.prpServer.TabIndex = 1;
            this.prpServer.ToolbarVisible = false;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(367, 360);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 24);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(463, 360);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 24);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // cmbSvrProps
            // 
            this.cmbSvrProps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSvrProps.Location = new System.Drawing.Point(17, 6);
            this.cmbSvrProps.Name = "cmbSvrProps";
            this.cmbSvrProps.Size = new System.Drawing.Size(536, 21);
            this.cmbSvrProps.TabIndex = 0;
            this.cmbSvrProps.SelectedIndexChanged += new System.EventHandler(this.cmbSvrProps_SelectedIndexChanged);
            // 
            // cmdTest
            // 
            this.cmdTest.Location = new System.Drawing.Point(271, 360);
            this.cmdTest.Name = "cmdTest";
            this.cmdTest.Size = new System.Drawing.Size(88, 23);
            this.cmdTest.TabIndex = 2;
            this.cmdTest.Text = "Test";
            this.cmdTest.UseVisualStyleBackColor = true;
            this.cmdTest.Click += new System.EventHandler(this.cmdTest_Click);
            // 
            // frmServerConfig
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(572, 400);
            this.Controls.Add(this.cmdTest);
            this.Controls.Add(this.cmbSvrProps);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.prpServer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmServerConfig";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Fax Server Properties";
            this.Load += new System.EventHandler(this.ServerConfig_Load);
            this.ResumeLayout(false);
        }
		#endregion

		private void ServerConfig_Load(object sender, EventArgs e)
		{
			this.cmbSvrProps.Items.Add("Server Scheduler Properties");
		    // For a fax service other than these three, only the scheduler entry exists, so index
		    // 1 never occurs.
		    switch (ServerParams.FaxService)
			{
				case ServerType.Protus:
					this.cmbSvrProps.Items.Add("MyFax Web Service Properties");
					break;
				case ServerType.RightFax:
					this.cmbSvrProps.Items.Add("RightFax Server Properties");
					break;
                case ServerType.LocalModem:
                    this.cmbSvrProps.Items.Add("FaxMan Properties");
                    break;
			}
			// Setting index 0 raises cmbSvrProps_SelectedIndexChanged, which already shows the
			// scheduler properties and hides Test. The next two lines set the same object again.
			cmbSvrProps.SelectedIndex = 0;
			SchedulerProps scheduler = new SchedulerProps();
			this.prpServer.SelectedObject = scheduler;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// All four parameter sets are saved, whichever page was shown. btnOK's DialogResult is
			// OK before Dispose closes the form.
			ServerParams.SaveFile();
			ProtusParams.SaveFile();
			RightFaxParams.SaveFile();
            FaxManParams.SaveFile();
			this.Dispose();
		}

		private void cmbSvrProps_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 is always the scheduler page. Index 1 is the page for the configured fax
			// service, matching the order in which ServerConfig_Load added the items.
			switch(cmbSvrProps.SelectedIndex)
			{
				case 0:
					SchedulerProps scheduler = new SchedulerProps();
					this.prpServer.SelectedObject = scheduler;
					cmdTest.Visible = false;
					break;
				case 1:
					switch(ServerParams.FaxService)
					{
						case ServerType.Protus:
							ProtusProps protus = new ProtusProps();
							this.prpServer.SelectedObject = protus;
							// Test is shown only for the MyFax page, because cmdTest_Click checks
							// only the Protus credentials.
							cmdTest.Visible = true;
							break;
						case ServerType.RightFax:
							RightFaxProps rightFax = new RightFaxProps();
							this.prpServer.SelectedObject = rightFax;
							cmdTest.Visible = false;
							break;
						case ServerType.LocalModem:
                            FaxManProps faxManProps = new FaxManProps();
							this.prpServer.SelectedObject = faxManProps;
							cmdTest.Visible = false;
							break;
					}
					break;
				default:
					break;
			}
		}

		private void cmdTest_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			ProtusWebService.StatusReports ws = new StatusReports();
			try
			{
				ProtusWebService.GetCoverPageNameListResult result 
					= ws.GetCoverPageNameList(ProtusParams.UsrId, ProtusParams.UsrPwd);
				// A cleared ErrorFlag counts as success. Otherwise the service's own ReturnMessage
				// is shown. Transport failures arrive in the catch below.
				if(result.Header.ErrorFlag == false)
				{
					MessageBox.Show("Successful connection!");
				}
				else
				{
					MessageBox.Show(result.Header.ReturnMessage);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				// The finally block restores the cursor on both the success path and the error
				// path.
				Cursor.Current = Cursors.Default;
			}
		}
	}
}
