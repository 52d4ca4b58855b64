/*
 * Builds rounded-rectangle outline paths sized to a control and paints a vertical gray gradient
 * background. Both path builders add four quarter arcs clockwise from the top-left corner and
 * close the figure, so the caller can fill, draw or clip with the result.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TalvoVik
{
	public class ExtendedPrimitives
	{		

		public static GraphicsPath RoundRect(int width, int height, int diameter)
		{
			int arc_diameter = diameter;
			GraphicsPath gp = new GraphicsPath();

			//	top_left
			Rectangle arc = new Rectangle(0, 0, arc_diameter, arc_diameter);
			gp.AddArc(arc, 180, 90);

			//	top_right
			arc_diameter++;
			arc.Size = new Size(arc_diameter, arc_diameter);
			// With width 100 and diameter 10 this arc is 11 wide at X 88, so its right edge
			// reaches 99 and the path stays inside width - 1.
			arc.X = width - arc_diameter - 1;
			gp.AddArc(arc, 270, 90);

			//	bottom_right
			arc.Y = height - arc_diameter - 1;
			gp.AddArc(arc, 0, 90);

			//	bottom_left
			arc.X = 0;
			gp.AddArc(arc, 90, 90);

			gp.CloseFigure();
			return gp;
		}


		public static GraphicsPath RoundRectF(int width, int height, int diameter)
		{
			int arc_diameter = diameter;
			GraphicsPath gp = new GraphicsPath();

			//	top_left
			Rectangle arc = new Rectangle(0, 0, arc_diameter + 1, arc_diameter);
			gp.AddArc(arc, 180, 90);

			//	top_right
			arc_diameter++;
			arc.Size = new Size(arc_diameter, arc_diameter);
			arc.X = width - arc_diameter - 1;
			gp.AddArc(arc, 270, 90);

			//	bottom_right
			int tarc = arc_diameter;
			// The bottom-right corner uses a fixed 2-pixel arc at width - 3, height - 3, so it
			// stays nearly square whatever diameter is passed; tarc keeps the enlarged diameter
			// for the bottom-left arc.
			arc_diameter = 2;
			arc.Size = new Size(arc_diameter, arc_diameter);
			arc.Y = height - 3;
			arc.X = width - 3;
			gp.AddArc(arc, 0, 90);

			//	bottom_left
			arc_diameter = tarc;
			arc.Size = new Size(arc_diameter, arc_diameter);
			arc.X = 0;
			arc.Y = height - arc_diameter - 1;
			gp.AddArc(arc, 90, 90);

			gp.CloseFigure();
			return gp;
		}


		public static void PaintGradientBack(int width, int height, PaintEventArgs e)
		{
			// A gradient brush cannot be built over an empty rectangle, so a zero or negative size
			// paints nothing.
			if (width>0 && height>0)
			{
				Rectangle bounds = new Rectangle(0,0,width,height);
				using (LinearGradientBrush gb = new LinearGradientBrush(bounds, Color.FromArgb(220,220,220), Color.FromArgb(160,160,160), LinearGradientMode.Vertical))
				{
					e.Graphics.FillRectangle(gb, bounds);
				}
			}
		}
	}
}
