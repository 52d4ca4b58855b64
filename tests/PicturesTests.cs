/*
 * Drives the pictures tab and the dashboard pictures panel of a connected MainWin against a device
 * folder seeded with a Trip subfolder and two 40x30 PNGs whose top-left pixel is red. Each test
 * builds that folder, connects, and opens the tab through OpenPicturesTab. The tests then check
 * the folder listing, cancelling a thumbnail load, the folder the tab and panel share, and the
 * picture dialog's copy-and-show path. Thumbnails load in the background, so every check waits
 * through TestPhone.WaitFor, which keeps pumping UI messages.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using TalvoVik;
using Xunit;

namespace mDesktop.Tests
{
	public class PicturesTests
	{
		/// <summary>
		/// The two pictures differ only in name, so whichever one is shown can be checked against
		/// the same size and red corner.
		/// </summary>
		private static TestPhone PhoneWithPictures()
		{
			TestPhone phone = new TestPhone();
			string folder = Path.Combine(phone.Root, "My Documents", "My Pictures");
			Directory.CreateDirectory(Path.Combine(folder, "Trip"));
			foreach (string name in new[] { "a.png", "b.png" })
			{
				using (Bitmap bitmap = new Bitmap(40, 30))
				{
					bitmap.SetPixel(0, 0, Color.Red);
					bitmap.Save(Path.Combine(folder, name), ImageFormat.Png);
				}
			}
			return phone;
		}

		private static PicturesView OpenPicturesTab(MainWin mainWin)
		{
			mainWin.PressButton(5);
			PicturesView view = MainWinTests.Field<PicturesView>(mainWin, "picturesviewWindow1");
			// Three items is the seeded root: the Trip folder plus a.png and b.png. Clearing
			// thumbsLoading must also be waited for, so callers get a finished list.
			Assert.True(TestPhone.WaitFor(() => view.ThumbListView.Items.Count == 3 && !view.thumbsLoading));
			return view;
		}

		[Fact]
		public void ThePicturesTabShowsTheFolderAndAThumbnailOfEachPicture()
		{
			using (TestPhone phone = PhoneWithPictures())
			using (MainWin mainWin = phone.Connect())
			{
				PicturesView view = OpenPicturesTab(mainWin);
				// Folders carry Tag true and pictures Tag false, and the folder is listed first.
				Assert.Equal(new object[] { "Trip", true }, new object[] { view.ThumbListView.Items[0].Text, view.ThumbListView.Items[0].Tag });
				Assert.Equal("a.png", view.ThumbListView.Items[1].Text);
				Assert.Equal(false, view.ThumbListView.Items[2].Tag);
				Assert.Equal(3, view.ThumbImageList.Images.Count);
				Assert.True(view.button1.Visible);

				// Opening the empty Trip folder must clear the list and put its device path into
				// the combo box.
				view.ThumbListView.Items[0].Selected = true;
				view.OpenSelected();
				Assert.True(TestPhone.WaitFor(() => !view.thumbsLoading));
				Assert.Empty(view.ThumbListView.Items);
				Assert.Equal("\\My Documents\\My Pictures\\Trip", view.comboBox1.SelectedItem);
				mainWin.Close();
			}
		}

		[Fact]
		public void AfterCancelTheLoadingFoldersThumbnailsAreDropped()
		{
			using (TestPhone phone = PhoneWithPictures())
			using (MainWin mainWin = phone.Connect())
			{
				string big = Path.Combine(phone.Root, "My Documents", "Big");
				Directory.CreateDirectory(big);
				// Thirty 640x480 images keep the load busy long enough for the progress bar to
				// appear before cancel.
				for (int i = 0; i < 30; i++)
				{
					using (Bitmap bitmap = new Bitmap(640, 480))
					{
						bitmap.Save(Path.Combine(big, i + ".png"), ImageFormat.Png);
					}
				}
				PicturesView view = OpenPicturesTab(mainWin);
				view.OpenFolder("\\My Documents\\Big");
				Assert.True(TestPhone.WaitFor(() => view.progressBar1.Visible));
				view.buttonCancel.PerformClick();
				Assert.True(view.comboBox1.Visible);

				// Back in the pictures folder after cancel, exactly its three items and three
				// thumbnails must show, with nothing left over from Big.
				view.OpenFolder(PicturesView.PicturesFolder);
				Assert.True(TestPhone.WaitFor(() => !view.thumbsLoading && !view.progressBar1.Visible));
				Assert.Equal(new[] { "Trip", "a.png", "b.png" }, new[] { view.ThumbListView.Items[0].Text, view.ThumbListView.Items[1].Text, view.ThumbListView.Items[2].Text });
				Assert.Equal(3, view.ThumbListView.Items.Count);
				Assert.Equal(3, view.ThumbImageList.Images.Count);
				mainWin.Close();
			}
		}

		[Fact]
		public void AFolderOpenedInTheDashboardPanelShowsInTheTabToo()
		{
			// The saved p_DashboardPanels value is removed so a panel layout stored by an earlier
			// run is not read at startup.
			Registry.CurrentUser.CreateSubKey(ApplicationState.m_regPath).DeleteValue("p_DashboardPanels", false);
			using (TestPhone phone = PhoneWithPictures())
			using (MainWin mainWin = phone.Connect())
			{
				PicturesView tab = OpenPicturesTab(mainWin);
				PicturesView panel = (PicturesView)MainWin.dashboardWindow.GetPanelByType(DashPanel.panelType.picturesPanel).userPanel.Controls[0];
				// A folder opened in the panel must move the tab too, and button1 on the tab must
				// bring the panel back to the pictures folder.
				panel.OpenFolder(panel.CurrentFolder + "\\Trip");
				Assert.True(TestPhone.WaitFor(() => !tab.thumbsLoading));
				Assert.Equal("\\My Documents\\My Pictures\\Trip", tab.comboBox1.SelectedItem);
				Assert.Empty(tab.ThumbListView.Items);

				tab.button1.PerformClick();
				Assert.True(TestPhone.WaitFor(() => panel.ThumbListView.Items.Count == 3 && !panel.thumbsLoading));
				Assert.Equal(PicturesView.PicturesFolder, panel.comboBox1.SelectedItem);
				Assert.Equal(3, panel.ThumbImageList.Images.Count);
				mainWin.Close();
			}
		}

		[Fact]
		public void OpeningAPictureCopiesItFromThePhoneAndShowsIt()
		{
			using (TestPhone phone = PhoneWithPictures())
			using (MainWin mainWin = phone.Connect())
			{
				PicturesView view = OpenPicturesTab(mainWin);
				// a.png is gone from the phone after the list was shown, so it cannot be loaded.
				File.Delete(Path.Combine(phone.Root, "My Documents", "My Pictures", "a.png"));
				File.Delete(Path.GetTempPath() + "a.png");
				view.ThumbListView.Items[1].Selected = true;
				view.OpenSelected();
				PictureShowDialog dialog = (PictureShowDialog)view.FindForm().OwnedForms[0];
				PictureBox picture = MainWinTests.Field<PictureBox>(dialog, "pictureBox");
				// The first picture is settled only when the dialog has stopped loading and its
				// copy thread is idle. With the file gone, no image is shown.
				Assert.True(TestPhone.WaitFor(() => !MainWinTests.Field<bool>(dialog, "loadingImage") && !MainWinTests.Field<CeCopy>(dialog, "ce_copy").CopyFromDeviceThread.IsBusy));
				Assert.Null(picture.Image);
				// Next moves to b.png at index 1, which is copied to the temp folder and shown at
				// its stored size and colour.
				MainWinTests.Field<ToolStripButton>(dialog, "nextBtn").PerformClick();
				Assert.True(TestPhone.WaitFor(() => picture.Image != null));
				Assert.Equal(new Size(40, 30), picture.Image.Size);
				Assert.Equal(Color.Red.ToArgb(), ((Bitmap)picture.Image).GetPixel(0, 0).ToArgb());
				Assert.Equal(1, dialog.current_pic_index);
				// The copy of a picture left is deleted.
				MainWinTests.Field<ToolStripButton>(dialog, "previousBtn").PerformClick();
				Assert.False(File.Exists(Path.GetTempPath() + "b.png"));
				dialog.Close();
				mainWin.Close();
			}
		}
	}
}
