using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// Draws an icon of ImageList in the left margin of a combo box's text.
	/// </summary>
	public class TextBoxMarginCustomise
	{
		public ImageList ImageList;

		public int Icon;

		public void Attach(ComboBox comboBox)
		{
		}
	}
}
