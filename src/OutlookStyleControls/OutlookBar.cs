/*
 * Paints a vertical bar of OutlookBarButtons itself, double-buffered. It shows only the indexes
 * from StartButtonIndex up to, but not including, EndButtonIndex, each row ButtonHeight pixels
 * tall with a one-pixel gap. Mouse moves track the button under the pointer for the hover look and
 * the tooltip. A left-button release over an enabled button selects it and raises the bar's own
 * Click with that button. OnPaint and ButtonAt use the same row arithmetic, so a change to the
 * height or the gap must be made in both.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace OutlookStyleControls
{
	/// <summary>
	/// The outlook bar: a column of OutlookBarButtons, of which StartButtonIndex up to
	/// EndButtonIndex are shown; one is selected, the one under the mouse is painted hovering.
	/// </summary>
	public class OutlookBar : UserControl
	{
		public delegate void ButtonClickEventHandler(object sender, ButtonClickEventArgs e);

		public class ButtonClickEventArgs : MouseEventArgs
		{
			public readonly OutlookBarButton SelectedButton;

			public ButtonClickEventArgs(OutlookBarButton button, MouseEventArgs e)
				: base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
			{
				this.SelectedButton = button;
			}
		}

		public class OutlookBarButtonCollection : CollectionBase
		{
			private OutlookBar parent;

			public OutlookBarButtonCollection(OutlookBar parent)
			{
				this.parent = parent;
			}

			public OutlookBarButton this[int index]
			{
				get { return (OutlookBarButton)this.List[index]; }
			}

			public int Add(OutlookBarButton button)
			{
				// The button gets its owner before it is stored, and the bar repaints to show it.
				button.Parent = this.parent;
				this.parent.Invalidate();
				return this.List.Add(button);
			}

			public int IndexOf(OutlookBarButton button)
			{
				return this.List.IndexOf(button);
			}
		}

		/// <summary>
		/// Hides UserControl.Click so that handlers receive the clicked button; it fires only on a
		/// left release over an enabled button.
		/// </summary>
		public new event ButtonClickEventHandler Click;

		private OutlookBarButtonCollection buttons;
		private OutlookBarButton selectedButton;
		private OutlookBarButton hoveringButton;
		private ToolTip toolTip = new ToolTip();

		public int ButtonHeight = 30;
		public int StartButtonIndex;
		/// <summary>
		/// Exclusive end: a row is shown only while its index is below both this value and the
		/// button count.
		/// </summary>
		public int EndButtonIndex;

		public Color GradientButtonNormalLight = Color.White;
		public Color GradientButtonNormalDark = Color.LightGray;
		public Color GradientButtonHoverLight = Color.White;
		public Color GradientButtonHoverDark = Color.Orange;
		public Color GradientButtonSelectedLight = Color.White;
		public Color GradientButtonSelectedDark = Color.White;

		public OutlookBar()
		{
			this.buttons = new OutlookBarButtonCollection(this);
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}

		public OutlookBarButtonCollection Buttons
		{
			get { return this.buttons; }
		}

		public OutlookBarButton SelectedButton
		{
			get { return this.selectedButton; }
			set
			{
				this.selectedButton = value;
				this.Invalidate();
			}
		}

		private OutlookBarButton ButtonAt(int y)
		{
			// Each row spans ButtonHeight + 1 pixels: with height 30 and start 2, y = 40 gives 2 +
			// 40/31 = index 3.
			int index = this.StartButtonIndex + y / (this.ButtonHeight + 1);
			// Integer division turns a small negative y into row 0, hence the y < 0 check; rows
			// past the end index or the list also give null.
			if (y < 0 || index >= this.EndButtonIndex || index >= this.buttons.Count)
			{
				return null;
			}
			return this.buttons[index];
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			int y = 1;
			for (int i = this.StartButtonIndex; i < this.EndButtonIndex && i < this.buttons.Count; i++)
			{
				OutlookBarButton button = this.buttons[i];
				button.PaintButton(e.Graphics, 1, y, button == this.selectedButton, button == this.hoveringButton);
				y += this.ButtonHeight + 1;
			}
			base.OnPaint(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			OutlookBarButton button = this.ButtonAt(e.Y);
			// The tooltip is reset and the bar repainted only when the hovered button changes, not
			// on every mouse move.
			if (button != this.hoveringButton)
			{
				this.hoveringButton = button;
				this.toolTip.SetToolTip(this, button == null ? null : button.Hint);
				this.Invalidate();
			}
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
			base.OnMouseLeave(e);
			this.hoveringButton = null;
			this.Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			OutlookBarButton button = this.ButtonAt(e.Y);
			if (button != null && button.Enabled && e.Button == MouseButtons.Left)
			{
				// Sets the field rather than the SelectedButton property, since the repaint
				// follows right here.
				this.selectedButton = button;
				this.Invalidate();
				if (this.Click != null)
				{
					this.Click(this, new ButtonClickEventArgs(button, e));
				}
			}
		}
	}
}
