/*
 * Checks licensing, the update check, the trial clock and the preferences dialog. The first two
 * tests start a local Services instance on a fixed port and point the program at it through
 * environment variables.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using ServicesStandIn;
using TalvoVik;
using Xunit;

namespace mDesktop.Tests
{
	public class OptionsTests
	{
		[Fact]
		public void ActivationIsRefusedByTheServiceAndNothingIsStored()
		{
			Services services = new Services(18191, 100);
			services.Start();
			Environment.SetEnvironmentVariable("MDESKTOP_LICENSE_URL", "http://127.0.0.1:18191/LicManager");
			Logger.InitLogger();
			using (MainWin mainWin = new MainWin())
			{
				string reply = Program.Activate(Program.APP_ID, Program.APP_VERSION, "ABCD-1234");
				Assert.StartsWith("ERROR", reply);
				Assert.False(Program.isRegistered(Program.APP_ID, Program.APP_VERSION));
				mainWin.Close();
			}
			services.Stop();
		}

		[Fact]
		public void TheUpdateCheckComparesWithTheNewestVersionTheServiceGives()
		{
			Services services = new Services(18192, 101);
			services.Start();
			Environment.SetEnvironmentVariable("MDESKTOP_UPDATE_URL", "http://127.0.0.1:18192/update");
			// The service on this port reports 101 as newest. UpdateMessage prints versions in
			// hundredths, so 101 reads 1.01, and reports an update only when the newest is above
			// the current one.
			Assert.Equal(101, Program.NewestVersion(Program.APP_ID));
			services.Stop();
			Assert.Equal("A newer version of mDesktop (1.01) is available; you have 1.00.", Program.UpdateMessage(101, 100));
			Assert.Equal("mDesktop is up to date (1.00).", Program.UpdateMessage(100, 100));
			Assert.Equal("mDesktop is up to date (1.00).", Program.UpdateMessage(99, 100));
		}

		/// <summary>
		/// Writes or, for null, removes the first-run time that the trial check with "trial" and 1
		/// reads below.
		/// </summary>
		private static void SetFirstRun(object value)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\CalvaVio\\mDesktop"))
			{
				if (value == null)
				{
					key.DeleteValue("FirstRun_trial_1", false);
				}
				else
				{
					key.SetValue("FirstRun_trial_1", value);
				}
			}
		}

		[Fact]
		public void TheTrialEndsWhenItsDaysHavePassedSinceTheFirstRun()
		{
			// With no first run stored the clock starts now, so 30 days remain and a 0-day trial
			// is over at once. A first run one minute short of 30 days ago is still inside the
			// trial; one minute past is not.
			SetFirstRun(null);
			Assert.False(Program.isEvaluationExpired("trial", 1, 30));
			Assert.True(Program.isEvaluationExpired("trial", 1, 0));
			SetFirstRun(DateTime.UtcNow.AddDays(-30).AddMinutes(1).ToString("o"));
			Assert.False(Program.isEvaluationExpired("trial", 1, 30));
			SetFirstRun(DateTime.UtcNow.AddDays(-30).AddMinutes(-1).ToString("o"));
			Assert.True(Program.isEvaluationExpired("trial", 1, 30));
		}

		[Fact]
		public void PreferencesOkAreKeptAndTheSmsAlertCanBeTurnedOff()
		{
			Logger.InitLogger();
			using (MainWin mainWin = new MainWin())
			{
				ApplicationState.m_prefsMsgRecv = "Gold";
				ApplicationState.PreferencesSave();
				// What the Default button leaves in memory when the dialog is then cancelled.
				ApplicationState.PreferencesDefault();
				using (PreferencesDialog dialog = new PreferencesDialog())
				{
					dialog.Show();
					MainWinTests.Field<ComboBox>(dialog, "smsComboBox").SelectedIndex = 2;
					MainWinTests.Field<CheckBox>(dialog, "dashboardCheckBox").Checked = false;
					MainWinTests.Field<Button>(dialog, "okButton").PerformClick();
				}
				// Defaults are loaded before the reload, so the checked values must come from the
				// registry. OK stored the two changed settings, and the defaults held in memory
				// did not overwrite the saved Gold.
				ApplicationState.PreferencesDefault();
				ApplicationState.PreferencesLoad();
				Assert.Equal(2, ApplicationState.m_prefsPrivSMS);
				Assert.False(ApplicationState.m_StartWithDashboard);
				Assert.Equal("Gold", ApplicationState.m_prefsMsgRecv);

				int forms = Application.OpenForms.Count;
				// With the SMS setting at index 2, an arriving message opens no form.
				mainWin.ShowIncomingSMSDlg(new NEW_SMS_ARRIVAL { phone_num = "1", msg_text = "hi" });
				Application.DoEvents();
				Assert.Equal(forms, Application.OpenForms.Count);

				// Defaults are saved back so later tests start from them.
				ApplicationState.PreferencesDefault();
				ApplicationState.PreferencesSave();
				mainWin.Close();
			}
		}
	}
}
