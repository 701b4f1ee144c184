using System.IO;
using System.Text;

namespace GalraNo.Faxing.FaxInterface
{
	public class FaxUtils
	{
		/// <summary>
		/// Keeps the digits only, e.g. "(561) 555-1234" gives "5615551234".
		/// </summary>
		public static string CleanPhoneNumber(string number)
		{
			StringBuilder digits = new StringBuilder();
			foreach (char c in number)
			{
				if (char.IsDigit(c)) digits.Append(c);
			}
			return digits.ToString();
		}

		/// <summary>
		/// Adds a trailing separator unless the path already ends with one.
		/// </summary>
		public static string MakeDirPath(string path)
		{
			if (path.EndsWith("\\") || path.EndsWith("/"))
			{
				return path;
			}
			return path + Path.DirectorySeparatorChar;
		}

		/// <summary>
		/// Moves the fax's own files of folder "from" (those whose name up to its first '.' is
		/// faxId) into folder "to", making it when missing. An existing file in "to" is replaced
		/// only when overwrite is set.
		/// </summary>
		public static void MoveFilesByName(string from, string to, string faxId, bool overwrite)
		{
			if (!Directory.Exists(from))
			{
				return;
			}
			Directory.CreateDirectory(to);
			foreach (FileInfo file in new DirectoryInfo(from).GetFiles(faxId + ".*"))
			{
				string target = MakeDirPath(to) + file.Name;
				if (overwrite && File.Exists(target))
				{
					File.Delete(target);
				}
				file.MoveTo(target);
			}
		}

		/// <summary>
		/// Moves the fax's files from the queue's oldStatus subfolder (e.g. Sent or Failed) back
		/// into the queue folder, so that the service sends the fax again.
		/// </summary>
		public static void RecoverFaxJobFiles(string faxId, string queueFolder, string oldStatus)
		{
			if (oldStatus != string.Empty)
			{
				MoveFilesByName(MakeDirPath(queueFolder) + oldStatus, queueFolder, faxId, true);
			}
		}
	}

	/// <summary>
	/// A fax job's .FMI file: plain "key=value" lines.
	/// </summary>
	public class FmiFile
	{
		private string m_docType = string.Empty;

		/// <param name="forUpdate">whether the caller means to change the job; this reader only reads.</param>
		public FmiFile(string path, bool forUpdate)
		{
			foreach (string line in File.ReadAllLines(path))
			{
				int equals = line.IndexOf('=');
				if (equals > 0 && line.Substring(0, equals).Trim().ToLower() == "doctype")
				{
					m_docType = line.Substring(equals + 1).Trim();
				}
			}
		}

		public string DocType
		{
			get { return m_docType; }
		}
	}

	public class FaxJob
	{
		/// <summary>
		/// Groups a FaxStatus code as the outbound list does: "Sent"; "Failed" for Cancelled,
		/// Error, Terminated and SystemCancelled; "Pending" for every other code.
		/// </summary>
		public static string GetJobStatusStringFromCode(object code)
		{
			switch ((FaxStatus)System.Enum.Parse(typeof(FaxStatus), code.ToString(), true))
			{
				case FaxStatus.Sent:
					return "Sent";
				case FaxStatus.Cancelled:
				case FaxStatus.Error:
				case FaxStatus.Terminated:
				case FaxStatus.SystemCancelled:
					return "Failed";
				default:
					return "Pending";
			}
		}
	}
}
