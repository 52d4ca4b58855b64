using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace TalvoVik
{
	/// <summary>
	/// The known colours that the filter selects: the system colours, the web colours or all.
	/// </summary>
	public class KnownColorCollection : ColorCollection
	{
		private List<Color> colors = new List<Color>();

		public KnownColorCollection(KnownColorFilter filter)
		{
			foreach (KnownColor known in Enum.GetValues(typeof(KnownColor)))
			{
				Color color = Color.FromKnownColor(known);
				if (filter == KnownColorFilter.All || (filter == KnownColorFilter.System) == color.IsSystemColor)
				{
					this.colors.Add(color);
				}
			}
		}

		public int Count
		{
			get { return this.colors.Count; }
		}

		public Color this[int i]
		{
			get { return this.colors[i]; }
		}

		public Color this[string s]
		{
			get { return this.colors[this.IndexOf(s)]; }
		}

		public int IndexOf(string ColorName)
		{
			return this.colors.FindIndex(delegate(Color c) { return c.Name == ColorName; });
		}

		public IEnumerator GetEnumerator()
		{
			return this.colors.GetEnumerator();
		}
	}

	/// <summary>
	/// Looks up the localized text of a class's descriptions and categories; null keeps the text given.
	/// </summary>
	internal static class CGResource
	{
		public static string GetString(Type classType, string name)
		{
			try
			{
				return new System.Resources.ResourceManager(classType.FullName, classType.Assembly).GetString(name);
			}
			catch (System.Resources.MissingManifestResourceException)
			{
				return null;
			}
		}
	}
}
