using System;
using System.Data;

namespace GalraNo.Data
{
	/// <summary>
	/// One row of a SmartDataTable; values set here are written by SmartDataTable.Update().
	/// </summary>
	public class SmartRow
	{
		private DataRow m_row;

		public SmartRow(DataRow row)
		{
			m_row = row;
		}

		public SmartValue this[string column]
		{
			get { return new SmartValue(m_row[column]); }
			set { m_row[column] = (value == null || value.Value == null) ? DBNull.Value : value.Value; }
		}
	}
}
