using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// The Info tab: the phone's system information, as MainWin.UpdateSystemInfo last set it.
	/// </summary>
	public class SystemInfoWindow : UserControl
	{
		/// <summary>
		/// This field is static and shared by every instance. UpdateContent shows whatever was last
		/// assigned here.
		/// </summary>
		public static MD_SYSTEM_INFO systemInfo;

		private ListView listView;

		public SystemInfoWindow()
		{
			this.listView = new ListView();
			this.listView.View = View.Details;
			this.listView.FullRowSelect = true;
			this.listView.HeaderStyle = ColumnHeaderStyle.None;
			this.listView.Columns.Add("", 150);
			this.listView.Columns.Add("", 260);
			this.listView.Dock = DockStyle.Fill;
			this.Controls.Add(this.listView);
			// Until systemInfo is set and UpdateContent runs again, the rows show default values.
			this.UpdateContent();
		}

		private static string Megabytes(uint bytes)
		{
			// Dividing by 1024.0 keeps the fraction: 1572864 bytes gives "1.5 MB".
			return (bytes / (1024.0 * 1024.0)).ToString("0.0") + " MB";
		}

		public void UpdateContent()
		{
			MD_SYSTEM_INFO info = systemInfo;
			byte flag = info.powi.BatteryFlag;
			// The bits are tested in order, so charging (8) wins over critical (4), low (2) and
			// high (1). With no bit set there is no suffix.
			string level = (flag & 8) != 0 ? " (charging)" : (flag & 4) != 0 ? " (critical)" : (flag & 2) != 0 ? " (low)" : (flag & 1) != 0 ? " (high)" : "";
			string[,] rows =
			{
				{ "Model", info.model_name },
				{ "Operating system", info.os_name },
				{ "OS version", info.osi.dwMajorVersion + "." + info.osi.dwMinorVersion + " (build " + info.osi.dwBuildNumber + ")" },
				{ "Phone number", info.phone },
				{ "Owner", info.owner_name },
				{ "IMEI", info.imei },
				{ "Processor", info.pi.szProcessorName + (info.pi.dwClockSpeed > 0 ? ", " + info.pi.dwClockSpeed + " MHz" : "") },
				{ "Memory in use", Megabytes(info.memi.dwTotalPhys - info.memi.dwAvailPhys) + " (" + info.memi.dwMemoryLoad + "%)" },
				{ "Memory free", Megabytes(info.memi.dwAvailPhys) + " of " + Megabytes(info.memi.dwTotalPhys) },
				{ "Storage in use", Megabytes(info.storei.dwStoreSize - info.storei.dwFreeSize) },
				{ "Storage free", Megabytes(info.storei.dwFreeSize) + " of " + Megabytes(info.storei.dwStoreSize) },
				{ "Battery", info.powi.BatteryLifePercent + "%" + level },
				{ "Power source", info.powi.ACLineStatus == 1 ? "External power" : "Battery" },
				{ "Screen", info.screen_width + " x " + info.screen_height + ", " + info.screen_bits + "-bit colour" }
			};
			// Repainting is held until every row has been added.
			this.listView.BeginUpdate();
			this.listView.Items.Clear();
			for (int i = 0; i < rows.GetLength(0); i++)
			{
				this.listView.Items.Add(new ListViewItem(new string[] { rows[i, 0], rows[i, 1] }));
			}
			this.listView.EndUpdate();
		}
	}
}
