using System;

namespace GalraNo.Data
{
	/// <summary>
	/// One value read from the queue database. Value is null for a missing row or a database
	/// NULL, so callers test only for null.
	/// </summary>
	public class SmartValue
	{
		private object m_value;

		public SmartValue(object value)
		{
			m_value = (value == DBNull.Value) ? null : value;
		}

		public object Value
		{
			get { return m_value; }
		}
	}
}
