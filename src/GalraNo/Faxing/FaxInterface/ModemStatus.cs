using System.Data;

namespace GalraNo.Faxing.FaxInterface
{
	/// <summary>
	/// The status and fax counts of one modem port.
	/// </summary>
	public class ModemStatus
	{
		public int PortNumber;
		public string StatusDescription = string.Empty;
		public int SentFaxCount;
		public int FailedFaxCount;
		public int ReceivedFaxCount;
	}

	/// <summary>
	/// Holds the one ModemStatusTable; Filename must be set before the first LoadData.
	/// </summary>
	public class ModemStatusDB
	{
		public static string Filename;
		private static ModemStatusTable m_instance;

		public static ModemStatusTable Instance
		{
			get
			{
				if (m_instance == null) m_instance = new ModemStatusTable();
				return m_instance;
			}
		}
	}

	/// <summary>
	/// The table "ModemStatus", one row a modem port, in the file named by ModemStatusDB.Filename.
	/// </summary>
	public class ModemStatusTable : XmlTable
	{
		public ModemStatusTable() : base("ModemStatus")
		{
		}

		protected override string FilePath
		{
			get { return ModemStatusDB.Filename; }
		}

		protected override void DefineColumns(DataColumnCollection columns)
		{
			columns.Add("PortNumber", typeof(int));
			columns.Add("StatusDescription", typeof(string));
			columns.Add("SentFaxCount", typeof(int));
			columns.Add("FailedFaxCount", typeof(int));
			columns.Add("ReceivedFaxCount", typeof(int));
		}

		public DataRow[] GetAllRows()
		{
			return Table.Select(string.Empty, "PortNumber");
		}

		private DataRow FindRow(int port)
		{
			DataRow[] rows = Table.Select("PortNumber = " + port);
			return rows.Length > 0 ? rows[0] : null;
		}

		/// <summary>
		/// Returns null when the port has no status row.
		/// </summary>
		public ModemStatus GetModemStatus(int port)
		{
			DataRow row = FindRow(port);
			if (row == null)
			{
				return null;
			}
			ModemStatus status = new ModemStatus();
			status.PortNumber = (int)row["PortNumber"];
			status.StatusDescription = row["StatusDescription"].ToString();
			status.SentFaxCount = row["SentFaxCount"] is int ? (int)row["SentFaxCount"] : 0;
			status.FailedFaxCount = row["FailedFaxCount"] is int ? (int)row["FailedFaxCount"] : 0;
			status.ReceivedFaxCount = row["ReceivedFaxCount"] is int ? (int)row["ReceivedFaxCount"] : 0;
			return status;
		}

		/// <summary>
		/// Adds the port's row or replaces its values, in memory.
		/// </summary>
		public void UpdateRow(ModemStatus status)
		{
			DataRow row = FindRow(status.PortNumber);
			if (row == null)
			{
				row = Table.NewRow();
				Table.Rows.Add(row);
			}
			row["PortNumber"] = status.PortNumber;
			row["StatusDescription"] = status.StatusDescription;
			row["SentFaxCount"] = status.SentFaxCount;
			row["FailedFaxCount"] = status.FailedFaxCount;
			row["ReceivedFaxCount"] = status.ReceivedFaxCount;
		}

		public void UpdateAndSave(ModemStatus status)
		{
			UpdateRow(status);
			SaveData();
		}
	}
}
