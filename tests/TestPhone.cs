using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using TalvoVik;

namespace mDesktop.Tests
{
	/// <summary>
	/// A device folder for the stand-in phone, seeded with the given state files, and the way to
	/// wait for the main window to show what the phone sends.
	/// </summary>
	public class TestPhone : IDisposable
	{
		public readonly string Root = Path.Combine(Path.GetTempPath(), "mdesktop-device-" + Guid.NewGuid().ToString("N"));

		public TestPhone(params string[] files)
		{
			Directory.CreateDirectory(Path.Combine(this.Root, "Windows"));
			Directory.CreateDirectory(Path.Combine(this.Root, "phone"));
			for (int i = 0; i + 1 < files.Length; i += 2)
			{
				File.WriteAllText(Path.Combine(this.Root, "phone", files[i]), files[i + 1]);
			}
			Environment.SetEnvironmentVariable("MDESKTOP_DEVICE_DIR", this.Root);
			Logger.InitLogger();
		}

		public static bool WaitFor(Func<bool> condition)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!condition() && watch.ElapsedMilliseconds < 20000)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
			return condition();
		}

		/// <summary>
		/// Starts the main window and connects it to the stand-in phone as Connect does.
		/// </summary>
		public MainWin Connect()
		{
			// Static, and reset only when a disconnect is seen: a window of the test before may leave it set.
			MainWin.pic_tab_cliked = false;
			MainWin mainWin = new MainWin();
			mainWin.Show();
			mainWin.btn_Connect_Click(null, null);
			if (!WaitFor(() => MainWin.ConnectedState))
			{
				throw new TimeoutException("The stand-in phone did not connect.");
			}
			return mainWin;
		}

		public void Dispose()
		{
			Directory.Delete(this.Root, true);
		}
	}
}
