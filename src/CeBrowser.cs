/*
 * Implements a user control that browses the file system of a device attached over RAPI, showing
 * one folder at a time in a details list view. current_folder holds the device path on display,
 * starting at the root backslash, and the navigation code keeps it ending in a backslash so that
 * names and the "*.*" pattern can be appended straight on. Double-click, Enter, Backspace, the up
 * and storage card buttons and the path combo box each rewrite current_folder, then clear the list
 * and call GetFileListFromDevice again. Copies go through CeCopy inside a CeCopyDialog, whose
 * events come back through ce_copy_OnDataCopying to show, update and hide the dialog on the
 * control's thread. Each list item's Tag holds true for a folder and false for a file, and the
 * menu, keyboard and drag handlers branch on that flag.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace TalvoVik
{
    public partial class CeBrowser : UserControl
    {
        #region Private Fields

        /// <summary>
        /// Shell32 SHGetFileInfo flags; GetImageIndex and GetSystemImageListHandle combine
        /// SYSICONINDEX, USEFILEATTRIBUTES and one size flag, so the shell picks an icon from the
        /// name and the attributes passed in without reading a real file.
        /// </summary>
        private const uint SHGFI_ICON = 0x000000100;    // get icon
        private const uint SHGFI_SYSICONINDEX = 0x00004000;  // get system icon index
        private const uint SHGFI_SMALLICON = 0x000000001; // get small icon
        /// <summary>
        /// Zero, so adding it to the flags leaves them unchanged and large icons are what the shell
        /// gives when SMALLICON is absent.
        /// </summary>
        private const uint SHGFI_LARGEICON = 0x000000000; // get large icon
        private const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;

        /// <summary>
        /// Attribute bits passed to SHGetFileInfo and tested against CE_FIND_DATA.dwFileAttributes;
        /// the directory bit is what sorts each listed entry into folder or file.
        /// </summary>
        private const int FILE_ATTRIBUTE_NORMAL = 0x00000080;
        private const int FILE_ATTRIBUTE_DIRECTORY = 0X00000010;

        // Define flags for FindAllFiles and FindAllDatabases
        public const int FAF_ATTRIBUTES = 0x0000001;
        /// <summary>
        /// GetFileListFromDevice ORs these four so that each returned record fills in attributes,
        /// name, low size word and last write time.
        /// </summary>
        public const int FAF_NAME = 0x0000080;
        public const int FAF_SIZE_LOW = 0x0000020;
        public const int FAF_LASTWRITE_TIME = 0x0000008;

        /// <summary>
        /// Disposed through the Dispose override in the designer part; the tooltip and context menu
        /// are created with this container.
        /// </summary>
        private IContainer components;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ComboBox pathCombo;
        private System.Windows.Forms.ToolTip ButtonTip;

        /// <summary>
        /// Kept between ItemDrag and QueryContinueDrag so the drop step can clear the
        /// InShellDragLoop value on the same object the drag started with.
        /// </summary>
        ShellDataObject dataObj;
        /// <summary>
        /// One dialog for the lifetime of the control; its ce_copy member does the transfers and
        /// raises the progress events handled below.
        /// </summary>
        CeCopyDialog copy_dlg;
        /// <summary>
        /// Attached to pathCombo in the constructor so the combo's text box shows image 0 of
        /// imageList1, the folder bitmap.
        /// </summary>
        TextBoxMarginCustomise comboBox1Icon;

        #endregion

        #region Public Methods

        #region Native API Bindings

        // SendMessage is a user32.dll API call that is used here to hand
        // the system image list to the ListView.
        [DllImport("user32.dll")]
        private static extern uint SendMessage(System.IntPtr hWnd, uint Msg, uint wParam, System.IntPtr lParam);

        // SHGetFileInfo is a shell32 API for retrieving file attributes, and other useful information.
        [DllImport("shell32.dll")]
        public static extern IntPtr SHGetFileInfo(
            string pszPath,
            // An SHGFI value representing the attribute to retrieve.
            uint dwFileAttributes,
            // Reference to an SHFILEINFO structure to receive the information.
            ref SHFILEINFO psfi,
            // The byte size of SHFILEINFO.
            uint cbSizeFileInfo,
            // The flags for the call. (SHGFI_ICON, SHGFI_SYSICONINDEX, etc.)
            uint uFlags
        );

        /// <summary>
        /// Converts a win32 filetime to a system time.
        /// </summary>
        /// <param name="lpFileTime">The filetime to convert.</param>
        /// <param name="lpSystemTime">An out parameter that contains the converted filetime value.</param>
        /// <returns>True if converted successfully; otherwise false.</returns>
        [DllImport("Kernel32.dll", SetLastError = true)]
        private static extern bool FileTimeToSystemTime(
            ref FILETIME lpFileTime,
            out SYSTEMTIME lpSystemTime
        );

        /// <summary>
        /// Find all files in the specified directory
        /// </summary>
        [DllImport("rapi.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern int CeFindAllFiles(string szPath, int dwFlags,
            ref int lpdwFoundCount, ref IntPtr ppFindDataArray);

        /// <summary>
        /// Frees the memory allocated from the various find methods
        /// </summary>
        [DllImport("rapi.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern int CeRapiFreeBuffer(IntPtr buffer);

        #region Related Data Structures

        /// <summary>
        /// Contains information about a file or folder. This structure was modified for 
        /// C# that originally existed in C in CEUtil.h.
        /// </summary>
        /// <remarks>Modified from the C++ structure.</remarks>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct CE_FIND_DATA
        {
            /// <summary>
            /// GetFileListFromDevice reads records with PtrToStructure and steps by Marshal.SizeOf,
            /// so this field order and the fixed 260 character name must keep the native record
            /// layout or every record after the first is read from the wrong offset.
            /// </summary>
            public int dwFileAttributes;
            public FILETIME ftCreationTime;
            public FILETIME ftLastAccessTime;
            public FILETIME ftLastWriteTime;
            public uint nFileSizeHigh;
            public uint nFileSizeLow;
            public uint dwOID;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string cFileName;
        }
        #region Added for the new WinCE 5.0+ API calls.

        /// <summary>
        /// Two 32-bit halves of a 64-bit file time, passed by ref to FileTimeToSystemTime in
        /// FormatDate.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct FILETIME
        {
            public uint dwLowDateTime;
            public uint dwHighDateTime;
        }

        /// <summary>
        /// Contains information about a file or folder.
        /// </summary>
        public struct SHFILEINFO
        {
            /// <summary>
            /// Filled in by SHGetFileInfo; GetImageIndex only reads iIcon, the index into the
            /// system image list that the list view is given in the constructor.
            /// </summary>
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        /// <summary>
        /// Represents a date and time.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct SYSTEMTIME
        {
            /// <summary>
            /// Eight 16-bit fields written by FileTimeToSystemTime; FormatDate reads only Month,
            /// Day and Year.
            /// </summary>
            public UInt16 Year;
            public UInt16 Month;
            public UInt16 DayOfWeek;
            public UInt16 Day;
            public UInt16 Hour;
            public UInt16 Minute;
            public UInt16 Second;
            public UInt16 MilliSecond;
        } 

        #endregion
        #endregion

        #endregion
        #endregion

        // Defines standard small or large icon sizes.
        private enum IconSize
        {
            Small,
            Large
        }
        /// <summary>
        /// Built in the constructor with a reference to fileListView; the Sort call at the end of
        /// GetFileListFromDevice uses whatever sorter the list view holds.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter;
        private System.Windows.Forms.ContextMenuStrip fileMenu;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        public System.Windows.Forms.ColumnHeader columnHeader3;
        public System.Windows.Forms.ColumnHeader columnHeader1;
        public System.Windows.Forms.ColumnHeader columnHeader2;
        public ListView fileListView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem newFolderToolStripMenuItem;
        private Panel panel1;
        private Button button1;
        private Button button2;
        private Panel panel2;

        /// <summary>
        /// Device path of the listed folder, for example "\\Windows\\"; item paths are built as
        /// current_folder + item.Text, so it must end in a backslash.
        /// </summary>
        public string current_folder;

        public CeBrowser()
        {
            // Must run first: the calls below touch fileListView, imageList1 and pathCombo, which
            // it creates.
            InitializeComponent();
            // Set the small icon image list on the Shell ListView
            SetSmallSystemImageList();
            // Set Combobox Handle
            comboBox1Icon = new TextBoxMarginCustomise();
            comboBox1Icon.ImageList = this.imageList1;
            comboBox1Icon.Icon = 0;
            comboBox1Icon.Attach(this.pathCombo);

            // Sorting starts ascending on the file browser column types.
            this.lvwColumnSorter = new ListViewColumnSorter(ref this.fileListView, true, SortColumnTypes.FileBrowserType);
            this.lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;

            copy_dlg = new CeCopyDialog();
            // The copy object raises its events from its own work, so the handler below goes
            // through Invoke rather than touching the dialog directly.
            copy_dlg.ce_copy.OnDataCopying += new CeCopy.OnCopyEventHandler(ce_copy_OnDataCopying);
        }

        /// <summary>
        /// Turns the three copy stages into UI steps: start shows the dialog, each progress event
        /// updates it and the end event hides it and may relist the folder.
        /// </summary>
        private void ce_copy_OnDataCopying(object o, CeFileCopyArg e)
        {
            switch (e.copy_event)
            {
                case CeCopyEvent.CopyStart:
                    // Invoke runs the delegate on the thread that created this control and waits
                    // for it to finish, so the dialog is shown before the copy reports progress.
                    ShowDialogDelegate d =
                        new ShowDialogDelegate(ShowCopyDialog);
                        // Invokes the delegate on the thread in which the ListView was created. 
                    this.Invoke(d);
                    break;
                case CeCopyEvent.CopyInProgress://copied filesize bytes_copied
                    UpdateProgressDelegate u =
                        new UpdateProgressDelegate(UpdateProgress);
                    // The five values are handed over in the order of UpdateProgressDelegate's
                    // parameters.
                    this.Invoke(u, new object[] { e.filename, e.source_folder_path, e.dest_folder_path, e.filesize, e.bytes_copied });
                    break;
                case CeCopyEvent.CopyEnd:
                    HideDialogDelegate h =
                        new HideDialogDelegate(HideDialog);
                    this.Invoke(h);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The device root; back navigation stops here and the ".." entry is not offered for it.
        /// </summary>
        private string win_mobile_root = "\\";
        private void CeBrowser_Load(object sender, EventArgs e)
        {

            // The control always opens at the device root and seeds the combo with it, so the
            // combo's first entry is "\\".
            current_folder = win_mobile_root;

            // load files on device's win_mobile_root.
            GetFileListFromDevice(current_folder+"*.*");
            pathCombo.Text = current_folder;
            pathCombo.Items.Add(current_folder);
        }
        /// <summary>
        /// Moves into a child folder, or one level up when dir is "..", then relists and records
        /// the new path in the combo once. Going up from "\\Windows\\Fonts\\": dropping the last
        /// character gives "\\Windows\\Fonts", the last backslash is at index 8, and removing from
        /// index 9 onward leaves "\\Windows\\".
        /// </summary>
        private void changeCurrentDirectory(string dir)
        {
            fileListView.Items.Clear();
            if (dir != "..")
            {//intra
                // Appending the name plus a backslash keeps the trailing backslash rule, for
                // example "\\" + "Windows" gives "\\Windows\\".
                current_folder += dir + "\\";
            }
            else
            {//back
                // At the root the path is the single backslash, so going up changes nothing and
                // the root is simply listed again.
                if (current_folder.Length > 1)
                {
                    current_folder = current_folder.Remove(current_folder.Length - 1);
                    int last_index = current_folder.LastIndexOf("\\");
                    current_folder = current_folder.Remove(last_index+1, current_folder.Length - last_index - 1);
                }
            }
            GetFileListFromDevice(current_folder + "*.*");
            pathCombo.Text = current_folder;
            // IndexOf keeps the combo free of duplicate paths however often a folder is revisited.
            if (pathCombo.Items.IndexOf(current_folder) == -1)
            {
                pathCombo.Items.Add(current_folder);
            }
        }

        /// <summary>
        /// Shared by double-click and Enter: a folder opens in place, and a file goes to the Open
        /// handler, which copies it to the temp folder and opens it there.
        /// </summary>
        private void doubleClickAction()
        {
            if (fileListView.SelectedItems.Count == 0)
                return;
            ListViewItem item = fileListView.SelectedItems[0];
            if ((bool)item.Tag)//folder
            {
                changeCurrentDirectory(item.Text);
            }
            else
            {
                openToolStripMenuItem_Click(null, null);
            }
        }
        private void fileListView_DoubleClick(object sender, MouseEventArgs e)
        {
            // Only the left button acts; a right-click shows the context menu.
            if (e.Button == MouseButtons.Left)
            {
                doubleClickAction();
            }
        }

        /// <summary>
        /// Same one-level trim as changeCurrentDirectory, for example "\\Temp\\" becomes "\\", but
        /// the combo's item list is left as it is.
        /// </summary>
        private void back_button_Click(object sender, EventArgs e)
        {
            // If the button is clicked starting at the root then simply leave,
            // otherwise we will have to parse the current_folder and rebuild
            // a new current_folder.
            if (current_folder == win_mobile_root)
            {
                return;
            }
            
            current_folder = current_folder.Remove(current_folder.Length - 1);
            int last_index = current_folder.LastIndexOf("\\");
            current_folder = current_folder.Remove(last_index + 1, current_folder.Length - last_index - 1);
            fileListView.Items.Clear();
            
            GetFileListFromDevice(current_folder + "*.*");
            pathCombo.Text = current_folder;
        }

        /// <summary>
        /// Starts a copy drag of the selected device files, giving their full device paths, such as
        /// "\\Temp\\a.txt", in the FileDrop format.
        /// </summary>
        private void fileListView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            List<string> filePaths = new List<string>();
            foreach (ListViewItem item in this.fileListView.SelectedItems)
            {
                filePaths.Add(current_folder + item.Text );
            }
            dataObj = new ShellDataObject();
            dataObj.SetData(DataFormats.FileDrop,
                 filePaths.ToArray());
            // Set to 1 for the duration of the drag; QueryContinueDrag sets it back to 0 when the
            // buttons are released.
            dataObj.SetData("InShellDragLoop", 1);
            fileListView.DoDragDrop(dataObj, DragDropEffects.Copy);
        }
        /// <summary>
        /// Clears the selection as a drag enters, so after DragOver the only selected item is a
        /// folder under the cursor and DragDrop can treat it as the target.
        /// </summary>
        private void fileListView_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
            
            foreach (ListViewItem li in fileListView.Items)
            {
                if (li.Selected)
                {
                    li.Selected = false;
                }
            }
            StringCollection list = Clipboard.GetFileDropList();
        }

        /// <summary>
        /// The folder DragOver last highlighted, so it can be unselected when the cursor moves to
        /// another item.
        /// </summary>
        ListViewItem last_selected_item;
        /// <summary>
        /// Copies dropped files into the highlighted folder, or into current_folder when nothing is
        /// highlighted.
        /// </summary>
        private void fileListView_DragDrop(object sender, DragEventArgs e)
        {
            if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
            {
                // Data that is not a string array, such as a drop that carries no file paths, ends
                // the handler without copying.
                Array data = e.Data.GetData("FileDrop") as Array;
                string[] paths = data as string[];
                if (paths == null)
                {
                    return;
                }
                string target_folder;
                if (fileListView.SelectedItems.Count > 0)
                {
                    target_folder = current_folder + fileListView.SelectedItems[0].Text;
                }
                else
                {
                    target_folder = current_folder;
                }
                // Paths starting with a backslash are device paths, like those ItemDrag puts in
                // the FileDrop data; if any dropped path is one, the whole drop is ignored, so
                // dragging items within this list copies nothing.
                foreach (String path in paths)
                {
                    if (path.StartsWith("\\"))
                    {
                        return;
                    }
                }
                copy_dlg.CopyItemsToDevice(paths, target_folder);
            }
        }

        /// <summary>
        /// Highlights the folder under the cursor during a drag; files and empty space are not
        /// highlighted, so dropping there targets current_folder.
        /// </summary>
        private void fileListView_DragOver(object sender, DragEventArgs e)
        {
            // DragEventArgs gives screen coordinates, but GetItemAt needs client coordinates.
            Point point = fileListView.PointToClient(new Point(e.X, e.Y));
            ListViewItem dragToItem = fileListView.GetItemAt(point.X, point.Y);
            fileListView.Focus();
            // Reset hilighting on other previous item
            if (last_selected_item != null && (last_selected_item != dragToItem))
            {
                last_selected_item.Selected = false;
            }
            if (dragToItem != null && (bool)dragToItem.Tag)//folder
            {
                dragToItem.Selected = true;
                dragToItem.Focused = true;
                last_selected_item = dragToItem;
            }
        }

        #region Graphical Progress for each file transfer

        // Delegate declaration.
        public delegate void ShowDialogDelegate();
        /// <summary>
        /// Signatures for the three UI steps that ce_copy_OnDataCopying sends through Invoke.
        /// </summary>
        public delegate void HideDialogDelegate();
        public delegate void UpdateProgressDelegate(string filename, string source_folder, string dest_folder, uint filesize, uint bytes_copied);

        public void ShowCopyDialog()
        {
            copy_dlg.Show(this);
        }

        public void UpdateProgress(string filename, string source_folder_path, string dest_folder_path, uint filesize, uint bytes_copied)
        {
            // The product is widened to 64 bits before dividing: 50,000,000 bytes times 100 would
            // pass the 32-bit limit of about 4.29 billion. For 50 of 200 bytes the bar shows 25.
            int percentDone = (int)((100UL * bytes_copied) / filesize);
            copy_dlg.progressBar1.Value = percentDone;
            copy_dlg.lblFileName.Text = filename;
            copy_dlg.lblFromTo.Text = "From '" + Path.GetFileName(source_folder_path) + "' to '" + Path.GetFileName(dest_folder_path) + "'";
        }

        /// <summary>
        /// Resets the dialog for the next copy and clears both one-shot flags. When the copy was an
        /// Open, the files went to the temp folder and the listing is not refreshed; any other copy
        /// refreshes it to show new or removed items.
        /// </summary>
        public void HideDialog()
        {
            copy_dlg.progressBar1.Value = 0;
            copy_dlg.lblFileName.Text = "";
            copy_dlg.lblFromTo.Text = "";
            copy_dlg.Hide();
            copy_dlg.ce_copy.DeleteAfterCopy = false;
            if (copy_dlg.ce_copy.OpenAfterCopy)
            {
                copy_dlg.ce_copy.OpenAfterCopy = false;
            }
            else
            { 
                // refresh browser
                fileListView.Items.Clear();
                GetFileListFromDevice(current_folder + "*.*");
            }
        }
        #endregion

        /// <summary>
        /// Asks first, with No as the default button, then removes each selected folder through
        /// DeleteDirectory and each file through CeDeleteFile, and relists the folder.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fileListView.SelectedItems.Count == 0)
            {
                return;
            }
            if (MessageBoxEx.Show(this, "Are you sure you want to delete selected item(s)?\nThis operation cannot be undone.", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                foreach (ListViewItem item in fileListView.SelectedItems)
                {
                    if ((bool)item.Tag)
                    {
                        CeCopy.DeleteDirectory(current_folder + item.Text);
                    }
                    else
                    {
                        CeCopy.CeDeleteFile(current_folder + item.Text);
                    }
                }
                // refresh browser
                fileListView.Items.Clear();
                GetFileListFromDevice(current_folder + "*.*");
            }
        }

        /// <summary>
        /// A KeyState of 0 means every mouse button and modifier key has been released, which ends
        /// the drag with a drop; any held button or key keeps it going.
        /// </summary>
        private void fileListView_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            if (e.KeyState == 0)
            {//drop
                dataObj.SetData("InShellDragLoop", 0);
                e.Action = DragAction.Drop;
                Cursor.Current = Cursors.WaitCursor;
            }
            else
            {//drag
                e.Action = DragAction.Continue;
            }
        }

        /// <summary>
        /// The drag only offers Copy, so the cross cursor appears only if a target reports a Move
        /// effect.
        /// </summary>
        private void fileListView_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            if (e.Effect == DragDropEffects.Move)
                Cursor.Current = Cursors.Cross;
        }

        /// <summary>
        /// Lists the folder picked in the combo, then makes it current; combo entries were stored
        /// from current_folder, so they already end in a backslash.
        /// </summary>
        private void pathCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // refresh browser

            fileListView.Items.Clear();
            GetFileListFromDevice(pathCombo.Text + "*.*");
            current_folder = pathCombo.Text;
        }

        private void btnStoreCard_Click(object sender, EventArgs e)
        {
            // Jumps to a fixed path on the device; if the card is absent the listing simply finds
            // nothing.
            current_folder = current_folder = "\\Storage Card\\";
            // refresh browser
            fileListView.Items.Clear();
            GetFileListFromDevice(current_folder + "*.*");
            pathCombo.Text = current_folder;
        }
        /// <summary>
        /// Puts each selected item's label into edit mode; the actual rename happens in
        /// afterLabelEdit once the user commits a name.
        /// </summary>
        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fileListView.SelectedItems.Count == 0)
            {
                return;
            }
            foreach (ListViewItem item in fileListView.SelectedItems)
            {
                item.BeginEdit();
            }
        }
        private void beforeLabelEdit(object sender, LabelEditEventArgs e)
        {
        }
        /// <summary>
        /// Renames on the device by moving the old path to the new one. During this event the
        /// item's Text still holds the old name, and a null Label means the edit was cancelled, so
        /// nothing is moved.
        /// </summary>
        private void afterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (e.Label == null)
            {
                return;
            }
            string new_name = current_folder + e.Label;
            string old_name = current_folder + fileListView.Items[e.Item].Text;
            if (!CeCopy.CeMoveFile(old_name, new_name))
            {
                MessageBoxEx.Show("Unable to rename file/folder.", "Rename", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                // Cancelling puts the old label back, so the list keeps matching the device after
                // a failed rename.
                e.CancelEdit = true;
            }
        }
        /// <summary>
        /// Opens files by copying them to the user's temp folder with OpenAfterCopy set. If any
        /// selected item is a folder, the first one met is entered instead and no file is opened.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fileListView.SelectedItems.Count == 0)
            {
                return;
            }
            string temp_folder = System.IO.Path.GetTempPath();
            List<string> device_file_paths = new List<string>();

            foreach (ListViewItem item in fileListView.SelectedItems)
            {
                if ((bool)item.Tag)//folder
                {
                    changeCurrentDirectory(item.Text);
                    return;
                }
                device_file_paths.Add(current_folder + item.Text);
            }

            copy_dlg.ce_copy.OpenAfterCopy = true;
            copy_dlg.ce_copy.DeleteAfterCopy = false;
            copy_dlg.ce_copy.CopyFromDevice(device_file_paths.ToArray(), temp_folder,false);
        }
        /// <summary>
        /// Enables the item commands only when something is selected and Paste only when the
        /// clipboard holds a file list. A single selected file shows "Open a Copy", because opening
        /// works on a temp copy, not on the device file.
        /// </summary>
        private void contextMenuWillOpen(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (fileListView.SelectedItems.Count == 0)
            {
                openToolStripMenuItem.Enabled = false;
                renameToolStripMenuItem.Enabled = false;
                deleteToolStripMenuItem.Enabled = false;
                copyToolStripMenuItem.Enabled = false;
                cutToolStripMenuItem.Enabled = false;
            }else{
                openToolStripMenuItem.Enabled = true;
                renameToolStripMenuItem.Enabled = true;
                deleteToolStripMenuItem.Enabled = true;                
                copyToolStripMenuItem.Enabled = true;
                cutToolStripMenuItem.Enabled = true;
                if (fileListView.SelectedItems.Count == 1)
                {
                    if ((bool)fileListView.SelectedItems[0].Tag)//folder
                    {
                        openToolStripMenuItem.Text = "Open";
                    }
                    else
                    {
                        openToolStripMenuItem.Text = "Open a Copy";
                    }
                }
                else
                {
                    openToolStripMenuItem.Text = "Open";
                }
            }
            if (Clipboard.ContainsFileDropList())
            {
                pasteToolStripMenuItem.Enabled = true;
            }
            else
            {
                pasteToolStripMenuItem.Enabled = false;
            }
        }
        /// <summary>
        /// Copies every path in the clipboard's file list into current_folder on the device.
        /// </summary>
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Clipboard.ContainsFileDropList())
            {
                return;
            }
            StringCollection list = Clipboard.GetFileDropList();
            List<string> file_paths = new List<string>();

            foreach (string path in list)
            {
                file_paths.Add(path);
            }
            copy_dlg.ce_copy.CopyToDevice(file_paths.ToArray(), current_folder);
        }
        /// <summary>
        /// Copies the selected device items into the temp folder and places the matching temp
        /// paths, such as temp folder + "a.txt", on the clipboard so they can be pasted on the
        /// desktop side.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fileListView.SelectedItems.Count == 0)
            {
                return;
            }
            StringCollection paths = new StringCollection();
            string temp_folder = System.IO.Path.GetTempPath();
            List<string> device_file_paths = new List<string>();

            foreach (ListViewItem item in fileListView.SelectedItems)
            {
                device_file_paths.Add(current_folder + item.Text);
                paths.Add(temp_folder + item.Text);
            }

            copy_dlg.ce_copy.OpenAfterCopy = false;
            copy_dlg.ce_copy.DeleteAfterCopy = false;
            copy_dlg.ce_copy.CopyFromDevice(device_file_paths.ToArray(), temp_folder,false);
            
            Clipboard.SetFileDropList(paths);
        }

        /// <summary>
        /// Same as Copy, but DeleteAfterCopy is set so the copy object can remove the device
        /// originals; HideDialog clears the flag when the copy ends.
        /// </summary>
        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (fileListView.SelectedItems.Count == 0)
            {
                return;
            }
            StringCollection paths = new StringCollection();
            string temp_folder = System.IO.Path.GetTempPath();
            List<string> device_file_paths = new List<string>();

            foreach (ListViewItem item in fileListView.SelectedItems)
            {
                device_file_paths.Add(current_folder + item.Text);
                paths.Add(temp_folder + item.Text);
            }

            copy_dlg.ce_copy.OpenAfterCopy = false;
            copy_dlg.ce_copy.DeleteAfterCopy = true; 
            copy_dlg.ce_copy.CopyFromDevice(device_file_paths.ToArray(), temp_folder,false);
            Clipboard.SetFileDropList(paths);
        }

        /// <summary>
        /// Keyboard shortcuts reuse the menu and navigation handlers: F5 relists, F2 renames,
        /// Delete deletes, Backspace goes up, Enter opens, and Ctrl with V, C, X, N or A pastes,
        /// copies, cuts, makes a folder or selects all.
        /// </summary>
        private void fileListView_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F5:
                    fileListView.Items.Clear();
                    GetFileListFromDevice(current_folder + "*.*");
                    pathCombo.Text = current_folder;
                    break;
                case Keys.F2:
                    renameToolStripMenuItem_Click(sender,null);
                    break;
                case Keys.Delete:
                    deleteToolStripMenuItem_Click(sender,null);
                    break;
                case Keys.Back:
                    changeCurrentDirectory("..");
                    break;
                case Keys.Return:
                    doubleClickAction();
                    break;
                case Keys.V:
                    if(e.Control)
                    {
                        pasteToolStripMenuItem_Click(sender,null);
                    }
                    break;
                case Keys.C:
                    if (e.Control)
                    {
                        copyToolStripMenuItem_Click(sender, null);
                    }
                    break;
                case Keys.X:
                    if (e.Control)
                    {
                        cutToolStripMenuItem_Click(sender, null);
                    }
                    break;
                case Keys.N:
                    if (e.Control)
                    {
                        newFolderToolStripMenuItem_Click(sender, null);
                    }
                    break;
                case Keys.A:
                    if(e.Control){
                        // Select all skips the ".." entry, so copy, cut and delete never act on
                        // the parent folder.
                        for(int i=0; i<fileListView.Items.Count;i++)
                        {
                            if (fileListView.Items[i].Text != "..")
                            {
                                fileListView.Items[i].Selected = true;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Finds a free name of the form "Untitled Folder (n)", creates that folder on the device,
        /// adds it to the list and starts a label edit so the user can rename it at once.
        /// </summary>
        private unsafe void newFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string foldername = "Untitled Folder";
            CeCopy.CE_FIND_DATA foundData;
            int i_num=0;
            IntPtr handle = CeCopy.CeFindFirstFile(current_folder+foldername,out foundData);
            CeCopy.FindClose(handle);
            // Probes n = 1, 2, 3 and so on until CeFindFirstFile returns -1, the invalid handle
            // value, meaning the name is free; with "(1)" and "(2)" already present, n ends at 3.
            // Each handle that was found is closed before the next probe.
            while (true)
            {
                i_num++;
                handle = CeCopy.CeFindFirstFile(current_folder + foldername + " (" + i_num + ")", out foundData);
                if ((int)handle == -1)
                {
                    break;
                }
                CeCopy.FindClose(handle);
            }
            foldername = "Untitled Folder (" + i_num + ")";
            int index = GetImageIndex(foldername, IconSize.Small, true);
            // A nonzero result means the device created the folder; only then is the item added,
            // with Tag true to mark it as a folder.
            if (CeCopy.CeCreateDirectory(current_folder + foldername, (IntPtr)0) != 0)
            {
                ListViewItem newdir = fileListView.Items.Add(new ListViewItem(new string[] { foldername,"","" },index));
                newdir.Tag = true;
                newdir.BeginEdit();
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            ExtendedPrimitives.PaintGradientBack(panel1.Width, panel1.Height, e);
        }

        /// <summary>
        /// Keeps every column at least 50 pixels wide, so a column cannot be dragged down to
        /// nothing.
        /// </summary>
        private void fileListView_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            if (fileListView.Columns[e.ColumnIndex].Width < 50)
            {
                fileListView.Columns[e.ColumnIndex].Width = 50;
            }
        }
    }
}
