using System.Collections.Generic;
using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// Writes a new text message to a number typed or a contact picked.
	/// </summary>
	public class NewSmsDialog : Form
	{
		public TextBox phoneBox = new TextBox();

		public PhoneWindow contactsControl;

		private MainWin mainWin;

		public NewSmsDialog(List<MyContactPhoneList> contacts, MainWin mainWin)
		{
			this.mainWin = mainWin;
			this.contactsControl = new PhoneWindow(2, mainWin);
		}
	}
}
