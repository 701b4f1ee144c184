namespace GalraNo.Faxing.FaxInterface
{
	/// <summary>
	/// MyFax account settings, kept in ProtusParams.xml in the program folder.
	/// </summary>
	public class ProtusParams
	{
		public static void Initialize(bool reload)
		{
			SettingsFile.Initialize(typeof(ProtusParams), reload);
		}

		public static void SaveFile()
		{
			SettingsFile.Write(typeof(ProtusParams));
		}

		public static int UsrId { get; set; }
		public static string UsrPwd { get; set; } = string.Empty;
	}

	/// <summary>
	/// RightFax server settings, kept in RightFaxParams.xml in the program folder.
	/// </summary>
	public class RightFaxParams
	{
		public static void Initialize(bool reload)
		{
			SettingsFile.Initialize(typeof(RightFaxParams), reload);
		}

		public static void SaveFile()
		{
			SettingsFile.Write(typeof(RightFaxParams));
		}

		public static string ServerName { get; set; } = string.Empty;
		public static bool NTAuthentication { get; set; }
		public static string AuthorizationUserID { get; set; } = string.Empty;
		public static string AuthorizationUserPassword { get; set; } = string.Empty;
		public static bool UseSameAuthenticationForAllQueues { get; set; } = true;
	}

	/// <summary>
	/// Local fax modem settings, kept in FaxManParams.xml in the program folder.
	/// </summary>
	public class FaxManParams
	{
		public static void Initialize(bool reload)
		{
			SettingsFile.Initialize(typeof(FaxManParams), reload);
		}

		public static void SaveFile()
		{
			SettingsFile.Write(typeof(FaxManParams));
		}

		public static string FaxBanner { get; set; } = string.Empty;
		public static DataTech.FaxManNet.FaxResolution FaxResolution { get; set; }
		public static string DialPrefix { get; set; } = string.Empty;
		public static string StationId { get; set; } = string.Empty;
	}
}
