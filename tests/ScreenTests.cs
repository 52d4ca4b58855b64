/*
 * Checks the screen tab in two ways. One test lets the connected phone report a 200x300 screen and
 * reads back what MDeskWindow paints. The other calls the protected Control.OnMouseDown on
 * MDeskWindow directly and reads mainWin.input_queue.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TalvoVik;
using Xunit;

namespace mDesktop.Tests
{
	public class ScreenTests
	{
		[Fact]
		public void TheScreenTabAsksForThePhonesScreenAndPaintsIt()
		{
			using (TestPhone phone = new TestPhone("state.txt", "screen_width=200\nscreen_height=300\n"))
			using (MainWin mainWin = phone.Connect())
			{
				mainWin.PressButton(7);
				MDeskWindow screen = Assert.IsType<MDeskWindow>(MainWinTests.Field<Panel>(mainWin, "panel3").Controls[0]);
				Assert.True(TestPhone.WaitFor(() => mainWin.currentPic != null));
				Assert.Equal(200, mainWin.m_pic_width);
				Assert.Equal(300, mainWin.m_pic_height);
				using (Bitmap shown = new Bitmap(screen.Width, screen.Height))
				{
					screen.DrawToBitmap(shown, new Rectangle(Point.Empty, screen.Size));
					// The test expects the picture centred in the client area, with a navy row
					// near its top and white in its middle.
					int left = (screen.ClientSize.Width - 200) / 2, top = (screen.ClientSize.Height - 300) / 2;
					Assert.Equal(Color.Navy.ToArgb(), shown.GetPixel(left + 100, top + 2).ToArgb());
					Assert.Equal(Color.White.ToArgb(), shown.GetPixel(left + 100, top + 150).ToArgb());
				}
				mainWin.Close();
			}
		}

		[Fact]
		public void AClickOnTheScreenIsQueuedInThePhonesPixels()
		{
			Logger.InitLogger();
			using (MainWin mainWin = new MainWin())
			{
				MDeskWindow screen = MainWinTests.Field<MDeskWindow>(mainWin, "mdeskwindow1");
				screen.Size = new Size(440, 400);
				mainWin.currentPic = new Bitmap(240, 320);
				// With a 440x400 screen and a 240x320 picture, the centred offset is (100, 40). So
				// the click at (150, 70) maps to picture pixel (50, 30), packed as y<<16|x. The
				// click at (10, 10) falls outside the picture and queues nothing.
				typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 150, 70, 0) });
				typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0) });
				Assert.Single(mainWin.input_queue);
				byte[] input = mainWin.input_queue.Dequeue();
				Assert.Equal(0x201, BitConverter.ToInt32(input, 0));
				Assert.Equal((30 << 16) | 50, BitConverter.ToInt32(input, 8));
				mainWin.Close();
			}
		}
	}
}
