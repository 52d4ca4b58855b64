using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// The Pictures tab: thumbnails of the phone's pictures, folder by folder.
	/// </summary>
	public class PicturesView : UserControl
	{
		public ImageList ThumbImageList = new ImageList();

		public ListView ThumbListView = new ListView();

		public ProgressBar progressBar1 = new ProgressBar();

		public Button buttonCancel = new Button();

		public ComboBox comboBox1 = new ComboBox();

		public Button button1 = new Button();

		public Button button2 = new Button();

		public Button button3 = new Button();

		public Button button4 = new Button();

		public bool thumbsLoading = true;

		private MainWin mainWin;

		public PicturesView(MainWin mainWin)
		{
			this.mainWin = mainWin;
		}

		public void EnableLoadingInfoPic(bool enable)
		{
		}

		public void UpdateProgressbar(int value, int pics_num)
		{
		}
	}
}
