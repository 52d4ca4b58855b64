/*
 * Shows a small fixed dialog naming the party being called, with public labels that the code
 * showing it fills in. Its only action, End, asks MainWin.Instance to drop the call and then hides
 * the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// Shows who is being called while the phone dials; End drops the call.
	/// </summary>
	public class OutgoingCallDlg : Form
	{
		public Label lbl_caller_name;

		public Label lbl_phonenum;

		public OutgoingCallDlg()
		{
			this.Text = "Outgoing Call";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(260, 110);
			Label calling = new Label();
			calling.Text = "Calling...";
			calling.Location = new Point(12, 10);
			this.lbl_caller_name = new Label();
			this.lbl_caller_name.Font = new Font("Tahoma", 10F, FontStyle.Bold);
			this.lbl_caller_name.Location = new Point(12, 32);
			this.lbl_caller_name.Size = new Size(236, 20);
			this.lbl_phonenum = new Label();
			this.lbl_phonenum.Location = new Point(12, 54);
			this.lbl_phonenum.Size = new Size(236, 18);
			Button end = new Button();
			end.Text = "&End";
			end.Location = new Point(173, 78);
			end.Click += new EventHandler(this.end_Click);
			this.Controls.AddRange(new Control[] { calling, this.lbl_caller_name, this.lbl_phonenum, end });
		}

		private void end_Click(object sender, EventArgs e)
		{
			MainWin.Instance.ProcessDropCall();
			// The form is hidden rather than closed, so it is not disposed and the same instance
			// can be shown for the next call.
			this.Hide();
		}
	}
}
