/*
 * Edits the fields of one MyTask in a fixed dialog. Build copies the task into the controls,
 * clamping out-of-range values, and ok_Click copies them back and hands the task to
 * MainWin.Instance to be created or, when editing, updated. delete_Click asks for confirmation and
 * then hands the task on for deletion. The static helpers Choice, Date, SystemTime and Layout
 * build drop-down lists, convert between SYSTEMTIME and DateTime, and arrange label/control rows
 * with the dialog buttons; they use no instance state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// Makes a new task (the empty constructor), or edits or deletes the task it is given,
	/// keeping its OID.
	/// </summary>
	public class NewTaskDialog : Form
	{
		/// <summary>
		/// The position in this array is the value stored in task.occurs.
		/// </summary>
		internal static readonly string[] Recurrences = { "Once", "Every day", "Every week", "Every month", "Every year" };

		internal static readonly string[] Sensitivities = { "Normal", "Private" };

		/// <summary>
		/// Working copy of the task; ok_Click writes the controls back into it before it is handed
		/// on.
		/// </summary>
		private MyTask task;

		/// <summary>
		/// True only through the editing constructor; it chooses edit over create on OK and adds
		/// the Delete button.
		/// </summary>
		private bool editing;

		private TextBox subjectBox = new TextBox();

		private ComboBox priorityBox = Choice("High", "Normal", "Low");

		private ComboBox statusBox = Choice("Not completed", "Completed");

		private DateTimePicker startPicker = new DateTimePicker();

		private DateTimePicker duePicker = new DateTimePicker();

		private DateTimePicker reminderPicker = new DateTimePicker();

		private ComboBox occursBox = Choice(Recurrences);

		private ComboBox sensitivityBox = Choice(Sensitivities);

		public NewTaskDialog()
		{
			// A new task starts at priority 1, which selects "Normal" in priorityBox.
			this.task.priority = 1;
			this.Build("New Task");
		}

		public NewTaskDialog(MyTask task)
		{
			this.task = task;
			this.editing = true;
			this.Build("Edit Task");
		}

		internal static ComboBox Choice(params string[] items)
		{
			ComboBox box = new ComboBox();
			// DropDownList allows no free text, so the choice is read from SelectedIndex alone.
			box.DropDownStyle = ComboBoxStyle.DropDownList;
			box.Items.AddRange(items);
			return box;
		}

		internal static DateTime Date(SYSTEMTIME t, DateTime fallback)
		{
			// Seconds are dropped. A SYSTEMTIME with impossible fields, such as Year 0 and Month 0
			// in an unset date, makes the constructor throw ArgumentOutOfRangeException (an
			// ArgumentException), and the fallback is returned.
			try
			{
				return new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, 0);
			}
			catch (ArgumentException)
			{
				return fallback;
			}
		}

		internal static SYSTEMTIME SystemTime(DateTime t)
		{
			// DayOfWeek counts from Sunday as 0 in both types; Second and Milliseconds stay 0.
			return new SYSTEMTIME { Year = (ushort)t.Year, Month = (ushort)t.Month, DayOfWeek = (ushort)t.DayOfWeek, Day = (ushort)t.Day, Hour = (ushort)t.Hour, Minute = (ushort)t.Minute };
		}

		/// <summary>
		/// Lays out labelled rows and the OK, Cancel and (when editing) Delete buttons.
		/// </summary>
		internal static void Layout(Form form, string title, bool editing, string[] labels, Control[] controls, EventHandler ok, EventHandler delete)
		{
			form.Text = title;
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.MaximizeBox = false;
			form.MinimizeBox = false;
			form.ShowInTaskbar = false;
			form.StartPosition = FormStartPosition.CenterParent;
			// Each row sits 28 pixels below the one before it, with the label at x 10 and the
			// control at x 110; labels and controls are matched by index, so the arrays must have
			// the same length.
			for (int i = 0; i < labels.Length; i++)
			{
				Label label = new Label();
				label.Text = labels[i];
				label.Location = new Point(10, 13 + i * 28);
				label.AutoSize = true;
				controls[i].Location = new Point(110, 10 + i * 28);
				// A bare CheckBox needs room only for its box, so it gets 20 pixels and other
				// controls get 220.
				controls[i].Width = controls[i] is CheckBox ? 20 : 220;
				form.Controls.Add(label);
				form.Controls.Add(controls[i]);
			}
			// The buttons go below the last row: with 8 rows, y is 20 + 8*28 = 244 and the client
			// area is 340 by 276.
			int y = 20 + labels.Length * 28;
			form.ClientSize = new Size(340, y + 32);
			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.Location = new Point(174, y);
			okButton.Click += ok;
			Button cancelButton = new Button();
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(255, y);
			// Enter presses OK; Escape presses Cancel, whose DialogResult closes the dialog
			// without running the OK handler.
			form.AcceptButton = okButton;
			form.CancelButton = cancelButton;
			form.Controls.Add(okButton);
			form.Controls.Add(cancelButton);
			if (editing)
			{
				Button deleteButton = new Button();
				deleteButton.Text = "Delete";
				deleteButton.Location = new Point(10, y);
				deleteButton.Click += delete;
				form.Controls.Add(deleteButton);
			}
		}

		private void Build(string title)
		{
			this.subjectBox.Text = this.task.subject ?? "";
			// Clamps to the three items: priority 5 selects index 2 "Low", and -1 selects index 0
			// "High".
			this.priorityBox.SelectedIndex = Math.Max(0, Math.Min(2, this.task.priority));
			// Only 1 means Completed; any other value shows Not completed.
			this.statusBox.SelectedIndex = this.task.status == 1 ? 1 : 0;
			this.startPicker.ShowCheckBox = true;
			this.startPicker.Format = DateTimePickerFormat.Short;
			// The picker is given a date even when none is set, while Checked, taken from
			// startcheked, records whether the date is used.
			this.startPicker.Value = Date(this.task.startdate, DateTime.Today);
			this.startPicker.Checked = this.task.startcheked == 1;
			this.duePicker.ShowCheckBox = true;
			this.duePicker.Format = DateTimePickerFormat.Short;
			this.duePicker.Value = Date(this.task.duedate, DateTime.Today);
			this.duePicker.Checked = this.task.duecheked == 1;
			this.reminderPicker.ShowCheckBox = true;
			this.reminderPicker.Format = DateTimePickerFormat.Custom;
			this.reminderPicker.CustomFormat = "d MMM yyyy HH:mm";
			// A task with no valid reminder time proposes 9:00 today.
			this.reminderPicker.Value = Date(this.task.reminder_time, DateTime.Today.AddHours(9));
			this.reminderPicker.Checked = this.task.reminder == 1;
			this.occursBox.SelectedIndex = Math.Max(0, Math.Min(Recurrences.Length - 1, this.task.occurs));
			this.sensitivityBox.SelectedIndex = this.task.sensitivity == 1 ? 1 : 0;
			Layout(this, title, this.editing,
				new string[] { "Subject:", "Priority:", "Status:", "Starts:", "Due:", "Reminder:", "Occurs:", "Sensitivity:" },
				new Control[] { this.subjectBox, this.priorityBox, this.statusBox, this.startPicker, this.duePicker, this.reminderPicker, this.occursBox, this.sensitivityBox },
				new EventHandler(this.ok_Click), new EventHandler(this.delete_Click));
		}

		private void ok_Click(object sender, EventArgs e)
		{
			if (this.subjectBox.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, "Please enter a subject for the task.", "Task", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			this.task.subject = this.subjectBox.Text;
			this.task.priority = this.priorityBox.SelectedIndex;
			this.task.status = this.statusBox.SelectedIndex;
			this.task.startcheked = this.startPicker.Checked ? 1 : 0;
			// Start and due keep only the date, at midnight; the reminder keeps its hour and
			// minute.
			this.task.startdate = SystemTime(this.startPicker.Value.Date);
			this.task.duecheked = this.duePicker.Checked ? 1 : 0;
			this.task.duedate = SystemTime(this.duePicker.Value.Date);
			this.task.reminder = this.reminderPicker.Checked ? 1 : 0;
			this.task.reminder_time = SystemTime(this.reminderPicker.Value);
			this.task.occurs = this.occursBox.SelectedIndex;
			this.task.sensitivity = this.sensitivityBox.SelectedIndex;
			MainWin mainWin = MainWin.Instance;
			if (this.editing)
			{
				mainWin.ProcessAgendaTaskEdit(this.task);
			}
			else
			{
				mainWin.ProcessAgendaTask(this.task);
			}
			this.Close();
		}

		private void delete_Click(object sender, EventArgs e)
		{
			// Button2 makes No the default, so Enter does not delete; on No the dialog stays open.
			if (MessageBox.Show(this, "Are you sure you want to delete this task?", "Delete task", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				MainWin.Instance.ProcessAgendaTaskDelete(this.task);
				this.Close();
			}
		}
	}
}
