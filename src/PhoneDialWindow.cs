using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// The Phone tab: the dial pad, and a tab for each line that is talking.
	/// </summary>
	public class PhoneDialWindow : UserControl
	{
		public TextBox Dialinput;

		public PhoneWindow contactsControl;

		public TabControl tabControl1;

		public TabPage tabPage1;

		public TabPage tabPage2;

		public TabPage tabPage3;

		public PhoneDialWindow()
		{
			this.tabControl1 = new TabControl();
			this.tabControl1.Dock = DockStyle.Fill;
			this.tabPage1 = new TabPage("Dial");
			this.tabPage1.Name = "Dial";
			this.Dialinput = new TextBox();
			this.contactsControl = new PhoneWindow(1, (MainWin)MainWin.xxx);
			this.tabPage1.Controls.Add(this.Dialinput);
			this.tabControl1.Controls.Add(this.tabPage1);
			this.Controls.Add(this.tabControl1);
		}
	}
}
