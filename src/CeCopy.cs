using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using NLog;

namespace TalvoVik
{
    public class CeFileCopyArg : EventArgs
    {
        public CeFileCopyArg(CeCopyEvent _copy_event, string _filename, string _source_folder_path, string _dest_folder_path, uint _filesize, uint _bytes_left, uint _bytes_copied)
        {
            copy_event = _copy_event;
            filename = _filename;
            source_folder_path = _source_folder_path;
            dest_folder_path = _dest_folder_path;
            filesize = _filesize;
            bytes_left = _bytes_left;
            bytes_copied = _bytes_copied;
        }
        public CeCopyEvent copy_event;
        public uint filesize;
        public uint bytes_left;
        public uint bytes_copied;
        public string filename;
        public string source_folder_path;
        public string dest_folder_path;
    }

    /// <summary>
    /// Copies files and folders between the desktop and the device through RAPI on background
    /// workers. Progress is reported through OnDataCopying, and a shared CopyingCanceled flag stops
    /// the work.
    /// </summary>
    public class CeCopy
    {
        [DllImport("rapi.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr CeCreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("rapi.dll", CharSet = CharSet.Unicode)]
        public static extern int CeReadFile(IntPtr hFile, [Out] byte[] lpBuffer, uint nNumberOfbytesToRead, out uint lpNumberOfbytesRead, uint lpOverlapped);

        [DllImport("rapi.dll", CharSet = CharSet.Unicode)]
        public static extern int CeWriteFile(IntPtr hFile, [In] byte[] lpBuffer, uint nNumberOfBytesToWrite, out uint nNumberOfBytesWritten, uint lpOverlapped);

        [DllImport("rapi.dll", CharSet = CharSet.Unicode)]
        public static extern int CeCreateDirectory(string lpPathName, IntPtr lpSecurityAttributes);

        [DllImport("kernel32.dll")]
        public static extern int CreateDirectory(string lpPathName, IntPtr lpSecurityAttributes);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern int DeleteFile(string lpFileName);

        [DllImport("rapi.dll")]
        public static extern uint CeGetFileSize(IntPtr hFile, out uint lpFileSizeHigh);

        [DllImport("rapi.dll")]
        public static extern int CeCloseHandle(IntPtr hObject);

        [DllImport("rapi.dll")]
        public static extern int CeGetLastError();

        [DllImport("kernel32.dll")]
        public static extern int GetLastError();

        [DllImport("kernel32.dll")]
        public static extern int CloseHandle(IntPtr hObject);

        [DllImport("kernel32.dll")]
        public static extern uint GetFileSize(IntPtr hFile, out uint lpFileSizeHigh);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, uint SecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, int hTemplateFile);

        [DllImport("kernel32.dll")]
        private static extern int ReadFile(IntPtr hFile, [Out] byte[] lpBuffer, uint nNumberOfBytesToRead, out uint lpNumberOfBytesRead, IntPtr lpOverlapped);

        [DllImport("kernel32.dll")]
        private static extern int WriteFile(IntPtr hFile, byte[] lpBuffer, uint nNumberOfBytesToWrite, out uint lpNumberOfBytesWritten, IntPtr lpOverlapped);


        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        public static extern IntPtr FindFirstFile(string lpFileName, out WIN32_FIND_DATA lpFindFileData);

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        public static extern int FindNextFile(IntPtr hFindFile, out WIN32_FIND_DATA lpFindFileData);

        [DllImport("kernel32.dll")]
        public static extern int FindClose(IntPtr hFindFile);


        [DllImport("rapi.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr CeFindFirstFile(string lpFileName, out CE_FIND_DATA lpFindFileData);

        [DllImport("rapi.dll")]
        public static extern int CeFindNextFile(IntPtr handle, out CE_FIND_DATA lpFindFileData);

        [DllImport("rapi.dll")]
        public static extern int CeFindClose(IntPtr hFindFile);


        [DllImport("rapi.dll", CharSet = CharSet.Unicode)]
        public static extern int CeSetFileAttributes(string lpPathName, uint dwAttributes);

        [DllImport("rapi.dll", CharSet = CharSet.Unicode)]
        public static extern int CeDeleteFile(string lpPathName);

        [DllImport("rapi.dll", CharSet = CharSet.Unicode)]
        public static extern int CeRemoveDirectory(string lpPathName);

        [DllImport("rapi.dll", CharSet = CharSet.Unicode)]
        public static extern Boolean CeMoveFile(string lpExistingFileName, string lpNewFileName);

        const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;
        const uint FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
        const uint FILE_ATTRIBUTE_TEMPORARY = 0x00000100;

        const uint GENERIC_READ = 0x80000000;
        const uint GENERIC_WRITE = 0x40000000;

        const uint CREATE_NEW = 1;
        const uint CREATE_ALWAYS = 2;
        const uint OPEN_EXISTING = 3;

        const int INVALID_HANDLE_VALUE = -1;
        const int ERROR_ALREADY_EXISTS = 183;
        const int ERROR_NO_MORE_FILES = 18;

        public const int MAX_PATH = 260;
        public const int MAX_ALTERNATE = 14;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct WIN32_FIND_DATA
        {
            public int dwFileAttributes;
            public FILETIME ftCreationTime;
            public FILETIME ftLastAccessTime;
            public FILETIME ftLastWriteTime;
            public uint nFileSizeHigh;
            public uint nFileSizeLow;
            public uint dwReserved0;
            public uint dwReserved1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string cFileName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_ALTERNATE)]
            public string cAlternate;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct CE_FIND_DATA
        {
            public int dwFileAttributes;
            public FILETIME ftCreationTime;
            public FILETIME ftLastAccessTime;
            public FILETIME ftLastWriteTime;
            public uint nFileSizeHigh;
            public uint nFileSizeLow;
            public uint dwOID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string cFileName;
        }

        // Structure used for CeCopyFile
        public struct FILETIME
        {
            public uint dwLowDateTime;
            public uint dwHighDateTime;
        }

        public delegate void OnCopyEventHandler(Object o, CeFileCopyArg e);
        private OnCopyEventHandler copyEventHandlers;
        /// <summary>
        /// Add and remove are synchronized because handlers can be attached from the UI thread
        /// while a worker thread raises the event.
        /// </summary>
        public event OnCopyEventHandler OnDataCopying
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add { copyEventHandlers += value; }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove { copyEventHandlers -= value; }
        }

        /// <summary>
        /// Recursively deletes a device folder and everything in it. Read-only attributes are
        /// cleared first so the deletes can succeed. It returns 0 on success, otherwise the RAPI
        /// error code of the first failure.
        /// </summary>
        public static int DeleteDirectory(string path)
        {
            IntPtr handle;
            string file_path;
            CE_FIND_DATA fd;

            string search_pattern = path + @"\" + "*.*";
            handle = CeFindFirstFile(search_pattern, out fd);
            if (handle.ToInt32() != INVALID_HANDLE_VALUE)
            {
                do
                {
                    // Skips the "." and ".." entries.
                    if (fd.cFileName != "." && fd.cFileName != "..")
                    {
                        file_path = string.Empty;
                        file_path = path + @"\" + fd.cFileName;
                        if ((fd.dwFileAttributes & FILE_ATTRIBUTE_DIRECTORY) == FILE_ATTRIBUTE_DIRECTORY)
                        {
                            DeleteDirectory(file_path);
                        }
                        else
                        {
                            if (CeSetFileAttributes(file_path, FILE_ATTRIBUTE_NORMAL) == 0)
                            {
                                int error = CeGetLastError();
                                CeFindClose(handle);
                                return (error);
                            }
                            if (CeDeleteFile(file_path) == 0)
                            {
                                int error = CeGetLastError();
                                CeFindClose(handle);
                                return (error);
                            }
                       }
                    }
                }
                while (CeFindNextFile(handle, out fd) == 1);
                CeFindClose(handle);
                // The enumeration must end with ERROR_NO_MORE_FILES. Any other error means the
                // listing stopped early, so the folder is kept.
                int last_error = CeGetLastError();
                if (last_error != ERROR_NO_MORE_FILES)
                {
                    return(last_error);
                }
                if (CeSetFileAttributes(path, FILE_ATTRIBUTE_NORMAL) == 0)
                {
                    return (CeGetLastError());
                }
                if (CeRemoveDirectory(path) == 0)
                {
                    int err = CeGetLastError();
                    return (CeGetLastError());
                }
            }
            else if (CeGetLastError() == ERROR_NO_MORE_FILES)
            {
                CeRemoveDirectory(path);
            }
            return (0);
        }

        public BackgroundWorker CopyToDeviceThread = new BackgroundWorker();
        public BackgroundWorker CopyFromDeviceThread = new BackgroundWorker();

        public CeCopy()
        {
            Logger.log.Trace("Entering");
            OpenAfterCopy = false;
            DeleteAfterCopy = false;
            CopyingCanceled = false;
            CopyToDeviceThread.DoWork += new DoWorkEventHandler(CopyToDeviceThread_DoWork);
            CopyFromDeviceThread.DoWork += new DoWorkEventHandler(CopyFromDeviceThread_DoWork);
            CopyToDeviceThread.WorkerSupportsCancellation = true;
            CopyFromDeviceThread.WorkerSupportsCancellation = true;
            Logger.log.Trace("Leaving");
        }

        // Stuf needed for copy dialog.
        string copyFileName = "";
        string copySourceFolderPath = "";
        string copyDestFolderPath = "";
        /// <summary>
        /// Starts at 1 because the progress dialog divides by this value before the first file size
        /// is known.
        /// </summary>
        uint copyFileSize = 1;
        public bool OpenAfterCopy;
        public bool DeleteAfterCopy;
        public bool CopyingCanceled;
        private uint copyBytesLeft = 0;
        private uint copyBytesCopied = 0;
        /// <summary>
        /// Set by the from-device worker when it finishes. This ends the internal dialog's polling
        /// loop.
        /// </summary>
        private bool CloseCopyDialog = false;
        /// <summary>
        /// Set when a file was not fully copied from the device, so that a move keeps its folders.
        /// </summary>
        private bool copySkipped = false;

        private void CopyToDeviceThread_DoWork(Object sender, DoWorkEventArgs e)
        {
            Logger.log.Trace("Entering");
            CopyItemsToDevice(e.Argument);
            Logger.log.Trace("Leaving");
        }

        private void CopyFromDeviceThread_DoWork(Object sender, DoWorkEventArgs e)
        {
            Logger.log.Trace("Entering");
            CopyItemsFromDevice(e.Argument);
            Logger.log.Trace("Leaving");
        }

        public void CopyToDevice(string[] source_items, string dest)
        {
            Logger.log.Trace("Entering");
            // A second request while a copy is running is dropped, not queued.
            if (CopyToDeviceThread.IsBusy)
            {
                Logger.log.Trace("Leaving");
                return;
            }
            // Start copying loop.
            ThreadCopyParam tp = new ThreadCopyParam(source_items, dest, false);
            CopyToDeviceThread.RunWorkerAsync(tp);
            Logger.log.Trace("Leaving");
        }

        public void CopyFromDevice(string[] source_items, string dest, bool showInternalDlg)
        {
            Logger.log.Trace("Entering");
            if (CopyFromDeviceThread.IsBusy)
            {
                Logger.log.Trace("Leaving");
                return;
            }
            // Start copying loop.
            ThreadCopyParam tp = new ThreadCopyParam(source_items, dest, showInternalDlg);
            CopyFromDeviceThread.RunWorkerAsync(tp);
            Logger.log.Trace("Leaving");
        }

        public class ThreadCopyParam
        {
            public string[] source_items;
            public string dest;
            public bool showInternalCopyDlg;
            public ThreadCopyParam(string[] source, string _dest, bool _showInternalCopyDlg)
            {
                source_items = source;
                dest = _dest;
                showInternalCopyDlg = _showInternalCopyDlg;
            }
        }

        private void CopyItemsToDevice(Object param)
        {
            Logger.log.Trace("Entering");
            ThreadCopyParam tcp = param as ThreadCopyParam;
            string[] items_to_copy = tcp.source_items;
            string dest_folder = tcp.dest;
            // Listeners always get a CopyStart and CopyEnd pair, even when the copy is canceled
            // part way.
            OnDataCopy(new CeFileCopyArg(CeCopyEvent.CopyStart, null, null, null, 0, 0, 0));
            foreach (string s in items_to_copy)
            {
                if (CopyingCanceled)
                {
                    break;
                }
                if (IsItemDirectory(s))
                {
                    XCopyFolderToDevice(s, dest_folder + @"\" + Path.GetFileName(s));
                }
                else
                {
                    CopyFileToDevice(s, dest_folder + @"\" + Path.GetFileName(s));
                }
            }
            OnDataCopy(new CeFileCopyArg(CeCopyEvent.CopyEnd, null, null, null, 0, 0, 0));
            // Cancellation is cleared at the end so the next copy does not stop straight away.
            CopyingCanceled = false;
            Logger.log.Trace("Leaving");
        }

        private void CopyItemsFromDevice(Object param)
        {
            Logger.log.Trace("Entering");
            ThreadCopyParam tcp = param as ThreadCopyParam;
            string[] items_to_copy = tcp.source_items;
            string dest_folder = tcp.dest;
            copySkipped = false;
            OnDataCopy(new CeFileCopyArg(CeCopyEvent.CopyStart, null, null, null, 0, 0, 0));
            // Show internal copy dlg, if requested.
            if (tcp.showInternalCopyDlg)
            {
                // The dialog runs on its own thread and polls shared fields. It never receives
                // progress through the event.
                CloseCopyDialog = false;
                Thread internal_dlg_thread = new Thread(ShowInternalCopyDialog);
                internal_dlg_thread.Start();
            }
            foreach (string s in items_to_copy)
            {
                if (CopyingCanceled)
                {
                    break;
                }
                if (IsItemDirectory(s))
                {
                    XCopyFolderFromDevice(s, dest_folder + @"\" + Path.GetFileName(s));
                }
                else
                {
                    CopyFileFromDevice(s, dest_folder + @"\" + Path.GetFileName(s));
                }
            }
            OnDataCopy(new CeFileCopyArg(CeCopyEvent.CopyEnd, null, null, null, 0, 0, 0));
            // Lets the internal dialog leave its loop and hide.
            CloseCopyDialog = true;
            CopyingCanceled = false;
            Logger.log.Trace("Leaving");
        }

        /// <summary>
        /// Polls the copy fields and refreshes a non-modal dialog until the copy ends or is
        /// canceled. Cancel from the dialog is passed back through CopyingCanceled.
        /// </summary>
        public void ShowInternalCopyDialog()
        {
            Logger.log.Trace("Entering");
            CeCopyDialog copy_dlg = new CeCopyDialog();
            copy_dlg.progressBar1.Style = ProgressBarStyle.Blocks;
            copy_dlg.lblFileName.Text = "Copying files";
            copy_dlg.Show();                                                      // Non modal display of dialog
            // Periodically update dialog.
            while (CloseCopyDialog == false)
            {
                if (CopyingCanceled || copy_dlg.CancellationPending)
                {
                    CopyingCanceled = true;
                    break;
                }
                int progress_value;
                Application.DoEvents();
                copy_dlg.lblFileName.Text = copyFileName;
                copy_dlg.lblFromTo.Text = "From '" + Path.GetFileName(copySourceFolderPath) + "' to '" + Path.GetFileName(copyDestFolderPath) + "'";
                // Percent of the current file, for example 250000 of 1000000 bytes gives 25. The
                // multiply is done in ulong, so it cannot wrap for large files.
                progress_value = (int)(100UL * copyBytesCopied / copyFileSize);
                copy_dlg.progressBar1.Value = progress_value;
            }
            copy_dlg.Close();
            Logger.log.Trace("Leaving");
        }

        private bool IsItemDirectory(string copy_item)
        {
            // Paths starting with a backslash are treated as device paths. All others are treated
            // as desktop paths.
            if (copy_item.StartsWith(@"\")) //@"Storage Card" or @"Storage Card\MyFolderName"
            {
                // Device.
                CE_FIND_DATA devWfd = new CE_FIND_DATA();
                IntPtr devHandle = CeFindFirstFile(copy_item, out devWfd);
                CeFindClose(devHandle);
                // Only the attribute bits of the first match are read to decide whether the item
                // is a folder.
                if ((devWfd.dwFileAttributes & FILE_ATTRIBUTE_DIRECTORY) == FILE_ATTRIBUTE_DIRECTORY)
                {
                    return (true);
                }
            }
            else
            {
                // Desktop.
                WIN32_FIND_DATA desWfd = new WIN32_FIND_DATA();
                IntPtr desHandle = FindFirstFile(copy_item, out desWfd);
                FindClose(desHandle);
                if ((desWfd.dwFileAttributes & FILE_ATTRIBUTE_DIRECTORY) == FILE_ATTRIBUTE_DIRECTORY)
                {
                    return (true);
                }
            }
            return (false);
        }

        private void CopyFileToDevice(string source_file, string dest_file)
        {
            Logger.log.Trace("Entering");
            IntPtr hFile;
            IntPtr hDestFile;
            // Each read and write moves at most this many bytes, and every chunk raises one
            // progress event.
            const int BUF_SIZE = 100000;
            hDestFile = CreateFile(source_file, GENERIC_READ, 0, 0, OPEN_EXISTING, FILE_ATTRIBUTE_NORMAL, 0);
            if (hDestFile != new IntPtr(INVALID_HANDLE_VALUE))
            {
                // Any existing device file is removed first, so CREATE_ALWAYS starts from an empty
                // file.
                CeDeleteFile(dest_file);
                hFile = CeCreateFile(dest_file, GENERIC_WRITE, 0, IntPtr.Zero, CREATE_ALWAYS, FILE_ATTRIBUTE_NORMAL, IntPtr.Zero);
                // Now start copying.
                if (hFile != new IntPtr(INVALID_HANDLE_VALUE))
                {
                    uint SizeLow, NumberOfBytesRead, NumberOfBytesWritten;
                    byte[] Buffer = new byte[BUF_SIZE];
                    uint FileSizeHigh = 0;
                    // Only the low 32 bits of the size are used. For files of 4 GB or more, the
                    // size and bytes-left values in progress reports are wrong.
                    SizeLow = GetFileSize(hDestFile, out FileSizeHigh);
                    string copy_filename = Path.GetFileName(source_file);
                    string copy_source_folder = Path.GetDirectoryName(source_file);
                    string copy_dest_folder = Path.GetDirectoryName(dest_file);
                    uint total_bytes_written = 0;
                    // The loop ends when ReadFile fails or returns zero bytes, which means end of
                    // file.
                    while (ReadFile(hDestFile, Buffer, (uint)Buffer.Length, out NumberOfBytesRead, IntPtr.Zero) > 0 && NumberOfBytesRead > 0)
                    {
                        // On cancel the file is closed with only the chunks written so far.
                        if (CopyingCanceled)
                        {
                            break;
                        }
                        CeWriteFile(hFile, Buffer, NumberOfBytesRead, out NumberOfBytesWritten, 0);
                        total_bytes_written += NumberOfBytesWritten;
                        // Bytes left is computed as size minus written, in uint.
                        OnDataCopy(new CeFileCopyArg(CeCopyEvent.CopyInProgress, copy_filename, copy_source_folder, copy_dest_folder, SizeLow, SizeLow - total_bytes_written, total_bytes_written));
                    }
                    CeCloseHandle(hFile);
                }
                CloseHandle(hDestFile);
            }
            Logger.log.Trace("Leaving");
        }
        private void CopyFileFromDevice(string source_file, string dest_file)
        {
            Logger.log.Trace("Entering");
            IntPtr hFile;
            IntPtr hDestFile;
            const int BUF_SIZE = 100000;
            // Set only when the whole file reached the desktop, so that a move keeps any other
            // source.
            bool copied = false;

            // Checked before opening so that a canceled batch skips its remaining files.
            if (CopyingCanceled)
            {
                return;
            }
            hFile = CeCreateFile(source_file, GENERIC_READ, 0, IntPtr.Zero, OPEN_EXISTING, FILE_ATTRIBUTE_NORMAL, IntPtr.Zero);
            if (hFile != new IntPtr(INVALID_HANDLE_VALUE))
            {
                DeleteFile(dest_file);
                hDestFile = CreateFile(dest_file, GENERIC_WRITE, 0, 0, CREATE_ALWAYS, FILE_ATTRIBUTE_NORMAL, 0);
                // Now start copying.
                if (hDestFile != new IntPtr(INVALID_HANDLE_VALUE))
                {
                    uint SizeLow, NumberOfBytesRead, NumberOfBytesWritten;
                    byte[] Buffer = new byte[BUF_SIZE];
                    uint FileSizeHigh = 0;
                    SizeLow = CeGetFileSize(hFile, out FileSizeHigh);
                    string copy_filename = Path.GetFileName(source_file);
                    string copy_source_folder = Path.GetDirectoryName(source_file);
                    string copy_dest_folder = Path.GetDirectoryName(dest_file);
                    uint total_bytes_written = 0;
                    while (CeReadFile(hFile, Buffer, (uint)Buffer.Length, out NumberOfBytesRead, 0) > 0 && NumberOfBytesRead > 0)
                    {
                        if (CopyingCanceled)
                        {
                            break;
                        }
                        WriteFile(hDestFile, Buffer, NumberOfBytesRead, out NumberOfBytesWritten, IntPtr.Zero);
                        total_bytes_written += NumberOfBytesWritten;
                        OnDataCopy(new CeFileCopyArg(CeCopyEvent.CopyInProgress, copy_filename, copy_source_folder, copy_dest_folder, SizeLow, SizeLow - total_bytes_written, total_bytes_written));
                        // Keep track for Copy dialog.
                        copyFileName = copy_filename;
                        copySourceFolderPath = copy_source_folder;
                        copyDestFolderPath = "Desktop computer";
                        copyFileSize = SizeLow;
                        copyBytesLeft = SizeLow - total_bytes_written;
                        copyBytesCopied = total_bytes_written;
                    }
                    copied = !CopyingCanceled && total_bytes_written == SizeLow;
                    CloseHandle(hDestFile);
                }
                CeCloseHandle(hFile);
            }
            // Open and delete are exclusive here. When OpenAfterCopy is set, the device source is
            // kept.
            if (OpenAfterCopy && !CopyingCanceled)
            {
                try
                {
                    // Opens the local copy with its associated program through the shell.
                    Process.Start(dest_file);
                }
                catch
                {
                    MessageBoxEx.Show("Unable to open requested file.", "Open file", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                // Delete source if requested
                if (DeleteAfterCopy && copied)
                {
                    CeDeleteFile(source_file);
                }
                else if (!copied)
                {
                    copySkipped = true;
                }
            }
            Logger.log.Trace("Leaving");
        }

        private void XCopyFolderToDevice(string source_folder, string dest_folder)
        {
            IntPtr handle;
            string local_file;
            string device_file;
            int resp = 1;
            if (CopyingCanceled)
            {
                return;
            }
            string search_pattern = source_folder;
            search_pattern += @"\*.*";
            // The return value is not checked, so a folder that already exists still gets its
            // contents copied.
            int ret = CeCreateDirectory(dest_folder, default(IntPtr));
            if (ret == 0)
            {
                CeGetLastError();
            }
            WIN32_FIND_DATA FindFileData;
            handle = FindFirstFile(search_pattern, out FindFileData);
            if (handle == new IntPtr(INVALID_HANDLE_VALUE))
            {
                return;
            }
            do
            {
                if (CopyingCanceled)
                {
                    break;
                }
                // Recusively copy folders.
                if ((FindFileData.dwFileAttributes & FILE_ATTRIBUTE_DIRECTORY) == FILE_ATTRIBUTE_DIRECTORY)
                {
                    // Subfolders named "." or ".." are skipped to avoid recursing into the same or
                    // the parent folder.
                    if (FindFileData.cFileName != "." && FindFileData.cFileName != "..")
                    {
                        local_file = source_folder + @"\" + FindFileData.cFileName;
                        device_file = dest_folder + @"\" + FindFileData.cFileName;
                        XCopyFolderToDevice(local_file, device_file);
                    }
                }
                else
                {
                    local_file = source_folder + @"\" + FindFileData.cFileName;
                    device_file = dest_folder + @"\" + FindFileData.cFileName;
                    CopyFileToDevice(local_file, device_file);
                }
            }
            while (resp == 1 && (resp = FindNextFile(handle, out FindFileData)) == 1);
            FindClose(handle);
        }

        private void XCopyFolderFromDevice(string source_folder, string dest_folder)
        {
            IntPtr handle;
            string local_file;
            string device_file;
            int resp = 1;
            if (CopyingCanceled)
            {
                return;
            }
            string search_pattern = source_folder;
            search_pattern += @"\*.*";
            CreateDirectory(dest_folder, IntPtr.Zero);
            CE_FIND_DATA FindFileData;
            handle = CeFindFirstFile(search_pattern, out FindFileData);
            if (handle != new IntPtr(INVALID_HANDLE_VALUE))
            {
                do
                {
                    if (CopyingCanceled)
                    {
                        break;
                    }
                    // Recusively copy folders.
                    if ((FindFileData.dwFileAttributes & FILE_ATTRIBUTE_DIRECTORY) == FILE_ATTRIBUTE_DIRECTORY)
                    {
                        if (FindFileData.cFileName != "." && FindFileData.cFileName != "..")
                        {
                            device_file = source_folder + @"\" + FindFileData.cFileName;
                            local_file = dest_folder + @"\" + FindFileData.cFileName;
                            XCopyFolderFromDevice(device_file, local_file);
                        }
                    }
                    else
                    {
                        device_file = source_folder + @"\" + FindFileData.cFileName;
                        local_file = dest_folder + @"\" + FindFileData.cFileName;
                        CopyFileFromDevice(device_file, local_file);
                    }
                }
                while (resp == 1 && (resp = CeFindNextFile(handle, out FindFileData)) == 1);
                CeFindClose(handle);
            }
            // Runs after the contents are copied, unless the copy was canceled or a file in it was
            // not copied. Files whose attributes or delete calls fail are left on the device.
            if (DeleteAfterCopy && !CopyingCanceled && !copySkipped)
            {
                // This folder should have been delete by now. 
                // If not files have been skipped do to protection.
                DeleteDirectory(source_folder);
            }
        }


        protected void OnDataCopy(CeFileCopyArg arg)
        {
            OnCopyEventHandler handlers = copyEventHandlers;
            if (handlers!=null)
            {
                handlers(this,arg);
            }
        }
    }
}
