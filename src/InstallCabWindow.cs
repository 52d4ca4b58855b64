using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// The Install tab: installs CAB files on the phone and saves URL favourites there.
	/// </summary>
	public class InstallCabWindow : UserControl
	{
	}
}
