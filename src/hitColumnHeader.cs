/*
 * Describes list columns by their sort type and text alignment and keeps them in a typed
 * collection. The collection wraps CollectionBase's inner list with typed add, insert, remove and
 * lookup, plus a copy that shares the same header objects.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace TalvoVik
{
	public class hitColumnHeader
	{
		private SortColumnTypes _SortType;
		private HorizontalAlignment _Alignment;

		/// <summary>
		/// Both fields keep their default values here; the other constructors set alignment to Left
		/// unless one is given.
		/// </summary>
		public hitColumnHeader()
		{}

		public hitColumnHeader(SortColumnTypes SortType)
		{
			_SortType = SortType;
			_Alignment = HorizontalAlignment.Left;
		}

		public hitColumnHeader(SortColumnTypes SortType, HorizontalAlignment Alignment)
		{
			_SortType = SortType;
			_Alignment = Alignment;
		}

		[Description("Set the sort type of the column.")]
		public SortColumnTypes SortType
		{
			get{return _SortType;}
			set{_SortType = value;}
		}

		[Description("Set the alignment of the column.")]
		public HorizontalAlignment Alignment
		{
			get{return _Alignment;}
			set{_Alignment = value;}
		}
	}

	public class hitColumnHeaderCollection : System.Collections.CollectionBase, System.ICloneable
	{
		public hitColumnHeaderCollection()
		{}

		public hitColumnHeader Add(hitColumnHeader value)
		{
			List.Add(value);
			return value;
		}

		/// <summary>
		/// Adds each header of the array in order through Add; a header already present is added
		/// again.
		/// </summary>
		public void hitColumnHeader(hitColumnHeader[] values)
		{
			foreach(hitColumnHeader item in values)
			{
				this.Add(item);
			}
		}

		public void Remove(hitColumnHeader value)
		{
			List.Remove(value);
		}

		public void Insert(int index, hitColumnHeader value)
		{
			List.Insert(index, value);
		}

		public bool Contains(hitColumnHeader value)
		{
			return List.Contains(value);
		}

		public hitColumnHeader this[int index]
		{
			get 
			{
				// An empty collection yields null for any index; otherwise an out-of-range index
				// throws from the inner list.
				if ((this.Count < 1))
				{return null;}
				return this.List[index] as hitColumnHeader;
			}
		}

		public int IndexOf(hitColumnHeader value)
		{
			return List.IndexOf(value);
		}

		/// <summary>
		/// The copy is a new collection holding the same header instances, so changing a header's
		/// sort type or alignment shows in both collections.
		/// </summary>
		public object Clone()
		{
			hitColumnHeaderCollection objectsCopy = new hitColumnHeaderCollection();
			foreach (hitColumnHeader item in this.List)
			{
				objectsCopy.Add(item);
			}
			return objectsCopy;
		}
	}
}
