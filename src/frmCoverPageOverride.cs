/*
 * Edits the single cover page override held in ServerParams. Load fills the box from it, and the
 * browse button can replace the text with a chosen existing file. Only OK writes the text back,
 * empty or not, and saves the parameters file, while Cancel closes with nothing changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalraNo.Faxing.FaxInterface;

namespace GalraNo.Faxing.FaxSvcManager
{
	/// <summary>
	/// Configure > Cover Page Override: the cover page document that the service uses instead of
	/// each fax's own. An empty box means no override.
	/// </summary>
	public class frmCoverPageOverride : Form
	{
		private Button cmdOk;
		private Button cmdCancel;
		private GroupBox grbCoverPage;
		private TextBox txtCoverPage;
		private Button btnCoverPageBrowse;
		private OpenFileDialog openFileDlg;

		public frmCoverPageOverride()
		{
			// Parameters are read here, before Load copies the override into the box.
			ServerParams.Initialize(false);
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.cmdOk = new Button();
			this.cmdCancel = new Button();
			this.grbCoverPage = new GroupBox();
			this.txtCoverPage = new TextBox();
			this.btnCoverPageBrowse = new Button();
			this.openFileDlg = new OpenFileDialog();
			this.grbCoverPage.SuspendLayout();
			base.SuspendLayout();
			this.grbCoverPage.Controls.Add(this.btnCoverPageBrowse);
			this.grbCoverPage.Controls.Add(this.txtCoverPage);
			this.grbCoverPage.Location = new Point(12, 10);
			this.grbCoverPage.Name = "grbCoverPage";
			this.grbCoverPage.Size = new Size(345, 64);
			this.grbCoverPage.TabIndex = 1;
			this.grbCoverPage.TabStop = false;
			this.grbCoverPage.Text = "Cover Page Document (empty for none)";
			this.txtCoverPage.Location = new Point(13, 27);
			this.txtCoverPage.Name = "txtCoverPage";
			this.txtCoverPage.Size = new Size(283, 20);
			this.txtCoverPage.TabIndex = 2;
			this.btnCoverPageBrowse.Location = new Point(302, 26);
			this.btnCoverPageBrowse.Name = "btnCoverPageBrowse";
			this.btnCoverPageBrowse.Size = new Size(31, 22);
			this.btnCoverPageBrowse.TabIndex = 3;
			this.btnCoverPageBrowse.Text = "...";
			this.btnCoverPageBrowse.Click += new EventHandler(this.btnCoverPageBrowse_Click);
			this.openFileDlg.Title = "Select the cover page document ...";
			this.openFileDlg.CheckFileExists = true;
			this.cmdOk.Location = new Point(151, 85);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new Size(100, 28);
			this.cmdOk.TabIndex = 4;
			this.cmdOk.Text = "&OK";
			this.cmdOk.UseVisualStyleBackColor = true;
			this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
			this.cmdCancel.Location = new Point(257, 85);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new Size(100, 28);
			this.cmdCancel.TabIndex = 5;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(369, 124);
			base.Controls.Add(this.cmdCancel);
			base.Controls.Add(this.grbCoverPage);
			base.Controls.Add(this.cmdOk);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Name = "frmCoverPageOverride";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Cover Page Override";
			base.Load += new EventHandler(this.frmCoverPageOverride_Load);
			this.grbCoverPage.ResumeLayout(false);
			this.grbCoverPage.PerformLayout();
			base.ResumeLayout(false);
		}

		private void frmCoverPageOverride_Load(object sender, EventArgs e)
		{
			this.txtCoverPage.Text = ServerParams.CoverPageOverride;
		}

		private void btnCoverPageBrowse_Click(object sender, EventArgs e)
		{
			this.openFileDlg.FileName = this.txtCoverPage.Text;
			// Cancelling the file dialog keeps the text that was already in the box.
			if (DialogResult.OK == this.openFileDlg.ShowDialog())
			{
				this.txtCoverPage.Text = this.openFileDlg.FileName;
			}
		}

		private void cmdOk_Click(object sender, EventArgs e)
		{
			ServerParams.CoverPageOverride = this.txtCoverPage.Text;
			ServerParams.SaveFile();
			base.Close();
		}

		private void cmdCancel_Click(object sender, EventArgs e)
		{
			base.Close();
		}
	}
}
