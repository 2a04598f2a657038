using System;
using System.Collections;
using System.Windows.Forms;

namespace ZENVAREL.Controls.ListView
{
	/// <summary>
	/// Compares two list view items for one column.
	/// </summary>
	public interface IColumnSorter
	{
		int Column { get; }

		/// <summary>
		/// True when the first click on the column sorts in descending order.
		/// </summary>
		bool DescendingFirst { get; }

		int Compare(ListViewItem x, ListViewItem y);
	}

	/// <summary>
	/// Sorts a column on the text shown in it.
	/// </summary>
	public class TextSorter : IColumnSorter
	{
		public TextSorter(int nColumn)
		{
			Column = nColumn;
		}

		public int Column { get; }
		public bool DescendingFirst => false;

		public int Compare(ListViewItem x, ListViewItem y)
		{
			return string.Compare(x.SubItems[Column].Text, y.SubItems[Column].Text, StringComparison.CurrentCultureIgnoreCase);
		}
	}

	/// <summary>
	/// Sorts a column on the object kept in each item's Tag.
	/// </summary>
	public class TagSorter<T> : IColumnSorter
	{
		private readonly Comparison<T> m_Compare;

		public TagSorter(Comparison<T> Compare, int nColumn, bool bDescendingFirst)
		{
			m_Compare = Compare ?? throw new ArgumentNullException(nameof(Compare));
			Column = nColumn;
			DescendingFirst = bDescendingFirst;
		}

		public int Column { get; }
		public bool DescendingFirst { get; }

		public int Compare(ListViewItem x, ListViewItem y)
		{
			return m_Compare((T)x.Tag, (T)y.Tag);
		}
	}

	/// <summary>
	/// Sorts a list view when a column header is clicked: a second click on the same column
	/// reverses the order. Columns without a sorter are not sorted.
	/// </summary>
	public class ListViewSorter : IComparer
	{
		private readonly System.Windows.Forms.ListView m_ListView;
		private readonly IColumnSorter[] m_Sorters;
		private IColumnSorter m_Current;
		private bool m_bDescending;

		public ListViewSorter(System.Windows.Forms.ListView lv, IColumnSorter[] Sorters)
		{
			m_ListView = lv ?? throw new ArgumentNullException(nameof(lv));
			m_Sorters = Sorters ?? throw new ArgumentNullException(nameof(Sorters));
			m_ListView.ColumnClick += ListView_ColumnClick;
		}

		private void ListView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			IColumnSorter Sorter = Array.Find(m_Sorters, x => x.Column == e.Column);
			if (Sorter == null)
				return;

			m_bDescending = Sorter == m_Current ? !m_bDescending : Sorter.DescendingFirst;
			m_Current = Sorter;
			if (m_ListView.ListViewItemSorter == this)
				m_ListView.Sort();
			else
				m_ListView.ListViewItemSorter = this;
		}

		int IComparer.Compare(object x, object y)
		{
			int nResult = m_Current.Compare((ListViewItem)x, (ListViewItem)y);
			return m_bDescending ? -nResult : nResult;
		}
	}
}
