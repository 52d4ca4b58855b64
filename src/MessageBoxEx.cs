using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// The program's message box: shown over its owner, or over the program's active window.
	/// </summary>
	public class MessageBoxEx
	{
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			return MessageBoxEx.Show(Form.ActiveForm, text, caption, buttons, icon, defaultButton);
		}

		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
		}
	}
}
