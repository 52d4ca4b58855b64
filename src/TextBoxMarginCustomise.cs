using System.Drawing;
using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// Draws the icon Icon of ImageList in the left margin of a combo box's text.
	/// </summary>
	public class TextBoxMarginCustomise : ITextBoxMarginCustomisePainter
	{
		public ImageList ImageList;

		public int Icon;

		/// <summary>
		/// Mono's combo box has no text margin to widen, so the box makes room at its left for
		/// the margin, which is drawn there.
		/// </summary>
		public void Attach(ComboBox comboBox)
		{
			Panel margin = new Panel();
			margin.BackColor = comboBox.BackColor;
			margin.Bounds = new Rectangle(comboBox.Left, comboBox.Top, this.GetMarginWidth(), comboBox.Height);
			margin.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			margin.Paint += delegate(object sender, PaintEventArgs e) { this.Draw(e.Graphics, margin.ClientRectangle, comboBox.RightToLeft == RightToLeft.Yes); };
			comboBox.Left += margin.Width;
			comboBox.Width -= margin.Width;
			comboBox.Parent.Controls.Add(margin);
		}

		public int GetMarginWidth()
		{
			return (this.ImageList == null ? 16 : this.ImageList.ImageSize.Width) + 2;
		}

		public void Draw(Graphics gfx, Rectangle rcDraw, bool rightToLeft)
		{
			if (this.ImageList != null && this.Icon < this.ImageList.Images.Count)
			{
				Image icon = this.ImageList.Images[this.Icon];
				gfx.DrawImage(icon, rightToLeft ? rcDraw.Right - icon.Width : rcDraw.X, rcDraw.Y + (rcDraw.Height - icon.Height) / 2, icon.Width, icon.Height);
			}
		}
	}
}
