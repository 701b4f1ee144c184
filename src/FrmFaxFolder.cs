/*
 * Edits one FaxQueue's folder path, ODBC data source, database login and, when the server settings
 * allow it, its fax-provider credentials, in a modal dialog. Load copies the queue's values into
 * the controls and fills the data-source list, then disables OK and Verify. Each edit handler sets
 * the change flags and calls SetCommandButtons, which decides from the current control values
 * which buttons are enabled. Verify and OK both test the edited values through a temporary
 * FaxQueue, and the values are copied back into the queue only when OK gets past its checks.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using GalraNo.Faxing.FaxInterface;

namespace GalraNo.Faxing.FaxSvcManager
{
	/// <summary>
	/// Summary description for FrmFaxFolder.
	/// </summary>
	public class FrmFaxFolder : System.Windows.Forms.Form
	{
		#region Member Variables

		/// <summary>
		/// The queue being edited; it is only written in btnOK_Click, after verification and the
		/// folder check pass, so Cancel leaves it untouched.
		/// </summary>
		private FaxQueue m_faxQueue;

		/// <summary>
		/// Set by every edit handler and read by SetCommandButtons to allow enabling OK; nothing
		/// here sets it back to false.
		/// </summary>
		private bool m_dataChanged;
		/// <summary>
		/// True only after Verify has succeeded for the current data source, login and passwords;
		/// Load sets it to false before the user can act, so its initial true value is never seen
		/// by OK.
		/// </summary>
		private bool m_dbVerified = true;

		#endregion

		#region Windows Variables

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnFaxFolderBrowse;
		private System.Windows.Forms.TextBox txtFaxFolder;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDlg;
		private System.Windows.Forms.ComboBox cmbDataSource;
		private System.Windows.Forms.Label lblDataSource;
		private System.Windows.Forms.TextBox txtLoginName;
		private System.Windows.Forms.Label lblLoginName;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label lblPassword;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button btnTestConn;
		private System.Windows.Forms.GroupBox grpDatabaseConnection;
		private System.Windows.Forms.GroupBox grbFaxProviderCredentials;
		private System.Windows.Forms.Label lblRightFaxUserId;
		private System.Windows.Forms.TextBox txtRightFaxPassword;
		private System.Windows.Forms.Label lblRightFaxPassword;
		private System.Windows.Forms.TextBox txtRightFaxUserId;
		private System.Windows.Forms.GroupBox grbFaxQueueFolder;

		#endregion

		#region Construction

		public FrmFaxFolder(FaxQueue queue)
		{
			m_faxQueue = queue;
			InitializeComponent();
		}

		#endregion

		#region Windows Designer
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFaxFolder));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnFaxFolderBrowse = new System.Windows.Forms.Button();
			this.txtFaxFolder = new System.Windows.Forms.TextBox();
			this.folderBrowserDlg = new System.Windows.Forms.FolderBrowserDialog();
			this.cmbDataSource = new System.Windows.Forms.ComboBox();
			this.lblDataSource = new System.Windows.Forms.Label();
			this.txtLoginName = new System.Windows.Forms.TextBox();
			this.lblLoginName = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.btnTestConn = new System.Windows.Forms.Button();
			this.grpDatabaseConnection = new System.Windows.Forms.GroupBox();
			this.grbFaxProviderCredentials = new System.Windows.Forms.GroupBox();
			this.lblRightFaxUserId = new System.Windows.Forms.Label();
			this.txtRightFaxPassword = new System.Windows.Forms.TextBox();
			this.lblRightFaxPassword = new System.Windows.Forms.Label();
			this.txtRightFaxUserId = new System.Windows.Forms.TextBox();
			this.grbFaxQueueFolder = new System.Windows.Forms.GroupBox();
			this.grpDatabaseConnection.SuspendLayout();
			this.grbFaxProviderCredentials.SuspendLayout();
			this.grbFaxQueueFolder.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(196, 268);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(68, 24);
			this.btnOK.TabIndex = 16;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(270, 268);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(68, 24);
			this.btnCancel.TabIndex = 17;
			this.btnCancel.Text = "&Cancel";
			// 
			// btnFaxFolderBrowse
			// 
			this.btnFaxFolderBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnFaxFolderBrowse.Image")));
			this.btnFaxFolderBrowse.Location = new System.Drawing.Point(270, 22);
			this.btnFaxFolderBrowse.Name = "btnFaxFolderBrowse";
			this.btnFaxFolderBrowse.Size = new System.Drawing.Size(31, 21);
			this.btnFaxFolderBrowse.TabIndex = 2;
			this.btnFaxFolderBrowse.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnFaxFolderBrowse.Click += new System.EventHandler(this.btnFaxFolderBrowse_Click);
			// 
			// txtFaxFolder
			// 
			this.txtFaxFolder.Location = new System.Drawing.Point(14, 23);
			this.txtFaxFolder.Name = "txtFaxFolder";
			this.txtFaxFolder.Size = new System.Drawing.Size(251, 20);
			this.txtFaxFolder.TabIndex = 1;
			this.txtFaxFolder.TextChanged += new System.EventHandler(this.txtFaxFolder_TextChanged);
			// 
			// folderBrowserDlg
			// 
			this.folderBrowserDlg.Description = "Select the correct folder ...";
			this.folderBrowserDlg.SelectedPath = "C:\\";
			// 
			// cmbDataSource
			// 
			this.cmbDataSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDataSource.Location = new System.Drawing.Point(14, 33);
			this.cmbDataSource.Name = "cmbDataSource";
			this.cmbDataSource.Size = new System.Drawing.Size(287, 21);
			this.cmbDataSource.TabIndex = 5;
			this.cmbDataSource.SelectedIndexChanged += new System.EventHandler(this.cmbDataSource_SelectedIndexChanged);
			// 
			// lblDataSource
			// 
			this.lblDataSource.Location = new System.Drawing.Point(14, 16);
			this.lblDataSource.Name = "lblDataSource";
			this.lblDataSource.Size = new System.Drawing.Size(114, 15);
			this.lblDataSource.TabIndex = 4;
			this.lblDataSource.Text = "ODBC Data Source:";
			// 
			// txtLoginName
			// 
			this.txtLoginName.Location = new System.Drawing.Point(14, 77);
			this.txtLoginName.Name = "txtLoginName";
			this.txtLoginName.Size = new System.Drawing.Size(128, 20);
			this.txtLoginName.TabIndex = 7;
			this.txtLoginName.TextChanged += new System.EventHandler(this.Edit_TextChanged);
			// 
			// lblLoginName
			// 
			this.lblLoginName.Location = new System.Drawing.Point(14, 61);
			this.lblLoginName.Name = "lblLoginName";
			this.lblLoginName.Size = new System.Drawing.Size(82, 15);
			this.lblLoginName.TabIndex = 6;
			this.lblLoginName.Text = "Login Name:";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(159, 77);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(142, 20);
			this.txtPassword.TabIndex = 9;
			this.txtPassword.TextChanged += new System.EventHandler(this.Edit_TextChanged);
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(157, 61);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(82, 15);
			this.lblPassword.TabIndex = 8;
			this.lblPassword.Text = "Password:";
			// 
			// btnTestConn
			// 
			this.btnTestConn.Location = new System.Drawing.Point(14, 268);
			this.btnTestConn.Name = "btnTestConn";
			this.btnTestConn.Size = new System.Drawing.Size(128, 24);
			this.btnTestConn.TabIndex = 15;
			this.btnTestConn.Text = "&Verify Database";
			this.btnTestConn.Click += new System.EventHandler(this.btnTestConn_Click);
			// 
			// grpDatabaseConnection
			// 
			this.grpDatabaseConnection.Controls.Add(this.lblLoginName);
			this.grpDatabaseConnection.Controls.Add(this.lblDataSource);
			this.grpDatabaseConnection.Controls.Add(this.cmbDataSource);
			this.grpDatabaseConnection.Controls.Add(this.txtPassword);
			this.grpDatabaseConnection.Controls.Add(this.lblPassword);
			this.grpDatabaseConnection.Controls.Add(this.txtLoginName);
			this.grpDatabaseConnection.Location = new System.Drawing.Point(14, 74);
			this.grpDatabaseConnection.Name = "grpDatabaseConnection";
			this.grpDatabaseConnection.Size = new System.Drawing.Size(324, 108);
			this.grpDatabaseConnection.TabIndex = 3;
			this.grpDatabaseConnection.TabStop = false;
			this.grpDatabaseConnection.Text = "Database Connection";
			// 
			// grbFaxProviderCredentials
			// 
			this.grbFaxProviderCredentials.Controls.Add(this.lblRightFaxUserId);
			this.grbFaxProviderCredentials.Controls.Add(this.txtRightFaxPassword);
			this.grbFaxProviderCredentials.Controls.Add(this.lblRightFaxPassword);
			this.grbFaxProviderCredentials.Controls.Add(this.txtRightFaxUserId);
			this.grbFaxProviderCredentials.Enabled = false;
			this.grbFaxProviderCredentials.Location = new System.Drawing.Point(14, 191);
			this.grbFaxProviderCredentials.Name = "grbFaxProviderCredentials";
			this.grbFaxProviderCredentials.Size = new System.Drawing.Size(324, 66);
			this.grbFaxProviderCredentials.TabIndex = 10;
			this.grbFaxProviderCredentials.TabStop = false;
			this.grbFaxProviderCredentials.Text = "Fax Provider Credentials";
			// 
			// lblRightFaxUserId
			// 
			this.lblRightFaxUserId.Enabled = false;
			this.lblRightFaxUserId.Location = new System.Drawing.Point(14, 20);
			this.lblRightFaxUserId.Name = "lblRightFaxUserId";
			this.lblRightFaxUserId.Size = new System.Drawing.Size(82, 15);
			this.lblRightFaxUserId.TabIndex = 11;
			this.lblRightFaxUserId.Text = "User Id:";
			// 
			// txtRightFaxPassword
			// 
			this.txtRightFaxPassword.Enabled = false;
			this.txtRightFaxPassword.Location = new System.Drawing.Point(159, 36);
			this.txtRightFaxPassword.Name = "txtRightFaxPassword";
			this.txtRightFaxPassword.PasswordChar = '*';
			this.txtRightFaxPassword.Size = new System.Drawing.Size(142, 20);
			this.txtRightFaxPassword.TabIndex = 14;
			this.txtRightFaxPassword.TextChanged += new System.EventHandler(this.Edit_TextChanged);
			// 
			// lblRightFaxPassword
			// 
			this.lblRightFaxPassword.Enabled = false;
			this.lblRightFaxPassword.Location = new System.Drawing.Point(157, 20);
			this.lblRightFaxPassword.Name = "lblRightFaxPassword";
			this.lblRightFaxPassword.Size = new System.Drawing.Size(82, 15);
			this.lblRightFaxPassword.TabIndex = 13;
			this.lblRightFaxPassword.Text = "Password:";
			// 
			// txtRightFaxUserId
			// 
			this.txtRightFaxUserId.Enabled = false;
			this.txtRightFaxUserId.Location = new System.Drawing.Point(14, 36);
			this.txtRightFaxUserId.Name = "txtRightFaxUserId";
			this.txtRightFaxUserId.Size = new System.Drawing.Size(128, 20);
			this.txtRightFaxUserId.TabIndex = 12;
			this.txtRightFaxUserId.TextChanged += new System.EventHandler(this.Edit_TextChanged);
			// 
			// grbFaxQueueFolder
			// 
			this.grbFaxQueueFolder.Controls.Add(this.txtFaxFolder);
			this.grbFaxQueueFolder.Controls.Add(this.btnFaxFolderBrowse);
			this.grbFaxQueueFolder.Location = new System.Drawing.Point(14, 9);
			this.grbFaxQueueFolder.Name = "grbFaxQueueFolder";
			this.grbFaxQueueFolder.Size = new System.Drawing.Size(324, 59);
			this.grbFaxQueueFolder.TabIndex = 0;
			this.grbFaxQueueFolder.TabStop = false;
			this.grbFaxQueueFolder.Text = "Fax Queue Folder";
			// 
			// FrmFaxFolder
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(353, 303);
			this.Controls.Add(this.grbFaxQueueFolder);
			this.Controls.Add(this.grbFaxProviderCredentials);
			this.Controls.Add(this.grpDatabaseConnection);
			this.Controls.Add(this.btnTestConn);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmFaxFolder";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Setup Fax Queue Folder";
			this.Load += new System.EventHandler(this.FrmFaxFolder_Load);
			this.grpDatabaseConnection.ResumeLayout(false);
			this.grpDatabaseConnection.PerformLayout();
			this.grbFaxProviderCredentials.ResumeLayout(false);
			this.grbFaxProviderCredentials.PerformLayout();
			this.grbFaxQueueFolder.ResumeLayout(false);
			this.grbFaxQueueFolder.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Windows Handlers

		private void FrmFaxFolder_Load(object sender, System.EventArgs e)
		{
			 
			// Load fax queue folder
			this.txtFaxFolder.Text = this.m_faxQueue.FolderPath;
			// Load user credentials
			this.txtLoginName.Text = this.m_faxQueue.LoginName;
			this.txtPassword.Text = this.m_faxQueue.Password;
			// Load DSN collection
			ODBCDSN[] dsns = ODBCManager.SystemDSNList;
			if (dsns != null)
			{	
				foreach(ODBCDSN dsn in dsns)
				{
					this.cmbDataSource.Items.Add(dsn.Name);
				}
			}
			// IndexOf gives -1 when the stored data source is not among the system DSNs, which
			// leaves nothing selected. A real index change raises
			// cmbDataSource_SelectedIndexChanged.
			this.cmbDataSource.SelectedIndex = this.cmbDataSource.Items.IndexOf(m_faxQueue.DataSource);
            // The stored provider credentials are loaded in every case, since OK copies the boxes
            // back to the queue.
            this.txtRightFaxUserId.Text = this.m_faxQueue.RightFaxUserId;
            this.txtRightFaxPassword.Text = this.m_faxQueue.RightFaxPassword;
            // The credential boxes become editable only for RightFax when each queue has its own
            // authentication; otherwise they stay disabled but still hold the stored values.
            if (ServerParams.FaxService == ServerType.RightFax
                && !RightFaxParams.UseSameAuthenticationForAllQueues)
            {
                this.grbFaxProviderCredentials.Enabled = true;
                this.txtRightFaxUserId.Enabled = true;
                this.txtRightFaxPassword.Enabled = true;
                this.lblRightFaxUserId.Enabled = true;
                this.lblRightFaxPassword.Enabled = true;
            }
			// Setting the text boxes and selection above raises the change handlers, which may
			// have enabled the buttons and set the flags. These lines reset the state so the
			// dialog opens with nothing to confirm.
			this.btnOK.Enabled = false;
			this.btnTestConn.Enabled = false;
			this.m_dbVerified = false;
		}

		private void btnFaxFolderBrowse_Click(object sender, System.EventArgs e)
		{
			this.folderBrowserDlg.SelectedPath = this.txtFaxFolder.Text;
			// Only a confirmed pick changes the folder. Cancelling the browser keeps the typed
			// text.
			if (DialogResult.OK == this.folderBrowserDlg.ShowDialog())
			{
				this.txtFaxFolder.Text = this.folderBrowserDlg.SelectedPath;
				this.m_dataChanged = true;
				this.SetCommandButtons();
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			bool res = false;
			try
			{
				// Check for a database connection
				if (this.m_dbVerified == false)
				{
					// Verify database connection
					try
					{
						this.VerifyDatabase();
						res = true;
					}
					catch (ApplicationException ex)
                    {
                        // These two version-mismatch messages are the only ApplicationExceptions
                        // the user may override. Pressing OK in the prompt sets res and continues.
                        // Any other ApplicationException is shown and the dialog stays open.
                        if (ex.Message.Contains("Database Schema Version is not up to date!")
                            || ex.Message.Contains("Software Version is older than the database!"))
                        {
                            // Ask whether to continue despite the version mismatch
                            if (MessageBox.Show(ex.Message, frmFaxSvcManager.AppName, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.OK)
                            {
                                res = true;
                            }
                        }
                        else
                        {
                            MessageBox.Show(ex.Message, frmFaxSvcManager.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
					}
                    // res is still false here only when the user cancelled the version prompt,
                    // which leads to the return below.
                    if (res)
                    {
                        // Check for valid directory
                        if (Directory.Exists(this.txtFaxFolder.Text) == false)
                        {
                            MessageBox.Show(String.Format("Path does not exist\n{0}", this.txtFaxFolder.Text), frmFaxSvcManager.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
				}
			    m_faxQueue.FolderPath = txtFaxFolder.Text;
			    m_faxQueue.LoginName = txtLoginName.Text;
			    m_faxQueue.Password = txtPassword.Text;
			    m_faxQueue.RightFaxUserId = txtRightFaxUserId.Text;
			    m_faxQueue.RightFaxPassword = txtRightFaxPassword.Text;
			    // With no data source selected, the queue keeps its previous DataSource.
			    if (cmbDataSource.SelectedItem != null)
			    {
			        m_faxQueue.DataSource = cmbDataSource.SelectedItem.ToString();
			    }

			    this.DialogResult = DialogResult.OK;
			    this.Close();
			    this.Dispose(true);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, frmFaxSvcManager.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void btnTestConn_Click(object sender, System.EventArgs e)
		{			
			try
			{
				this.VerifyDatabase();
				MessageBox.Show("Test successful", frmFaxSvcManager.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				m_dbVerified = true;
				this.SetCommandButtons();

			}
			catch(ApplicationException aex)
			{
				MessageBox.Show(aex.Message, frmFaxSvcManager.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				m_dbVerified = false;
				this.SetCommandButtons();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, frmFaxSvcManager.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Tests the edited values, not the stored queue, by building a throwaway FaxQueue from the
		/// controls. The caller handles whatever VerifyDB throws. With no data source selected,
		/// SelectedItem.ToString() throws a NullReferenceException.
		/// </summary>
		private void VerifyDatabase()
		{
			FaxQueue queue = new FaxQueue(this.txtFaxFolder.Text, this.cmbDataSource.SelectedItem.ToString(), this.txtLoginName.Text, this.txtPassword.Text);
			NgVersion.VerifyDB(queue);
		}

		private void cmbDataSource_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{				
				string dsnName = this.cmbDataSource.SelectedItem.ToString();
				// The lookup serves only as a check that the selected DSN can be read. If it
				// throws, the error is shown and neither the flags nor the buttons change.
				ODBCManager.GetSystemDSN(dsnName);
				this.btnTestConn.Enabled = true;
				this.m_dbVerified = false;
				this.m_dataChanged = true;
				this.SetCommandButtons();
			}
			catch
			{
				MessageBox.Show("ERROR: wrong database.", frmFaxSvcManager.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// A folder change does not clear m_dbVerified, unlike the credential edits in
		/// Edit_TextChanged.
		/// </summary>
		private void txtFaxFolder_TextChanged(object sender, System.EventArgs e)
		{
			this.m_dataChanged = true;
			this.SetCommandButtons();
		}

		private void Edit_TextChanged(object sender, System.EventArgs e)
		{
			this.btnTestConn.Enabled = true;
			this.m_dbVerified = false;
			this.m_dataChanged = true;
			this.SetCommandButtons();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// OK is forced off when the folder or login is empty, no data source is selected, or the
		/// folder does not exist. It is turned on only if something changed; otherwise it keeps its
		/// state. Example: folder C:\Fax exists, login sa, a DSN selected, and m_dataChanged true
		/// gives OK enabled. Verify needs only login and data source, because the password may be
		/// empty.
		/// </summary>
		private void SetCommandButtons()
		{
			if (this.txtFaxFolder.Text == string.Empty || this.txtLoginName.Text == string.Empty ||  this.cmbDataSource.SelectedItem == null
				|| this.cmbDataSource.SelectedIndex == -1 || Directory.Exists(txtFaxFolder.Text) == false)
			{
				this.btnOK.Enabled = false;
			}
			else if (this.m_dataChanged)
			{
				this.btnOK.Enabled = true;					
			}
			if (this.txtLoginName.Text != string.Empty && this.cmbDataSource.SelectedItem != null
				&& this.cmbDataSource.SelectedIndex != -1)
			{
				this.btnTestConn.Enabled = true;
			}
			else
			{
				this.btnTestConn.Enabled = false;
			}
		}

		#endregion 		
	}
}
