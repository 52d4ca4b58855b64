using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Media;

namespace TalvoVik
{
    /// <summary>
    /// Data object for a drag from the device into Explorer. Device paths are swapped for local
    /// temp copies only when a drop target asks for the file list.
    /// </summary>
    public class ShellDataObject : DataObject
    {
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindFirstFile(string lpFileName, out WIN32_FIND_DATA lpFindFileData);

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        public static extern int FindNextFile(IntPtr hFindFile, out WIN32_FIND_DATA lpFindFileData);

        [DllImport("kernel32.dll")]
        public static extern int FindClose(IntPtr hFindFile);

        private const int INVALID_HANDLE_VALUE = -1;

        public const int MAX_PATH = 260;
        public const int MAX_ALTERNATE = 14;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WIN32_FIND_DATA
        {
            public int dwFileAttributes;
            public System.Runtime.InteropServices.FILETIME ftCreationTime;
            public System.Runtime.InteropServices.FILETIME ftLastAccessTime;
            public System.Runtime.InteropServices.FILETIME ftLastWriteTime;
            public uint nFileSizeHigh;
            public uint nFileSizeLow;
            public uint dwReserved0;
            public uint dwReserved1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string cFileName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_ALTERNATE)]
            public string cAlternate;
        }

        private bool downloaded = false;

        public override object GetData(string format)
        {
            // Explorer also queries FileDrop while the drag is still moving, so the download runs
            // only once the shell reports that the drag loop has ended.
            if (format == DataFormats.FileDrop && (InDragLoop() == false))
            {
                string[] files = (string[])base.GetData(format);
                // Download files from device.
                string localPath = Path.GetTempPath();
                // GetTempPath ends in a separator. Trimming it keeps the later joins from
                // producing a double separator.
                localPath = localPath.Remove(localPath.Length - 1);
                if (downloaded == false)
                {
                    copy_dlg.CopyItemsFromDevice(files, localPath);
                }
                // Pumps messages until the background copy finishes. Once downloaded is set, later
                // calls skip both the copy and the wait.
                while (copy_dlg.IsBusy() && !downloaded)
                {
                    Application.DoEvents();
                }
                downloaded = true;
                List<string> local_files = new List<string>();
                WIN32_FIND_DATA FindFileData;
                IntPtr hFile;
                foreach (string s in files)
                {
                    // Only files that actually arrived in the temp folder are returned. A missing
                    // or failed download is left out of the list, not reported.
                    hFile = FindFirstFile(localPath + Path.DirectorySeparatorChar + Path.GetFileName(s), out FindFileData);
                    if (hFile != new IntPtr(INVALID_HANDLE_VALUE))
                    {
                        FindClose(hFile);
                        local_files.Add(localPath + Path.DirectorySeparatorChar + Path.GetFileName(s));
                    }
                }
                return (local_files.ToArray());
            }
            else
            {
                return (base.GetData(format));
            }
        }

        private bool InDragLoop()
        {
            // The shell sets this format to a nonzero value while it is running its drag loop.
            return (0 != (int)GetData("InShellDragLoop"));
        }
        public delegate void HideDialogDelegate();
        public delegate void ShowDialogDelegate();
        public delegate void UpdateProgressDelegate(string filename, string source_folder, string dest_folder, uint filesize, uint bytes_copied);

        public CeCopyDialog copy_dlg = new CeCopyDialog();
    }
}
