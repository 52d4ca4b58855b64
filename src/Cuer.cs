using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// The grey hint a text box shows while it is empty.
	/// </summary>
	public static class Cuer
	{
		public static void SetCue(TextBox textBox, string cue)
		{
		}
	}
}
