/*
 * Browses picture folders on the phone as a large-icon thumbnail list whose items are added by
 * other code. Each item's Tag is a bool: true for a subfolder, false for a picture. OpenFolder
 * clears every view in MainWin.picturesView and marks it loading, then asks MainWin once for the
 * folder's thumbnails, so all views stay on the same folder. Opening an item enters a folder or
 * shows the picture in a PictureShowDialog, with its sibling pictures for browsing. Copy to PC
 * sends the selected pictures through CeCopy to a PC folder the user chooses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// The Pictures tab: the folders and a thumbnail of each picture of a phone folder, as
	/// MainWin.UpdateThumbnailsPic adds them; a picture opens in PictureShowDialog.
	/// </summary>
	public class PicturesView : UserControl
	{
		public const string PicturesFolder = "\\My Documents\\My Pictures";

		public ImageList ThumbImageList = new ImageList();

		public ListView ThumbListView = new ListView();

		/// <summary>
		/// Sits where the folder box is, as the Cancel button sits where Up is; both start hidden.
		/// </summary>
		public ProgressBar progressBar1 = new ProgressBar();

		public Button buttonCancel = new Button();

		public ComboBox comboBox1 = new ComboBox();

		public Button button1 = new Button();

		public Button button2 = new Button();

		public Button button3 = new Button();

		public Button button4 = new Button();

		/// <summary>
		/// Starts true, matching the loading label shown by the constructor; OpenFolder sets it
		/// again, and cancel_Click clears it in every view.
		/// </summary>
		public bool thumbsLoading = true;

		private Label loadingLabel = new Label();

		private MainWin mainWin;

		private CeCopy ce_copy = new CeCopy();

		public PicturesView(MainWin mainWin)
		{
			this.mainWin = mainWin;
			Panel toolPanel = new Panel();
			toolPanel.Dock = DockStyle.Top;
			toolPanel.Height = 30;
			this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox1.Bounds = new Rectangle(4, 4, 180, 21);
			this.comboBox1.Items.Add(PicturesFolder);
			this.comboBox1.SelectedIndex = 0;
			// SelectionChangeCommitted fires only for a choice the user makes, not when
			// SelectFolder sets SelectedItem, so OpenFolder does not trigger itself again.
			this.comboBox1.SelectionChangeCommitted += delegate { this.OpenFolder((string)this.comboBox1.SelectedItem); };
			this.ToolButton(this.button1, "Up", 190, new EventHandler(this.up_Click));
			this.ToolButton(this.button2, "View", 245, delegate { this.OpenSelected(); });
			this.ToolButton(this.button3, "Copy to PC", 300, new EventHandler(this.copy_Click));
			// Refresh reloads the current folder by the same path as choosing it.
			this.ToolButton(this.button4, "Refresh", 380, delegate { this.OpenFolder(this.CurrentFolder); });
			this.button3.Width = 75;
			this.progressBar1.Bounds = new Rectangle(4, 6, 180, 18);
			this.progressBar1.Visible = false;
			this.ToolButton(this.buttonCancel, "Cancel", 190, new EventHandler(this.cancel_Click));
			this.buttonCancel.Visible = false;
			toolPanel.Controls.AddRange(new Control[] { this.comboBox1, this.button1, this.button2, this.button3, this.button4, this.progressBar1, this.buttonCancel });
			this.ThumbImageList.ImageSize = new Size(96, 96);
			this.ThumbImageList.ColorDepth = ColorDepth.Depth32Bit;
			this.ThumbListView.LargeImageList = this.ThumbImageList;
			this.ThumbListView.View = View.LargeIcon;
			this.ThumbListView.Dock = DockStyle.Fill;
			this.ThumbListView.DoubleClick += delegate { this.OpenSelected(); };
			this.loadingLabel.Text = "Loading pictures...";
			this.loadingLabel.AutoSize = true;
			this.loadingLabel.Location = new Point(20, 50);
			this.Controls.Add(this.loadingLabel);
			this.Controls.Add(this.ThumbListView);
			this.Controls.Add(toolPanel);
			this.EnableLoadingInfoPic(true);
		}

		private void ToolButton(Button button, string text, int x, EventHandler click)
		{
			button.Text = text;
			button.Bounds = new Rectangle(x, 3, 52, 23);
			button.Click += click;
		}

		public string CurrentFolder
		{
			get { return (string)this.comboBox1.SelectedItem; }
		}

		/// <summary>
		/// Shows the folder in the folder box, adding it there the first time.
		/// </summary>
		public void SelectFolder(string folder)
		{
			// Visited folders collect in the box, each listed once.
			if (!this.comboBox1.Items.Contains(folder))
			{
				this.comboBox1.Items.Add(folder);
			}
			this.comboBox1.SelectedItem = folder;
		}

		public void EnableLoadingInfoPic(bool enable)
		{
			this.loadingLabel.Visible = enable;
			if (enable)
			{
				// Brought to the front so that it shows over the thumbnail list.
				this.loadingLabel.BringToFront();
			}
		}

		public void UpdateProgressbar(int value, int pics_num)
		{
			// Maximum is at least 1 and Value is clamped to it, because a Value above Maximum
			// throws: (12, 10) gives 10 of 10, and (0, 0) gives 0 of 1.
			this.progressBar1.Maximum = Math.Max(1, pics_num);
			this.progressBar1.Value = Math.Min(value, this.progressBar1.Maximum);
		}

		/// <summary>
		/// Asks the phone for the thumbnails of another folder, which every pictures view (the tab
		/// and the dashboard's panel) shows.
		/// </summary>
		public void OpenFolder(string folder)
		{
			foreach (PicturesView view in MainWin.picturesView)
			{
				view.SelectFolder(folder);
				view.ThumbListView.Items.Clear();
				view.ThumbImageList.Images.Clear();
				view.thumbsLoading = true;
				view.EnableLoadingInfoPic(true);
			}
			this.mainWin.ProcessGetPathThumbnails(folder);
		}

		private void up_Click(object sender, EventArgs e)
		{
			// Cuts off the last "\" part: "\My Documents\My Pictures" becomes "\My Documents";
			// there the only backslash is at index 0, so nothing happens.
			int last = this.CurrentFolder.LastIndexOf('\\');
			if (last > 0)
			{
				this.OpenFolder(this.CurrentFolder.Substring(0, last));
			}
		}

		/// <summary>
		/// Stops the load in every pictures view: what has arrived stays, what comes after is dropped.
		/// </summary>
		private void cancel_Click(object sender, EventArgs e)
		{
			foreach (PicturesView view in MainWin.picturesView)
			{
				view.thumbsLoading = false;
				view.EnableLoadingInfoPic(false);
			}
			this.mainWin.UpdatePicTitlebar(true);
		}

		private List<string> PictureNames()
		{
			List<string> names = new List<string>();
			foreach (ListViewItem item in this.ThumbListView.Items)
			{
				// Folders (Tag true) are skipped, so the list holds pictures only.
				if (!(bool)item.Tag)
				{
					names.Add(item.Text);
				}
			}
			return names;
		}

		/// <summary>
		/// Opens the selected folder, or shows the selected picture with the folder's pictures for
		/// next and previous.
		/// </summary>
		public void OpenSelected()
		{
			if (this.ThumbListView.SelectedItems.Count == 0)
			{
				return;
			}
			ListViewItem item = this.ThumbListView.SelectedItems[0];
			if ((bool)item.Tag)
			{
				// A folder opens in place, its path built from the current folder.
				this.OpenFolder(this.CurrentFolder + "\\" + item.Text);
				return;
			}
			PictureShowDialog dialog = new PictureShowDialog();
			dialog._filename = this.CurrentFolder + "\\" + item.Text;
			dialog._pic_file_name = item.Text;
			dialog.pic_names_array = this.PictureNames();
			// The index counts among pictures only, to match pic_names_array, not the item's
			// position in the list.
			dialog.current_pic_index = dialog.pic_names_array.IndexOf(item.Text);
			dialog.useExternalViewer = ApplicationState.m_UseExternalViewerForPictures == 1;
			// Show with an owner keeps the viewer modeless and tied to this window.
			dialog.Show(this);
		}

		private void copy_Click(object sender, EventArgs e)
		{
			List<string> paths = new List<string>();
			foreach (ListViewItem item in this.ThumbListView.SelectedItems)
			{
				// Selected folders are not copied; when only folders are selected, nothing
				// happens.
				if (!(bool)item.Tag)
				{
					paths.Add(this.CurrentFolder + "\\" + item.Text);
				}
			}
			if (paths.Count == 0)
			{
				return;
			}
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.Description = "Copy the selected pictures to:";
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					this.ce_copy.CopyFromDevice(paths.ToArray(), dialog.SelectedPath, false);
				}
			}
		}
	}
}
