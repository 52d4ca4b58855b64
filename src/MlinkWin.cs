using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// The host window of the phone's mLink applications; CreateMLinkTabs gives it none.
	/// </summary>
	public class MlinkWin : UserControl
	{
	}
}
