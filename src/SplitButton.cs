using System.Drawing;
using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// A button with a drop-down arrow that opens SplitMenuStrip below it.
	/// </summary>
	public class SplitButton : Button
	{
		private const int ArrowWidth = 16;

		public ContextMenuStrip SplitMenuStrip;

		public SplitButton()
		{
			// The right padding keeps the button text clear of the 16-pixel arrow strip that
			// OnPaint draws.
			this.Padding = new Padding(0, 0, ArrowWidth, 0);
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			int x = this.Width - ArrowWidth;
			int y = this.Height / 2;
			pevent.Graphics.DrawLine(SystemPens.ButtonShadow, x, 4, x, this.Height - 5);
			pevent.Graphics.FillPolygon(this.Enabled ? Brushes.Black : SystemBrushes.GrayText, new Point[]
			{
				new Point(x + 4, y - 2), new Point(x + 12, y - 2), new Point(x + 8, y + 2)
			});
		}

		protected override void OnMouseUp(MouseEventArgs mevent)
		{
			base.OnMouseUp(mevent);
			// Any left-button release inside the button opens the menu, not only one over the
			// arrow.
			if (this.SplitMenuStrip != null && mevent.Button == MouseButtons.Left && this.ClientRectangle.Contains(mevent.Location))
			{
				this.SplitMenuStrip.Show(this, new Point(0, this.Height));
			}
		}
	}
}
