/*
 * Checks the agenda view in two ways. One test connects a TestPhone, adds a quick task through the
 * view, and waits for the task to be stored in the phone's tasks.txt and listed again. Two tests
 * fill the static Dayview task and appointment lists directly and check how a new Dayview filters,
 * colours and groups them. Those lists are static and shared by every Dayview, so those tests
 * clear them before and after.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TalvoVik;
using Xunit;

namespace mDesktop.Tests
{
	public class AgendaTests
	{
		/// <summary>
		/// Builds a task with priority 1. A due date is set, and duecheked raised to 1, only when
		/// one is given, so null yields an undated task.
		/// </summary>
		private static MyTask Task(string subject, int status, DateTime? due)
		{
			MyTask task = new MyTask { subject = subject, status = status, priority = 1 };
			if (due.HasValue)
			{
				task.duecheked = 1;
				task.duedate = NewTaskDialog.SystemTime(due.Value);
			}
			return task;
		}

		[Fact]
		public void AQuickTaskReachesThePhoneAndComesBackToTheList()
		{
			using (TestPhone phone = new TestPhone("tasks.txt", "1|Buy milk|||0|1|0|0|0\n"))
			using (MainWin mainWin = phone.Connect())
			{
				mainWin.PressButton(4);
				// Button 4 opens the agenda, whose Dayview becomes the first control of panel3.
				// The phone's one seeded task is already listed.
				Dayview dayview = (Dayview)MainWinTests.Field<Panel>(mainWin, "panel3").Controls[0];
				Assert.Single(dayview.lvTasks.Items);
				dayview.tbNewTask.Text = "Call the bank";
				dayview.btnAddTask.PerformClick();
				// The box is emptied at once, but the new task reaches the list only after the
				// phone has stored it and sent the list back, hence the wait.
				Assert.Equal("", dayview.tbNewTask.Text);
				Assert.True(TestPhone.WaitFor(() => dayview.lvTasks.Items.Count == 2));
				Assert.Equal("Call the bank", dayview.lvTasks.Items[1].Text);
				Assert.Contains("|Call the bank|", File.ReadAllText(Path.Combine(phone.Root, "phone", "tasks.txt")));
				mainWin.Close();
			}
		}

		[Fact]
		public void TasksAreFilteredByCompletionAndOverdueOnesAreRed()
		{
			Logger.InitLogger();
			Dayview.task_list.Clear();
			Dayview.task_list.AddRange(new[]
			{
				Task("late", 0, DateTime.Today.AddDays(-1)), Task("today", 0, DateTime.Today),
				Task("done late", 1, DateTime.Today.AddDays(-3)), Task("undated", 0, null)
			});
			Dayview dayview = new Dayview();
			// Trace: open tasks keep list order and include the undated one. "late", due
			// yesterday, is red while "today" is black, so only a due date before today counts as
			// overdue.
			dayview.ShowTaskItems(TaskType.TaskNotCompleted);
			Assert.Equal(new[] { "late", "today", "undated" }, Texts(dayview.lvTasks));
			Assert.Equal(Color.Red, dayview.lvTasks.Items[0].ForeColor);
			Assert.Equal(Color.Black, dayview.lvTasks.Items[1].ForeColor);
			dayview.ShowTaskItems(TaskType.TaskCompleted);
			Assert.Equal(new[] { "done late" }, Texts(dayview.lvTasks));
			// A completed task is checked and stays black even though its due date has passed.
			Assert.True(dayview.lvTasks.Items[0].Checked);
			Assert.Equal(Color.Black, dayview.lvTasks.Items[0].ForeColor);
			dayview.ShowTaskItems(TaskType.TaskAll);
			Assert.Equal(4, dayview.lvTasks.Items.Count);
			Dayview.task_list.Clear();
		}

		[Fact]
		public void AppointmentsAreGroupedUnderTodayAndTheirDay()
		{
			Logger.InitLogger();
			DateTime monday = new DateTime(2026, 12, 14, 10, 0, 0);
			Dayview.app_list.Clear();
			Dayview dayview = new Dayview();
			dayview.RefreshCalendar();
			Assert.Equal("< No appointments >", dayview.lvApp.Groups[0].Header);
			Dayview.app_list.AddRange(new[]
			{
				new MyAppointment { subject = "a", IsToday = 1, Starts = NewTaskDialog.SystemTime(monday), Ends = NewTaskDialog.SystemTime(monday.AddHours(1)) },
				new MyAppointment { subject = "b", Starts = NewTaskDialog.SystemTime(monday.AddDays(2)), Ends = NewTaskDialog.SystemTime(monday.AddDays(2)) },
				new MyAppointment { subject = "c", AllDayEvent = 1, Starts = NewTaskDialog.SystemTime(monday.AddDays(2)), Ends = NewTaskDialog.SystemTime(monday.AddDays(2)) }
			});
			dayview.RefreshCalendar();
			// The date is a Monday, so two days on gives the Wednesday header. b and c share that
			// day's group object, and a, marked IsToday, goes under Today, giving two groups.
			Assert.Equal(2, dayview.lvApp.Groups.Count);
			Assert.Equal("Today", dayview.lvApp.Items[0].Group.Header);
			Assert.Equal("Wednesday   (" + monday.AddDays(2).ToShortDateString() + ")", dayview.lvApp.Items[1].Group.Header);
			Assert.Same(dayview.lvApp.Items[1].Group, dayview.lvApp.Items[2].Group);
			Assert.Equal("All day event", dayview.lvApp.Items[2].Text);
			Dayview.app_list.Clear();
		}

		private static string[] Texts(ListView list)
		{
			string[] texts = new string[list.Items.Count];
			for (int i = 0; i < texts.Length; i++)
			{
				texts[i] = list.Items[i].Text;
			}
			return texts;
		}
	}
}
