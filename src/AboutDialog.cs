using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// Shows the program's name and version.
	/// </summary>
	public class AboutDialog : Form
	{
		public AboutDialog()
		{
			this.Text = "About mDesktop";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(260, 100);
			Label label = new Label();
			label.Location = new Point(12, 12);
			label.Size = new Size(236, 40);
			label.Text = "CalvaVio mDesktop\nVersion " + Program.VersionText(Program.APP_VERSION);
			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.Location = new Point(173, 65);
			this.AcceptButton = okButton;
			this.Controls.Add(label);
			this.Controls.Add(okButton);
		}
	}
}
