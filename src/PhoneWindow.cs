using System.Collections.Generic;
using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// The contacts list: the Contacts tab, and the contact picker beside the dial pad and in New SMS.
	/// </summary>
	public class PhoneWindow : UserControl
	{
		public static List<MyContactPhoneList> contact_list = new List<MyContactPhoneList>();

		private MainWin mainWin;

		private int mode;

		public PhoneWindow(int mode, MainWin mainWin)
		{
			this.mode = mode;
			this.mainWin = mainWin;
		}

		public void ShowAllContacts()
		{
		}

		public void RefreshFavorites()
		{
		}
	}
}
