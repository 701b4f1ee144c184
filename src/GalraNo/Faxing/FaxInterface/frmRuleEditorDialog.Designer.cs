using System.Diagnostics;


namespace GalraNo.Faxing.FaxInterface
{
	[DebuggerStepThrough()]
	partial class frmRuleEditorDialog : global::System.Windows.Forms.Form
	{
		//Form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private global::System.ComponentModel.IContainer components;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
            this.label2 = new System.Windows.Forms.Label();
            this.lblInformation2 = new System.Windows.Forms.Label();
            this.lblStripAtPosition = new System.Windows.Forms.Label();
            this.txtMask = new System.Windows.Forms.TextBox();
            this.lblMask = new System.Windows.Forms.Label();
            this.lblRuleNumberLabel = new System.Windows.Forms.Label();
            this.lblInformation1 = new System.Windows.Forms.Label();
            this.lblRuleNumber = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.chkEnabled = new System.Windows.Forms.CheckBox();
            this.nudStripAtPosition = new System.Windows.Forms.NumericUpDown();
            this.lblStripAtDigitCount = new System.Windows.Forms.Label();
            this.nudStripAtDigitCount = new System.Windows.Forms.NumericUpDown();
            this.lblPrepend = new System.Windows.Forms.Label();
            this.txtPrepend = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.nudStripTrailingDigit = new System.Windows.Forms.NumericUpDown();
            this.txtAppend = new System.Windows.Forms.TextBox();
            this.lblAppend = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudStripAtPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStripAtDigitCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStripTrailingDigit)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point( 12, 124 );
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size( 303, 24 );
            this.label2.TabIndex = 7;
            this.label2.Text = "?    Matches exactly one digit";
            // 
            // lblInformation2
            // 
            this.lblInformation2.Location = new System.Drawing.Point( 12, 100 );
            this.lblInformation2.Name = "lblInformation2";
            this.lblInformation2.Size = new System.Drawing.Size( 303, 24 );
            this.lblInformation2.TabIndex = 6;
            this.lblInformation2.Text = "~    Matches zero or one digit";
            // 
            // lblStripAtPosition
            // 
            this.lblStripAtPosition.AutoSize = true;
            this.lblStripAtPosition.Location = new System.Drawing.Point( 9, 166 );
            this.lblStripAtPosition.Name = "lblStripAtPosition";
            this.lblStripAtPosition.Size = new System.Drawing.Size( 79, 13 );
            this.lblStripAtPosition.TabIndex = 8;
            this.lblStripAtPosition.Text = "Strip at position";
            // 
            // txtMask
            // 
            this.txtMask.Location = new System.Drawing.Point( 96, 40 );
            this.txtMask.Name = "txtMask";
            this.txtMask.Size = new System.Drawing.Size( 219, 20 );
            this.txtMask.TabIndex = 4;
            this.txtMask.TextChanged += new System.EventHandler( this.EditControl_ValueChanged );
            // 
            // lblMask
            // 
            this.lblMask.Location = new System.Drawing.Point( 9, 45 );
            this.lblMask.Name = "lblMask";
            this.lblMask.Size = new System.Drawing.Size( 81, 15 );
            this.lblMask.TabIndex = 3;
            this.lblMask.Text = "Mask";
            // 
            // lblRuleNumberLabel
            // 
            this.lblRuleNumberLabel.Location = new System.Drawing.Point( 9, 15 );
            this.lblRuleNumberLabel.Name = "lblRuleNumberLabel";
            this.lblRuleNumberLabel.Size = new System.Drawing.Size( 78, 20 );
            this.lblRuleNumberLabel.TabIndex = 0;
            this.lblRuleNumberLabel.Text = "Rule Number:";
            // 
            // lblInformation1
            // 
            this.lblInformation1.Location = new System.Drawing.Point( 12, 76 );
            this.lblInformation1.Name = "lblInformation1";
            this.lblInformation1.Size = new System.Drawing.Size( 303, 24 );
            this.lblInformation1.TabIndex = 5;
            this.lblInformation1.Text = "+    Matches zero or more digits (must be at the end)";
            // 
            // lblRuleNumber
            // 
            this.lblRuleNumber.Location = new System.Drawing.Point( 93, 15 );
            this.lblRuleNumber.Name = "lblRuleNumber";
            this.lblRuleNumber.Size = new System.Drawing.Size( 111, 20 );
            this.lblRuleNumber.TabIndex = 1;
            this.lblRuleNumber.Text = "01";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point( 243, 322 );
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size( 72, 24 );
            this.cmdCancel.TabIndex = 19;
            this.cmdCancel.Text = "&Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point( 165, 322 );
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size( 72, 24 );
            this.cmdOK.TabIndex = 18;
            this.cmdOK.Text = "&Ok";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler( this.cmdOK_Click );
            // 
            // chkEnabled
            // 
            this.chkEnabled.AutoSize = true;
            this.chkEnabled.Location = new System.Drawing.Point( 256, 18 );
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Size = new System.Drawing.Size( 59, 17 );
            this.chkEnabled.TabIndex = 2;
            this.chkEnabled.Text = "Enable";
            this.chkEnabled.UseVisualStyleBackColor = true;
            this.chkEnabled.CheckedChanged += new System.EventHandler( this.EditControl_ValueChanged );
            // 
            // nudStripAtPosition
            // 
            this.nudStripAtPosition.Location = new System.Drawing.Point( 137, 164 );
            this.nudStripAtPosition.Maximum = new decimal( new int[] {
            20,
            0,
            0,
            0} );
            this.nudStripAtPosition.Name = "nudStripAtPosition";
            this.nudStripAtPosition.Size = new System.Drawing.Size( 39, 20 );
            this.nudStripAtPosition.TabIndex = 9;
            this.nudStripAtPosition.ValueChanged += new System.EventHandler( this.EditControl_ValueChanged );
            // 
            // lblStripAtDigitCount
            // 
            this.lblStripAtDigitCount.AutoSize = true;
            this.lblStripAtDigitCount.Location = new System.Drawing.Point( 9, 196 );
            this.lblStripAtDigitCount.Name = "lblStripAtDigitCount";
            this.lblStripAtDigitCount.Size = new System.Drawing.Size( 55, 13 );
            this.lblStripAtDigitCount.TabIndex = 10;
            this.lblStripAtDigitCount.Text = "Strip digits";
            // 
            // nudStripAtDigitCount
            // 
            this.nudStripAtDigitCount.Location = new System.Drawing.Point( 137, 190 );
            this.nudStripAtDigitCount.Maximum = new decimal( new int[] {
            20,
            0,
            0,
            0} );
            this.nudStripAtDigitCount.Name = "nudStripAtDigitCount";
            this.nudStripAtDigitCount.Size = new System.Drawing.Size( 39, 20 );
            this.nudStripAtDigitCount.TabIndex = 11;
            this.nudStripAtDigitCount.ValueChanged += new System.EventHandler( this.EditControl_ValueChanged );
            // 
            // lblPrepend
            // 
            this.lblPrepend.AutoSize = true;
            this.lblPrepend.Location = new System.Drawing.Point( 9, 224 );
            this.lblPrepend.Name = "lblPrepend";
            this.lblPrepend.Size = new System.Drawing.Size( 66, 13 );
            this.lblPrepend.TabIndex = 12;
            this.lblPrepend.Text = "Prepend this";
            // 
            // txtPrepend
            // 
            this.txtPrepend.Location = new System.Drawing.Point( 96, 221 );
            this.txtPrepend.Name = "txtPrepend";
            this.txtPrepend.Size = new System.Drawing.Size( 219, 20 );
            this.txtPrepend.TabIndex = 13;
            this.txtPrepend.TextChanged += new System.EventHandler( this.EditControl_ValueChanged );
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 9, 260 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 88, 13 );
            this.label1.TabIndex = 14;
            this.label1.Text = "Strip trailing digits";
            // 
            // nudStripTrailingDigit
            // 
            this.nudStripTrailingDigit.Location = new System.Drawing.Point( 137, 253 );
            this.nudStripTrailingDigit.Maximum = new decimal( new int[] {
            20,
            0,
            0,
            0} );
            this.nudStripTrailingDigit.Name = "nudStripTrailingDigit";
            this.nudStripTrailingDigit.Size = new System.Drawing.Size( 39, 20 );
            this.nudStripTrailingDigit.TabIndex = 15;
            this.nudStripTrailingDigit.ValueChanged += new System.EventHandler( this.EditControl_ValueChanged );
            // 
            // txtAppend
            // 
            this.txtAppend.Location = new System.Drawing.Point( 96, 279 );
            this.txtAppend.Name = "txtAppend";
            this.txtAppend.Size = new System.Drawing.Size( 219, 20 );
            this.txtAppend.TabIndex = 17;
            this.txtAppend.TextChanged += new System.EventHandler( this.EditControl_ValueChanged );
            // 
            // lblAppend
            // 
            this.lblAppend.AutoSize = true;
            this.lblAppend.Location = new System.Drawing.Point( 9, 282 );
            this.lblAppend.Name = "lblAppend";
            this.lblAppend.Size = new System.Drawing.Size( 63, 13 );
            this.lblAppend.TabIndex = 16;
            this.lblAppend.Text = "Append this";
            // 
            // frmRuleEditorDialog
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size( 330, 360 );
            this.Controls.Add( this.txtAppend );
            this.Controls.Add( this.lblAppend );
            this.Controls.Add( this.nudStripTrailingDigit );
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.txtPrepend );
            this.Controls.Add( this.lblPrepend );
            this.Controls.Add( this.nudStripAtDigitCount );
            this.Controls.Add( this.lblStripAtDigitCount );
            this.Controls.Add( this.nudStripAtPosition );
            this.Controls.Add( this.chkEnabled );
            this.Controls.Add( this.cmdCancel );
            this.Controls.Add( this.cmdOK );
            this.Controls.Add( this.lblRuleNumber );
            this.Controls.Add( this.lblStripAtPosition );
            this.Controls.Add( this.lblMask );
            this.Controls.Add( this.lblRuleNumberLabel );
            this.Controls.Add( this.txtMask );
            this.Controls.Add( this.label2 );
            this.Controls.Add( this.lblInformation2 );
            this.Controls.Add( this.lblInformation1 );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRuleEditorDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rule Editor";
            this.Activated += new System.EventHandler( this.frmRuleEditorDialog_Activated );
            this.Load += new System.EventHandler( this.frmRuleEditorDialog_Load );
            ((System.ComponentModel.ISupportInitialize)(this.nudStripAtPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStripAtDigitCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStripTrailingDigit)).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

		}
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblInformation2;
		private System.Windows.Forms.Label lblStripAtPosition;
		private System.Windows.Forms.TextBox txtMask;
		private System.Windows.Forms.Label lblMask;
		private System.Windows.Forms.Label lblRuleNumberLabel;
		private System.Windows.Forms.Label lblInformation1;
		private System.Windows.Forms.Label lblRuleNumber;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.CheckBox chkEnabled;
        private System.Windows.Forms.NumericUpDown nudStripAtPosition;
        private System.Windows.Forms.Label lblStripAtDigitCount;
        private System.Windows.Forms.NumericUpDown nudStripAtDigitCount;
        private System.Windows.Forms.Label lblPrepend;
        private System.Windows.Forms.TextBox txtPrepend;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudStripTrailingDigit;
        private System.Windows.Forms.TextBox txtAppend;
        private System.Windows.Forms.Label lblAppend;
	}

}
