/*
 * A fixed-size About dialog centred on its owner, showing the product name and the assembly
 * version from AppParams; OK is both accept and cancel button, so Enter and Escape close it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalraNo.Faxing.FaxInterface;

namespace GalraNo.Faxing.FaxSvcManager
{
	/// <summary>
	/// Help > About: the program's name and version.
	/// </summary>
	public class FrmAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Button btnOK;

		public FrmAbout()
		{
			InitializeComponent();
			lblVersion.Text = "Version " + AppParams.AppVer;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblProduct = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblProduct
			// 
			this.lblProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.lblProduct.Location = new System.Drawing.Point(16, 16);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(290, 20);
			this.lblProduct.TabIndex = 0;
			this.lblProduct.Text = "GalraNo Fax Service Manager";
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(16, 44);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(290, 20);
			this.lblVersion.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(218, 76);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(88, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			// 
			// FrmAbout
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnOK;
			this.ClientSize = new System.Drawing.Size(322, 112);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblProduct);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
