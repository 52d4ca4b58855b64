/*
 * Shows one day's agenda: a task list filtered by completion state and an appointment list grouped
 * by day, both rebuilt from the static lists `task_list` and `app_list`. The lists are only
 * displayed here. Every change (check toggle, rename, delete, quick add) is handed to the
 * `MainWin` singleton, and edits are requested by queueing a command that carries the item's OID.
 * `ShowTaskItems` and `RefreshCalendar` rebuild the views from the current static lists. The
 * `updatingList` flag makes the task handlers ignore events raised while that list is being
 * rebuilt.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using NLog;
using Microsoft.Win32;
using System.Security.Permissions;
using System.Management;
using System.Security.Cryptography;
using System.Drawing;
using System.Globalization;

namespace TalvoVik
{
    public partial class Dayview : UserControl
    {
        /// <summary>
        /// Shared, static source for the task view: `ShowTaskItems` reads it and never changes it,
        /// and every `Dayview` instance sees the same list.
        /// </summary>
        public static List<MyTask> task_list = new List<MyTask>();
        /// <summary>
        /// Shared, static source for the appointment view. `RefreshCalendar` reads every entry in
        /// list order.
        /// </summary>
        public static List<MyAppointment> app_list = new List<MyAppointment>();
        /// <summary>
        /// True while the task list is being refilled; `lvTasks_ItemCheck` and
        /// `lvTasks_AfterLabelEdit` return at once while it is set.
        /// </summary>
        bool updatingList;

        public Dayview()
        {
            Logger.log.Trace("Entering");

            // Set before the controls exist so that no task handler acts until the first
            // `ShowTaskItems` has finished and cleared the flag.
            updatingList = true;

            InitializeComponent();

            // Changing the index from -1 to 0 raises SelectedIndexChanged, which runs
            // `UpdateTaskVisibility` and fills the list with not-completed tasks. That first fill
            // is also what first clears `updatingList`.
            tasksFolderComboBox.SelectedIndex = 0;

            Logger.log.Trace("Leaving");
        }

        private void newtaskButton_Click(object sender, EventArgs e)
        {
            // The dialog is modal and is disposed as soon as it closes.
            NewTaskDialog ntd = new NewTaskDialog();
            ntd.ShowDialog(this);
            ntd.Dispose();
        }

        private void newappointmentButton_Click(object sender, EventArgs e)
        {
            NewAppointmentDialog nad = new NewAppointmentDialog();
            nad.ShowDialog(this); 
            nad.Dispose(); 
        }

        /// <summary>
        /// Rebuilds `lvTasks` from `task_list`, keeping only the tasks that match `item_type`.
        /// </summary>
        public void ShowTaskItems(TaskType item_type)
        {
            updatingList = true;

            lvTasks.Items.Clear();

            // fill the list
            lvTasks.BeginUpdate();

            // Status 1 counts as completed. Any other status value counts as not completed, so
            // such tasks appear under "Not Completed" and "All".
            for (int i = 0; i < task_list.Count; i++)
            {
                if (item_type != TaskType.TaskAll)
                {
                    if (item_type == TaskType.TaskCompleted)
                    {
                        if (task_list[i].status != 1)
                            continue;
                    }
                    else
                    {
                        if (item_type == TaskType.TaskNotCompleted)
                        {
                            if (task_list[i].status == 1)
                                continue;
                        }
                    }
                }

                ListViewItem lvi = new ListViewItem(task_list[i].subject);
                // The check box mirrors completion. `updatingList` is true here, so
                // `lvTasks_ItemCheck` does not act on checks made during the fill.
                lvi.Checked = task_list[i].status == 1;
                // The task is stored on the item so the edit, delete and check handlers can read
                // it back.
                lvi.Tag = task_list[i];

                // start date
                String dt = "";
                // A start date is shown only when its flag is 1; otherwise the column gets an
                // empty string so the due date stays in the third column.
                if (task_list[i].startcheked == 1)
                    dt = MainWin.ConvertSystemTimeToDateTime(
                        task_list[i].startdate.Year,
                        task_list[i].startdate.Month,
                        task_list[i].startdate.Day).ToShortDateString();

                lvi.SubItems.Add(dt);

                //due date
                dt = "";
                if (task_list[i].duecheked == 1)
                {
                    DateTime duedate = MainWin.ConvertSystemTimeToDateTime(
                        task_list[i].duedate.Year,
                        task_list[i].duedate.Month,
                        task_list[i].duedate.Day);

                    // Only an unfinished task (status 0) whose due date is before today is marked
                    // overdue. For example, a task due yesterday with status 0 turns red, even at
                    // priority 2.
                    if (duedate < DateTime.Today
                        && task_list[i].status == 0)
                        lvi.ForeColor = Color.Red;

                   dt = duedate.ToShortDateString();
                }

                // red or green flag
                if (task_list[i].priority == 0)
                    lvi.ImageIndex = 0; // red flag
                else
                    lvi.ImageIndex = 1; // green flag

                // color according to priority 
                if (lvi.ForeColor != Color.Red)
                {
                    // Priority sets the colour only when the task is not overdue: 2 gives gray and
                    // any other value gives black. Priority 0 also selects image 0, and every
                    // other priority selects image 1.
                    if (task_list[i].priority == 2)
                        lvi.ForeColor = Color.Gray;
                    else
                        lvi.ForeColor = Color.Black;
                }

                lvi.SubItems.Add(dt);
                
                lvTasks.Items.Add(lvi);
            }

            lvTasks.EndUpdate();

            // update text
            this.Refresh();

            // From here on, user check and label edits are forwarded to `MainWin`.
            updatingList = false;
        }

        private void task_lbl_Click(object sender, EventArgs e)
        {

        }

        private void no_tasks_Click(object sender, EventArgs e)
        {
            // Opens the same modal new-task dialog as the New menu.
            NewTaskDialog ntd = new NewTaskDialog();
            ntd.ShowDialog(this);
            ntd.Dispose();
        }

        /// <summary>
        /// Does not open an editor itself. It serializes the selected task's OID and queues a
        /// GET_TASK command for `MainWin` to process.
        /// </summary>
        private void EditCurrentlySelectedTask()
        {
            if (lvTasks.SelectedItems.Count < 1)
                return;

            ListViewItem lvi = lvTasks.SelectedItems[0];

            // Ok, Edit App Task
            MainWin mw = MainWin.Instance;
            // send uid via command queue
            byte[] json_array = mw.StructToByteArray(((MyTask)lvi.Tag).OID);
            int json_len = json_array.Length;

            mw.PutUserCommandInQueue(UserCommand.GET_TASK, json_array, json_len);
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // New or Edit
            if (lvTasks.SelectedItems.Count < 1)
            {
                // With nothing selected, the same menu item creates a task instead; this matches
                // the "New Task..." label that `cmTasks_Opening` shows in that case.
                newtaskButton_Click(sender, e);
                return;
            }

            // Edit
            EditCurrentlySelectedTask();
        }

        private void lvTasks_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (updatingList)
                return;
            
            // Acts only on a real change. The status becomes 1 for checked and 0 otherwise, and
            // the edited task goes to `ProcessAgendaTaskEdit`.
            if (e.NewValue != e.CurrentValue)
            { 
                // toggle base on new check value
                ListViewItem lvi = lvTasks.Items[e.Index];
                if (lvi == null)
                    return;

                if (lvi.Tag == null)
                    return;
                
                MyTask t = (MyTask)lvi.Tag;
                t.status = e.NewValue == CheckState.Checked ? (byte)1 : (byte)0;
                
                MainWin mw = MainWin.Instance;
                mw.ProcessAgendaTaskEdit(t);
            }
        }

        private void lvTasks_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (updatingList)
                return;
            
            ListViewItem lvi = lvTasks.Items[e.Item];
            if (lvi == null)
                return;

            if (lvi.Tag == null)
                return;

            // A null label means the user cancelled the edit, and an empty label is ignored, so
            // the subject is never blanked.
            if (e.Label == null)
                return;

            if (e.Label.Length < 1)
                return;


            MyTask t = (MyTask)lvi.Tag;
            t.subject = e.Label;

            MainWin mw = MainWin.Instance;
            mw.ProcessAgendaTaskEdit(t);

            // Puts the old text back in the control; the new subject appears only when the list is
            // rebuilt from `task_list`.
            e.CancelEdit = true;
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lvTasks.SelectedItems.Count < 1)
                return;

            ListViewItem lvi = lvTasks.SelectedItems[0];
            // The default button is No, so pressing Enter does not delete.
            if (MessageBox.Show("Are you sure you want to delete this task?", "Delete task", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                MainWin mw = MainWin.Instance;
                mw.ProcessAgendaTaskDelete((MyTask)lvi.Tag);
            }
        }

        /// <summary>
        /// Keeps the fixed columns at least 10 pixels wide and gives the rest of each list's width
        /// to its first text column. For example, a 337-pixel task list with both date columns at
        /// 75 gives the Task column 337 - 75 - 75 - 19 = 168.
        /// </summary>
        void ResizeColumns()
        {
            if (columnHeader3.Width < 10)
                columnHeader3.Width = 10;

            if (columnHeader2.Width < 10)
                columnHeader2.Width = 10;

            if (chTime.Width < 10)
                chTime.Width = 10;

            if (chLocation.Width < 10)
                chLocation.Width = 10;

            columnHeader1.Width = lvTasks.Width - columnHeader2.Width - columnHeader3.Width - 19;
            chSubject.Width = lvApp.Width - chTime.Width - chLocation.Width - 22;
        }

        private void lvTasks_Resize(object sender, EventArgs e)
        {
            try
            {
                // This handler also resizes the appointment columns, since `ResizeColumns` sets
                // both lists. Any exception from the resize is discarded so that resizing carries
                // on.
                ResizeColumns();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Builds the time text from hour and minute by parsing an "H:m" string. For example, 9 and
        /// 5 give "9:5", which parses and formats as "9:05 AM"; an end of 14:30 gives "2:30 PM".
        /// The AM/PM designator comes from the current culture.
        /// </summary>
        private string GetFromTo(MyAppointment app)
        {
            if (app.AllDayEvent == 1)
                return "All day event";

            String chh = app.Starts.Hour + ":" + app.Starts.Minute;
            DateTime dtsfrom = DateTime.ParseExact(chh, "H:m", CultureInfo.InvariantCulture);
            
            string from = dtsfrom.ToString("h:mm tt");

            chh = app.Ends.Hour + ":" + app.Ends.Minute;
            DateTime dtsto = DateTime.ParseExact(chh, "H:m", CultureInfo.InvariantCulture); 
            
            string to = dtsto.ToString("h:mm tt");
            
            return from + " - " + to;
        }

        public void RefreshCalendar()
        {
            lvApp.BeginUpdate();

            lvApp.Items.Clear();
            lvApp.Groups.Clear();

            // An empty list gets a centred "< No appointments >" group holding one blank item with
            // a null Tag. Every appointment handler treats a null Tag as having no selection.
            if (app_list.Count < 1)
            {
                ListViewGroup lvgr1 = new ListViewGroup("< No appointments >");
                lvgr1.HeaderAlignment = HorizontalAlignment.Center;
                lvApp.Groups.Add(lvgr1);
                ListViewItem lvi1 = new ListViewItem("", lvgr1);
               
                lvi1.Tag = null;
                lvApp.Items.Add(lvi1);
            }
            else
            {
                for (int i = 0; i < app_list.Count; i++)
                {
                    MyAppointment app = app_list[i];
                    int istoday = app.IsToday;
                    String daygroupheader;

                    // The group header is either "Today" or the day name, three spaces and the
                    // short date in parentheses. The header text also serves as the group key.
                    if (istoday == 1)
                        daygroupheader = "Today";
                    else
                    {
                        daygroupheader = MainWin.GetDayName(app.Starts.DayOfWeek.ToString());
                        daygroupheader += "   (";
                        daygroupheader += MainWin.ConvertSystemTimeToDateTime(app.Starts.Year, app.Starts.Month, app.Starts.Day).ToShortDateString();
                        daygroupheader += ")";
                    }
                    // Looks the group up by key, so appointments on the same day share one group,
                    // and groups appear in the order in which each day is first met in `app_list`.
                    ListViewGroup lvgr = lvApp.Groups[daygroupheader];
                    
                    if (lvgr == null)
                    { 
                        lvgr = new ListViewGroup(daygroupheader, daygroupheader);
                        lvgr.HeaderAlignment = HorizontalAlignment.Center;
                        lvApp.Groups.Add(lvgr); 
                    }
                    ListViewItem lvi = new ListViewItem(GetFromTo(app), lvgr);
                    lvi.SubItems.Add(app.subject);
                    lvi.SubItems.Add(app.location);
                    lvi.Tag = app;

                    lvApp.Items.Add(lvi);
                }
            }
            lvApp.EndUpdate();
        }

        /// <summary>
        /// Mirrors `EditCurrentlySelectedTask`: it queues GET_APPOINTMENT with the serialized OID
        /// and skips the placeholder item.
        /// </summary>
        private void EditCurrentlySelectedApp()
        {
            if (lvApp.SelectedItems.Count < 1)
                return;
            
            ListViewItem lvi = lvApp.SelectedItems[0];
            if (lvi.Tag == null)
                return;
            
            // Ok, Edit App Appointment
            MainWin mw = MainWin.Instance;
            // send uid via command queue
            byte[] json_array = mw.StructToByteArray(((MyAppointment)lvi.Tag).OID);
            int json_len = json_array.Length;

            mw.PutUserCommandInQueue(UserCommand.GET_APPOINTMENT, json_array, json_len);
        }

        private void DeleteCurrentlySelectedApp()
        {
            if (lvApp.SelectedItems.Count < 1)
                return;

            ListViewItem lvi = lvApp.SelectedItems[0];
            if (lvi.Tag == null)
                return;

            if (MessageBox.Show("Are you sure you want to delete this appointment?", "Delete appointment", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                MainWin mw = MainWin.Instance;
                mw.ProcessAgendaAppointmentDelete((MyAppointment)lvi.Tag);
            }
        }

        private void lvApp_DoubleClick(object sender, EventArgs e)
        {
            EditCurrentlySelectedApp();
        }

        /// <summary>
        /// Relabels the context menu before it shows: with no selection, Edit becomes "New Task..."
        /// and Delete is disabled.
        /// </summary>
        private void cmTasks_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (lvTasks.SelectedItems.Count < 1)
            {
                editToolStripMenuItem.Text = "New Task...";
                editToolStripMenuItem.Image = TalvoVik.Properties.Resources.task;
                deleteToolStripMenuItem.Enabled = false;
                return;
            }

            // Edit App Task
            editToolStripMenuItem.Text = "Edit Task...";
            editToolStripMenuItem.Image = TalvoVik.Properties.Resources.edit;
            deleteToolStripMenuItem.Enabled = true;
        }

        private void cmApp_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The placeholder row has a null Tag, so selecting it counts as having no selection.
            if ((lvApp.SelectedItems.Count < 1) || (lvApp.SelectedItems[0].Tag == null))
            {
                editToolStripMenuItem1.Text = "New Appointment...";
                editToolStripMenuItem1.Image = TalvoVik.Properties.Resources.clock;
                deleteToolStripMenuItem1.Enabled = false;
                return;
            }

            editToolStripMenuItem1.Text = "Edit Appointment...";
            editToolStripMenuItem1.Image = TalvoVik.Properties.Resources.edit;
            deleteToolStripMenuItem1.Enabled = true;
        }
        private void editToolStripMenuItem1_Click(object sender, EventArgs e)
        { 
            // New or Edit
           
            if ((lvApp.SelectedItems.Count < 1) || (lvApp.SelectedItems[0].Tag == null))
            {
                newappointmentButton_Click(sender, e);
                return;
            }

            // Edit
            EditCurrentlySelectedApp();
}

        private void deleteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DeleteCurrentlySelectedApp();
        }

        /// <summary>
        /// Quick add from the text box. Empty text does nothing. Otherwise a default task gets the
        /// typed subject, reminder 0 and priority 1 (image 1, black text in the list) and is passed
        /// to `ProcessAgendaTask`.
        /// </summary>
        void AddNewTask()
        {
            if (tbNewTask.Text.Length < 1)
                return;
            MyTask task = default(MyTask);
           
            task.subject = tbNewTask.Text;
            task.reminder = 0; 
            task.priority = 1; 

            MainWin mw = MainWin.Instance;
            mw.ProcessAgendaTask(task);

            // clear textbox
            tbNewTask.Text = "";
        }

        /// <summary>
        /// Enter adds the task directly from the text box, with no dialog.
        /// </summary>
        private void tbNewTask_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // process new task by entering text
                AddNewTask();
            }
        }

        /// <summary>
        /// Maps the combo index to a filter: 0 is not completed, 1 is completed, and any other
        /// index, including 2 ("All"), shows all tasks.
        /// </summary>
        public void UpdateTaskVisibility()
        {
            switch (tasksFolderComboBox.SelectedIndex)
            {
                case 0:
                    // not completed
                    ShowTaskItems(TaskType.TaskNotCompleted);
                    break;
                case 1:
                    // completed
                    ShowTaskItems(TaskType.TaskCompleted);
                    break;
                default:
                    // all
                    ShowTaskItems(TaskType.TaskAll);
                    break;
            }
        }

        private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateTaskVisibility();
        }

        private void tbNewTask_TextChanged(object sender, EventArgs e)
        {
            // The add button shows only while there is text, so clearing the box in `AddNewTask`
            // hides it again.
            btnAddTask.Visible = tbNewTask.Text.Length > 0;
        }

        private void Dayview_Load(object sender, EventArgs e)
        {
            Cuer.SetCue(tbNewTask, " < add new task >");
        }

        private void btnAddTask_Click(object sender, EventArgs e)
        {
            AddNewTask(); 
        }

        private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            ExtendedPrimitives.PaintGradientBack(panel1.Width, panel1.Height, e);
        }

        private void lvTasks_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            // A user drag can never leave a task column narrower than 50 pixels.
            if (lvTasks.Columns[e.ColumnIndex].Width < 50)
                lvTasks.Columns[e.ColumnIndex].Width = 50;
        }

        private void lvApp_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            if (lvApp.Columns[e.ColumnIndex].Width < 50)
                lvApp.Columns[e.ColumnIndex].Width = 50;
        }
    }
}
