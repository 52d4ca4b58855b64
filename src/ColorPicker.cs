namespace TalvoVik
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Provides a control that accepts a color from the user.
    /// </summary>
	public class ColorPicker : System.Windows.Forms.ComboBox
	{
		/// <summary>
		/// Constant representing the width of the color rectangle.
		/// </summary>
		private const int RECTCOLOR_WIDTH = 40;

		/// <summary>
		/// Constant representing the top of the color rectangle.
		/// </summary>
		private const int RECTCOLOR_TOP = 2;
		
		/// <summary>
		/// Constant representing the left position of the color rectangle.
		/// </summary>
		private const int RECTCOLOR_LEFT = 4;
		
		/// <summary>
		/// Constant representing the left position of the rectangle text.
		/// </summary>
        private const int RECTTEXT_LEFT = 54;
		
		/// <summary>
		/// Constant representing the margin of the rectangle text.
		/// </summary>
		private const int RECTTEXT_MARGIN = 10;

        /// <summary>
        /// Color collection
        /// </summary>
        private ColorCollection m_ColorCollection;

        /// <summary>
		/// Initializes a new instance of the ColorPicker class.
		/// </summary>
        public ColorPicker()
        {
            // OwnerDrawFixed makes the base class call OnDrawItem for every item. DropDownList
            // keeps the user from typing a name that is not in the list.
            this.DrawMode = DrawMode.OwnerDrawFixed;
			this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Dispose the control.
        /// </summary>
        /// <param name="disposing">Called by the destructor.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets or sets the colors to be listed in the control.
        /// </summary>
        /// <value>The items.</value>
        public new ColorCollection Items
        {
            get
            {
                return m_ColorCollection;
            }

            set
            {
                // Only a different, non-null collection is taken. Assigning null is ignored and
                // keeps the previous collection.
                if (m_ColorCollection != value)
                {
                    if (value != null)
                    {
                        m_ColorCollection = value;
                        base.Items.Clear();

                        foreach (Color clr in value)
                        {
							// The base list holds color names as strings, not Color values.
							// OnDrawItem takes each color from the collection at the same index.
							base.Items.Add(clr.Name);
                        }

                        this.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the text of the item currently selected.
        /// </summary>
        /// <value>The selected text.</value>
        public string SelectedText
        {
            get
            {
                // When nothing is selected, SelectedIndex is -1 and is passed to the indexer
                // unchanged. CustomColorCollection then throws.
                return Items[SelectedIndex].Name;
            }

            set
            {
                // Matching is by exact Color.Name. A name that is not in the collection leaves the
                // selection as it was.
                int iSelected = Items.IndexOf(value);
                if (iSelected >= 0)
                {
                    SelectedIndex = iSelected;
                }
            }
        }
 
        /// <summary>
        /// This method draws the color picker items.
        /// </summary>
        /// <param name="e">The System.Windows.Forms.DrawItemEventArgs.</param>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
            Graphics gfx = e.Graphics;
			Color color = Color.Empty;
			// With ItemHeight 16, the swatch starts at x 4 and Top + 2, and is 40 wide and 12
			// tall. The text starts at 54, which is 4 + 40 + the margin of 10.
			int left = RECTCOLOR_LEFT;            

			// Draw the background (i.e, highlight rectangle, or just normal background)
            if (e.State == DrawItemState.Selected || e.State == DrawItemState.None)
            {
                // State is compared for equality here. Combined flags such as Selected with Focus
                // do not match, so the background is skipped for them.
                e.DrawBackground();
            }

			// In case the -1 index item, the drawn item is the one in the "edit" zone
			if (e.Index == -1)
			{
				// Index -1 is the closed edit area. With no selection it uses BackColor, so the
				// swatch shows the control background.
				color = (SelectedIndex < 0) ? BackColor : Items[SelectedIndex];
			}
			else
			{
			    // Else, take it from the list of items
				color = Items[e.Index];
			}

			// Draw the color rectangle
			gfx.FillRectangle(new SolidBrush(color), left, e.Bounds.Top + RECTCOLOR_TOP, RECTCOLOR_WIDTH, ItemHeight - RECTCOLOR_TOP * 2);
			// Draw the border
			gfx.DrawRectangle(Pens.Black, left, e.Bounds.Top + RECTCOLOR_TOP, RECTCOLOR_WIDTH, ItemHeight - RECTCOLOR_TOP * 2);

			// Draw the text
            gfx.DrawString(color.Name, e.Font, new SolidBrush(ForeColor), new Rectangle(RECTTEXT_LEFT, e.Bounds.Top, e.Bounds.Width - RECTTEXT_LEFT, ItemHeight));
			// Raises the DrawItem event after the item has been painted here.
			base.OnDrawItem(e);
		}

        /// <summary>
        /// Ensures that the colorpicker is not editable
        /// </summary>
        /// <param name="e">Event paramaters</param>  
		protected override void OnDropDownStyleChanged(EventArgs e)
		{
			base.OnDropDownStyleChanged(e);
			if (DropDownStyle != ComboBoxStyle.DropDownList)
			{
                // Setting the property re-enters this method, but the check then fails, so the
                // recursion stops after one level.
                DropDownStyle = ComboBoxStyle.DropDownList;
            }
        }
    }
    
    /// <summary>
	/// CustomColorCollection Class.
	/// </summary>
    public class CustomColorCollection : ColorCollection
    {
        /// <summary>
        /// The list of colors
        /// </summary>
		private System.Collections.ArrayList m_Array;

		/// <summary>
		/// Initializes a new instance of the CustomColorCollection class.
		/// </summary>
		public CustomColorCollection()
		{
            m_Array = new System.Collections.ArrayList();
        }	
      
		/// <summary>
		/// Gets the enumerator.
		/// </summary>
		/// <returns>Enumerator.</returns>
		public System.Collections.IEnumerator GetEnumerator()
        {
            return m_Array.GetEnumerator();
        }

        /// <summary>
        /// Gets the number of colors.
        /// </summary>
        public int Count
        {
            get
            {
                return m_Array.Count;
            }
        }
        
        /// <summary>
        /// Gets the color associated with the integer index.
        /// </summary>
        /// <value>The integer index.</value>
        public Color this[int iColor]
        {
            get
            {
				// Unboxes the stored Color. An index outside 0 to Count - 1 throws.
				return (Color)m_Array[iColor];
            }
        }
        
        /// <summary>
        /// Gets the index based upon the string.
        /// </summary>
        /// <value>The string index.</value>
        public Color this[string szColor]
        {
            get
            {
                // An empty name throws ArgumentNullException.
                if (szColor.Length == 0)
                {
                    throw new ArgumentNullException();
                }
                
                // The name is not looked up in this collection. Any name is resolved, including
                // names that are not listed.
                return Color.FromName(szColor);
			}
        }

		/// <summary>
		/// Adds a color to the collection.
		/// </summary>
		/// <param name="color">A Color.</param>
		public void Add(Color color)
		{
			m_Array.Add(color);
		}
		
		/// <summary>
		/// Removes a color from the collection.
		/// </summary>
		/// <param name="color">A Color.</param>
		public void Remove(Color color)
		{
			// Removes only the first element that compares equal and does nothing when there is no
			// match. Color equality also compares the name, so Color.Red does not equal
			// Color.FromArgb(255, 0, 0).
			m_Array.Remove(color);
		}
		
		/// <summary>
		/// Removes a color from the collection.
		/// </summary>
		/// <param name="index">An integer.</param>
		public void RemoveAt(int index)
		{
			// Valid indexes run from 0 to Count - 1.
			if (index < 0 || index >= m_Array.Count)
			{
				throw new ArgumentOutOfRangeException();
			}

			m_Array.RemoveAt(index);
		}

		/// <summary>
		/// Gets the index of the color.
		/// </summary>
		/// <param name="ColorName">The color name.</param>
		/// <returns>Index <see cref="int"/></returns>
		public int IndexOf(string ColorName)
		{
			// Linear scan with a case-sensitive comparison. With duplicate colors the first one
			// wins, and the method returns -1 when nothing matches.
			for (int i = 0; i < m_Array.Count; i++)
			{
				if (((Color)m_Array[i]).Name == ColorName)
				{
					return i;
				}
			}

			return -1;
		}
    }
    
    /// <summary>
    /// CGDescriptionAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class CGDescriptionAttribute : DescriptionAttribute
    {
        /// <summary>
        /// Is replaced
        /// </summary>
        private bool m_replaced;
        
        /// <summary>
        /// Class type
        /// </summary>
        private Type m_classType;
        
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public override string Description
        {
            get
            {
                // The localized text is looked up only on the first read. DescriptionValue then
                // holds it for all later reads.
                if (!m_replaced)
                {
                    m_replaced = true;
                    DescriptionValue = CGResource.GetString(m_classType, base.Description);
                }

                return base.Description;
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the CGDescriptionAttribute class.
        /// </summary>
        /// <param name="classType">Type of the class.</param>
        /// <param name="description">The description.</param>
        public CGDescriptionAttribute(Type classType, string description) : base(description)
        {
            m_classType = classType;
        }
    }
    
    /// <summary>
    /// Class CGCategoryAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class CGCategoryAttribute : CategoryAttribute
    {
        /// <summary>
        /// The class type
        /// </summary>
        private Type m_classType;
        
        /// <summary>
        /// Initializes a new instance of the CGCategoryAttribute class.
        /// </summary>
        /// <param name="classType">Type of the class.</param>
        /// <param name="category">The category.</param>
        public CGCategoryAttribute(Type classType, string category) : base(category)
        {
            m_classType = classType;
        }
        
        /// <summary>
        /// Gets the localized string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String value</returns>
        protected override string GetLocalizedString(string value)
        {
            // CategoryAttribute calls this when Category is first read. Returning null keeps the
            // category text given to the constructor.
            return CGResource.GetString(m_classType, value);
        }
    }
}
