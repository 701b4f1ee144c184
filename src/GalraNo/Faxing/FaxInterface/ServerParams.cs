using System;
using System.Collections;
using System.Data;

namespace GalraNo.Faxing.FaxInterface
{
	/// <summary>
	/// The fax server's settings, shared by the fax service and this manager through the file
	/// ServerParams.xml in the program folder; defaults apply while the file is absent.
	/// </summary>
	public class ServerParams
	{
		private static ArrayList m_dialingRules = new ArrayList();
		private static string m_ruleEvaluatedNumber = string.Empty;

		public static void Initialize(bool reload)
		{
			SettingsFile.Initialize(typeof(ServerParams), reload);
		}

		public static void SaveFile()
		{
			SettingsFile.Write(typeof(ServerParams));
		}

		public static int HttpPort { get; set; } = 8095;
		public static ServerType FaxService { get; set; } = ServerType.Protus;
		public static int StatusUpdateCycle { get; set; } = 60;
		public static int RetryTimesOnFailure { get; set; } = 3;
		public static int RetryDelay { get; set; } = 300;
		public static int SchedulingDelay { get; set; } = 10;
		public static int MachinePoolSize { get; set; } = 2;
		public static int MachineBasePort { get; set; } = 8100;
		public static string FaxFromPhoneNumber { get; set; } = string.Empty;
		public static string FromTelephoneNumber { get; set; } = string.Empty;
		public static bool UseGalraNoCoverPage { get; set; }
		public static bool ProcessEMRAreaCodeRules { get; set; }
		public static bool InboundFaxingEnabled { get; set; }
		public static LogLevel LogLevel { get; set; } = LogLevel.KeyEvents;
		public static int LogFileSize { get; set; } = 1024;
		public static string SmtpServer { get; set; } = string.Empty;
		public static int SmtpPort { get; set; } = 25;
		public static string AdminEmail { get; set; } = string.Empty;
		public static bool NotifyFailureOnly { get; set; } = true;
		public static TimeSpan DataMaintenanceRunTime { get; set; } = new TimeSpan(2, 0, 0);
		public static int AgedData { get; set; } = 7;
		public static int PurgeLogFilesDays { get; set; } = 30;
		public static int PurgeFaxFilesDays { get; set; }
		public static int DBHealthCheckInterval { get; set; } = 60;
		public static string InboundFaxFolder { get; set; } = string.Empty;
		public static bool AppendPortToInboundFaxFolder { get; set; }

		/// <summary>
		/// The cover page document the service uses instead of each fax's own; empty for none.
		/// </summary>
		public static string CoverPageOverride { get; set; } = string.Empty;

		/// <summary>
		/// The number as rewritten by the rule that matched in the last EvaluateDialingRule call.
		/// </summary>
		public static string RuleEvaluatedNumber
		{
			get { return m_ruleEvaluatedNumber; }
		}

		public static void LoadDialingRules()
		{
			FaxDialingRuleDB.Instance.LoadData();
			ArrayList rules = new ArrayList();
			foreach (DataRow row in FaxDialingRuleDB.Instance.GetAllRows())
			{
				rules.Add(FaxDialingRuleTable.ToRule(row));
			}
			m_dialingRules = rules;
		}

		/// <summary>
		/// Returns the RuleId of the first enabled rule, in RuleId order, whose mask matches the
		/// whole number, else 0.
		/// </summary>
		public static int EvaluateDialingRule(string number)
		{
			m_ruleEvaluatedNumber = number;
			foreach (FaxDialingRule rule in m_dialingRules)
			{
				if (rule.Enabled && MaskMatches(rule.Mask, 0, number, 0))
				{
					string result = number;
					int start = Math.Min(rule.StripAtPosition, result.Length);
					result = result.Remove(start, Math.Min(rule.StripAtDigitCount, result.Length - start));
					result = result.Substring(0, result.Length - Math.Min(rule.StripTrailingCount, result.Length));
					m_ruleEvaluatedNumber = rule.Prepend + result + rule.Append;
					return rule.RuleId;
				}
			}
			return 0;
		}

		/// <summary>
		/// A digit matches itself, '?' exactly one digit, '~' zero or one digit and '+' (at the
		/// end) zero or more digits.
		/// </summary>
		private static bool MaskMatches(string mask, int m, string number, int n)
		{
			if (m == mask.Length)
			{
				return n == number.Length;
			}
			switch (mask[m])
			{
				case '+':
					return true;
				case '~':
					return MaskMatches(mask, m + 1, number, n)
						|| (n < number.Length && MaskMatches(mask, m + 1, number, n + 1));
				case '?':
					return n < number.Length && MaskMatches(mask, m + 1, number, n + 1);
				default:
					return n < number.Length && number[n] == mask[m] && MaskMatches(mask, m + 1, number, n + 1);
			}
		}
	}
}
