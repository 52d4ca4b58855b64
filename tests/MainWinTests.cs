/*
 * Field reads an instance field, public or not, by reflection for the other test classes. Before
 * any connection, every one of the ten tab buttons must show the same not-connected panel with its
 * start button.
 */
using System.Reflection;
using System.Windows.Forms;
using TalvoVik;
using Xunit;

namespace mDesktop.Tests
{
	public class MainWinTests
	{
		internal static T Field<T>(object owner, string name)
		{
			// An unknown name makes GetField return null, so GetValue throws.
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
		}

		[Fact]
		public void StartsOnTheConnectionScreenAndEveryTabShowsTheNotConnectedScreen()
		{
			Logger.InitLogger();
			using (MainWin mainWin = new MainWin())
			{
				mainWin.Show();
				Assert.Equal("Disconnected", mainWin.lbl_Operater.Text);
				Assert.Equal("Status: disconnected", mainWin.statusBar.Text);
				Assert.Equal(10, mainWin.outlookBar1.Buttons.Count);
				Panel panel3 = Field<Panel>(mainWin, "panel3");
				PhoneDialWindowSubs subs = Field<PhoneDialWindowSubs>(mainWin, "phoneDialWindowSubs");
				for (int i = 0; i < mainWin.outlookBar1.Buttons.Count; i++)
				{
					mainWin.PressButton(i);
					Assert.Same(subs, panel3.Controls[0]);
					Assert.True(subs.startButton.Visible);
				}
				mainWin.Close();
			}
		}
	}
}
