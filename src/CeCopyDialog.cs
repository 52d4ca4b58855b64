using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// The progress window of a copy between the PC and the phone; its CeCopy does the work and
	/// Cancel stops it.
	/// </summary>
	public class CeCopyDialog : Form
	{
		public CeCopy ce_copy = new CeCopy();

		public Label lblFileName;

		public Label lblFromTo;

		public ProgressBar progressBar1;

		private Button buttonCancel;

		public bool CancellationPending;

		public CeCopyDialog()
		{
			this.Text = "Copying";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(380, 110);
			this.lblFileName = new Label();
			this.lblFileName.Location = new Point(10, 10);
			this.lblFileName.Size = new Size(360, 16);
			this.lblFromTo = new Label();
			this.lblFromTo.Location = new Point(10, 28);
			this.lblFromTo.Size = new Size(360, 16);
			this.progressBar1 = new ProgressBar();
			this.progressBar1.Location = new Point(10, 48);
			this.progressBar1.Size = new Size(360, 18);
			this.buttonCancel = new Button();
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Location = new Point(295, 76);
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			this.Controls.AddRange(new Control[] { this.lblFileName, this.lblFromTo, this.progressBar1, this.buttonCancel });
		}

		public void CopyItemsToDevice(string[] paths, string folder)
		{
			this.CancellationPending = false;
			this.ce_copy.CopyToDevice(paths, folder);
		}

		public void CopyItemsFromDevice(string[] paths, string folder)
		{
			this.CancellationPending = false;
			this.ce_copy.CopyFromDevice(paths, folder, false);
		}

		public bool IsBusy()
		{
			return this.ce_copy.CopyToDeviceThread.IsBusy || this.ce_copy.CopyFromDeviceThread.IsBusy;
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.CancellationPending = true;
			this.ce_copy.CopyingCanceled = true;
		}
	}
}
