/*
 * Paints a colour swatch in a text box margin: the margin is 18 pixels wide and Draw fills a
 * bordered 14-pixel square in it.
 */
using System.Drawing;

namespace TalvoVik
{
	public class TextBoxMarginColourPainter : ITextBoxMarginCustomisePainter
	{
		private System.Drawing.Color color = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);

		public System.Drawing.Color Color
		{
			get
			{
				return color;
			}
			set
			{
				color = value;
			}
		}

		public TextBoxMarginColourPainter(Color color)
		{
			this.color = color;
		}

		// ITextBoxMarginCustomisePainter members
		public int GetMarginWidth()
		{
			// 18 leaves 2 pixels either side of the 14-pixel swatch.
			return 18;
		}

		public void Draw(System.Drawing.Graphics gfx, System.Drawing.Rectangle rcDraw, bool rightToLeft)
		{
			Rectangle r;			

			r = new System.Drawing.Rectangle(rcDraw.Location, rcDraw.Size);
			r.X = r.X + 2;
			// Centres the square vertically; for a 20-pixel row the offset is (20 - 14) / 2 = 3.
			r.Y = r.Y + (r.Height - 14) / 2;
			r.Width = 14;
			r.Height = 14;
			System.Drawing.Brush b = new System.Drawing.SolidBrush(color);
			gfx.FillRectangle(b, r);
			b.Dispose();
			gfx.DrawRectangle(SystemPens.Highlight, r);
		}
	}
}
