using System.IO;
using System.Xml;

namespace GalraNo.Faxing.FaxInterface
{
	/// <summary>
	/// The application data folder and the fax queues, kept in WorkingFolders.xml in the program
	/// folder. The data folder defaults to the program folder.
	/// </summary>
	public class WorkingFolders
	{
		private static bool m_loaded;
		private static string m_appDataFolder;
		private static FaxQueue[] m_faxQueues = new FaxQueue[0];

		private static string FilePath
		{
			get { return Path.Combine(AppParams.AppDir, "WorkingFolders.xml"); }
		}

		public static void Initialize(bool reload)
		{
			if (m_loaded && !reload)
			{
				return;
			}
			m_loaded = true;
			// A reload keeps the queue objects, and with them their open connections, where the
			// file still names the same settings.
			FaxQueue[] previous = m_faxQueues;
			AppDataFolder = AppParams.AppDir;
			m_faxQueues = new FaxQueue[0];
			if (!File.Exists(FilePath))
			{
				return;
			}
			XmlDocument doc = new XmlDocument();
			doc.Load(FilePath);
			if (doc.DocumentElement.GetAttribute("AppDataFolder") != string.Empty)
			{
				AppDataFolder = doc.DocumentElement.GetAttribute("AppDataFolder");
			}
			XmlNodeList queues = doc.DocumentElement.SelectNodes("FaxQueue");
			ResetFaxQueues(queues.Count);
			for (int n = 0; n < queues.Count; n++)
			{
				XmlElement element = (XmlElement)queues[n];
				FaxQueue queue = new FaxQueue();
				queue.FolderPath = element.GetAttribute("FolderPath");
				queue.DataSource = element.GetAttribute("DataSource");
				queue.LoginName = element.GetAttribute("LoginName");
				queue.Password = element.GetAttribute("Password");
				queue.RightFaxUserId = element.GetAttribute("RightFaxUserId");
				queue.RightFaxPassword = element.GetAttribute("RightFaxPassword");
				if (n < previous.Length && previous[n].FolderPath == queue.FolderPath
					&& previous[n].DataSource == queue.DataSource && previous[n].LoginName == queue.LoginName
					&& previous[n].Password == queue.Password && previous[n].RightFaxUserId == queue.RightFaxUserId
					&& previous[n].RightFaxPassword == queue.RightFaxPassword)
				{
					queue = previous[n];
				}
				SetFaxQueue(n, queue);
			}
		}

		public static void SaveFile()
		{
			XmlWriterSettings format = new XmlWriterSettings();
			format.Indent = true;
			using (XmlWriter writer = XmlWriter.Create(FilePath, format))
			{
				writer.WriteStartElement("WorkingFolders");
				writer.WriteAttributeString("AppDataFolder", AppDataFolder);
				foreach (FaxQueue queue in m_faxQueues)
				{
					writer.WriteStartElement("FaxQueue");
					writer.WriteAttributeString("FolderPath", queue.FolderPath);
					writer.WriteAttributeString("DataSource", queue.DataSource);
					writer.WriteAttributeString("LoginName", queue.LoginName);
					writer.WriteAttributeString("Password", queue.Password);
					writer.WriteAttributeString("RightFaxUserId", queue.RightFaxUserId);
					writer.WriteAttributeString("RightFaxPassword", queue.RightFaxPassword);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Always ends with a separator, since callers append "FaxDBS\..." to it.
		/// </summary>
		public static string AppDataFolder
		{
			get
			{
				Initialize(false);
				return m_appDataFolder;
			}
			set
			{
				m_appDataFolder = FaxUtils.MakeDirPath(value);
			}
		}

		/// <summary>
		/// The folder of the fax server's XML tables, made when missing since the file watchers
		/// need it.
		/// </summary>
		public static string FaxDbsFolder
		{
			get
			{
				string folder = AppDataFolder + "FaxDBS" + Path.DirectorySeparatorChar;
				Directory.CreateDirectory(folder);
				return folder;
			}
		}

		public static FaxQueue[] FaxQueues
		{
			get
			{
				Initialize(false);
				return m_faxQueues;
			}
		}

		public static void ResetFaxQueues(int count)
		{
			m_faxQueues = new FaxQueue[count];
		}

		public static void SetFaxQueue(int index, FaxQueue queue)
		{
			m_faxQueues[index] = queue;
		}
	}
}
