using System;
using System.Data.Odbc;

namespace GalraNo.Data
{
	/// <summary>
	/// Reads the rows of a SELECT one at a time.
	/// </summary>
	public class SmartDataReader : IDisposable
	{
		private OdbcCommand m_command;
		private OdbcDataReader m_reader;

		public SmartDataReader(string sql, DBClient client)
		{
			m_command = client.CreateCommand(sql);
			m_reader = m_command.ExecuteReader();
		}

		public bool Read()
		{
			return m_reader.Read();
		}

		public SmartValue this[string column]
		{
			get { return new SmartValue(m_reader[column]); }
		}

		public void Dispose()
		{
			m_reader.Close();
			m_command.Dispose();
		}
	}
}
