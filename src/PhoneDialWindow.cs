/*
 * Builds the phone dialler page. Dial-pad keys insert at the caret of Dialinput, backspace and
 * Call buttons sit below them, and a contact picker (PhoneWindow in mode 1) replaces the input
 * with the picked number. Call, or Enter in the input, sends the trimmed number to
 * MainWin.Instance.ProcessDial, and blank input dials nothing. The TabControl is a LineTabControl,
 * so line pages added and removed by other code leave a valid selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// The Phone tab: a dial pad writing into Dialinput, with the contacts beside it, and a tab
	/// for each line that is talking (MainWin adds tabPage2 "Line1" and tabPage3 "Line2").
	/// </summary>
	public class PhoneDialWindow : UserControl
	{
		public TextBox Dialinput;

		public PhoneWindow contactsControl;

		public TabControl tabControl1;

		public TabPage tabPage1;

		public TabPage tabPage2;

		public TabPage tabPage3;

		/// <summary>
		/// Laid out three per row in this order; "+", the 13th key, falls alone into the fifth row
		/// beside backspace and Call.
		/// </summary>
		private static readonly string[] Keys = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "*", "0", "#", "+" };

		public PhoneDialWindow()
		{
			this.tabControl1 = new LineTabControl();
			this.tabControl1.Dock = DockStyle.Fill;
			this.tabPage1 = new TabPage("Dial");
			this.tabPage1.Name = "Dial";
			this.Dialinput = new TextBox();
			this.Dialinput.Font = new Font("Tahoma", 12F);
			this.Dialinput.Location = new Point(8, 8);
			this.Dialinput.Width = 190;
			this.Dialinput.KeyDown += new KeyEventHandler(this.Dialinput_KeyDown);
			this.tabPage1.Controls.Add(this.Dialinput);
			for (int i = 0; i < Keys.Length; i++)
			{
				// Key i goes to column i % 3 and row i / 3: key 12 ("+") lands at x 8, y 34 + 4*28
				// = 146.
				this.tabPage1.Controls.Add(this.PadButton(Keys[i], 8 + (i % 3) * 64, 34 + (i / 3) * 28, new EventHandler(this.key_Click)));
			}
			// Backspace and Call take columns 1 and 2 of that same row, at x 72 and x 136.
			this.tabPage1.Controls.Add(this.PadButton("\u2190", 72, 146, new EventHandler(this.backspace_Click)));
			Button call = this.PadButton("Call", 136, 146, new EventHandler(this.call_Click));
			call.ForeColor = Color.DarkGreen;
			this.tabPage1.Controls.Add(call);
			this.contactsControl = new PhoneWindow(1, MainWin.Instance);
			this.contactsControl.Location = new Point(210, 8);
			this.contactsControl.Size = new Size(230, 240);
			this.contactsControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.contactsControl.PhoneNumberPicked += new EventHandler<PhoneWindow.PhoneNumberEventArgs>(this.contactsControl_PhoneNumberPicked);
			this.tabPage1.Controls.Add(this.contactsControl);
			this.tabControl1.Controls.Add(this.tabPage1);
			this.Controls.Add(this.tabControl1);
		}

		/// <summary>
		/// Mono's TabControl fails when the selected line page is removed with the focus on it, as
		/// after End Call: it reads the removed page as the selected one. The dial page is selected
		/// before a selected page goes.
		/// </summary>
		private class LineTabControl : TabControl
		{
			protected override Control.ControlCollection CreateControlsInstance()
			{
				return new LineControlCollection(this);
			}

			private class LineControlCollection : TabControl.ControlCollection
			{
				private TabControl owner;

				public LineControlCollection(TabControl owner) : base(owner)
				{
					this.owner = owner;
				}

				public override void Remove(Control value)
				{
					// Moving to page 0 first keeps the selection on a page that stays; with only
					// one page there is no other page to select.
					if (value == this.owner.SelectedTab && this.owner.TabCount > 1)
					{
						this.owner.SelectedIndex = 0;
					}
					base.Remove(value);
				}
			}
		}

		private Button PadButton(string text, int x, int y, EventHandler click)
		{
			Button button = new Button();
			button.Text = text;
			button.Font = new Font("Tahoma", 11F, FontStyle.Bold);
			button.Bounds = new Rectangle(x, y, 60, 26);
			button.Click += click;
			return button;
		}

		private void key_Click(object sender, EventArgs e)
		{
			// SelectedText inserts at the caret, replacing any selected characters.
			this.Dialinput.SelectedText = ((Button)sender).Text;
			this.Dialinput.Focus();
		}

		private void backspace_Click(object sender, EventArgs e)
		{
			if (this.Dialinput.Text.Length > 0)
			{
				// Removes the last character wherever the caret is, then puts the caret at the
				// end.
				this.Dialinput.Text = this.Dialinput.Text.Substring(0, this.Dialinput.Text.Length - 1);
			}
			this.Dialinput.Focus();
			this.Dialinput.SelectionStart = this.Dialinput.Text.Length;
		}

		private void call_Click(object sender, EventArgs e)
		{
			if (this.Dialinput.Text.Trim().Length > 0)
			{
				MainWin.Instance.ProcessDial(this.Dialinput.Text.Trim());
			}
		}

		private void Dialinput_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Enter)
			{
				// Keeps the Enter key from reaching the text box as input.
				e.SuppressKeyPress = true;
				this.call_Click(sender, e);
			}
		}

		private void contactsControl_PhoneNumberPicked(object sender, PhoneWindow.PhoneNumberEventArgs e)
		{
			this.Dialinput.Text = e.PhoneNumber;
			this.Dialinput.Focus();
		}
	}
}
