/*
 * Checks the info tab, whose rows come from the phone's state.txt, and the install tab, which puts
 * a cab file on the phone and saves an address to the phone's favorites.
 */
using System.IO;
using System.Windows.Forms;
using TalvoVik;
using Xunit;

namespace mDesktop.Tests
{
	public class InstallAndInfoTests
	{
		[Fact]
		public void TheInfoTabShowsThePhonesSystemInformation()
		{
			using (TestPhone phone = new TestPhone("state.txt", "model=Test Model 7\nimei=350000000000099\nbattery=64\n"))
			using (MainWin mainWin = phone.Connect())
			{
				mainWin.PressButton(9);
				SystemInfoWindow info = Assert.IsType<SystemInfoWindow>(MainWinTests.Field<Panel>(mainWin, "panel3").Controls[0]);
				ListView rows = MainWinTests.Field<ListView>(info, "listView");
				// Rows sit at fixed places: 0 is the model, 5 the IMEI, 10 a size in MB and 11 the
				// battery with a percent sign.
				Assert.Equal("Test Model 7", rows.Items[0].SubItems[1].Text);
				Assert.Equal("350000000000099", rows.Items[5].SubItems[1].Text);
				Assert.Equal("64%", rows.Items[11].SubItems[1].Text);
				Assert.EndsWith(" MB", rows.Items[10].SubItems[1].Text);
				mainWin.Close();
			}
		}

		[Fact]
		public void ACabIsInstalledOnThePhoneAndAnAddressSavedToItsFavorites()
		{
			using (TestPhone phone = new TestPhone())
			using (MainWin mainWin = phone.Connect())
			{
				Directory.CreateDirectory(Path.Combine(phone.Root, "My Documents"));
				// The cab lies beside the phone root, outside the phone's tree.
				string cab = Path.Combine(phone.Root, "..", Path.GetFileName(phone.Root) + "-Game.cab");
				File.WriteAllText(cab, "cabinet");
				mainWin.PressButton(8);
				InstallCabWindow install = MainWinTests.Field<InstallCabWindow>(mainWin, "installcabWindow1");
				install.Install(new[] { cab });
				string copied = Path.Combine(phone.Root, "My Documents", Path.GetFileName(cab));
				// Install copies the cab into My Documents. The phone then records its name
				// without the extension in installed.txt, and the status bar reports it installed.
				Assert.True(TestPhone.WaitFor(() => File.Exists(Path.Combine(phone.Root, "phone", "installed.txt"))));
				Assert.Equal("cabinet", File.ReadAllText(copied));
				Assert.Equal(Path.GetFileNameWithoutExtension(cab), File.ReadAllText(Path.Combine(phone.Root, "phone", "installed.txt")).Trim());
				Assert.True(TestPhone.WaitFor(() => mainWin.statusBar.Text == Path.GetFileNameWithoutExtension(cab) + " installed"));
				File.Delete(cab);

				MainWinTests.Field<TextBox>(install, "urlBox").Text = "http://example.com/";
				// The button is found by its text among the tab's direct children.
				PhoneTests.Button(install, "Add to favorites").PerformClick();
				string favorites = Path.Combine(phone.Root, "phone", "favorites.txt");
				Assert.True(TestPhone.WaitFor(() => File.Exists(favorites)));
				Assert.Equal("http://example.com/", File.ReadAllText(favorites).Trim());
				mainWin.Close();
			}
		}
	}
}
