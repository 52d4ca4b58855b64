using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// A button whose arrow opens SplitMenuStrip.
	/// </summary>
	public class SplitButton : Button
	{
		public ContextMenuStrip SplitMenuStrip;
	}
}
