using System;
using System.Data;
using System.IO;

namespace GalraNo.Faxing.FaxInterface
{
	/// <summary>
	/// One table kept in an XML file that the fax service and this manager both read and write.
	/// The columns are defined in code, so values read back keep their types.
	/// </summary>
	public abstract class XmlTable
	{
		private DataSet m_dataSet;

		protected XmlTable(string tableName)
		{
			m_dataSet = new DataSet(tableName + "DB");
			DataTable table = m_dataSet.Tables.Add(tableName);
			DefineColumns(table.Columns);
		}

		protected abstract string FilePath { get; }

		protected abstract void DefineColumns(DataColumnCollection columns);

		protected DataTable Table
		{
			get { return m_dataSet.Tables[0]; }
		}

		public DataSet GetDataSet()
		{
			return m_dataSet;
		}

		/// <summary>
		/// Reads the file again; a missing file gives an empty table.
		/// </summary>
		public void LoadData()
		{
			Table.Clear();
			if (File.Exists(FilePath))
			{
				m_dataSet.ReadXml(FilePath, XmlReadMode.IgnoreSchema);
			}
			Table.AcceptChanges();
		}

		public void SaveData()
		{
			Table.AcceptChanges();
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			m_dataSet.WriteXml(FilePath, XmlWriteMode.IgnoreSchema);
		}
	}

	/// <summary>
	/// The outbound faxes and their status, in FaxStatusDB.xml of the FaxDBS folder.
	/// </summary>
	public class FaxStatusDB : XmlTable
	{
		public static string Filename;
		private static FaxStatusDB m_instance;

		private FaxStatusDB() : base("FaxStatus")
		{
		}

		public static FaxStatusDB Instance
		{
			get
			{
				if (m_instance == null) m_instance = new FaxStatusDB();
				return m_instance;
			}
		}

		protected override string FilePath
		{
			get { return Filename ?? WorkingFolders.FaxDbsFolder + "FaxStatusDB.xml"; }
		}

		protected override void DefineColumns(DataColumnCollection columns)
		{
			foreach (string name in new string[] { "FaxID", "JobID", "ToName", "ToCompany", "ToFaxNumber", "FromName",
				"FromCompany", "DocumentType", "StatusCode", "StatusInfo", "ModifiedTime", "SentTime", "FaxService",
				"SrvrRefID", "QueueFolder" })
			{
				columns.Add(name, typeof(string));
			}
		}

		/// <summary>
		/// All rows, the most recently modified first.
		/// </summary>
		public DataRow[] GetAllRows()
		{
			DataRow[] rows = Table.Select();
			Array.Sort(rows, delegate (DataRow a, DataRow b)
			{
				return DateTime.Parse(b["ModifiedTime"].ToString()).CompareTo(DateTime.Parse(a["ModifiedTime"].ToString()));
			});
			return rows;
		}

		public DataRow GetRow(string faxId)
		{
			foreach (DataRow row in Table.Rows)
			{
				if (row.RowState != DataRowState.Deleted && row["FaxID"].ToString() == faxId)
				{
					return row;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// The received faxes, in InboundFaxDB.xml of the FaxDBS folder.
	/// </summary>
	public class InboundFaxDB : XmlTable
	{
		public static string Filename;
		private static InboundFaxDB m_instance;

		private InboundFaxDB() : base("InboundFax")
		{
		}

		public static InboundFaxDB Instance
		{
			get
			{
				if (m_instance == null) m_instance = new InboundFaxDB();
				return m_instance;
			}
		}

		protected override string FilePath
		{
			get { return Filename ?? WorkingFolders.FaxDbsFolder + "InboundFaxDB.xml"; }
		}

		protected override void DefineColumns(DataColumnCollection columns)
		{
			columns.Add("FaxID", typeof(string));
			columns.Add("ReceivedDateTime", typeof(DateTime));
			columns.Add("ProcessedDateTime", typeof(DateTime));
			columns.Add("ProviderFaxID", typeof(string));
			columns.Add("PortNumber", typeof(int));
			columns.Add("SenderId", typeof(string));
			columns.Add("Status", typeof(string));
			columns.Add("FileName", typeof(string));
			columns.Add("Description", typeof(string));
		}

		/// <summary>
		/// All rows, the most recently received first.
		/// </summary>
		public DataRow[] GetAllRowsByDateTime()
		{
			return Table.Select(string.Empty, "ReceivedDateTime DESC");
		}
	}
}
