using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using TalvoVik;
using Xunit;

namespace mDesktop.Tests
{
	public class PicturesTests
	{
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
				Assert.Equal(new object[] { "Trip", true }, new object[] { view.ThumbListView.Items[0].Text, view.ThumbListView.Items[0].Tag });
				Assert.Equal("a.png", view.ThumbListView.Items[1].Text);
				Assert.Equal(false, view.ThumbListView.Items[2].Tag);
				Assert.Equal(3, view.ThumbImageList.Images.Count);
				Assert.True(view.button1.Visible);

				view.ThumbListView.Items[0].Selected = true;
				view.OpenSelected();
				Assert.True(TestPhone.WaitFor(() => !view.thumbsLoading));
				Assert.Empty(view.ThumbListView.Items);
				Assert.Equal("\\My Documents\\My Pictures\\Trip", view.comboBox1.SelectedItem);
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
				view.ThumbListView.Items[2].Selected = true;
				view.OpenSelected();
				PictureShowDialog dialog = (PictureShowDialog)view.FindForm().OwnedForms[0];
				PictureBox picture = MainWinTests.Field<PictureBox>(dialog, "pictureBox");
				Assert.True(TestPhone.WaitFor(() => picture.Image != null));
				Assert.Equal(new Size(40, 30), picture.Image.Size);
				Assert.Equal(Color.Red.ToArgb(), ((Bitmap)picture.Image).GetPixel(0, 0).ToArgb());
				Assert.Equal(1, dialog.current_pic_index);
				dialog.Close();
				mainWin.Close();
			}
		}
	}
}
