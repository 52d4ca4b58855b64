using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// The screen a tab shows while its data is not there: what the tab will show once the phone
	/// is connected, and a button that connects.
	/// </summary>
	public class PhoneDialWindowSubs : UserControl
	{
		private static readonly string[] TabNames = new string[]
		{
			"your dashboard", "the phone dialer", "your text messages", "your contacts", "your appointments and tasks",
			"your pictures", "the files on your phone", "your phone's screen", "the installer", "your phone's system information"
		};

		public Label label1;

		public Label label4;

		public Button startButton;

		public PhoneDialWindowSubs()
		{
			this.BackColor = SystemColors.Window;
			this.label1 = new Label();
			this.label1.AutoSize = false;
			this.label1.Font = new Font("Tahoma", 9.75F, FontStyle.Bold);
			this.label1.Location = new Point(20, 40);
			this.label1.Size = new Size(this.Width - 40, 40);
			this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.startButton = new Button();
			this.startButton.Text = "Connect";
			this.startButton.Font = new Font("Tahoma", 9.75F, FontStyle.Bold);
			this.startButton.Location = new Point(20, 90);
			this.startButton.Size = new Size(97, 26);
			this.startButton.Click += new EventHandler(this.startButton_Click);
			this.label4 = new Label();
			this.label4.AutoSize = true;
			this.label4.Location = new Point(125, 96);
			this.label4.Text = "Connect your phone with ActiveSync, then press Connect.";
			this.Controls.Add(this.label1);
			this.Controls.Add(this.startButton);
			this.Controls.Add(this.label4);
			this.SetMode(0);
		}

		/// <summary>
		/// Names what the tab with this index shows once the phone is connected.
		/// </summary>
		public void SetMode(int tabIndex)
		{
			this.label1.Text = "Not connected. Once your phone is connected, this tab shows " + TabNames[tabIndex] + ".";
		}

		private void startButton_Click(object sender, EventArgs e)
		{
			MainWin mainWin = MainWin.Instance;
			mainWin.btn_Connect_Click(sender, e);
		}
	}
}
