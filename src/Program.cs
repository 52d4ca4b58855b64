using System;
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
			Application.Run(new MainWin());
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

		public static void doRegister(string id, int ver)
		{
		}

		public static void doCheckForUpdate(string id, int ver)
		{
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
