using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// Shows who is being called while the phone dials.
	/// </summary>
	public class OutgoingCallDlg : Form
	{
		public Label lbl_caller_name = new Label();

		public Label lbl_phonenum = new Label();

		public OutgoingCallDlg()
		{
			this.Text = "Outgoing Call";
		}
	}
}
