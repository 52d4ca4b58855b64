/*
 * Checks calls through the TestPhone, where lines appended to its phone/events.txt make the phone
 * report an incoming call, a hangup or a text. The dial window's tabs are tabPage1 for dialling,
 * tabPage2 for the first line and tabPage3 for the second. Most tests check which tabs exist and
 * which is selected; the last one drives ShowTalkingDlg and HideTalkingDlg directly without a
 * phone. Button finds a button among a control's direct children by its text, or gives null.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CustomUIControls;
using TalvoVik;
using Xunit;

namespace mDesktop.Tests
{
	public class PhoneTests
	{
		internal static Button Button(Control parent, string text)
		{
			foreach (Control control in parent.Controls)
			{
				if (control is Button && control.Text == text)
				{
					return (Button)control;
				}
			}
			return null;
		}

		[Fact]
		public void DialledCallShowsTheLineTabUntilEndCall()
		{
			using (TestPhone phone = new TestPhone("contacts.txt", "1|Alice|Archer||||5550111|\n"))
			using (MainWin mainWin = phone.Connect())
			{
				mainWin.PressButton(1);
				PhoneDialWindow dial = mainWin.phoneDialWindow1;
				dial.Dialinput.Text = "5550111";
				Button(dial.tabPage1, "Call").PerformClick();
				Assert.True(TestPhone.WaitFor(() => dial.tabControl1.Controls.Contains(dial.tabPage2)));
				// The dialled number matches the seeded contact, so the line tab shows the
				// contact's full name.
				Assert.Equal("Alice Archer", dial.tabPage2.Text);
				Assert.Same(dial.tabPage2, dial.tabControl1.SelectedTab);

				// A click gives the button the focus before it runs.
				mainWin.dlg_talking.End_Call_btn.Focus();
				mainWin.dlg_talking.End_Call_btn.PerformClick();
				Assert.True(TestPhone.WaitFor(() => dial.tabControl1.Controls.Count == 1));
				// The refresh and message pump let the tab selection settle before it is checked.
				// A second Call then shows that the line can open again.
				dial.tabControl1.Refresh();
				Application.DoEvents();
				Assert.Same(dial.tabPage1, dial.tabControl1.SelectedTab);
				Button(dial.tabPage1, "Call").PerformClick();
				Assert.True(TestPhone.WaitFor(() => dial.tabControl1.Controls.Contains(dial.tabPage2)));
				mainWin.Close();
			}
		}
	
		[Fact]
		public void AWaitingCallAnsweredOpensLine2()
		{
			using (TestPhone phone = new TestPhone())
			using (MainWin mainWin = phone.Connect())
			{
				mainWin.PressButton(1);
				PhoneDialWindow dial = mainWin.phoneDialWindow1;
				mainWin.ProcessDial("5550111");
				Assert.True(TestPhone.WaitFor(() => dial.tabControl1.Controls.Contains(dial.tabPage2)));
				File.AppendAllText(Path.Combine(phone.Root, "phone", "events.txt"), "call 5550122 Bob\n");
				Assert.True(TestPhone.WaitFor(() => mainWin.dlg_incoming_call.Visible));
				Assert.Equal("Call waiting", mainWin.dlg_incoming_call.Text);
				mainWin.ProcessOnAnswer();
				Assert.True(TestPhone.WaitFor(() => dial.tabControl1.Controls.Contains(dial.tabPage3)));
				Assert.False(mainWin.dlg_incoming_call.Visible);
				Assert.Equal("Bob", dial.tabPage3.Text);
				Assert.Same(dial.tabPage3, dial.tabControl1.SelectedTab);

				mainWin.dlg_talking_second.End_Call_btn.Focus();
				mainWin.dlg_talking_second.End_Call_btn.PerformClick();
				Assert.True(TestPhone.WaitFor(() => !dial.tabControl1.Controls.Contains(dial.tabPage3) && dial.tabControl1.Controls.Contains(dial.tabPage2)));
				Application.DoEvents();
				Assert.Same(dial.tabPage2, dial.tabControl1.SelectedTab);
				// With no contact for it, the first line's tab shows the bare number.
				Assert.Equal("5550111", dial.tabPage2.Text);
				mainWin.Close();
			}
		}

		[Fact]
		public void AfterAMissedCallClosingATextsPopupLeavesTheCallOn()
		{
			using (TestPhone phone = new TestPhone())
			using (MainWin mainWin = phone.Connect())
			{
				mainWin.PressButton(1);
				PhoneDialWindow dial = mainWin.phoneDialWindow1;
				string events = Path.Combine(phone.Root, "phone", "events.txt");
				File.AppendAllText(events, "call 5550122 Bob\n");
				Assert.True(TestPhone.WaitFor(() => mainWin.dlg_incoming_call.Visible));
				File.AppendAllText(events, "hangup\n");
				Assert.True(TestPhone.WaitFor(() => !mainWin.dlg_incoming_call.Visible));
				mainWin.ProcessDial("5550111");
				Assert.True(TestPhone.WaitFor(() => dial.tabControl1.Controls.Contains(dial.tabPage2)));

				File.AppendAllText(events, "sms +15550199 Running late\n");
				TaskbarNotifier notifier = MainWinTests.Field<TaskbarNotifier>(mainWin, "taskbarNotifier");
				Assert.True(TestPhone.WaitFor(() => notifier.Visible));
				// A click on the popup's close box.
				typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(notifier, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 226, 6, 0) });
				mainWin.ProcessDial("5550133");
				Assert.True(TestPhone.WaitFor(() => dial.tabControl1.Controls.Contains(dial.tabPage3)));
				Assert.True(dial.tabControl1.Controls.Contains(dial.tabPage2));
				mainWin.Close();
			}
		}

		[Fact]
		public void HideTalkingDlgClosesTheLinesUnlessTheLastCallIsOnHoldOrTwoRemain()
		{
			Logger.InitLogger();
			using (MainWin mainWin = new MainWin())
			{
				mainWin.Show();
				TabControl tabs = mainWin.phoneDialWindow1.tabControl1;
				CALLER_ID first = new CALLER_ID { phone_num = "1", caller_name = "" };
				CALLER_ID second = new CALLER_ID { phone_num = "2", caller_name = "", already_call_active = 1 };

				// Trace: one line on hold with call_count 1 keeps its tab, and the hold button
				// reads Off &Hold; the same count off hold closes it. With two lines, count 2
				// keeps both, but count 1 closes both even on hold. Count 0 closes a single line.
				mainWin.ShowTalkingDlg(first);
				mainWin.HideTalkingDlg(new STOP_TALKING_INFO { call_count = 1, is_onhold = 1 });
				Assert.Equal(2, tabs.TabCount);
				Assert.Equal("Off &Hold", mainWin.dlg_talking.btn_Hold.Text);
				mainWin.HideTalkingDlg(new STOP_TALKING_INFO { call_count = 1 });
				Assert.Equal(1, tabs.TabCount);

				mainWin.ShowTalkingDlg(first);
				mainWin.ShowTalkingDlg(second);
				mainWin.HideTalkingDlg(new STOP_TALKING_INFO { call_count = 2 });
				Assert.Equal(3, tabs.TabCount);
				mainWin.HideTalkingDlg(new STOP_TALKING_INFO { call_count = 1, is_onhold = 1 });
				Assert.Equal(1, tabs.TabCount);

				mainWin.ShowTalkingDlg(first);
				mainWin.HideTalkingDlg(new STOP_TALKING_INFO { call_count = 0 });
				Assert.Equal(1, tabs.TabCount);
				Application.DoEvents();
				mainWin.Close();
			}
		}
	}
}
