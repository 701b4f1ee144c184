/*
 * Lets the user edit where the fax service keeps its application data and which fax queue folders
 * it watches, each queue paired with a data source name. The constructor copies
 * WorkingFolders.FaxQueues into a private list, and every add, edit and delete works on that list.
 * The list view is rebuilt from the list, so row order and list order stay the same. Nothing is
 * written back to WorkingFolders until OK is clicked, and OK stays disabled until a browse, add,
 * edit or delete has happened.
 */
using System;
using System.Drawing;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

using GalraNo.Faxing.FaxInterface;


namespace GalraNo.Faxing.FaxSvcManager
{
	/// <summary>
	/// Form for Setting up Fax Queue Folders
	/// </summary>
	public class FrmWorkingFolders : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblAppDataFolder;
		private System.Windows.Forms.Label lblFaxFolder;
		private System.Windows.Forms.TextBox txtAppDataFolder;
		private System.Windows.Forms.ListView lvwFaxFolders;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Button btnAppDataFolderBrowse;
		private System.Windows.Forms.Button btnAddFolder;
		private System.Windows.Forms.Button btnEditFolder;
		private System.Windows.Forms.Button btnDelFolder;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDlg;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      /// <summary>
      /// Working copy of the fax queues; its order must match the list view rows, because edits and
      /// deletes use the selected row index to find the item here.
      /// </summary>
      private ArrayList       m_queueList = new ArrayList();

		/// <summary>
		/// Constructor for Working Folders Form
		/// </summary>
		public FrmWorkingFolders()
		{
         // Runs before the designer setup and before WorkingFolders.FaxQueues is read below.
         ServerParams.Initialize( false );

			InitializeComponent();
         foreach ( FaxQueue faxQueue in WorkingFolders.FaxQueues )
         {
            m_queueList.Add(faxQueue);
         }
		}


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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWorkingFolders));
			this.lblAppDataFolder = new System.Windows.Forms.Label();
			this.lblFaxFolder = new System.Windows.Forms.Label();
			this.txtAppDataFolder = new System.Windows.Forms.TextBox();
			this.lvwFaxFolders = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.btnAppDataFolderBrowse = new System.Windows.Forms.Button();
			this.btnAddFolder = new System.Windows.Forms.Button();
			this.btnEditFolder = new System.Windows.Forms.Button();
			this.btnDelFolder = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.folderBrowserDlg = new System.Windows.Forms.FolderBrowserDialog();
			this.SuspendLayout();
			// 
			// lblAppDataFolder
			// 
			this.lblAppDataFolder.Location = new System.Drawing.Point(16, 11);
			this.lblAppDataFolder.Name = "lblAppDataFolder";
			this.lblAppDataFolder.Size = new System.Drawing.Size(128, 16);
			this.lblAppDataFolder.TabIndex = 0;
			this.lblAppDataFolder.Text = "Application Data Folder:";
			// 
			// lblFaxFolder
			// 
			this.lblFaxFolder.Location = new System.Drawing.Point(16, 61);
			this.lblFaxFolder.Name = "lblFaxFolder";
			this.lblFaxFolder.Size = new System.Drawing.Size(128, 16);
			this.lblFaxFolder.TabIndex = 1;
			this.lblFaxFolder.Text = "Fax Queue Folders:";
			// 
			// txtAppDataFolder
			// 
			this.txtAppDataFolder.Location = new System.Drawing.Point(16, 29);
			this.txtAppDataFolder.Name = "txtAppDataFolder";
			this.txtAppDataFolder.Size = new System.Drawing.Size(288, 20);
			this.txtAppDataFolder.TabIndex = 2;
			// 
			// lvwFaxFolders
			// 
			this.lvwFaxFolders.AutoArrange = false;
			this.lvwFaxFolders.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this.lvwFaxFolders.FullRowSelect = true;
			this.lvwFaxFolders.GridLines = true;
			this.lvwFaxFolders.Location = new System.Drawing.Point(16, 80);
			this.lvwFaxFolders.MultiSelect = false;
			this.lvwFaxFolders.Name = "lvwFaxFolders";
			this.lvwFaxFolders.Size = new System.Drawing.Size(288, 120);
			this.lvwFaxFolders.TabIndex = 3;
			this.lvwFaxFolders.UseCompatibleStateImageBehavior = false;
			this.lvwFaxFolders.View = System.Windows.Forms.View.Details;
			this.lvwFaxFolders.SelectedIndexChanged += new System.EventHandler(this.lvwFaxFolders_SelectedIndexChanged);
			this.lvwFaxFolders.DoubleClick += new System.EventHandler(this.lvwFaxFolders_DoubleClick);
			this.lvwFaxFolders.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwFaxFolders_KeyDown);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Fax Folder Path";
			this.columnHeader1.Width = 144;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "DataSource Name";
			this.columnHeader2.Width = 141;
			// 
			// btnAppDataFolderBrowse
			// 
			this.btnAppDataFolderBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnAppDataFolderBrowse.Image")));
			this.btnAppDataFolderBrowse.Location = new System.Drawing.Point(309, 28);
			this.btnAppDataFolderBrowse.Name = "btnAppDataFolderBrowse";
			this.btnAppDataFolderBrowse.Size = new System.Drawing.Size(31, 21);
			this.btnAppDataFolderBrowse.TabIndex = 13;
			this.btnAppDataFolderBrowse.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnAppDataFolderBrowse.Click += new System.EventHandler(this.btnAppDataFolderBrowse_Click);
			// 
			// btnAddFolder
			// 
			this.btnAddFolder.Location = new System.Drawing.Point(309, 88);
			this.btnAddFolder.Name = "btnAddFolder";
			this.btnAddFolder.Size = new System.Drawing.Size(82, 24);
			this.btnAddFolder.TabIndex = 14;
			this.btnAddFolder.Text = "Add Folder ...";
			this.btnAddFolder.Click += new System.EventHandler(this.btnAddFolder_Click);
			// 
			// btnEditFolder
			// 
			this.btnEditFolder.Enabled = false;
			this.btnEditFolder.Location = new System.Drawing.Point(309, 124);
			this.btnEditFolder.Name = "btnEditFolder";
			this.btnEditFolder.Size = new System.Drawing.Size(82, 24);
			this.btnEditFolder.TabIndex = 15;
			this.btnEditFolder.Text = "Edit Folder ...";
			this.btnEditFolder.Click += new System.EventHandler(this.btnEditFolder_Click);
			// 
			// btnDelFolder
			// 
			this.btnDelFolder.Enabled = false;
			this.btnDelFolder.Location = new System.Drawing.Point(309, 160);
			this.btnDelFolder.Name = "btnDelFolder";
			this.btnDelFolder.Size = new System.Drawing.Size(82, 24);
			this.btnDelFolder.TabIndex = 16;
			this.btnDelFolder.Text = "Delete Folder";
			this.btnDelFolder.Click += new System.EventHandler(this.btnDelFolder_Click);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(208, 216);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(82, 24);
			this.btnOK.TabIndex = 17;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(309, 216);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(82, 24);
			this.btnCancel.TabIndex = 18;
			this.btnCancel.Text = "Cancel";
			// 
			// folderBrowserDlg
			// 
			this.folderBrowserDlg.Description = "Select the correct folder ...";
			this.folderBrowserDlg.SelectedPath = "C:\\";
			// 
			// FrmWorkingFolders
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(410, 257);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnDelFolder);
			this.Controls.Add(this.btnEditFolder);
			this.Controls.Add(this.btnAddFolder);
			this.Controls.Add(this.btnAppDataFolderBrowse);
			this.Controls.Add(this.lvwFaxFolders);
			this.Controls.Add(this.txtAppDataFolder);
			this.Controls.Add(this.lblFaxFolder);
			this.Controls.Add(this.lblAppDataFolder);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmWorkingFolders";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Setup Server Working Folders";
			this.Load += new System.EventHandler(FrmWorkingFolders_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		private void btnAppDataFolderBrowse_Click(object sender, System.EventArgs e)
		{
			// Opens the browser at the folder already typed, if any.
			folderBrowserDlg.SelectedPath = txtAppDataFolder.Text;
			if ( DialogResult.OK == folderBrowserDlg.ShowDialog() )
			{
				txtAppDataFolder.Text = folderBrowserDlg.SelectedPath;
				btnOK.Enabled = true;
			}
		}

      /// <summary>
      /// The button's DialogResult is OK, so the form closes after this handler returns.
      /// </summary>
      private void btnOK_Click(object sender, System.EventArgs e)
      {
         WorkingFolders.AppDataFolder = txtAppDataFolder.Text;

         // The stored queue list is sized to the working copy first; then each slot is filled in
         // list order, starting at index 0, and the result is written out by SaveFile.
         WorkingFolders.ResetFaxQueues( m_queueList.Count );
         int n = 0;
         foreach ( FaxQueue faxQueue in m_queueList )
         {
            WorkingFolders.SetFaxQueue( n++, faxQueue );
         }
         WorkingFolders.SaveFile();
      }

		private void btnAddFolder_Click(object sender, System.EventArgs e)
		{
         FaxQueue faxQueue = new FaxQueue();
         // The new queue is only added to the list if the folder dialog returns OK.
         using ( FrmFaxFolder frmFaxFolder = new FrmFaxFolder( faxQueue ) )
         if ( DialogResult.OK == frmFaxFolder.ShowDialog() )
         {
            m_queueList.Add( faxQueue );
            RefreshListView();
            btnOK.Enabled = true;
         }
		}

      /// <summary>
      /// Shared by the Edit button and a double-click on a row.
      /// </summary>
      private void EditSelectedItem()
      {
         // SelectedIndexChanged also fires when the selection is cleared and still enables the
         // buttons, so this guard handles a click with no row selected.
         if ( 0 == lvwFaxFolders.SelectedIndices.Count )
         {
            return;
         }
         
         int n = lvwFaxFolders.SelectedIndices[ 0 ];
         // The same FaxQueue object from the working list goes to FrmFaxFolder, so there is no
         // separate write-back step here.
         FaxQueue faxQueue = (FaxQueue)m_queueList[ n ];

         using ( FrmFaxFolder frmFaxFolder = new FrmFaxFolder( faxQueue ) )
         if ( DialogResult.OK == frmFaxFolder.ShowDialog() )
         {
            RefreshListView();
            // The rebuilt list has no selection, so Edit and Delete are disabled until a row is
            // picked again.
            btnDelFolder.Enabled = false;
            btnEditFolder.Enabled = false;
            btnOK.Enabled = true;
         }
         else
         {
            // On cancel, focus goes back to the list view.
            lvwFaxFolders.Select();
         }
      }
		private void btnEditFolder_Click(object sender, System.EventArgs e)
		{
         EditSelectedItem();
		}

      private void lvwFaxFolders_DoubleClick(object sender, System.EventArgs e)
      {
         EditSelectedItem();
      }

      /// <summary>
      /// Used by the Delete button after a Yes/No prompt, and directly by the Delete key with no
      /// prompt.
      /// </summary>
      private void DeleteSelectedItem()
      {
         if ( 0 == lvwFaxFolders.SelectedIndices.Count )
         {
            return;
         }
         
         int idx = lvwFaxFolders.SelectedIndices[ 0 ];

         // The same index is removed from both the list and the view, which works only because the
         // view rows are in list order.
         m_queueList.RemoveAt( idx );
         lvwFaxFolders.Items.RemoveAt( idx );
         btnDelFolder.Enabled = false;
         btnEditFolder.Enabled = false;
         btnOK.Enabled = true;

      }

		private void btnDelFolder_Click(object sender, System.EventArgs e)
		{
         if ( DialogResult.Yes == MessageBox.Show( "Are you sure?", "Removing Fax Queue Folder", MessageBoxButtons.YesNo ) )
         {
            DeleteSelectedItem();
         }
		}

      private void lvwFaxFolders_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
      {
         if ( Keys.Delete == e.KeyCode )
         {
            DeleteSelectedItem();
         }
      }

      private void RefreshListView()
      {
         lvwFaxFolders.BeginUpdate();
         lvwFaxFolders.Items.Clear();
         foreach ( FaxQueue faxQueue in m_queueList )
         {
            ListViewItem item = lvwFaxFolders.Items.Add( faxQueue.FolderPath );
            item.SubItems.Add( faxQueue.DataSource );
         }
         
         // The path column is sized to its content and the data source column takes what is left;
         // e.g. a 288-pixel list whose first column sizes to 150 gives 288 - 150 - 4 = 134.
         columnHeader1.AutoResize( ColumnHeaderAutoResizeStyle.ColumnContent );
         columnHeader2.Width = lvwFaxFolders.Width - columnHeader1.Width - 4;
         lvwFaxFolders.EndUpdate();
      }

      private void FrmWorkingFolders_Load(object sender, System.EventArgs e)
      {
         // Values are loaded here, after InitializeComponent, and the list view is filled from the
         // working copy.
         txtAppDataFolder.Text = WorkingFolders.AppDataFolder;
         RefreshListView();
      }

      private void lvwFaxFolders_SelectedIndexChanged(object sender, System.EventArgs e)
      {
         btnEditFolder.Enabled = true;
         btnDelFolder.Enabled = true;
      }
	}
}
