using Microsoft.Win32;

namespace TalvoVik
{
	/// <summary>
	/// The program's preferences, kept in the registry key set as RegistryPath.
	/// </summary>
	public class ApplicationState
	{
		public static string m_regPath = "Software\\CalvaVio\\mDesktop";

		public static int m_prefsPrivSMS;

		public static int m_prefsPrivCall;

		public static int m_prefsAutoConnect;

		public static int m_prefsAutoUpdate;

		public static string m_prefsMsgRecv;

		public static string m_prefsMsgSent;

		public static int m_UseExternalViewerForPictures;

		public static bool m_StartWithDashboard;

		public static int m_LastPanel;

		public MainWin Parent;

		static ApplicationState()
		{
			PreferencesDefault();
		}

		public string RegistryPath
		{
			get { return m_regPath; }
			set
			{
				m_regPath = value;
				PreferencesLoad();
			}
		}

		public static void PreferencesDefault()
		{
			m_prefsPrivSMS = 0;
			m_prefsPrivCall = 0;
			m_prefsAutoConnect = 0;
			m_prefsAutoUpdate = 0;
			m_prefsMsgRecv = "LightSteelBlue";
			m_prefsMsgSent = "Gainsboro";
			m_UseExternalViewerForPictures = 0;
			m_StartWithDashboard = true;
			m_LastPanel = 0;
		}

		public static void PreferencesLoad()
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(m_regPath))
			{
				m_prefsPrivSMS = (int)key.GetValue("p_PrivSMS", m_prefsPrivSMS);
				m_prefsPrivCall = (int)key.GetValue("p_PrivCall", m_prefsPrivCall);
				m_prefsAutoConnect = (int)key.GetValue("p_AutoConnect", m_prefsAutoConnect);
				m_prefsAutoUpdate = (int)key.GetValue("p_AutoUpdate", m_prefsAutoUpdate);
				m_prefsMsgRecv = (string)key.GetValue("p_MsgRecv", m_prefsMsgRecv);
				m_prefsMsgSent = (string)key.GetValue("p_MsgSent", m_prefsMsgSent);
				m_UseExternalViewerForPictures = (int)key.GetValue("p_ExternalViewer", m_UseExternalViewerForPictures);
				m_StartWithDashboard = (int)key.GetValue("p_StartWithDashboard", m_StartWithDashboard ? 1 : 0) != 0;
				m_LastPanel = (int)key.GetValue("p_LastPanel", m_LastPanel);
			}
		}

		public static void PreferencesSave()
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(m_regPath))
			{
				key.SetValue("p_PrivSMS", m_prefsPrivSMS, RegistryValueKind.DWord);
				key.SetValue("p_PrivCall", m_prefsPrivCall, RegistryValueKind.DWord);
				key.SetValue("p_AutoConnect", m_prefsAutoConnect, RegistryValueKind.DWord);
				key.SetValue("p_AutoUpdate", m_prefsAutoUpdate, RegistryValueKind.DWord);
				key.SetValue("p_MsgRecv", m_prefsMsgRecv);
				key.SetValue("p_MsgSent", m_prefsMsgSent);
				key.SetValue("p_ExternalViewer", m_UseExternalViewerForPictures, RegistryValueKind.DWord);
				key.SetValue("p_StartWithDashboard", m_StartWithDashboard ? 1 : 0, RegistryValueKind.DWord);
				key.SetValue("p_LastPanel", m_LastPanel, RegistryValueKind.DWord);
			}
		}
	}
}
