using System.Drawing;
using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// A panel of the dashboard: a title bar over the content of one panel type.
	/// </summary>
	public class DashPanel : UserControl
	{
		public enum panelType
		{
			unknownPanel = 0,
			phonePanel,
			contactsPanel,
			addTaskPanel,
			tasksPanel,
			appointmentsPanel,
			smsPanel,
			picturesPanel,
			screenPanel,
			installPanel,
			filesPanel,
			sysInfoPanel
		}

		public enum alignmentType
		{
			leftAlign,
			rightAlign
		}

		public panelType type;

		public alignmentType align;

		public object custom;

		public Panel titleBarPanel;

		public Panel userPanel;

		private bool minimized;

		private int fullHeight;

		public DashPanel(panelType type, string title, int width, int height, int x, int y, alignmentType align)
		{
			this.type = type;
			this.align = align;
			this.Text = title;
			this.Location = new Point(x, y);
			this.Size = new Size(width, height);
			this.fullHeight = height;
			this.titleBarPanel = new Panel();
			this.titleBarPanel.Dock = DockStyle.Top;
			this.titleBarPanel.Height = 20;
			this.userPanel = new Panel();
			this.userPanel.Dock = DockStyle.Fill;
			this.Controls.Add(this.userPanel);
			this.Controls.Add(this.titleBarPanel);
		}

		public bool isMinimized()
		{
			return this.minimized;
		}

		public void Minimize()
		{
			this.minimized = !this.minimized;
			this.Height = this.minimized ? this.titleBarPanel.Height : this.fullHeight;
		}

		public void Remove()
		{
			this.userPanel.Controls.Clear();
		}
	}
}
