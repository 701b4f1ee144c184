/*
 * Edits the inbound fax folder and whether the port is appended to it, reading and writing both
 * through ServerParams. Load copies the stored values into the controls and then disables OK. Any
 * later change to the text, the checkbox or a folder picked by browsing enables it again. OK
 * writes both values, calls ServerParams.SaveFile and closes the form; Cancel closes it without
 * saving.
 */
namespace GalraNo.Faxing.FaxSvcManager
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using GalraNo.Faxing.FaxInterface;
    using System.IO;


    public class frmInboundFaxSetup : Form
    {        
        private IContainer components = null;
        private Button cmdOk;
        private GroupBox grbInboundSettings;
        private TextBox txtInboundFaxFolder;
        private Button btnInboundFaxFolderBrowse;
        private FolderBrowserDialog folderBrowserDlg;
        private CheckBox chkAddPortToPath;
        private Button cmdCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmInboundFaxSetup));
            this.cmdOk = new Button();
            this.grbInboundSettings = new GroupBox();
            this.chkAddPortToPath = new CheckBox();
            this.btnInboundFaxFolderBrowse = new Button();
            this.txtInboundFaxFolder = new TextBox();
            this.folderBrowserDlg = new FolderBrowserDialog();
            this.cmdCancel = new Button();
            this.grbInboundSettings.SuspendLayout();
            base.SuspendLayout();
            this.cmdOk.Location = new Point(151, 103);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new Size(100, 28);
            this.cmdOk.TabIndex = 5;
            this.cmdOk.Text = "&OK";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
            this.grbInboundSettings.Controls.Add(this.chkAddPortToPath);
            this.grbInboundSettings.Controls.Add(this.btnInboundFaxFolderBrowse);
            this.grbInboundSettings.Controls.Add(this.txtInboundFaxFolder);
            this.grbInboundSettings.Location = new Point(12, 10);
            this.grbInboundSettings.Name = "grbInboundSettings";
            this.grbInboundSettings.Size = new Size(345, 82);
            this.grbInboundSettings.TabIndex = 1;
            this.grbInboundSettings.TabStop = false;
            this.grbInboundSettings.Text = "Inbound Fax Folder";
            this.chkAddPortToPath.AutoSize = true;
            this.chkAddPortToPath.Location = new Point(13, 53);
            this.chkAddPortToPath.Name = "chkAddPortToPath";
            this.chkAddPortToPath.Size = new Size(108, 17);
            this.chkAddPortToPath.TabIndex = 4;
            this.chkAddPortToPath.Text = "Add Port To Path";
            this.chkAddPortToPath.UseVisualStyleBackColor = true;
            this.chkAddPortToPath.CheckedChanged += new EventHandler(this.chkAddPortToPath_CheckedChanged);
            this.btnInboundFaxFolderBrowse.Image = (Image) resources.GetObject("btnInboundFaxFolderBrowse.Image");
            this.btnInboundFaxFolderBrowse.Location = new Point(302, 27);
            this.btnInboundFaxFolderBrowse.Name = "btnInboundFaxFolderBrowse";
            this.btnInboundFaxFolderBrowse.Size = new Size(31, 21);
            this.btnInboundFaxFolderBrowse.TabIndex = 3;
            this.btnInboundFaxFolderBrowse.TextAlign = ContentAlignment.TopCenter;
            this.btnInboundFaxFolderBrowse.Click += new EventHandler(this.btnInboundFaxFolderBrowse_Click);
            this.txtInboundFaxFolder.Location = new Point(13, 27);
            this.txtInboundFaxFolder.Name = "txtInboundFaxFolder";
            this.txtInboundFaxFolder.Size = new Size(283, 20);
            this.txtInboundFaxFolder.TabIndex = 2;
            this.txtInboundFaxFolder.TextChanged += new EventHandler(this.txtInboundFaxFolder_TextChanged);
            this.folderBrowserDlg.Description = "Select the correct folder ...";
            this.folderBrowserDlg.SelectedPath = @"C:\";
            this.cmdCancel.Location = new Point(257, 103);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(100, 28);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(369, 142);
            base.Controls.Add(this.cmdCancel);
            base.Controls.Add(this.grbInboundSettings);
            base.Controls.Add(this.cmdOk);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Name = "frmInboundFaxSetup";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Inbound Folder Setup";
            base.Load += new EventHandler(this.frmInboundFaxSetup_Load);
            this.grbInboundSettings.ResumeLayout(false);
            this.grbInboundSettings.PerformLayout();
            base.ResumeLayout(false);
        }

        public frmInboundFaxSetup()
        {
            this.InitializeComponent();
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            // Both values are set before SaveFile so that one save writes them together.
            ServerParams.AppendPortToInboundFaxFolder = this.chkAddPortToPath.Checked;
            ServerParams.InboundFaxFolder = this.txtInboundFaxFolder.Text;
            ServerParams.SaveFile();
            base.Close();
        }

        private void btnInboundFaxFolderBrowse_Click(object sender, EventArgs e)
        {
            this.folderBrowserDlg.SelectedPath = this.txtInboundFaxFolder.Text;
            if (DialogResult.OK == this.folderBrowserDlg.ShowDialog())
            {
                this.txtInboundFaxFolder.Text = this.folderBrowserDlg.SelectedPath;
                if (!string.IsNullOrEmpty(this.txtInboundFaxFolder.Text))
                {
                    // A picked folder always gets a trailing backslash; e.g. D:\Fax becomes
                    // D:\Fax\.
                    if (!this.txtInboundFaxFolder.Text.EndsWith(@"\"))
                    {
                        this.txtInboundFaxFolder.Text = this.txtInboundFaxFolder.Text + @"\";
                    }
                }
                else
                {
                    // An empty selection falls back to WorkingFolders.AppDataFolder.
                    this.txtInboundFaxFolder.Text = WorkingFolders.AppDataFolder;
                }
                this.cmdOk.Enabled = true;
            }
        }

        private void chkAddPortToPath_CheckedChanged(object sender, EventArgs e)
        {
            this.cmdOk.Enabled = true;
        }

        private void frmInboundFaxSetup_Load(object sender, EventArgs e)
        {
            this.txtInboundFaxFolder.Text = ServerParams.InboundFaxFolder;
            this.chkAddPortToPath.Checked = ServerParams.AppendPortToInboundFaxFolder;
            // Setting the text and checkbox above raises TextChanged and CheckedChanged, which
            // enable OK, so OK has to be disabled after them.
            this.cmdOk.Enabled = false;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching ServerParams.
            base.Close();
        }

        private void txtInboundFaxFolder_TextChanged(object sender, EventArgs e)
        {
            this.cmdOk.Enabled = true;
        }
    }
}
