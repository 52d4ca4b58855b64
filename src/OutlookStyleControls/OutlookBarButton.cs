/*
 * Holds the data for one entry of an OutlookBar and paints it as a gradient strip with an icon and
 * a label. The button takes its size, colors and font from the bar it belongs to, and setting
 * Image or Text asks that bar to repaint, while Enabled, Hint and Tag change nothing on screen by
 * themselves. PaintButton receives the vertical offset and the selection and hover state from its
 * caller, so the button keeps no layout state of its own.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace OutlookStyleControls
{
	/// <summary>
	/// This is the outlook bar button
	/// </summary>
	public class OutlookBarButton
	{
		private bool enabled=true;
		protected System.Drawing.Image image;
		protected string hint;
		protected object tag;
		protected OutlookBar parent;
		protected string text;
		protected int height;

		[Category("Behavior"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("Indicates wether the button is enabled")]
		public bool Enabled
		{
			get {return enabled;}
			set {enabled=value;}
		}

		/// <summary>
		/// The image associated with this button
		/// </summary>
		[Category("Data"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("The image that will be displayed on the button")]
		public System.Drawing.Image Image
		{
			get {return image;}
			set 
			{
				image = value;
				parent.Invalidate(); 
			}
		}
		
		/// <summary>
		/// The tooltip that will be displayed
		/// </summary>
		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("Tooltip text")]
		public string Hint
		{
			get {return hint;}
			set 
			{
				hint = value;
			}
		}

		/// <summary>
		/// The aditional information
		/// </summary>
		[Category("Appearance"),DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("User-defined data to be associated with the button")]
		public object Tag
		{
			get {return tag;}
			set {tag = value;}
		}
		
		public OutlookBarButton()
		{
			// Creating a bar here keeps parent non-null, so the Image and Text setters and
			// PaintButton work before the button is attached; the internal Parent setter later
			// replaces it.
			this.parent = new OutlookBar();
			this.text = "";
		}

		public OutlookBarButton(OutlookBar parent)
		{
			this.parent = parent;
			this.text = "";
		}

		internal OutlookBar Parent
		{
			get {return this.parent;}
			set {this.parent = value;}
		}
		
		/// <summary>
		/// The text that will be displayed as the button
		/// </summary>
		[Category("Appearance"), Description("The text that will be displayed on the button"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string Text
		{
			get {return text;}

			set
			{
				text = value;
				parent.Invalidate();
			}
		}	

		/// <summary>
		/// The height of the button
		/// </summary>
		public int Height
		{
			get 
			{
				// Without a parent the button falls back to a fixed 30 by 60 pixel size.
				if (this.parent != null)
				    return this.parent.ButtonHeight;
				return 30;	
			}
		}

		/// <summary>
		/// The width of the button
		/// </summary>
		public int Width
		{
			get
			{
				// Two pixels narrower than the bar.
				if (this.parent != null)
					return this.parent.Width - 2;
				return 60;
			}
		}

		/// <summary>
		/// Paints the button
		/// </summary>
		public void PaintButton(Graphics graphics, int x, int y, bool IsSelected, bool IsHovering)
		{
			Brush brush;
			// The angle of 90 used below makes each gradient run top to bottom over the button's
			// height.
			Rectangle bounds = new Rectangle(0, y, Width, Height);

			if (enabled)
			{
				if (IsSelected)
				{
					// Hovering over the selected button swaps its dark and light colors, so its
					// gradient flips direction.
					if (IsHovering)
					{
						brush = new LinearGradientBrush(bounds, parent.GradientButtonSelectedDark, parent.GradientButtonSelectedLight, 90);
					}
					else
					{
						brush = new LinearGradientBrush(bounds, parent.GradientButtonSelectedLight, parent.GradientButtonSelectedDark, 90);
					}
				}
				else
				{
					if (IsHovering)
					{
						brush = new LinearGradientBrush(bounds, parent.GradientButtonHoverLight, parent.GradientButtonHoverDark, 90);
					}
					else
					{
						brush = new LinearGradientBrush(bounds, parent.GradientButtonNormalLight, parent.GradientButtonNormalDark, 90);
					}
				}
			}
			else
			{
				// A disabled button paints with the normal colors and ignores selection and hover.
				brush = new LinearGradientBrush(bounds, parent.GradientButtonNormalLight, parent.GradientButtonNormalDark, 90);
			}

			graphics.FillRectangle(brush, x, y, Width, Height);
			// Each call builds a new brush, so it is released right after the fill.
			brush.Dispose();

			// The label starts at X 36 and is centered vertically: with Height 30 and a font 13
			// pixels high it is drawn at y + 15 - 6 = y + 9.
			if (text.Length > 0)
				graphics.DrawString(this.Text, this.parent.Font, Brushes.Black, 36, y + Height / 2 - this.parent.Font.Height / 2);

			// The image is centered on X 18, left of the label: a 16-pixel-wide image starts at X
			// 10.
			if (image != null)
				graphics.DrawImage(image, 18 - image.Width / 2, y + Height / 2 - image.Height / 2, image.Width, image.Height);
		}
	}
}
