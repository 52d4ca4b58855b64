using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace TalvoVik
{
    public partial class CeBrowser
    {
        #region Public Methods

        #region Loading the FileListView

        /// <summary>
        /// Reads files in the specified directory from the attached device.
        /// </summary>
        /// <param name="cDirectory">The directory on the device to enumerate.</param>
        public void GetFileListFromDevice(string cDirectory)
        {
            // Replaces the list contents with the entries of cDirectory, a device pattern such as
            // "\Temp\*.*". Callers clear the list first, and the ".." entry is added whenever
            // current_folder is not the root.
            this.Cursor = Cursors.WaitCursor;
            MainWin m = MainWin.Instance;
            m.UpdateStatusBar("receiving files");
            IntPtr pData;
            pData = new System.IntPtr(0);

            int dwFound = 0;
            fileListView.SuspendLayout();
            // Sorting is switched off while items are added so each insert does not re-sort. Sort
            // is applied once at the end.
            fileListView.Sorting = SortOrder.None;
            // Get all of the files in the directory.
            CeBrowser.CeFindAllFiles(cDirectory, CeBrowser.FAF_ATTRIBUTES | CeBrowser.FAF_LASTWRITE_TIME | CeBrowser.FAF_NAME | CeBrowser.FAF_SIZE_LOW, ref dwFound, ref pData);
            if (dwFound > 0)
            {
                ArrayList fileStrings = new ArrayList();
                //dwFound currently refers to the number of CE_FIND_DATA structs in the memory block.
                // Now since each CE_FIND_DATA struct is the same size, we can 
                // just take that size and add it to the memory block, which
                // is represented by pData, so that we can extract all of
                // the structs.
                // readjust currently found to equal number of structs
                int cFound = dwFound;
                IntPtr tem = pData;
                if (current_folder != "\\")// not win_mobile_root
                {
                    fileListView.Items.Add("..", GetImageIndex("..", IconSize.Small, true)).Tag = true;
                }
                while (cFound > 0)
                {
                    CE_FIND_DATA foundData = (CE_FIND_DATA)Marshal.PtrToStructure(tem, typeof(CE_FIND_DATA));
                    int index;
                    if ((foundData.dwFileAttributes & FILE_ATTRIBUTE_DIRECTORY) == FILE_ATTRIBUTE_DIRECTORY)
                    {
                        index = GetImageIndex(foundData.cFileName, IconSize.Small, true);
                        ListViewItem dir = new ListViewItem(foundData.cFileName);
                        dir.SubItems.Add("");
                        dir.SubItems.Add("");
                        dir.ImageIndex = index;
                        dir.Tag = true;
                        fileListView.Items.Add(dir);
                    }
                    else
                    {
                        index = GetImageIndex(foundData.cFileName, IconSize.Small, false);
                        ListViewItem dir = new ListViewItem(foundData.cFileName);
                        // Only the low 32 bits of the size are shown, so files of 4 GB or more
                        // show a reduced size.
                        dir.SubItems.Add(FormatFileSize(foundData.nFileSizeLow));
                        dir.SubItems.Add(FormatDate(foundData.ftLastWriteTime));
                        dir.ImageIndex = index;
                        dir.Tag = false;
                        fileListView.Items.Add(dir);
                    }
                    
                    

                    // The records are packed back to back, so the next one starts
                    // SizeOf(CE_FIND_DATA) bytes further on.
                    tem = new IntPtr(tem.ToInt64() + (Marshal.SizeOf(foundData)));
                    cFound = cFound - 1;
                } // while (cFound > 0)
            }
            else
            {
                if (current_folder != win_mobile_root)
                {
                    fileListView.Items.Add("..", GetImageIndex("..", IconSize.Small, true)).Tag = true;
                }
            }
            // The buffer belongs to RAPI and must be freed with CeRapiFreeBuffer, not with the
            // .NET marshal allocator.
            CeBrowser.CeRapiFreeBuffer(pData);//free memory
            this.Cursor = Cursors.Arrow;
            fileListView.ResumeLayout();
            fileListView.Sort();
        }

        /// <summary>
        /// Formats a number of bytes into a more readable file size format.
        /// </summary>
        /// <param name="size">The size of the file converted to bytes.</param>
        /// <returns>The most readable file size format.</returns>
        private string FormatFileSize(uint size)
        {
            // Uses binary units. For example, 1536 gives "1.5 KB" and 1048576 gives "1 MB". Below
            // 1024 the raw count is shown, such as "512 bytes".
            string szSize = null;
            float fSize = 0;

            //Use 1024 bytes as the standard divisor like Window

            //GB = 2^30 -> Highest number of bytes needed for uint(2^32)
            if (size >= (1 << 30))
            {
                fSize = size / (float)(1 << 30);
                szSize = fSize.ToString(".##") + " GB";
            }
            //MB = 2^20
            else if ((size >= (1 << 20)) && (size < (1 << 30)))
            {
                fSize = size / (float)(1 << 20);
                szSize = fSize.ToString(".##") + " MB";
            }
            //KB = 2^10 
            else if ((size >= 1024) && (size < (1 << 20)))
            {
                fSize = size / (float)1024;
                szSize = fSize.ToString(".##") + " KB";
            }
            else
            {
                //show just bytes but float to allow for conversion to K
                fSize = (float)size;
                szSize = fSize.ToString() + " bytes";
            }
            return (szSize);
        }

        /// <summary>
        /// Formats a win32 date for display.
        /// </summary>
        /// <param name="win32_date">Formats a win32 date into standard PC date format.</param>
        private string FormatDate(FILETIME win32_date)
        {
            // Shows month/day/year from the UTC file time, since no local time conversion is done.
            // If the conversion fails, the zeroed struct gives "0/0/0".
            string szDate = null;
            SYSTEMTIME systemTime;
            systemTime = new SYSTEMTIME();
            FileTimeToSystemTime(ref win32_date, out systemTime);
            szDate = systemTime.Month + "/" + systemTime.Day + "/" + systemTime.Year;

            return (szDate);
        }

        #endregion

        #region Setting the small icon image list for the list view.

        /// <summary>
        /// Sets the image list for the list view to contain the small icons used for each file.
        /// </summary>
        public uint SetSmallSystemImageList()
        {
            // Get the System IconList
            IntPtr hSystemImageList = GetSystemImageListHandle(IconSize.Small);

            // Set the ListView control to have the icons (LVM_SETIMAGELIST, small image list)
            return SendMessage(fileListView.Handle, 0x1003, 1, hSystemImageList);
        }

        /// <summary>        
        /// Gets the system icon image list handle. This is the image list that contains
        /// all of the native Windows icons which can then be used to identify files
        /// as they are enumerated.
        /// </summary>
        /// <param name="size">The size of the icon to render in the ListView - either IconSize.Large or IconSize.Small.</param>
        /// <returns>IntPtr.</returns>
        private IntPtr GetSystemImageListHandle(IconSize size)
        {
            // Important to SHGFI_USEFILEATTRIBUTES. This allows you to choose the type of icon
            // you wish to obtain, which will be conveyed to the OS.
            uint flags = SHGFI_SYSICONINDEX | SHGFI_USEFILEATTRIBUTES;
            if (size == IconSize.Small)
            {
                // There's a flag for both of the sizes here, so this conditional just sets
                // the proper one.
                flags += SHGFI_SMALLICON;
            }
            else
            {
                // No action here - large icons are the default.
                flags += SHGFI_LARGEICON;
            }

            // Have to dynamically resolve file size in the likely event that a larger
            // struct is being used.
            CeBrowser.SHFILEINFO fileInfo = new CeBrowser.SHFILEINFO();
            // The struct size must be passed so the shell knows how much of SHFILEINFO it may
            // write.
            uint cbFileInfo = (uint)Marshal.SizeOf(fileInfo.GetType());

            // Return a handle to the system image list. Most people show their icons,
            // from what I can gather, by calling ImageList_GetIcon(<handle Handle>),
            // but that isn't the fastest way to do things. Instead, I just return the
            // handle to the OS object, which can be used however it needs to be used.
            return SHGetFileInfo(@"c:\", FILE_ATTRIBUTE_NORMAL, ref fileInfo, cbFileInfo, flags);
        }

        #endregion

        #region Retrieving the icon index for each file

        /// <summary>
        /// Gets the index of the image in the image list that is used to represent a single
        /// file in the ListView.
        /// </summary>
        /// <param name="file">The name of the file.</param>
        /// <param name="size">The size of the icon (small or large).</param>
        /// <param name="isDirectory">Whether or not the particular file is a directory.</param>
        /// <returns>The index of the image used to represents this file.</returns>
        private int GetImageIndex(string file, IconSize size, bool isDirectory)
        {
            // Retrieve the small OS icon, which has a constant index.
            uint flags = SHGFI_SYSICONINDEX | SHGFI_USEFILEATTRIBUTES;

            if (size == IconSize.Small)
            {
                flags += SHGFI_SMALLICON;
            }
            else
            {
                flags += SHGFI_LARGEICON;
            }

            uint attributes;
            // Only the attribute and extension matter here, so device names can be used on the PC.
            // Directories get the folder icon and other names get the icon for their extension.
            if (isDirectory)
            {
                attributes = FILE_ATTRIBUTE_DIRECTORY;
            }
            else
            {
                attributes = FILE_ATTRIBUTE_NORMAL;
            }

            // Get the OS icon index from the OS. Pieces are sent and then it's compiled
            // into an actual index based on the structure.
            CeBrowser.SHFILEINFO m_fileInfo = new CeBrowser.SHFILEINFO();
            // With SHGFI_SYSICONINDEX the shell writes an index into the system image list that
            // the list view was given, so the index can be used directly as ImageIndex.
            SHGetFileInfo(file, attributes, ref m_fileInfo, (uint)Marshal.SizeOf(m_fileInfo), flags);
            // Return the index back
            return m_fileInfo.iIcon;
        }

        #endregion

        #endregion
    }
}
