using System;
using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// Makes a new appointment (the empty constructor), or edits or deletes the appointment it is
	/// given, keeping its OID.
	/// </summary>
	public class NewAppointmentDialog : Form
	{
		private MyAppointment appointment;

		private bool editing;

		private TextBox subjectBox = new TextBox();

		private TextBox locationBox = new TextBox();

		private DateTimePicker startPicker = new DateTimePicker();

		private DateTimePicker endPicker = new DateTimePicker();

		private CheckBox allDayBox = new CheckBox();

		private CheckBox reminderBox = new CheckBox();

		private NumericUpDown reminderValue = new NumericUpDown();

		private ComboBox reminderUnit = NewTaskDialog.Choice("minutes", "hours", "days", "weeks");

		private ComboBox statusBox = NewTaskDialog.Choice("Free", "Tentative", "Busy", "Out of office");

		private ComboBox occursBox = NewTaskDialog.Choice(NewTaskDialog.Recurrences);

		private ComboBox sensitivityBox = NewTaskDialog.Choice(NewTaskDialog.Sensitivities);

		public NewAppointmentDialog()
		{
			// The next whole hour today, so at 14:35 it starts at 15:00. From 23:00 on,
			// AddHours(24) gives midnight tomorrow.
			DateTime start = DateTime.Today.AddHours(DateTime.Now.Hour + 1);
			this.appointment.Starts = NewTaskDialog.SystemTime(start);
			this.appointment.Ends = NewTaskDialog.SystemTime(start.AddHours(1));
			// Defaults: reminder on, 15 of unit index 0 ("minutes"), and status index 2 ("Busy" in
			// statusBox).
			this.appointment.Reminder = 1;
			this.appointment.ReminderValueLength = 15;
			this.appointment.Status = 2;
			this.Build("New Appointment");
		}

		public NewAppointmentDialog(MyAppointment appointment)
		{
			this.appointment = appointment;
			this.editing = true;
			this.Build("Edit Appointment");
		}

		private void Build(string title)
		{
			this.subjectBox.Text = this.appointment.subject ?? "";
			this.locationBox.Text = this.appointment.location ?? "";
			foreach (DateTimePicker picker in new DateTimePicker[] { this.startPicker, this.endPicker })
			{
				picker.Format = DateTimePickerFormat.Custom;
				picker.CustomFormat = "d MMM yyyy HH:mm";
			}
			// A new appointment has no valid SYSTEMTIME, so Date falls back to today and the end
			// to one hour after the start.
			this.startPicker.Value = NewTaskDialog.Date(this.appointment.Starts, DateTime.Today);
			this.endPicker.Value = NewTaskDialog.Date(this.appointment.Ends, this.startPicker.Value.AddHours(1));
			this.allDayBox.Checked = this.appointment.AllDayEvent == 1;
			this.reminderBox.Checked = this.appointment.Reminder == 1;
			// Maximum must be raised before Value is set: NumericUpDown throws for a Value above
			// Maximum, and the default Maximum is 100.
			this.reminderValue.Maximum = 1000;
			this.reminderValue.Value = Math.Max(0, Math.Min(1000, this.appointment.ReminderValueLength));
			// Stored indices are clamped, because SelectedIndex throws outside the item range.
			this.reminderUnit.SelectedIndex = Math.Max(0, Math.Min(3, this.appointment.ReminderLengthType));
			this.statusBox.SelectedIndex = Math.Max(0, Math.Min(3, this.appointment.Status));
			this.occursBox.SelectedIndex = Math.Max(0, Math.Min(NewTaskDialog.Recurrences.Length - 1, this.appointment.Occurs));
			// Only 1 maps to "Private"; any other stored value shows as "Normal".
			this.sensitivityBox.SelectedIndex = this.appointment.Sensitivity == 1 ? 1 : 0;
			NewTaskDialog.Layout(this, title, this.editing,
				new string[] { "Subject:", "Location:", "Starts:", "Ends:", "All day:", "Reminder:", "Remind before:", "", "Status:", "Occurs:", "Sensitivity:" },
				new Control[] { this.subjectBox, this.locationBox, this.startPicker, this.endPicker, this.allDayBox, this.reminderBox, this.reminderValue, this.reminderUnit, this.statusBox, this.occursBox, this.sensitivityBox },
				new EventHandler(this.ok_Click), new EventHandler(this.delete_Click));
		}

		private void ok_Click(object sender, EventArgs e)
		{
			if (this.subjectBox.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, "Please enter a subject for the appointment.", "Appointment", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// An end equal to the start is accepted.
			if (this.endPicker.Value < this.startPicker.Value)
			{
				MessageBox.Show(this, "The appointment cannot end before it starts.", "Appointment", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			// Indices are written back in the order of the combo items, the same order Build reads
			// them in.
			this.appointment.subject = this.subjectBox.Text;
			this.appointment.location = this.locationBox.Text;
			this.appointment.Starts = NewTaskDialog.SystemTime(this.startPicker.Value);
			this.appointment.Ends = NewTaskDialog.SystemTime(this.endPicker.Value);
			this.appointment.AllDayEvent = this.allDayBox.Checked ? 1 : 0;
			this.appointment.Reminder = this.reminderBox.Checked ? 1 : 0;
			this.appointment.ReminderValueLength = (int)this.reminderValue.Value;
			this.appointment.ReminderLengthType = this.reminderUnit.SelectedIndex;
			this.appointment.Status = this.statusBox.SelectedIndex;
			this.appointment.Occurs = this.occursBox.SelectedIndex;
			this.appointment.Sensitivity = this.sensitivityBox.SelectedIndex;
			MainWin mainWin = MainWin.Instance;
			// An edit goes back with the OID it came with; a new appointment goes to the add path.
			if (this.editing)
			{
				mainWin.ProcessAgendaAppointmentEdit(this.appointment);
			}
			else
			{
				mainWin.ProcessAgendaAppointment(this.appointment);
			}
			this.Close();
		}

		private void delete_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(this, "Are you sure you want to delete this appointment?", "Delete appointment", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				MainWin.Instance.ProcessAgendaAppointmentDelete(this.appointment);
				this.Close();
			}
		}
	}
}
