using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// The Info tab: the phone's system information.
	/// </summary>
	public class SystemInfoWindow : UserControl
	{
		public static MD_SYSTEM_INFO systemInfo;

		public void UpdateContent()
		{
		}
	}
}
