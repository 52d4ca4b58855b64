/*
 * Checks the dashboard, whose panels live in the static Dashboard.panels list. With no saved
 * layout, a connected window shows the eleven default panels filled from the phone. A hand-built
 * layout is reordered, saved to the registry and restored by the next MainWin. Types reads the
 * panel types in list order.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using TalvoVik;
using Xunit;

namespace mDesktop.Tests
{
	public class DashboardTests
	{
		private static DashPanel.panelType[] Types()
		{
			DashPanel.panelType[] types = new DashPanel.panelType[Dashboard.panels.Count];
			for (int i = 0; i < types.Length; i++)
			{
				types[i] = ((DashPanel)Dashboard.panels[i]).type;
			}
			return types;
		}

		[Fact]
		public void TheDashboardShowsTheDefaultPanelsFedWithThePhonesData()
		{
			// Removing the saved layout value makes the dashboard start from its defaults. The
			// false argument keeps a missing value from throwing.
			Registry.CurrentUser.CreateSubKey(ApplicationState.m_regPath).DeleteValue("p_DashboardPanels", false);
			using (TestPhone phone = new TestPhone("contacts.txt", "1|Alice|Archer||||5550111|\n", "tasks.txt", "1|Buy milk|||0|1|0|0|0\n"))
			using (MainWin mainWin = phone.Connect())
			{
				Assert.Same(MainWin.dashboardWindow, MainWinTests.Field<Panel>(mainWin, "panel3").Controls[0]);
				Assert.Equal(11, Dashboard.panels.Count);
				DashPanel contacts = MainWin.dashboardWindow.GetPanelByType(DashPanel.panelType.contactsPanel);
				// The contacts panel joins the first and last name.
				Assert.Equal("Alice Archer", MainWinTests.Field<ListView>(contacts.userPanel.Controls[0], "listView").Items[0].Text);
				Dayview tasks = (Dayview)MainWin.dashboardWindow.GetPanelByType(DashPanel.panelType.tasksPanel).custom;
				Assert.Equal("Buy milk", tasks.lvTasks.Items[0].Text);
				Assert.True(MainWin.dashboardWindow.GetPanelByType(DashPanel.panelType.picturesPanel).isMinimized());
				Assert.True(mainWin.addDashPanelButton.Visible);
				mainWin.Close();
			}
		}

		[Fact]
		public void TheLayoutIsSavedAndComesBackAndPanelsMoveWithinTheirColumn()
		{
			Logger.InitLogger();
			using (MainWin mainWin = new MainWin())
			{
				Dashboard dashboard = MainWin.dashboardWindow;
				// Starts from an empty list, with phone and files in the left column and sms and
				// the minimized screen in the right.
				Dashboard.RemoveAllPanels();
				dashboard.Add(dashboard.Panel(DashPanel.panelType.phonePanel, DashPanel.alignmentType.leftAlign));
				dashboard.Add(dashboard.Panel(DashPanel.panelType.smsPanel, DashPanel.alignmentType.rightAlign));
				dashboard.Add(dashboard.Panel(DashPanel.panelType.filesPanel, DashPanel.alignmentType.leftAlign));
				DashPanel screen = dashboard.Panel(DashPanel.panelType.screenPanel, DashPanel.alignmentType.rightAlign);
				screen.Minimize();
				dashboard.Add(screen);

				DashPanel files = dashboard.GetPanelByType(DashPanel.panelType.filesPanel);
				// Trace: MoveUp(files) skips sms, which sits in the other column, and goes before
				// phone. A second MoveUp at the top of its column and MoveDown(screen) at the
				// bottom change nothing. MoveDown(files) then puts it back after phone.
				dashboard.MoveUp(files);
				Assert.Equal(new[] { DashPanel.panelType.filesPanel, DashPanel.panelType.smsPanel, DashPanel.panelType.phonePanel, DashPanel.panelType.screenPanel }, Types());
				dashboard.MoveUp(files);
				dashboard.MoveDown(screen);
				Assert.Equal(DashPanel.panelType.filesPanel, Types()[0]);
				Assert.Equal(DashPanel.panelType.screenPanel, Types()[3]);
				dashboard.MoveDown(files);
				Assert.Equal(new[] { DashPanel.panelType.phonePanel, DashPanel.panelType.smsPanel, DashPanel.panelType.filesPanel, DashPanel.panelType.screenPanel }, Types());
				// Left-column panels sit at x 0 and right-column ones further right.
				Assert.Equal(0, files.Left);
				Assert.True(dashboard.GetPanelByType(DashPanel.panelType.smsPanel).Left > 0);
				dashboard.SavePanelsPrefs();
				mainWin.Close();
			}
			using (MainWin mainWin = new MainWin())
			{
				// The new window rebuilds the order, minimized state and alignment from the saved
				// layout.
				Assert.Equal(new[] { DashPanel.panelType.phonePanel, DashPanel.panelType.smsPanel, DashPanel.panelType.filesPanel, DashPanel.panelType.screenPanel }, Types());
				DashPanel screen = MainWin.dashboardWindow.GetPanelByType(DashPanel.panelType.screenPanel);
				Assert.True(screen.isMinimized());
				Assert.Equal(DashPanel.alignmentType.rightAlign, screen.align);
				Assert.False(MainWin.dashboardWindow.GetPanelByType(DashPanel.panelType.phonePanel).isMinimized());
				// Loading the layout again replaces the panels rather than adding to them, so the
				// list stays four long.
				MainWin.dashboardWindow.LoadPanelsPrefs();
				Assert.Equal(new[] { DashPanel.panelType.phonePanel, DashPanel.panelType.smsPanel, DashPanel.panelType.filesPanel, DashPanel.panelType.screenPanel }, Types());
				Dashboard.RemoveAllPanels();
				mainWin.Close();
			}
		}
	}
}
