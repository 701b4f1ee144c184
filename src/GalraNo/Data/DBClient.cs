using System;
using System.Data;
using System.Data.Odbc;

namespace GalraNo.Data
{
	/// <summary>
	/// A connection to a queue database through an ODBC data source.
	/// </summary>
	public class DBClient : IDisposable
	{
		private string m_connectionString;
		private OdbcConnection m_connection;

		public DBClient(string dataSource, string loginName, string password)
		{
			m_connectionString = String.Format("DSN={0};UID={1};PWD={2}",
				QuoteValue(dataSource), QuoteValue(loginName), QuoteValue(password));
			m_connection = new OdbcConnection(m_connectionString);
		}

		/// <summary>
		/// True only when the connection is open and the server still answers it.
		/// </summary>
		public bool IsConnected
		{
			get
			{
				if (m_connection.State != ConnectionState.Open)
				{
					return false;
				}
				try
				{
					using (OdbcCommand command = new OdbcCommand("SELECT 1", m_connection))
					{
						command.ExecuteScalar();
					}
					return true;
				}
				catch (OdbcException)
				{
					return false;
				}
				catch (InvalidOperationException)
				{
					// The server dropped the connection: the provider marks it disabled.
					return false;
				}
			}
		}

		/// <summary>
		/// Opens the connection (again, when it was open); failures are thrown.
		/// </summary>
		public void Open()
		{
			if (m_connection.State != ConnectionState.Closed)
			{
				Close();
			}
			m_connection.Open();
		}

		public void Close()
		{
			try
			{
				m_connection.Close();
			}
			catch (OdbcException)
			{
				// The server is gone and the driver refused to disconnect: leave that handle
				// and start again with a new connection object.
				m_connection = new OdbcConnection(m_connectionString);
			}
		}

		/// <summary>
		/// Returns the first column of the first row; Value is null when there is no row.
		/// </summary>
		public SmartValue ExecuteSmartValue(string sql)
		{
			using (OdbcCommand command = CreateCommand(sql))
			{
				return new SmartValue(command.ExecuteScalar());
			}
		}

		internal OdbcCommand CreateCommand(string sql)
		{
			return new OdbcCommand(sql, m_connection);
		}

		public void Dispose()
		{
			Close();
			m_connection.Dispose();
		}

		/// <summary>
		/// Braces a connection string value that holds ; { } or outer spaces.
		/// </summary>
		private static string QuoteValue(string value)
		{
			if (value == null)
			{
				return string.Empty;
			}
			if (value.IndexOfAny(new char[] { ';', '{', '}' }) >= 0 || value.Trim() != value)
			{
				return "{" + value.Replace("}", "}}") + "}";
			}
			return value;
		}
	}
}
