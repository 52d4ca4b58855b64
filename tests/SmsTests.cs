/*
 * Covers the SMS side: replies and new messages sent through a connected phone, marking messages
 * read and deleting them, name lookup from contacts, threading by number, and per-folder listing
 * in SMSView. The connected tests seed messages.txt or contacts.txt, open a tab by button index
 * and wait for the lists the phone fills. The last two tests build an SMSView on its own and fill
 * its lists by hand with Message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TalvoVik;
using Xunit;

namespace mDesktop.Tests
{
	public class SmsTests
	{
		/// <summary>
		/// Inbox messages get the number as sender and every other folder as recipient. The day of
		/// December 2026 alone sets the order.
		/// </summary>
		private static MAPI_MSG Message(string folder, string phone, int day, string text)
		{
			return new MAPI_MSG
			{
				folder_name = folder, from_phone = folder == "Inbox" ? phone : "", to_phone = folder == "Inbox" ? "" : phone,
				from_name = "n", to_name = "n", msgtext = text, delivery_time = new SYSTEMTIME { Year = 2026, Month = 12, Day = (ushort)day, Hour = 9 }
			};
		}

		[Fact]
		public void AReplyIsSentThroughThePhoneAndMessagesAreMarkedReadAndDeletedThere()
		{
			using (TestPhone phone = new TestPhone("messages.txt", "Inbox|1|2026-12-13 18:02:00|Alice|+15550111|Me|5550100|Hi there\n"))
			using (MainWin mainWin = phone.Connect())
			{
				mainWin.PressButton(2);
				SMSView view = mainWin.smsviewWindow1;
				Assert.Equal("Inbox", view.FolderCombo.SelectedItem);
				view.SMSListView.Items[0].Selected = true;
				view.inputBox.Text = "On my way";
				// The reply goes to the sender of the selected Inbox message and is also written
				// to the device's messages.txt as a Sent Items line.
				MainWinTests.Field<Button>(view, "btnReply").PerformClick();
				Assert.True(TestPhone.WaitFor(() => view.SentMsgList.Exists(m => m.msgtext == "On my way")));
				Assert.Equal("+15550111", view.SentMsgList[0].to_phone);
				Assert.Contains("Sent Items|0|", File.ReadAllText(Path.Combine(phone.Root, "phone", "messages.txt")));

				// ToggleSMS and DeleteSMS find the message by its delivery time. Toggling marks it
				// read, and deleting moves it from Inbox to Deleted Items.
				SYSTEMTIME received = view.InboxMsgList[0].delivery_time;
				mainWin.ToggleSMS(received);
				Assert.True(TestPhone.WaitFor(() => view.InboxMsgList.Count == 1 && view.InboxMsgList[0].unread == 0));
				mainWin.DeleteSMS(received);
				Assert.True(TestPhone.WaitFor(() => view.InboxMsgList.Count == 0 && view.DeletedMsgList.Count == 1));
				Assert.Equal("Hi there", view.DeletedMsgList[0].msgtext);
				mainWin.Close();
			}
		}

		[Fact]
		public void NewSmsSendsTheTextToEachNumberOfTheToBox()
		{
			using (TestPhone phone = new TestPhone("contacts.txt", "1|Alice|Archer||||+15550111|\n2|Bob|Baker||||+15550122|\n"))
			using (MainWin mainWin = phone.Connect())
			{
				SMSView view = mainWin.smsviewWindow1;
				NewSmsDialog dialog = new NewSmsDialog(PhoneWindow.contact_list, mainWin);
				dialog.Show();
				// Blank and trailing entries between semicolons must yield no message, so exactly
				// two are expected.
				dialog.phoneBox.Text = "+15550111; ;+15550122;";
				MainWinTests.Field<TextBox>(dialog, "messageBox").Text = "Meeting moved to 11.";
				PhoneTests.Button(dialog, "&Send").PerformClick();
				Assert.True(TestPhone.WaitFor(() => view.SentMsgList.Count == 2));
				// Sends may finish in either order, so the list is sorted before comparing. The
				// names come from contacts.txt.
				view.SentMsgList.Sort((a, b) => string.CompareOrdinal(a.to_phone, b.to_phone));
				Assert.Equal(new[] { "+15550111", "+15550122" }, view.SentMsgList.ConvertAll(m => m.to_phone).ToArray());
				Assert.Equal(new[] { "Alice Archer", "Bob Baker" }, view.SentMsgList.ConvertAll(m => m.to_name).ToArray());
				mainWin.Close();
			}
		}

		/// <summary>
		/// Runs the action on the dialog of type T once a modal loop shows it.
		/// </summary>
		private static void WhenShown<T>(Action<T> action) where T : Form
		{
			// The timer ticks on the UI thread, so it still runs inside a modal dialog's message
			// loop. It is disposed before the action so it fires once, and a matching form that is
			// not yet visible waits for a later tick.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (sender, e) =>
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form is T && form.Visible)
					{
						timer.Dispose();
						action((T)form);
						return;
					}
				}
			};
			timer.Start();
		}

		[Fact]
		public void NewSmsOpensAndSendsAfterAContactWasAddedFromTheContactsTab()
		{
			using (TestPhone phone = new TestPhone("contacts.txt", "1|Alice|Archer||||+15550111|\n"))
			using (MainWin mainWin = phone.Connect())
			{
				mainWin.PressButton(3);
				WhenShown<NewContactDialog>(dialog =>
				{
					MainWinTests.Field<TextBox>(dialog, "first_name_textbox").Text = "Jo";
					dialog.mobile_phone_textbox.Text = "+15550202";
					MainWinTests.Field<Button>(dialog, "add_button").PerformClick();
				});
				// The callback is armed before the click because the click opens the dialog
				// modally and returns only after it closes.
				MainWinTests.Field<Button>(mainWin.phoneWindow1, "newButton").PerformClick();
				Assert.True(TestPhone.WaitFor(() => PhoneWindow.contact_list.Count == 2));

				mainWin.PressButton(2);
				SMSView view = mainWin.smsviewWindow1;
				WhenShown<NewSmsDialog>(dialog =>
				{
					dialog.phoneBox.Text = "+15550202";
					MainWinTests.Field<TextBox>(dialog, "messageBox").Text = "Hi Jo";
					PhoneTests.Button(dialog, "&Send").PerformClick();
				});
				MainWinTests.Field<Button>(view, "button1").PerformClick();
				// The name Jo can only come from the contact just added, so the dialog must see
				// the updated contact list.
				Assert.True(TestPhone.WaitFor(() => view.SentMsgList.Exists(m => m.msgtext == "Hi Jo" && m.to_name == "Jo")));
				mainWin.Close();
			}
		}

		[Fact]
		public void ThreadsJoinNumbersByTheirLastSevenDigits()
		{
			Logger.InitLogger();
			SMSView view = new SMSView();
			// Threads use the last seven digits. The first three numbers and the sent 1234567
			// share one thread, ordered by day, while 123 is shorter and keeps its own key.
			view.InboxMsgList.AddRange(new[]
			{
				Message("Inbox", "+15551234567", 2, "a"), Message("Inbox", "5551234567", 3, "b"),
				Message("Inbox", "Ann <0011234567>", 4, "c"), Message("Inbox", "123", 5, "d")
			});
			view.SentMsgList.AddRange(new[] { Message("Sent Items", "1234567", 6, "e"), Message("Sent Items", "+447000000", 7, "f") });
			view.CreateThreadedSms();
			Assert.Equal(new[] { "a", "b", "c", "e" }, view.threaded_sms_dict["1234567"].ConvertAll(m => m.msgtext).ToArray());
			Assert.Single(view.threaded_sms_dict["123"]);
			// A thread holding only sent messages starts with an entry dated 1800, followed by the
			// message itself.
			List<MAPI_MSG> sentOnly = view.threaded_sms_dict["7000000"];
			Assert.Equal(1800, sentOnly[0].delivery_time.Year);
			Assert.Equal("f", sentOnly[1].msgtext);
		}

		[Fact]
		public void EachFolderListsItsOwnMessagesAndOnlyTheInboxReplies()
		{
			Logger.InitLogger();
			SMSView view = new SMSView();
			view.InboxMsgList.Add(Message("Inbox", "5550111", 2, "in"));
			view.SentMsgList.Add(Message("Sent Items", "5550122", 3, "sent"));
			view.DeletedMsgList.Add(Message("Deleted Items", "5550133", 4, "gone"));
			// The view is hosted in a shown form because a control's Visible reads false while its
			// parent is hidden.
			Form host = new Form();
			host.Controls.Add(view);
			host.Show();
			view.CreateThreadedSms();
			// Sent Items lists its one message under a To column with no reply box. Deleted Items
			// switches back to From and shows the text in the second column.
			view.FolderCombo.SelectedItem = "Sent Items";
			Assert.Single(view.SMSListView.Items);
			Assert.Equal("To", view.SMSListView.Columns[0].Text);
			Assert.False(view.inputBox.Visible);
			view.FolderCombo.SelectedItem = "Deleted Items";
			Assert.Equal("From", view.SMSListView.Columns[0].Text);
			Assert.Contains("gone", view.SMSListView.Items[0].SubItems[1].Text);
			view.FolderCombo.SelectedItem = "Inbox";
			Assert.Equal(2, view.SMSListView.Items.Count);
			Assert.True(view.inputBox.Visible);
			host.Close();
		}
	}
}
