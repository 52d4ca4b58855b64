using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TalvoVik
{
	static class Program
	{
		public const string APP_ID = "mDesktop";

		public const int APP_VERSION = 100;

		public const int APP_TRIAL_PERIOD = 30;

		public static bool registered;

		private const string RegistryPath = "Software\\CalvaVio\\mDesktop";

		[STAThread]
		static void Main()
		{
			Logger.InitLogger();
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			MainWin mainWin = new MainWin();
			mainWin.auto_connect = ApplicationState.m_prefsAutoConnect == 1;
			if (ApplicationState.m_prefsAutoUpdate == 1)
			{
				doCheckForUpdate(APP_ID, APP_VERSION);
			}
			Application.Run(mainWin);
		}

		/// <summary>
		/// A version number as the user reads it: 100 is "1.00".
		/// </summary>
		public static string VersionText(int ver)
		{
			return (ver / 100) + "." + (ver % 100).ToString("00");
		}

		/// <summary>
		/// The first run on this machine is kept under the program's registry key; the trial has
		/// ended once <paramref name="days"/> have passed since then.
		/// </summary>
		public static bool isEvaluationExpired(string id, int ver, int days)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
			{
				string stored = key.GetValue("FirstRun_" + id + "_" + ver) as string;
				DateTime firstRun;
				if (stored == null || !DateTime.TryParse(stored, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind, out firstRun))
				{
					firstRun = DateTime.UtcNow;
					key.SetValue("FirstRun_" + id + "_" + ver, firstRun.ToString("o"));
				}
				return DateTime.UtcNow - firstRun >= TimeSpan.FromDays(days);
			}
		}

		/// <summary>
		/// True only when an accepted activation has been stored by doRegister.
		/// </summary>
		public static bool isRegistered(string id, int ver)
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryPath))
			{
				return key != null && !string.IsNullOrEmpty(key.GetValue("Activation_" + id + "_" + ver) as string);
			}
		}

		/// <summary>
		/// Asks for the activation code and has the licence service (the address
		/// MDESKTOP_LICENSE_URL gives) check it; only an accepted activation is stored.
		/// </summary>
		public static void doRegister(string id, int ver)
		{
			string code = AskActivationCode();
			if (string.IsNullOrEmpty(code))
			{
				return;
			}
			string reply;
			try
			{
				reply = Activate(id, ver, code);
			}
			catch (Exception ex)
			{
				Logger.log.ErrorException("Activation failed", ex);
				MessageBox.Show("mDesktop could not reach the activation service.\n" + ex.Message, "mDesktop Activation", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (isRegistered(id, ver))
			{
				MessageBox.Show("Thank you, mDesktop is now activated.", "mDesktop Activation", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				MessageBox.Show("The activation was refused:\n" + reply, "mDesktop Activation", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Sends the code with this computer's and the phone's details to the licence service and
		/// stores the activation it returns when it accepts ("OK..."); returns its reply.
		/// </summary>
		internal static string Activate(string id, int ver, string code)
		{
			MainWin mainWin = MainWin.Instance;
			MD_SYSTEM_INFO phone = SystemInfoWindow.systemInfo;
			LicMgrService service = new LicMgrService();
			string url = Environment.GetEnvironmentVariable("MDESKTOP_LICENSE_URL");
			if (!string.IsNullOrEmpty(url))
			{
				service.Url = url;
			}
			string reply = service.SvcRegisterApps(id, code, phone.imei ?? "", mainWin.m_model_name, mainWin.m_os_name, mainWin.lbl_Operater.Text,
				ver.ToString(), "", mainWin.GetUniqueId(), Environment.MachineName, mainWin.m_phone, "", "", "", "", phone.imei ?? "", phone.os_name ?? "") ?? "";
			if (reply.StartsWith("OK"))
			{
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
				{
					key.SetValue("Activation_" + id + "_" + ver, reply);
				}
			}
			return reply;
		}

		private static string AskActivationCode()
		{
			using (Form form = new Form())
			{
				form.Text = "mDesktop Activation";
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.MaximizeBox = false;
				form.MinimizeBox = false;
				form.StartPosition = FormStartPosition.CenterParent;
				form.ClientSize = new Size(300, 90);
				Label label = new Label();
				label.Text = "Enter your activation code:";
				label.Location = new Point(10, 10);
				label.AutoSize = true;
				TextBox box = new TextBox();
				box.Bounds = new Rectangle(10, 30, 280, 20);
				Button ok = new Button();
				ok.Text = "Activate";
				ok.DialogResult = DialogResult.OK;
				ok.Location = new Point(134, 60);
				Button cancel = new Button();
				cancel.Text = "Cancel";
				cancel.DialogResult = DialogResult.Cancel;
				cancel.Location = new Point(215, 60);
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				form.Controls.AddRange(new Control[] { label, box, ok, cancel });
				return form.ShowDialog() == DialogResult.OK ? box.Text.Trim() : null;
			}
		}

		/// <summary>
		/// Asks the update service (the address MDESKTOP_UPDATE_URL gives) for the newest version
		/// of the program and tells the user whether it is newer than ver.
		/// </summary>
		public static void doCheckForUpdate(string id, int ver)
		{
			try
			{
				MessageBox.Show(UpdateMessage(NewestVersion(id), ver), "Check for updates", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				Logger.log.ErrorException("Update check failed", ex);
				MessageBox.Show("mDesktop could not reach the update service.\n" + ex.Message, "Check for updates", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		internal static int NewestVersion(string id)
		{
			using (WebClient client = new WebClient())
			{
				return int.Parse(client.DownloadString(Environment.GetEnvironmentVariable("MDESKTOP_UPDATE_URL") + "?app=" + Uri.EscapeDataString(id)).Trim());
			}
		}

		internal static string UpdateMessage(int newest, int ver)
		{
			if (newest > ver)
			{
				return "A newer version of mDesktop (" + VersionText(newest) + ") is available; you have " + VersionText(ver) + ".";
			}
			return "mDesktop is up to date (" + VersionText(ver) + ").";
		}

		/// <summary>
		/// Brings the program's window with that title to the front.
		/// </summary>
		public static void ActivateWindow(string title)
		{
			foreach (Form form in Application.OpenForms)
			{
				if (form.Text == title)
				{
					form.Show();
					form.Activate();
				}
			}
		}
	}
}
