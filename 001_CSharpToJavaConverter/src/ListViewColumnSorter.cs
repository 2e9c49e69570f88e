using System;
using System.Collections;
using System.Windows.Forms;

/// <summary>
/// Sorts the items of a list view by the text of one column, in the order chosen.
/// </summary>
internal class ListViewColumnSorter : IComparer
{
	private readonly ListView listView;
	private int sortColumn;
	internal SortOrder Order = SortOrder.None;

	internal ListViewColumnSorter(ListView listView)
	{
		this.listView = listView;
	}

	/// <summary>
	/// Sorts the list view by the column. With toggle set, sorting again by the column already
	/// sorted reverses its order; otherwise descending chooses the order.
	/// </summary>
	internal void SortByColumn(int column, bool descending, bool toggle)
	{
		if (toggle && column == sortColumn && Order != SortOrder.None)
		{
			Order = Order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
		}
		else
		{
			Order = descending ? SortOrder.Descending : SortOrder.Ascending;
		}
		sortColumn = column;
		listView.Sort();
	}

	public int Compare(object x, object y)
	{
		ListViewItem first = (ListViewItem)x;
		ListViewItem second = (ListViewItem)y;
		string firstText = sortColumn < first.SubItems.Count ? first.SubItems[sortColumn].Text : "";
		string secondText = sortColumn < second.SubItems.Count ? second.SubItems[sortColumn].Text : "";
		int result = string.Compare(firstText, secondText, StringComparison.CurrentCultureIgnoreCase);
		if (Order == SortOrder.Descending)
		{
			return -result;
		}
		return Order == SortOrder.Ascending ? result : 0;
	}
}
