using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// The window that shows a text message that has just arrived.
	/// </summary>
	public class SMSArrivedForm : Form
	{
		public MainWin m;

		public string phone_number;

		public TextBox smsText = new TextBox();

		public SMSArrivedForm(MainWin m)
		{
			this.m = m;
		}
	}
}
