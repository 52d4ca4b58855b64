using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// Makes a new task, or edits or deletes one.
	/// </summary>
	public class NewTaskDialog : Form
	{
		private MyTask task;

		public NewTaskDialog()
		{
		}

		public NewTaskDialog(MyTask task)
		{
			this.task = task;
		}
	}
}
