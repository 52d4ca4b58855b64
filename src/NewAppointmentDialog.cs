using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// Makes a new appointment, or edits or deletes one.
	/// </summary>
	public class NewAppointmentDialog : Form
	{
		private MyAppointment appointment;

		public NewAppointmentDialog()
		{
		}

		public NewAppointmentDialog(MyAppointment appointment)
		{
			this.appointment = appointment;
		}
	}
}
