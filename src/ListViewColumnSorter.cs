using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// Sorts a list view by one column, in Order; a click on a column sorts by it, and a second
	/// click turns the order round. FileBrowserType keeps ".." and then the folders (Tag true)
	/// first, and sorts the columns as name, size in bytes and date.
	/// </summary>
	public class ListViewColumnSorter : IComparer
	{
		public SortOrder Order = SortOrder.None;

		private int SortColumn;

		private ListView listView;

		private SortColumnTypes columnType;

		public ListViewColumnSorter(ref ListView listView, bool sortOnColumnClick, SortColumnTypes columnType)
		{
			this.listView = listView;
			this.columnType = columnType;
			listView.ListViewItemSorter = this;
			if (sortOnColumnClick)
			{
				listView.ColumnClick += new ColumnClickEventHandler(this.listView_ColumnClick);
			}
		}

		private void listView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if (e.Column == this.SortColumn)
			{
				this.Order = this.Order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
			}
			else
			{
				this.SortColumn = e.Column;
				this.Order = SortOrder.Ascending;
			}
			this.listView.ListViewItemSorter = this;
			this.listView.Sort();
		}

		/// <summary>
		/// A size as FormatFileSize writes it ("512 bytes", "1.5 KB", "2 MB"), in bytes.
		/// </summary>
		private static double SizeInBytes(string text)
		{
			string[] parts = text.Split(' ');
			double value;
			if (parts.Length != 2 || !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.CurrentCulture, out value))
			{
				return -1;
			}
			int power = Array.IndexOf(new string[] { "bytes", "KB", "MB", "GB" }, parts[1]);
			return value * Math.Pow(1024, Math.Max(0, power));
		}

		private static DateTime Date(string text)
		{
			DateTime value;
			return DateTime.TryParseExact(text, "M/d/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out value) ? value : DateTime.MinValue;
		}

		private static string Text(ListViewItem item, int column)
		{
			return column < item.SubItems.Count ? item.SubItems[column].Text : "";
		}

		public int Compare(object x, object y)
		{
			ListViewItem a = (ListViewItem)x;
			ListViewItem b = (ListViewItem)y;
			if (this.columnType == SortColumnTypes.FileBrowserType)
			{
				if ((a.Text == "..") != (b.Text == ".."))
				{
					return a.Text == ".." ? -1 : 1;
				}
				bool folderA = a.Tag is bool && (bool)a.Tag, folderB = b.Tag is bool && (bool)b.Tag;
				if (folderA != folderB)
				{
					return folderA ? -1 : 1;
				}
			}
			string textA = Text(a, this.SortColumn), textB = Text(b, this.SortColumn);
			int result;
			if (this.columnType == SortColumnTypes.FileBrowserType && this.SortColumn == 1)
			{
				result = SizeInBytes(textA).CompareTo(SizeInBytes(textB));
			}
			else if (this.columnType == SortColumnTypes.FileBrowserType && this.SortColumn == 2)
			{
				result = Date(textA).CompareTo(Date(textB));
			}
			else
			{
				result = string.Compare(textA, textB, StringComparison.CurrentCultureIgnoreCase);
			}
			return this.Order == SortOrder.Descending ? -result : result;
		}
	}
}
