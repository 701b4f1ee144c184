/*
 * Shows the stored fax dialing rules in a list, one row per rule, and lets the user add, edit or
 * remove them through a modal rule editor. Each change is written back to the FaxDialingRuleDB
 * store and then ServerParams.LoadDialingRules is called so the loaded rules pick it up. Rule ids
 * are positional: new rules get the list count plus one, and removal renumbers every remaining
 * rule from 1. The Select and Remove buttons are enabled only while a row is selected.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Win32;

using GalraNo.Faxing.FaxInterface;

namespace GalraNo.Faxing.FaxSvcManager
{
    public partial class frmRulesListDialog : Form
    {

        /// <summary>
        /// When true, UserControlChanged skips refreshing the button states.
        /// </summary>
        private bool m_loadingControls = false;

        public frmRulesListDialog()
        {
            InitializeComponent();
        }

        private void frmRulesListDialog_Load(object sender, EventArgs e)
        {
            try
            {
                // Clearing first keeps repeated loads from duplicating rows; LoadData then makes
                // the list reflect the store rather than earlier in-memory state.
                lvwRules.Items.Clear();
                FaxDialingRuleDB.Instance.LoadData();

                DataRow[] rows = FaxDialingRuleDB.Instance.GetAllRows();
                int menuId = 0;
                foreach (DataRow row in rows)
                {
                    menuId++;

                    ListViewItem item = new ListViewItem(menuId.ToString());
                    // Name, Tag and Text all carry the RuleId, which overwrites the menuId text;
                    // the handlers below read Text as the rule id.
                    item.Name = row["RuleId"].ToString();
                    item.Tag = row["RuleId"].ToString();
                    item.Text = row["RuleId"].ToString();
                    // bool.Parse accepts only "True" or "False" (any case), so any other value
                    // throws and the catch below ends the load with the list partly filled.
                    item.Checked = bool.Parse(row["Enabled"].ToString());

                    // Sub-item order must match the column headers, because cmdEditRule_Click
                    // reads them back by index 1 to 6.
                    item.SubItems.Add(row["Mask"].ToString());
                    item.SubItems.Add(row["StripAtPosition"].ToString());
                    item.SubItems.Add(row["StripAtDigitCount"].ToString());
                    item.SubItems.Add(row["Prepend"].ToString());
                    item.SubItems.Add(row["StripTrailingCount"].ToString());
                    item.SubItems.Add(row["Append"].ToString());

                    if (bool.Parse(row["Enabled"].ToString()))
                    {
                        item.ForeColor = System.Drawing.SystemColors.WindowText;
                    }
                    else
                    {
                        item.ForeColor = System.Drawing.SystemColors.GrayText;
                    }
                    lvwRules.Items.Add(item);
                }
                lvwRules.Refresh();
                SetUserControls();
            }
            catch (Exception ex)
            {
                // Load failures are only logged; the form still opens, possibly with an empty or
                // partial list.
                Logger.Error(MethodBase.GetCurrentMethod(), ex.Message);
            }
        }

        /// <summary>
        /// The Select and Remove handlers index SelectedItems[0], so they are disabled whenever
        /// nothing is selected.
        /// </summary>
        private void SetUserControls()
        {
            if (lvwRules.SelectedItems.Count > 0)
            {
                this.cmdSelect.Enabled = true;
                this.cmdRemove.Enabled = true;
                return;
            }

            this.cmdSelect.Enabled = false;
            this.cmdRemove.Enabled = false;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            SetUserControls();
        }

        private void lvwRules_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetUserControls();
        }

        private void UserControlChanged(object sender, EventArgs e)
        {
            if (!m_loadingControls)
            {
                SetUserControls();
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmdRemove_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure?", "Removing dialing rule", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                lvwRules.BeginUpdate();
                // The rule is deleted by its id text before the list item is removed, because the
                // selection is gone once the item is removed.
                FaxDialingRuleDB.Instance.DeleteRow(lvwRules.SelectedItems[0].Text);
                lvwRules.Items.RemoveAt(lvwRules.SelectedItems[0].Index);

                // Renumber the ruleids
                DataRow[] rows = FaxDialingRuleDB.Instance.GetAllRows();
                // Relies on GetAllRows returning the remaining rows in list order and with the
                // same count. For example, with rules 1, 2 and 3, removing 2 leaves two items that
                // become 1 and 2, and their rows get RuleId 1 and 2.
                for (int n = 0; n < lvwRules.Items.Count; n++)
                {
                    lvwRules.Items[n].Text = (n + 1).ToString();
                    lvwRules.Items[n].Name = (n + 1).ToString();
                    rows[n]["RuleId"] = (n + 1).ToString();
                }
                // The store is saved before the server reload so the reload sees the new
                // numbering.
                FaxDialingRuleDB.Instance.SaveData();
                ServerParams.LoadDialingRules();
                lvwRules.EndUpdate();
            }
            SetUserControls();
        }

        private void cmdEditRule_Click(object sender, EventArgs e)
        {
            // Runs on double-click and on Select, and needs a selected row. The rule is rebuilt
            // from the row's text, so the numeric columns must parse as integers.
            ListViewItem item = lvwRules.SelectedItems[0];
            FaxDialingRule dialingRule = new FaxDialingRule();
            dialingRule.RuleId = int.Parse(item.Text);
            dialingRule.Enabled = item.Checked;
            dialingRule.Mask = item.SubItems[1].Text;
            dialingRule.StripAtPosition = int.Parse(item.SubItems[2].Text);
            dialingRule.StripAtDigitCount = int.Parse(item.SubItems[3].Text);
            dialingRule.Prepend = item.SubItems[4].Text;
            dialingRule.StripTrailingCount = int.Parse(item.SubItems[5].Text);
            dialingRule.Append = item.SubItems[6].Text;

            frmRuleEditorDialog ruleEditor = new frmRuleEditorDialog();
            ruleEditor.DialingRule = dialingRule;
            // After OK the row is refreshed from dialingRule itself, so this depends on the editor
            // changing the object it was given; on Cancel neither the row nor the store changes.
            if (ruleEditor.ShowDialog() == DialogResult.OK)
            {
                item.Checked = dialingRule.Enabled;
                item.SubItems[1].Text = dialingRule.Mask;
                item.SubItems[2].Text = dialingRule.StripAtPosition.ToString();
                item.SubItems[3].Text = dialingRule.StripAtDigitCount.ToString();
                item.SubItems[4].Text = dialingRule.Prepend;
                item.SubItems[5].Text = dialingRule.StripTrailingCount.ToString();
                item.SubItems[6].Text = dialingRule.Append;

                if (dialingRule.Enabled)
                {
                    item.ForeColor = System.Drawing.SystemColors.WindowText;
                }
                else
                {
                    item.ForeColor = System.Drawing.SystemColors.GrayText;
                }
                FaxDialingRuleDB.Instance.UpdateAndSave(dialingRule);
                ServerParams.LoadDialingRules();
            }
        }

        private void cmdNew_Click(object sender, EventArgs e)
        {
            FaxDialingRule dialingRule = new FaxDialingRule();
            // The next id follows the 1-to-n numbering kept by removal; with three rules the new
            // one gets 4.
            dialingRule.RuleId = lvwRules.Items.Count + 1;

            frmRuleEditorDialog ruleEditor = new frmRuleEditorDialog();
            ruleEditor.DialingRule = dialingRule;
            if(ruleEditor.ShowDialog() == DialogResult.OK)
            {
                // The row text is the count plus one, while Name and Tag use the rule's id, which
                // the editor may have changed.
                int itemCount = lvwRules.Items.Count + 1;
                ListViewItem item = new ListViewItem(itemCount.ToString());
                item.Name = dialingRule.RuleId.ToString();
                item.Tag = dialingRule.RuleId.ToString();
                item.Checked = dialingRule.Enabled;
                item.ForeColor = dialingRule.Enabled ? System.Drawing.SystemColors.WindowText : System.Drawing.SystemColors.GrayText;

                item.SubItems.Add(dialingRule.Mask);
                item.SubItems.Add(dialingRule.StripAtPosition.ToString());
                item.SubItems.Add(dialingRule.StripAtDigitCount.ToString());
                item.SubItems.Add(dialingRule.Prepend);
                item.SubItems.Add(dialingRule.StripTrailingCount.ToString());
                item.SubItems.Add(dialingRule.Append);

                lvwRules.Items.Add(item);
                // UpdateAndSave is used for new rules as well as for edits.
                FaxDialingRuleDB.Instance.UpdateAndSave(dialingRule);
                ServerParams.LoadDialingRules();
            }
            SetUserControls();
        }

        private void cmdTest_Click(object sender, EventArgs e)
        {
            // The test dialog is modal and changes nothing in this list.
            frmDialingRulesTest dlg = new frmDialingRulesTest();
            dlg.ShowDialog();
            dlg = null;
        }
    }
}
