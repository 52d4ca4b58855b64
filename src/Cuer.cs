using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// The grey hint a text box shows while it is empty and has no focus.
	/// </summary>
	public static class Cuer
	{
		public static void SetCue(TextBox textBox, string cue)
		{
			Label label = new Label();
			label.Text = cue;
			label.ForeColor = SystemColors.GrayText;
			label.BackColor = textBox.BackColor;
			label.AutoSize = true;
			label.Location = new Point(1, 1);
			label.Cursor = Cursors.IBeam;
			label.Click += delegate { textBox.Focus(); };
			EventHandler update = delegate { label.Visible = textBox.Text.Length == 0 && !textBox.Focused; };
			textBox.TextChanged += update;
			textBox.GotFocus += update;
			textBox.LostFocus += update;
			textBox.Controls.Add(label);
			update(textBox, EventArgs.Empty);
		}
	}
}
