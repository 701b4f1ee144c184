using System;
using GalraNo.Data;

namespace GalraNo.Faxing.FaxInterface
{
	/// <summary>
	/// A fax queue: the folder that the fax jobs come into and the database (an ODBC system
	/// DSN) that holds their fax_result rows.
	/// </summary>
	public class FaxQueue
	{
		private string m_folderPath = string.Empty;
		private string m_dataSource = string.Empty;
		private string m_loginName = string.Empty;
		private string m_password = string.Empty;
		private string m_rightFaxUserId = string.Empty;
		private string m_rightFaxPassword = string.Empty;
		private DBClient m_dbClient;

		public FaxQueue()
		{
		}

		public FaxQueue(string folderPath, string dataSource, string loginName, string password)
		{
			FolderPath = folderPath;
			DataSource = dataSource;
			LoginName = loginName;
			Password = password;
		}

		public string FolderPath
		{
			get { return m_folderPath; }
			set { m_folderPath = value ?? string.Empty; }
		}

		/// <summary>
		/// The ODBC system DSN of the queue database. A new value (also of LoginName and
		/// Password) drops the open connection, so the next use connects with it.
		/// </summary>
		public string DataSource
		{
			get { return m_dataSource; }
			set { m_dataSource = SetConnectionValue(m_dataSource, value); }
		}

		public string LoginName
		{
			get { return m_loginName; }
			set { m_loginName = SetConnectionValue(m_loginName, value); }
		}

		public string Password
		{
			get { return m_password; }
			set { m_password = SetConnectionValue(m_password, value); }
		}

		public string RightFaxUserId
		{
			get { return m_rightFaxUserId; }
			set { m_rightFaxUserId = value ?? string.Empty; }
		}

		public string RightFaxPassword
		{
			get { return m_rightFaxPassword; }
			set { m_rightFaxPassword = value ?? string.Empty; }
		}

		/// <summary>
		/// The connection to the queue database, opened on first use; a failure to open it is
		/// thrown.
		/// </summary>
		public DBClient DBClient
		{
			get
			{
				if (m_dbClient == null)
				{
					m_dbClient = OpenClient();
				}
				return m_dbClient;
			}
		}

		/// <summary>
		/// Connects on first use; false when that fails or the server no longer answers the
		/// connection.
		/// </summary>
		public bool IsDBConnected
		{
			get
			{
				if (m_dbClient == null)
				{
					CheckDatabaseConnection();
				}
				return m_dbClient != null && m_dbClient.IsConnected;
			}
		}

		/// <summary>
		/// Opens the connection again when it is down; a failure is logged.
		/// </summary>
		public void CheckDatabaseConnection()
		{
			try
			{
				if (m_dbClient == null)
				{
					m_dbClient = OpenClient();
				}
				else if (!m_dbClient.IsConnected)
				{
					m_dbClient.Close();
					m_dbClient.Open();
				}
			}
			catch (Exception ex)
			{
				Logger.Error(System.Reflection.MethodBase.GetCurrentMethod(),
					"Queue {0}: cannot connect to data source {1}: {2}", m_folderPath, m_dataSource, ex.Message);
			}
		}

		private DBClient OpenClient()
		{
			DBClient client = new DBClient(m_dataSource, m_loginName, m_password);
			try
			{
				client.Open();
			}
			catch
			{
				client.Dispose();
				throw;
			}
			return client;
		}

		private string SetConnectionValue(string oldValue, string newValue)
		{
			newValue = newValue ?? string.Empty;
			if (newValue != oldValue && m_dbClient != null)
			{
				m_dbClient.Dispose();
				m_dbClient = null;
			}
			return newValue;
		}
	}
}
