using System.IO;
using System.Reflection;

namespace GalraNo.Faxing.FaxInterface
{
	/// <summary>
	/// The program's version and folder. The settings files of the fax server lie in that folder.
	/// </summary>
	public class AppParams
	{
		private static string m_appVer;
		private static string m_appDir;

		public static void Initialize()
		{
			Assembly assembly = typeof(AppParams).Assembly;
			m_appVer = assembly.GetName().Version.ToString();
			m_appDir = Path.GetDirectoryName(assembly.Location);
		}

		public static string AppVer
		{
			get
			{
				if (m_appVer == null) Initialize();
				return m_appVer;
			}
		}

		public static string AppDir
		{
			get
			{
				if (m_appDir == null) Initialize();
				return m_appDir;
			}
		}
	}
}
