/*
 * Checks contacts in two ways. A contact added through NewContactDialog in new mode is stored in
 * the phone's contacts.txt and comes back as a second list row. Edit mode is checked for which of
 * a contact's numbers fill the dialog's three phone boxes.
 */
using System.IO;
using System.Windows.Forms;
using TalvoVik;
using Xunit;

namespace mDesktop.Tests
{
	public class ContactsTests
	{
		[Fact]
		public void ANewContactReachesThePhoneAndComesBackToTheList()
		{
			using (TestPhone phone = new TestPhone("contacts.txt", "1|Alice|Archer||||5550111|\n"))
			using (MainWin mainWin = phone.Connect())
			{
				// Button 3 shows the contacts list, which fills once the phone's one seeded
				// contact arrives.
				mainWin.PressButton(3);
				ListView list = MainWinTests.Field<ListView>(mainWin.phoneWindow1, "listView");
				Assert.True(TestPhone.WaitFor(() => list.Items.Count == 1));
				using (NewContactDialog dialog = new NewContactDialog(NewContactDialog.NEW_CONTACT_DIALOG_NEW_MODE))
				{
					dialog.Show();
					MainWinTests.Field<TextBox>(dialog, "first_name_textbox").Text = "Carol";
					dialog.mobile_phone_textbox.Text = "5550133";
					MainWinTests.Field<Button>(dialog, "add_button").PerformClick();
				}
				// The row shows the first name and, in its first subitem, the mobile number.
				Assert.True(TestPhone.WaitFor(() => list.Items.Count == 2));
				Assert.Equal("Carol", list.Items[1].Text);
				Assert.Equal("5550133", list.Items[1].SubItems[1].Text);
				Assert.Contains("|Carol||||5550133||", File.ReadAllText(Path.Combine(phone.Root, "phone", "contacts.txt")));
				mainWin.Close();
			}
		}

		[Fact]
		public void EditingTakesTheMobileHomeAndBusinessNumbersOnly()
		{
			MyContactPhoneList contact = new MyContactPhoneList
			{
				contact = new MyContact { first_name = "Dan", uid = 4 },
				phones = new[]
				{
					new MyContactPhone { phone_type = "BusinessPhone", phone_number = "300" },
					new MyContactPhone { phone_type = "Home2Phone", phone_number = "200" },
					new MyContactPhone { phone_type = "HomePhone", phone_number = "201" },
					new MyContactPhone { phone_type = "MobilePhone", phone_number = "100" },
					new MyContactPhone { phone_type = "MobilePhone", phone_number = "101" }
				}
			};
			// Trace: the mobile box gets 101, the later of the two MobilePhone entries. The home
			// box gets HomePhone's 201, not Home2Phone's 200, and the work box gets
			// BusinessPhone's 300.
			using (NewContactDialog dialog = new NewContactDialog(NewContactDialog.NEW_CONTACT_DIALOG_EDIT_MODE, contact))
			{
				Assert.Equal("Dan", MainWinTests.Field<TextBox>(dialog, "first_name_textbox").Text);
				Assert.Equal("101", dialog.mobile_phone_textbox.Text);
				Assert.Equal("201", MainWinTests.Field<TextBox>(dialog, "home_phone_textbox").Text);
				Assert.Equal("300", MainWinTests.Field<TextBox>(dialog, "work_phone_textbox").Text);
			}
		}
	}
}
