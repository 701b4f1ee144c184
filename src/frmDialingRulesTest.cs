/*
 * A small fixed dialog for trying out dialing rules on a typed phone number. On Test, the rules
 * are reloaded, the number is cleaned with FaxUtils.CleanPhoneNumber and evaluated, and a message
 * box shows the rule id and the rewritten number, or says that no rule matched.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GalraNo.Faxing.FaxInterface;

namespace GalraNo.Faxing.FaxSvcManager
{
	/// <summary>
	/// Summary description for frmDialingRulesTest.
	/// </summary>
	public class frmDialingRulesTest : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblEnterNumber;
		private System.Windows.Forms.TextBox txtNumber;
		private System.Windows.Forms.Button cmdTest;
		private System.Windows.Forms.Button cmdClose;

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
			this.lblEnterNumber = new System.Windows.Forms.Label();
			this.txtNumber = new System.Windows.Forms.TextBox();
			this.cmdTest = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblEnterNumber
			// 
			this.lblEnterNumber.Location = new System.Drawing.Point(24, 18);
			this.lblEnterNumber.Name = "lblEnterNumber";
			this.lblEnterNumber.Size = new System.Drawing.Size(126, 20);
			this.lblEnterNumber.TabIndex = 0;
			this.lblEnterNumber.Text = "Enter a number to test";
			// 
			// txtNumber
			// 
			this.txtNumber.Location = new System.Drawing.Point(27, 41);
			this.txtNumber.Name = "txtNumber";
			this.txtNumber.Size = new System.Drawing.Size(184, 20);
			this.txtNumber.TabIndex = 1;
			// 
			// cmdTest
			// 
			this.cmdTest.Location = new System.Drawing.Point(79, 78);
			this.cmdTest.Name = "cmdTest";
			this.cmdTest.Size = new System.Drawing.Size(65, 22);
			this.cmdTest.TabIndex = 2;
			this.cmdTest.Text = "&Test";
			this.cmdTest.UseVisualStyleBackColor = true;
			this.cmdTest.Click += new System.EventHandler(this.cmdTest_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.Location = new System.Drawing.Point(146, 78);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(65, 22);
			this.cmdClose.TabIndex = 3;
			this.cmdClose.Text = "&Close";
			this.cmdClose.UseVisualStyleBackColor = true;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// frmDialingRulesTest
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(238, 112);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdTest);
			this.Controls.Add(this.txtNumber);
			this.Controls.Add(this.lblEnterNumber);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDialingRulesTest";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Dialing Rules Test";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public frmDialingRulesTest()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			Close();	
		}

		private void cmdTest_Click(object sender, System.EventArgs e)
		{
			// An empty box does nothing at all, not even show a message.
			if (txtNumber.Text.Length > 0)
			{
				// The rules are loaded again on every click, before the evaluation reads them.
				ServerParams.LoadDialingRules();
				int ruleId = ServerParams.EvaluateDialingRule(FaxUtils.CleanPhoneNumber(txtNumber.Text));
				// A rule id of zero or less counts as no match. RuleEvaluatedNumber is read right
				// after EvaluateDialingRule, so these two calls must stay in that order.
				if (ruleId > 0)
					MessageBox.Show("Rule id " + ruleId.ToString() + " executed, modified number is " + ServerParams.RuleEvaluatedNumber);
				else
					MessageBox.Show("No rule matches this number");
				
			}

		}

		
	}
}
