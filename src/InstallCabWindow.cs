using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// The Install tab: CAB files picked or dropped here are copied to the phone and installed by
	/// its installer; an address is saved to the phone's favourites.
	/// </summary>
	public class InstallCabWindow : UserControl
	{
		public const string DeviceFolder = "\\My Documents";

		private CeCopy ce_copy = new CeCopy();

		private ListView cabList;

		private TextBox urlBox;

		private List<string> copying = new List<string>();

		public InstallCabWindow()
		{
			this.AllowDrop = true;
			this.DragEnter += new DragEventHandler(this.InstallCabWindow_DragEnter);
			this.DragDrop += new DragEventHandler(this.InstallCabWindow_DragDrop);
			Label cabLabel = new Label();
			cabLabel.Text = "Install applications: pick CAB files, or drop them here.";
			cabLabel.Location = new Point(10, 12);
			cabLabel.AutoSize = true;
			Button addButton = new Button();
			addButton.Text = "Install CAB...";
			addButton.Location = new Point(10, 34);
			addButton.Width = 100;
			addButton.Click += new EventHandler(this.addButton_Click);
			this.cabList = new ListView();
			this.cabList.View = View.Details;
			this.cabList.Columns.Add("File", 220);
			this.cabList.Columns.Add("Status", 150);
			this.cabList.Bounds = new Rectangle(10, 64, 420, 150);
			this.cabList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Label urlLabel = new Label();
			urlLabel.Text = "Add a web address to the phone's favorites:";
			urlLabel.Location = new Point(10, 230);
			urlLabel.AutoSize = true;
			this.urlBox = new TextBox();
			this.urlBox.Text = "http://";
			this.urlBox.Bounds = new Rectangle(10, 252, 310, 20);
			Button urlButton = new Button();
			urlButton.Text = "Add to favorites";
			urlButton.Bounds = new Rectangle(326, 250, 104, 24);
			urlButton.Click += new EventHandler(this.urlButton_Click);
			this.Controls.AddRange(new Control[] { cabLabel, addButton, this.cabList, urlLabel, this.urlBox, urlButton });
			this.ce_copy.OnDataCopying += new CeCopy.OnCopyEventHandler(this.ce_copy_OnDataCopying);
		}

		private void addButton_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = "Cabinet files (*.cab)|*.cab";
				dialog.Multiselect = true;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					this.Install(dialog.FileNames);
				}
			}
		}

		private void InstallCabWindow_DragEnter(object sender, DragEventArgs e)
		{
			e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
		}

		private void InstallCabWindow_DragDrop(object sender, DragEventArgs e)
		{
			this.Install((string[])e.Data.GetData(DataFormats.FileDrop));
		}

		/// <summary>
		/// Copies the CAB files to the phone; once they are there, its installer runs on each.
		/// </summary>
		public void Install(string[] paths)
		{
			List<string> cabs = new List<string>();
			foreach (string path in paths)
			{
				if (path.EndsWith(".cab", StringComparison.OrdinalIgnoreCase))
				{
					cabs.Add(path);
				}
			}
			if (cabs.Count == 0 || this.ce_copy.CopyToDeviceThread.IsBusy)
			{
				return;
			}
			this.copying = cabs;
			foreach (string cab in cabs)
			{
				this.cabList.Items.Add(new ListViewItem(new string[] { Path.GetFileName(cab), "Copying to phone" }));
			}
			this.ce_copy.CopyToDevice(cabs.ToArray(), DeviceFolder);
		}

		private void ce_copy_OnDataCopying(object o, CeFileCopyArg e)
		{
			if (e.copy_event == CeCopyEvent.CopyEnd)
			{
				this.BeginInvoke(new MethodInvoker(this.RunInstaller));
			}
		}

		private void RunInstaller()
		{
			MainWin mainWin = MainWin.Instance;
			foreach (string cab in this.copying)
			{
				string name = Path.GetFileName(cab);
				mainWin.ProcessRunCmd("\\Windows\\wceload.exe \"" + DeviceFolder + "\\" + name + "\"");
				foreach (ListViewItem item in this.cabList.Items)
				{
					if (item.Text == name)
					{
						item.SubItems[1].Text = "Installing on phone";
					}
				}
			}
			this.copying = new List<string>();
		}

		private void urlButton_Click(object sender, EventArgs e)
		{
			string link = this.urlBox.Text.Trim();
			if (link.Length == 0 || link == "http://")
			{
				return;
			}
			URLLINK ulink = new URLLINK();
			ulink.link = link;
			MainWin.Instance.ProcessUrlLinkShortcut(ulink);
			this.urlBox.Text = "http://";
		}
	}
}
