using System;
using System.Data;
using System.Data.Odbc;

namespace GalraNo.Data
{
	/// <summary>
	/// The rows of a SELECT on one table with a primary key, held in memory; Update() writes
	/// the changed values back.
	/// </summary>
	public class SmartDataTable : IDisposable
	{
		private OdbcDataAdapter m_adapter;
		private OdbcCommandBuilder m_builder;
		private DataTable m_table;

		public SmartDataTable(string sql, DBClient client)
		{
			m_adapter = new OdbcDataAdapter(client.CreateCommand(sql));
			m_builder = new OdbcCommandBuilder(m_adapter);
			m_table = new DataTable();
			m_adapter.Fill(m_table);
		}

		public int Count
		{
			get { return m_table.Rows.Count; }
		}

		public SmartRow this[int index]
		{
			get { return new SmartRow(m_table.Rows[index]); }
		}

		public void Update()
		{
			m_adapter.Update(m_table);
		}

		public void Dispose()
		{
			m_table.Dispose();
			m_builder.Dispose();
			if (m_adapter.SelectCommand != null)
			{
				m_adapter.SelectCommand.Dispose();
			}
			m_adapter.Dispose();
		}
	}
}
