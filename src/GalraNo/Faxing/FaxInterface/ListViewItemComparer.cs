/*
 * Orders ListView items by comparing the text of one subitem column, in ascending or descending
 * order.
 */
using System.Collections;
using System.Windows.Forms;

namespace GalraNo.Faxing.FaxInterface
{
	/// <summary>
	/// Sorts list view items by the text of one column.
	/// </summary>
	public class ListViewItemComparer : IComparer
	{
		private int m_col;
		private bool m_ascendingOrder;

		public ListViewItemComparer(int column, bool ascending)
		{
			m_col = column;
			m_ascendingOrder = ascending;
		}

		public int Col
		{
			get { return m_col; }
		}

		public bool AscendingOrder
		{
			get { return m_ascendingOrder; }
		}

		public int Compare(object x, object y)
		{
			// Compares as culture-sensitive text, so numbers and dates in the column sort as
			// strings: "10" comes before "9".
			int result = string.Compare(((ListViewItem)x).SubItems[m_col].Text, ((ListViewItem)y).SubItems[m_col].Text);
			return m_ascendingOrder ? result : -result;
		}
	}
}
