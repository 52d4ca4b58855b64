// Stand-in for the outside CustomUIControls.TaskbarNotifier popup: a small borderless window at
// the bottom right of the screen that shows a title and a content text for the given times and
// raises ContentClick and CloseClick. Only the members the program calls are here.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomUIControls
{
	public class TaskbarNotifier : Form
	{
		public Rectangle TitleRectangle = new Rectangle(10, 3, 216, 16);
		public Rectangle ContentRectangle = new Rectangle(14, 25, 217, 39);
		public Color NormalTitleColor = Color.Black;
		public Color HoverTitleColor = Color.Black;
		public Font NormalTitleFont = new Font("Arial", 8.25F);
		public Font HoverTitleFont = new Font("Arial", 8.25F);

		public event EventHandler ContentClick;
		public event EventHandler CloseClick;

		private Bitmap background;
		private Bitmap closeBitmap;
		private Point closeLocation;
		private string title = "";
		private string content = "";
		private Timer timer = new Timer();

		public TaskbarNotifier()
		{
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.StartPosition = FormStartPosition.Manual;
			this.Size = new Size(240, 70);
			this.BackColor = Color.WhiteSmoke;
			this.timer.Tick += delegate { this.timer.Stop(); this.Hide(); };
		}

		public void SetBackgroundBitmap(Image image, Color transparencyColor)
		{
			// This stub ignores the transparency colour and stays rectangular; the real control
			// shapes its window region from the bitmap by that colour.
			this.background = new Bitmap(image);
		}

		public void SetCloseBitmap(Image image, Color transparencyColor, Point position)
		{
			this.closeBitmap = new Bitmap(image);
			this.closeLocation = position;
		}

		/// <summary>
		/// Shows the popup for msShow + msStay + msHide milliseconds.
		/// </summary>
		public void Show(string strTitle, string strContent, int nTimeToShow, int nTimeToStay, int nTimeToHide)
		{
			this.title = strTitle;
			this.content = strContent;
			Rectangle area = Screen.PrimaryScreen.WorkingArea;
			this.Location = new Point(area.Right - this.Width - 4, area.Bottom - this.Height - 4);
			this.timer.Stop();
			// Here the popup appears at once and hides after the summed time; the real control
			// slides in over nTimeToShow and out over nTimeToHide.
			this.timer.Interval = Math.Max(1, nTimeToShow + nTimeToStay + nTimeToHide);
			this.timer.Start();
			base.Show();
			this.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (this.background != null)
			{
				e.Graphics.DrawImage(this.background, this.ClientRectangle);
			}
			e.Graphics.DrawRectangle(Pens.Gray, 0, 0, this.Width - 1, this.Height - 1);
			TextRenderer.DrawText(e.Graphics, this.title, this.NormalTitleFont, this.TitleRectangle, this.NormalTitleColor, TextFormatFlags.Left);
			TextRenderer.DrawText(e.Graphics, this.content, this.Font, this.ContentRectangle, Color.Black, TextFormatFlags.WordBreak);
			e.Graphics.DrawString("x", this.Font, Brushes.Black, this.closeLocation);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (new Rectangle(this.closeLocation, new Size(12, 12)).Contains(e.Location))
			{
				this.Hide();
				if (this.CloseClick != null)
				{
					this.CloseClick(this, EventArgs.Empty);
				}
			}
			else if (this.ContentRectangle.Contains(e.Location) && this.ContentClick != null)
			{
				this.ContentClick(this, EventArgs.Empty);
			}
		}
	}
}
