namespace GalraNo.Faxing.FaxSvcManager
{
    partial class frmRulesListDialog
    {
        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1",
                        "561???????",
                        "0",
                        "3",
                        "",
                        "0",
                        ""}, -1, System.Drawing.SystemColors.ControlText, System.Drawing.SystemColors.ControlLightLight, null);
            this.lvwRules = new System.Windows.Forms.ListView();
            this.chRuleId = new System.Windows.Forms.ColumnHeader();
            this.chMask = new System.Windows.Forms.ColumnHeader();
            this.chStripAtPosition = new System.Windows.Forms.ColumnHeader();
            this.chStripAtDigitCount = new System.Windows.Forms.ColumnHeader();
            this.chPrepend = new System.Windows.Forms.ColumnHeader();
            this.chStripTrailing = new System.Windows.Forms.ColumnHeader();
            this.chAppend = new System.Windows.Forms.ColumnHeader();
            this.cmdNew = new System.Windows.Forms.Button();
            this.folderBrowserDlg = new System.Windows.Forms.FolderBrowserDialog();
            this.cmdClose = new System.Windows.Forms.Button();
            this.cmdRemove = new System.Windows.Forms.Button();
            this.cmdSelect = new System.Windows.Forms.Button();
            this.cmdTest = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvwRules
            // 
            this.lvwRules.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chRuleId,
            this.chMask,
            this.chStripAtPosition,
            this.chStripAtDigitCount,
            this.chPrepend,
            this.chStripTrailing,
            this.chAppend});
            this.lvwRules.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lvwRules.FullRowSelect = true;
            this.lvwRules.GridLines = true;
            this.lvwRules.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwRules.HideSelection = false;
            listViewItem1.StateImageIndex = 0;
            this.lvwRules.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1});
            this.lvwRules.Location = new System.Drawing.Point(15, 12);
            this.lvwRules.MultiSelect = false;
            this.lvwRules.Name = "lvwRules";
            this.lvwRules.ShowGroups = false;
            this.lvwRules.Size = new System.Drawing.Size(695, 317);
            this.lvwRules.TabIndex = 0;
            this.lvwRules.UseCompatibleStateImageBehavior = false;
            this.lvwRules.View = System.Windows.Forms.View.Details;
            this.lvwRules.DoubleClick += new System.EventHandler(this.cmdEditRule_Click);
            this.lvwRules.SelectedIndexChanged += new System.EventHandler(this.lvwRules_SelectedIndexChanged);
            // 
            // chRuleId
            // 
            this.chRuleId.Text = "Rule Id";
            // 
            // chMask
            // 
            this.chMask.Text = "Mask";
            this.chMask.Width = 120;
            // 
            // chStripAtPosition
            // 
            this.chStripAtPosition.Text = "Strip Starting At";
            this.chStripAtPosition.Width = 90;
            // 
            // chStripAtDigitCount
            // 
            this.chStripAtDigitCount.Text = "Strip n Digits";
            this.chStripAtDigitCount.Width = 90;
            // 
            // chPrepend
            // 
            this.chPrepend.Text = "Prepend This";
            this.chPrepend.Width = 120;
            // 
            // chStripTrailing
            // 
            this.chStripTrailing.Text = "Strip Trailing";
            this.chStripTrailing.Width = 90;
            // 
            // chAppend
            // 
            this.chAppend.Text = "Append This";
            this.chAppend.Width = 120;
            // 
            // cmdNew
            // 
            this.cmdNew.Location = new System.Drawing.Point(482, 347);
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.Size = new System.Drawing.Size(72, 24);
            this.cmdNew.TabIndex = 3;
            this.cmdNew.Text = "&New";
            this.cmdNew.UseVisualStyleBackColor = true;
            this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
            // 
            // folderBrowserDlg
            // 
            this.folderBrowserDlg.Description = "Select the correct folder ...";
            this.folderBrowserDlg.SelectedPath = "C:\\";
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(638, 347);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(72, 24);
            this.cmdClose.TabIndex = 5;
            this.cmdClose.Text = "Cl&ose";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdRemove
            // 
            this.cmdRemove.Location = new System.Drawing.Point(404, 347);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new System.Drawing.Size(72, 24);
            this.cmdRemove.TabIndex = 2;
            this.cmdRemove.Text = "&Remove";
            this.cmdRemove.UseVisualStyleBackColor = true;
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            // 
            // cmdSelect
            // 
            this.cmdSelect.Location = new System.Drawing.Point(560, 347);
            this.cmdSelect.Name = "cmdSelect";
            this.cmdSelect.Size = new System.Drawing.Size(72, 24);
            this.cmdSelect.TabIndex = 4;
            this.cmdSelect.Text = "&Select";
            this.cmdSelect.UseVisualStyleBackColor = true;
            this.cmdSelect.Click += new System.EventHandler(this.cmdEditRule_Click);
            // 
            // cmdTest
            // 
            this.cmdTest.Location = new System.Drawing.Point(12, 347);
            this.cmdTest.Name = "cmdTest";
            this.cmdTest.Size = new System.Drawing.Size(72, 24);
            this.cmdTest.TabIndex = 1;
            this.cmdTest.Text = "&Test";
            this.cmdTest.UseVisualStyleBackColor = true;
            this.cmdTest.Click += new System.EventHandler(this.cmdTest_Click);
            // 
            // frmRulesListDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(725, 386);
            this.Controls.Add(this.cmdTest);
            this.Controls.Add(this.cmdSelect);
            this.Controls.Add(this.cmdRemove);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdNew);
            this.Controls.Add(this.lvwRules);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRulesListDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rules List";
            this.Load += new System.EventHandler(this.frmRulesListDialog_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ListView lvwRules;
        private System.Windows.Forms.Button cmdNew;
        private System.Windows.Forms.ColumnHeader chRuleId;
        private System.Windows.Forms.ColumnHeader chMask;
        private System.Windows.Forms.ColumnHeader chStripAtPosition;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDlg;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Button cmdRemove;
        private System.Windows.Forms.Button cmdSelect;
        private System.Windows.Forms.Button cmdTest;
        private System.Windows.Forms.ColumnHeader chStripAtDigitCount;
        private System.Windows.Forms.ColumnHeader chPrepend;
        private System.Windows.Forms.ColumnHeader chStripTrailing;
        private System.Windows.Forms.ColumnHeader chAppend;
    }
}
