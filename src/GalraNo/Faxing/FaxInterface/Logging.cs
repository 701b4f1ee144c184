using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace GalraNo.Faxing.FaxInterface
{
	/// <summary>
	/// The fax server's log, Logs\FaxService.log in the application data folder. Each entry is
	/// one line: time, level, code (the method that wrote it) and text, separated by tabs.
	/// </summary>
	public class LogFile
	{
		private static LogFile m_instance;

		public static LogFile Instance()
		{
			if (m_instance == null) m_instance = new LogFile();
			return m_instance;
		}

		public string Filename
		{
			get { return WorkingFolders.AppDataFolder + "Logs" + Path.DirectorySeparatorChar + "FaxService.log"; }
		}

		/// <summary>
		/// The whole log text; empty while there is no log.
		/// </summary>
		public string ReadLog()
		{
			if (!File.Exists(Filename))
			{
				return string.Empty;
			}
			using (StreamReader reader = new StreamReader(new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
			{
				return reader.ReadToEnd();
			}
		}

		public void Write(LogLevel level, MethodBase code, string text)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Filename));
			string line = string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}.{3}\t{4}{5}", DateTime.Now, level,
				code.DeclaringType.Name, code.Name, text.Replace("\r", " ").Replace("\n", " "), Environment.NewLine);
			File.AppendAllText(Filename, line);
		}
	}

	public class Logger
	{
		public static void Error(MethodBase code, string format, params object[] args)
		{
			LogFile.Instance().Write(LogLevel.ErrorsOnly, code, args.Length > 0 ? string.Format(format, args) : format);
		}

		public static void Key(MethodBase code, string format, params object[] args)
		{
			LogFile.Instance().Write(LogLevel.KeyEvents, code, args.Length > 0 ? string.Format(format, args) : format);
		}
	}

	public class NgDiags
	{
		public static void Debug(MethodBase code, string text)
		{
			LogFile.Instance().Write(LogLevel.Debug, code, text);
		}
	}

	public class FaxErrors
	{
		public static void PublishException(Exception ex, MethodBase code)
		{
			LogFile.Instance().Write(LogLevel.ErrorsOnly, code, ex.GetType().Name + ": " + ex.Message);
		}
	}

	/// <summary>
	/// Turns log lines into RTF for the log pane, whose background is dark: errors red, key
	/// events yellow, the rest grey.
	/// </summary>
	public class RtfBuilder
	{
		/// <summary>
		/// Keeps the lines at or under level; a line not in the log's format (such as a stack
		/// trace line) goes with the line before it. The time and the code are shown only when
		/// asked.
		/// </summary>
		public static void LoggedActivities(StringBuilder input, StringBuilder output, bool showTimestamp, bool showCode, LogLevel level)
		{
			output.Append(@"{\rtf1\ansi\deff0{\fonttbl{\f0\fmodern Courier New;}}{\colortbl;\red255\green96\blue96;\red255\green255\blue128;\red192\green192\blue192;}\f0\fs18 ");
			LogLevel lineLevel = LogLevel.ErrorsOnly;
			foreach (string line in input.ToString().Split('\n'))
			{
				string[] parts = line.TrimEnd('\r').Split(new char[] { '\t' }, 4);
				LogLevel parsed;
				string text = line.TrimEnd('\r');
				if (parts.Length == 4 && Enum.TryParse(parts[1], out parsed))
				{
					lineLevel = parsed;
					text = (showTimestamp ? parts[0] + "  " : string.Empty) + (showCode ? parts[2] + "  " : string.Empty) + parts[3];
				}
				if (text.Length == 0 || lineLevel > level)
				{
					continue;
				}
				int color = lineLevel == LogLevel.ErrorsOnly ? 1 : (lineLevel == LogLevel.KeyEvents ? 2 : 3);
				output.Append(@"\cf").Append(color).Append(' ');
				foreach (char c in text)
				{
					if (c == '\\' || c == '{' || c == '}') output.Append('\\').Append(c);
					else if (c > 127) output.Append(@"\u").Append((int)c).Append('?');
					else output.Append(c);
				}
				output.Append(@"\par ");
			}
			output.Append('}');
		}
	}
}
