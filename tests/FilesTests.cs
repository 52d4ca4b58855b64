/*
 * Checks the phone file browser and CeCopy against the TestPhone folder, whose root both treat as
 * the phone's root "\". The tests cover listing and entering a folder, copying folder trees both
 * ways, and deleting on the phone. They also check moves that delete the phone copy only when the
 * file arrived. Copy runs one transfer and waits for its CopyEnd event.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TalvoVik;
using Xunit;

namespace mDesktop.Tests
{
	public class FilesTests
	{
		private static string[] Names(ListView list)
		{
			string[] names = new string[list.Items.Count];
			for (int i = 0; i < names.Length; i++)
			{
				names[i] = list.Items[i].Text;
			}
			return names;
		}

		[Fact]
		public void TheFilesTabListsThePhoneFolderAndEntersASubfolder()
		{
			using (TestPhone phone = new TestPhone())
			using (MainWin mainWin = phone.Connect())
			{
				Directory.CreateDirectory(Path.Combine(phone.Root, "Apps", "Games"));
				File.WriteAllText(Path.Combine(phone.Root, "Apps", "big.txt"), new string('x', 1536));
				File.WriteAllText(Path.Combine(phone.Root, "Apps", "a.txt"), "small");
				mainWin.PressButton(6);
				CeBrowser browser = Assert.IsType<CeBrowser>(MainWinTests.Field<Panel>(mainWin, "panel3").Controls[0]);
				Assert.True(TestPhone.WaitFor(() => browser.fileListView.Items.Count == 3));
				// The root lists Apps and the TestPhone's own phone and Windows folders, sorted by
				// name without regard to case.
				Assert.Equal(new[] { "Apps", "phone", "Windows" }, Names(browser.fileListView));

				browser.fileListView.Items[0].Selected = true;
				// doubleClickAction is private, so it is invoked by reflection on the selected
				// row, which enters that folder.
				typeof(CeBrowser).GetMethod("doubleClickAction", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(browser, null);
				Assert.Equal("\\Apps\\", browser.current_folder);
				// Inside a folder ".." comes first, then folders, then files by name. 1536 bytes
				// show as 1.5 KB, and the date column uses the UTC date.
				Assert.Equal(new[] { "..", "Games", "a.txt", "big.txt" }, Names(browser.fileListView));
				Assert.Equal("1.5 KB", browser.fileListView.Items[3].SubItems[1].Text);
				Assert.Equal(DateTime.UtcNow.ToString("M/d/yyyy"), browser.fileListView.Items[3].SubItems[2].Text);
				mainWin.Close();
			}
		}

		private static void Copy(Action<CeCopy> start)
		{
			CeCopy copy = new CeCopy();
			ManualResetEvent done = new ManualResetEvent(false);
			// The handler is attached before the copy starts so the end event cannot be missed. A
			// copy that never ends fails after 10 seconds.
			copy.OnDataCopying += delegate(object o, CeFileCopyArg e)
			{
				if (e.copy_event == CeCopyEvent.CopyEnd)
				{
					done.Set();
				}
			};
			start(copy);
			Assert.True(done.WaitOne(10000));
		}

		[Fact]
		public void FoldersCopyToAndFromThePhoneWithTheirSubfoldersAndDeleteThere()
		{
			using (TestPhone phone = new TestPhone())
			{
				// A sibling folder next to the phone root plays the desktop side, so it lies
				// outside the phone's tree.
				string local = Path.Combine(phone.Root, "..", Path.GetFileName(phone.Root) + "-pc");
				Directory.CreateDirectory(Path.Combine(local, "Docs", "Old"));
				File.WriteAllText(Path.Combine(local, "Docs", "note.txt"), "note");
				File.WriteAllText(Path.Combine(local, "Docs", "Old", "older.txt"), "older");
				Directory.CreateDirectory(Path.Combine(phone.Root, "Backup"));

				// The Docs folder itself is copied into \Backup, with its subfolder and files.
				Copy(copy => copy.CopyToDevice(new[] { Path.Combine(local, "Docs") }, "\\Backup"));
				Assert.Equal("older", File.ReadAllText(Path.Combine(phone.Root, "Backup", "Docs", "Old", "older.txt")));
				Assert.Equal("note", File.ReadAllText(Path.Combine(phone.Root, "Backup", "Docs", "note.txt")));

				string back = Path.Combine(local, "back");
				Directory.CreateDirectory(back);
				Copy(copy => copy.CopyFromDevice(new[] { "\\Backup\\Docs" }, back, false));
				Assert.Equal("older", File.ReadAllText(Path.Combine(back, "Docs", "Old", "older.txt")));

				// DeleteDirectory returns 0 here and removes the folder with its contents but
				// leaves its parent.
				Assert.Equal(0, CeCopy.DeleteDirectory("\\Backup\\Docs"));
				Assert.False(Directory.Exists(Path.Combine(phone.Root, "Backup", "Docs")));
				Assert.True(Directory.Exists(Path.Combine(phone.Root, "Backup")));
				Directory.Delete(local, true);
			}
		}

		[Fact]
		public void AMoveFromThePhoneDeletesOnlyWhatReachedTheDesktop()
		{
			using (TestPhone phone = new TestPhone())
			{
				string local = Path.Combine(phone.Root, "..", Path.GetFileName(phone.Root) + "-pc");
				Directory.CreateDirectory(local);
				Directory.CreateDirectory(Path.Combine(phone.Root, "Move"));
				File.WriteAllBytes(Path.Combine(phone.Root, "Move", "big.bin"), new byte[250000]);
				File.WriteAllText(Path.Combine(phone.Root, "note.txt"), "note");

				// Canceled after the first chunk.
				Copy(copy =>
				{
					// The 250000-byte file takes more than one chunk, and the flag is set at the
					// first progress event. The file is therefore cut short and must stay whole on
					// the phone.
					copy.DeleteAfterCopy = true;
					copy.OnDataCopying += delegate(object o, CeFileCopyArg e) { copy.CopyingCanceled |= e.copy_event == CeCopyEvent.CopyInProgress; };
					copy.CopyFromDevice(new[] { "\\Move" }, local, false);
				});
				Assert.Equal(250000, new FileInfo(Path.Combine(phone.Root, "Move", "big.bin")).Length);

				// The target folder does not exist, so the copy fails and the phone file is kept.
				// The next copy, to an existing folder, moves it.
				Copy(copy => { copy.DeleteAfterCopy = true; copy.CopyFromDevice(new[] { "\\note.txt" }, Path.Combine(local, "missing"), false); });
				Assert.True(File.Exists(Path.Combine(phone.Root, "note.txt")));
				Copy(copy => { copy.DeleteAfterCopy = true; copy.CopyFromDevice(new[] { "\\note.txt" }, local, false); });
				Assert.False(File.Exists(Path.Combine(phone.Root, "note.txt")));
				Assert.Equal("note", File.ReadAllText(Path.Combine(local, "note.txt")));
				Directory.Delete(local, true);
			}
		}
	}
}
