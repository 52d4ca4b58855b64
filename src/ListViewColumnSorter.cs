using System.Collections;
using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// Sorts a list view by the clicked column.
	/// </summary>
	public class ListViewColumnSorter : IComparer
	{
		public SortOrder Order;

		private ListView listView;

		private SortColumnTypes columnType;

		public ListViewColumnSorter(ref ListView listView, bool sortOnColumnClick, SortColumnTypes columnType)
		{
			this.listView = listView;
			this.columnType = columnType;
		}

		public int Compare(object x, object y)
		{
			return 0;
		}
	}
}
