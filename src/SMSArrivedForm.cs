using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// The window that shows a text message that has just arrived; Reply goes to the SMS tab's
	/// reply box.
	/// </summary>
	public class SMSArrivedForm : Form
	{
		public MainWin m;

		public string phone_number;

		public TextBox smsText;

		public SMSArrivedForm(MainWin m)
		{
			this.m = m;
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ClientSize = new Size(300, 150);
			this.smsText = new TextBox();
			this.smsText.Multiline = true;
			this.smsText.ReadOnly = true;
			this.smsText.ScrollBars = ScrollBars.Vertical;
			this.smsText.Bounds = new Rectangle(8, 8, 284, 100);
			Button reply = new Button();
			reply.Text = "&Reply";
			reply.Location = new Point(136, 118);
			reply.Click += new EventHandler(this.reply_Click);
			Button close = new Button();
			close.Text = "&Close";
			close.Location = new Point(217, 118);
			close.Click += delegate { this.Close(); };
			this.Controls.AddRange(new Control[] { this.smsText, reply, close });
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		/// <summary>
		/// MainWin shows this window with Windows' ShowWindow once it has a handle; the stand-in
		/// for user32 cannot reach Mono's windows, so the window shows itself then.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			this.BeginInvoke(new MethodInvoker(this.Show));
		}

		private void reply_Click(object sender, EventArgs e)
		{
			this.m.PressButton(2);
			this.m.smsviewWindow1.ShowReplyEvent();
			this.Close();
		}
	}
}
