/*
 * Checks helpers without windows: dialing rules saved to the rule store and evaluated through
 * ServerParams, and how outbound status codes group. It also covers the log-to-RTF conversion by
 * level and moving fax files by id between queue, status and archive folders.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using GalraNo.Faxing.FaxInterface;
using Xunit;

namespace GalraNo.Faxing.FaxSvcManager.Tests
{
	public class RuleTests
	{
		/// <summary>
		/// Writes one rule through the rule store; ServerParams.LoadDialingRules must run
		/// afterwards before evaluation sees it.
		/// </summary>
		private static void SaveRule(int id, bool enabled, string mask, int stripAt, int stripCount, string prepend, int trailing, string append)
		{
			FaxDialingRule rule = new FaxDialingRule();
			rule.RuleId = id;
			rule.Enabled = enabled;
			rule.Mask = mask;
			rule.StripAtPosition = stripAt;
			rule.StripAtDigitCount = stripCount;
			rule.Prepend = prepend;
			rule.StripTrailingCount = trailing;
			rule.Append = append;
			FaxDialingRuleDB.Instance.UpdateAndSave(rule);
		}

		[Fact]
		public void DialingRuleMasksMatchTheWholeNumberAndRewriteIt()
		{
			UiHelper.FreshAppData();
			FaxDialingRuleDB.Instance.LoadData();
			SaveRule(3, true, "561???????", 0, 3, "", 0, "");
			// Disabled, so this exact match of 5615551234 never wins; rule 3 matches instead.
			SaveRule(1, false, "5615551234", 0, 0, "X", 0, "");
			SaveRule(2, true, "800~55+", 1, 2, "9", 1, "#");
			SaveRule(4, true, "7?", 0, 0, "", 0, "");
			ServerParams.LoadDialingRules();

			// Rule 3 strips 3 digits at position 0: 5615551234 becomes 5551234.
			Assert.Equal(3, ServerParams.EvaluateDialingRule("5615551234"));
			Assert.Equal("5551234", ServerParams.RuleEvaluatedNumber);
			// Rule 2 on 8001551234: stripping 2 at position 1 gives 81551234. Prepending 9 gives
			// 981551234, dropping 1 trailing digit gives 98155123, and appending # gives
			// 98155123#.
			Assert.Equal(2, ServerParams.EvaluateDialingRule("8001551234"));
			Assert.Equal("98155123#", ServerParams.RuleEvaluatedNumber);
			// Same steps on 80055: 855, 9855, 985, then 985#.
			Assert.Equal(2, ServerParams.EvaluateDialingRule("80055"));
			Assert.Equal("985#", ServerParams.RuleEvaluatedNumber);
			// 0 means no rule matched: 8001255 fails rule 2, and the 9-digit 561555123 fails the
			// 10-character mask.
			Assert.Equal(0, ServerParams.EvaluateDialingRule("8001255"));
			Assert.Equal(0, ServerParams.EvaluateDialingRule("561555123"));
			// ? stands for exactly one digit and the mask must cover the whole number, so 71
			// matches while 712 and 7 do not.
			Assert.Equal(4, ServerParams.EvaluateDialingRule("71"));
			Assert.Equal(0, ServerParams.EvaluateDialingRule("712"));
			Assert.Equal(0, ServerParams.EvaluateDialingRule("7"));
		}

		[Fact]
		public void OutboundStatusCodesGroupIntoSentFailedAndPending()
		{
			// Lowercase sent still groups as Sent.
			Assert.Equal("Sent", FaxJob.GetJobStatusStringFromCode("sent"));
			Assert.Equal("Failed", FaxJob.GetJobStatusStringFromCode("SystemCancelled"));
			// Also takes a FaxStatus value, not only a string code.
			Assert.Equal("Failed", FaxJob.GetJobStatusStringFromCode(FaxStatus.Terminated));
			Assert.Equal("Pending", FaxJob.GetJobStatusStringFromCode("scheduled"));
			Assert.Equal("Pending", FaxJob.GetJobStatusStringFromCode("Pending"));
		}

		[Fact]
		public void LogLinesAreKeptAtOrUnderTheLevelWithTimeAndCodeOnlyWhenAsked()
		{
			StringBuilder input = new StringBuilder();
			// Entries are tab-separated: time, level, method, message. The untabbed stack line
			// below is kept with the entry before it.
			input.Append("2026-01-02 10:00:00\tErrorsOnly\tQueue.Open\tno {database}\n");
			input.Append("   at stack line\n");
			input.Append("2026-01-02 10:00:01\tEverything\tQueue.Poll\tpolled\n");
			input.Append("2026-01-02 10:00:02\tKeyEvents\tJob.Send\tsent\r\n");

			StringBuilder output = new StringBuilder();
			RtfBuilder.LoggedActivities(input, output, false, false, LogLevel.KeyEvents);
			string rtf = output.ToString();
			Assert.StartsWith(@"{\rtf1", rtf);
			// RTF braces in the message are escaped. Colour 1 marks errors, 2 key events and 3
			// everything else.
			Assert.Contains(@"\cf1 no \{database\}\par", rtf);
			Assert.Contains(@"\cf1    at stack line\par", rtf);
			Assert.Contains(@"\cf2 sent\par", rtf);
			Assert.DoesNotContain("polled", rtf);
			// With both flags off, neither time nor method appears.
			Assert.DoesNotContain("10:00", rtf);

			output = new StringBuilder();
			RtfBuilder.LoggedActivities(input, output, true, true, LogLevel.Everything);
			// The third argument adds the time and the fourth the method, separated by two spaces.
			Assert.Contains(@"\cf3 2026-01-02 10:00:01  Queue.Poll  polled\par", output.ToString());

			output = new StringBuilder();
			RtfBuilder.LoggedActivities(input, output, false, true, LogLevel.ErrorsOnly);
			Assert.DoesNotContain("sent", output.ToString());
			Assert.Contains("Queue.Open  no", output.ToString());
		}

		[Fact]
		public void FaxFilesMoveByIdAndComeBackFromTheirStatusFolder()
		{
			string queue = UiHelper.FreshAppData() + "Queue";
			Directory.CreateDirectory(queue + "/Sent");
			File.WriteAllText(queue + "/Sent/F7.FMI", "DocType=Letter");
			File.WriteAllText(queue + "/Sent/F7.tif", "image");
			File.WriteAllText(queue + "/Sent/F70.tif", "other fax");
			File.WriteAllText(queue + "/Sent/G7.tif", "other fax");
			File.WriteAllText(queue + "/F7.tif", "stale copy");

			// Moves F7's files back from Sent into the queue, replacing the stale copy. F70 and G7
			// stay, so only the exact id is moved.
			FaxUtils.RecoverFaxJobFiles("F7", queue, "Sent");
			Assert.Equal("image", File.ReadAllText(queue + "/F7.tif"));
			Assert.True(File.Exists(queue + "/F7.FMI"));
			Assert.Equal(new[] { "F70.tif", "G7.tif" }, Array.ConvertAll(Directory.GetFiles(queue + "/Sent"), Path.GetFileName).OrderBy(name => name));
			Assert.Equal("Letter", new FmiFile(queue + "/F7.FMI", false).DocType);

			// Backslash paths still resolve, and the dated archive folders are created as needed.
			FaxUtils.MoveFilesByName(queue + "\\", queue + "\\Archive\\2026-01-02\\Sent\\", "F7", false);
			Assert.True(File.Exists(queue + "/Archive/2026-01-02/Sent/F7.tif"));
			Assert.False(File.Exists(queue + "/F7.FMI"));
			File.WriteAllText(queue + "/F7.tif", "again");
			// The test expects IOException when F7.tif is moved again into an archive folder that
			// already holds F7.tif.
			Assert.Throws<IOException>(delegate { FaxUtils.MoveFilesByName(queue, queue + "/Archive/2026-01-02/Sent", "F7", false); });
		}
	}
}
