using System;
using System.Data.Odbc;
using GalraNo.Data;

namespace GalraNo.Faxing.FaxInterface
{
	/// <summary>
	/// The schema version of the queue database that this program needs. Database\fax_result.sql
	/// makes that schema and stores its version in the one row of table schema_version.
	/// </summary>
	public class NgVersion
	{
		public const int SchemaVersion = 1;

		private NgVersion()
		{
		}

		/// <summary>
		/// Connects to the queue's database and compares its schema version with SchemaVersion;
		/// throws ApplicationException when it cannot connect or the versions differ.
		/// </summary>
		public static void VerifyDB(FaxQueue queue)
		{
			int dbVersion;
			using (DBClient client = new DBClient(queue.DataSource, queue.LoginName, queue.Password))
			{
				try
				{
					client.Open();
					SmartValue value = client.ExecuteSmartValue("SELECT MAX(version) FROM schema_version");
					dbVersion = (value.Value == null) ? 0 : Convert.ToInt32(value.Value);
				}
				catch (OdbcException ex)
				{
					throw new ApplicationException(ex.Message.Trim(), ex);
				}
			}
			if (dbVersion < SchemaVersion)
			{
				throw new ApplicationException("Database Schema Version is not up to date!");
			}
			if (dbVersion > SchemaVersion)
			{
				throw new ApplicationException("Software Version is older than the database!");
			}
		}
	}
}
