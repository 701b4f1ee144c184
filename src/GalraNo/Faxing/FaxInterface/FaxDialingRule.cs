using System.Data;

namespace GalraNo.Faxing.FaxInterface
{
	/// <summary>
	/// A dialing rule: a number that matches Mask is rewritten by stripping StripAtDigitCount
	/// digits at StripAtPosition and StripTrailingCount digits at the end, then adding Prepend
	/// and Append.
	/// </summary>
	public class FaxDialingRule
	{
		public int RuleId;
		public bool Enabled = true;
		public string Mask = string.Empty;
		public int StripAtPosition;
		public int StripAtDigitCount;
		public string Prepend = string.Empty;
		public int StripTrailingCount;
		public string Append = string.Empty;
	}

	/// <summary>
	/// Holds the one FaxDialingRuleTable, whose file is FaxDialingRuleDB.xml of the FaxDBS folder.
	/// </summary>
	public class FaxDialingRuleDB
	{
		private static FaxDialingRuleTable m_instance;

		public static FaxDialingRuleTable Instance
		{
			get
			{
				if (m_instance == null) m_instance = new FaxDialingRuleTable();
				return m_instance;
			}
		}
	}

	public class FaxDialingRuleTable : XmlTable
	{
		public FaxDialingRuleTable() : base("FaxDialingRule")
		{
		}

		protected override string FilePath
		{
			get { return WorkingFolders.FaxDbsFolder + "FaxDialingRuleDB.xml"; }
		}

		protected override void DefineColumns(DataColumnCollection columns)
		{
			columns.Add("RuleId", typeof(int));
			columns.Add("Enabled", typeof(bool));
			columns.Add("Mask", typeof(string));
			columns.Add("StripAtPosition", typeof(int));
			columns.Add("StripAtDigitCount", typeof(int));
			columns.Add("Prepend", typeof(string));
			columns.Add("StripTrailingCount", typeof(int));
			columns.Add("Append", typeof(string));
		}

		/// <summary>
		/// The rules in RuleId order, without deleted rows.
		/// </summary>
		public DataRow[] GetAllRows()
		{
			return Table.Select(string.Empty, "RuleId");
		}

		public void DeleteRow(string ruleId)
		{
			foreach (DataRow row in Table.Select("RuleId = " + int.Parse(ruleId)))
			{
				row.Delete();
			}
		}

		/// <summary>
		/// Adds the rule, or replaces the one with the same RuleId, and saves the file.
		/// </summary>
		public void UpdateAndSave(FaxDialingRule rule)
		{
			DataRow[] rows = Table.Select("RuleId = " + rule.RuleId);
			DataRow row = rows.Length > 0 ? rows[0] : Table.Rows.Add();
			row["RuleId"] = rule.RuleId;
			row["Enabled"] = rule.Enabled;
			row["Mask"] = rule.Mask;
			row["StripAtPosition"] = rule.StripAtPosition;
			row["StripAtDigitCount"] = rule.StripAtDigitCount;
			row["Prepend"] = rule.Prepend;
			row["StripTrailingCount"] = rule.StripTrailingCount;
			row["Append"] = rule.Append;
			SaveData();
		}

		internal static FaxDialingRule ToRule(DataRow row)
		{
			FaxDialingRule rule = new FaxDialingRule();
			rule.RuleId = (int)row["RuleId"];
			rule.Enabled = (bool)row["Enabled"];
			rule.Mask = row["Mask"].ToString();
			rule.StripAtPosition = (int)row["StripAtPosition"];
			rule.StripAtDigitCount = (int)row["StripAtDigitCount"];
			rule.Prepend = row["Prepend"].ToString();
			rule.StripTrailingCount = (int)row["StripTrailingCount"];
			rule.Append = row["Append"].ToString();
			return rule;
		}
	}
}
