using System;

namespace GalraNo.Faxing.FaxInterface
{
	public partial class frmRuleEditorDialog : global::System.Windows.Forms.Form
	{
		#region Private properties

		/// <summary>
		/// Must be assigned through DialingRule before the form loads, because Load and the OK
		/// handler both read and write it.
		/// </summary>
		private FaxDialingRule m_dialingRule;
		private bool m_loadingControls;
		private bool m_enableApply;

		#endregion

		#region Constructor

		public frmRuleEditorDialog()
		{
			InitializeComponent();
		}

		#endregion

		#region Public properties

		public FaxDialingRule DialingRule
		{
			get {
				return m_dialingRule;
			}
			set {
				m_dialingRule = value;
			}
		}

		#endregion

		#region Private methods

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// Save the data to the rule.
			m_dialingRule.Enabled = this.chkEnabled.Checked;
			m_dialingRule.Mask = this.txtMask.Text;
			m_dialingRule.StripAtPosition = (int)this.nudStripAtPosition.Value;
            m_dialingRule.StripAtDigitCount = (int)this.nudStripAtDigitCount.Value;
            m_dialingRule.Prepend = this.txtPrepend.Text;
            m_dialingRule.StripTrailingCount = (int)this.nudStripTrailingDigit.Value;
			m_dialingRule.Append = this.txtAppend.Text;

			// The OK button has no DialogResult of its own, so it is set here before closing.
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private void frmRuleEditorDialog_Load(object sender, System.EventArgs e)
		{
			// Filling the controls below raises their changed events. This flag keeps those events
			// from enabling OK, so OK stays off until the user edits something.
			m_loadingControls = true;

			this.lblRuleNumber.Text = m_dialingRule.RuleId.ToString();

            this.chkEnabled.Checked = m_dialingRule.Enabled;
			this.txtMask.Text = m_dialingRule.Mask;
			// These controls have a maximum of 20 and a minimum of 0, so a stored value outside
			// 0..20 throws here.
			this.nudStripAtPosition.Value = m_dialingRule.StripAtPosition;
			this.nudStripAtDigitCount.Value = m_dialingRule.StripAtDigitCount;
            this.txtPrepend.Text = m_dialingRule.Prepend;
            this.nudStripTrailingDigit.Value = m_dialingRule.StripTrailingCount;
			this.txtAppend.Text = m_dialingRule.Append;

			cmdOK.Enabled = false;

			m_loadingControls = false;
		}

		private void SetUserControls()
		{
			// If we're still loading the controls then don't do this yet (we haven't finished yet).
			if (m_loadingControls == false)
			{
				// OK is allowed only when the mask is not empty. Other fields may be left blank or
				// zero.
				if (this.txtMask.Text.Length > 0)
				{
					this.cmdOK.Enabled = true;
				}
				else
				{
					this.cmdOK.Enabled = false;
				}
			}
		}

		private void EditControl_ValueChanged(object sender, System.EventArgs e)
		{
			// If we've loaded all of the controls then we can enable the OK button, since there must
			// be a change with this event occurring.
			if (m_loadingControls == false)
			{
				// Set the controls as per the currently defined settings.
				SetUserControls();
				
			}
		}
		
		private void frmRuleEditorDialog_Activated(object sender, System.EventArgs e)
		{
			// Set the focus.
			txtMask.Focus();

		}

        #endregion

    }
}
