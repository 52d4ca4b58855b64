/*
 * Runs the main window of a desktop companion for a phone. It builds a borderless form whose side
 * button bar swaps one view at a time into a central panel, copies and starts a client on the
 * phone through rapi.dll, and accepts that client's TCP connections on a background listener
 * thread. User actions become framed packets (4-byte command, 4-byte length, payload) inserted at
 * the front of command_queue, and raw input goes into input_queue. Each accepted socket gets a
 * ClientHandler holding this form, and phone data comes back through the public Update*, Show* and
 * Hide* methods. The usual order is constructor (starts the listener), btn_Connect_Click (launches
 * the client with the bound port), OnConnectOk (shows the real views), then UpdateDisconnection or
 * a disconnect handler to reset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;
using System.Net;
using System.Text;
using System.Runtime.InteropServices;
using System.Drawing.Text;
using CustomUIControls;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Globalization;
using System.Management;
using System.Collections;
using System.Net.NetworkInformation;
using System.Drawing.Drawing2D;

namespace TalvoVik
{
	/// <summary>
	/// Frameless main form; the static Instance and ConnectedState fields let other classes reach
	/// it and read the link state without holding a reference.
	/// </summary>
	public class MainWin : Form
	{
		/// <summary>
		/// Designer container that owns the timers, tooltip, tray icon and tray menu; Dispose
		/// releases it.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// Top status strip holding operator name, battery, Bluetooth, signal icons, unread
		/// counters, status text and the Options link.
		/// </summary>
		private DoubleBufferPanel panel1;

		/// <summary>
		/// Contacts view, shown for side-bar index 3 once ContactsLoaded is set.
		/// </summary>
		public PhoneWindow phoneWindow1;

		/// <summary>
		/// Dial view, side-bar index 1; its tab control also receives the per-line call tabs built
		/// in ShowTalkingDlg.
		/// </summary>
		public PhoneDialWindow phoneDialWindow1;

		private InstallCabWindow installcabWindow1;

		private SystemInfoWindow systeminfoWindow1;

		public SMSView smsviewWindow1;

		private MDeskWindow mdeskwindow1;

		private Dayview dayviewWindow1;

		private MlinkWin mlinkWindow1;

		private CeBrowser cebrowserWindow1;

		private PicturesView picturesviewWindow1;

		/// <summary>
		/// Placeholder view that ShowControl puts in panel3 whenever the requested view has no data
		/// or no link yet; SetMode tells it which index was asked for.
		/// </summary>
		private PhoneDialWindowSubs phoneDialWindowSubs;

		/// <summary>
		/// Static so dashboard panels and other code can reach it; created in the constructor
		/// before LoadPanelsPrefs runs.
		/// </summary>
		public static Dashboard dashboardWindow;

		/// <summary>
		/// Left column holding outlookBar1 and the two scroll arrows; its height sets how many bar
		/// buttons fit.
		/// </summary>
		private Panel panel2;

		/// <summary>
		/// Side bar with ten buttons whose order is the index used by outlookBar1_Click,
		/// PressButton and the link labels (1 Phone, 2 SMS, 7 Screen).
		/// </summary>
		public OutlookStyleControls.OutlookBar outlookBar1;

		/// <summary>
		/// Content host; ShowControl keeps exactly one child in it, and every view is sized to its
		/// size minus 2 so its 1-pixel border stays visible.
		/// </summary>
		private DoubleBufferPanel panel3;

		private ToolTip btnTooltip;

		private arrow_button btn_down;

		/// <summary>
		/// Tray icon with TrayMenu; double-click restores the window.
		/// </summary>
		private NotifyIcon trayIcon;

		public Label lbl_Operater;

		/// <summary>
		/// pbCov0 to pbCov6 are stacked at the same spot; UpdateTitleBar and SwitchScreens keep
		/// exactly one of them visible as the signal level.
		/// </summary>
		private PictureBox pbCov0;

		private PictureBox pbCov6;

		private PictureBox pbCov5;

		private PictureBox pbCov4;

		private PictureBox pbCov3;

		private PictureBox pbCov2;

		private PictureBox pbCov1;

		private Label lblBat;

		private LinkLabel label3;

		private LinkLabel label2;

		private Label lblSMS;

		private Label lblEmail;

		private Label lblMissed;

		private LinkLabel label4;

		private PictureBox pbBTOFF;

		private PictureBox pbBTON;

		private Button btn_Connect;

		private arrow_button close_btn;

		private arrow_button minimize_btn;

		/// <summary>
		/// Tray and Options menu; several handlers find its items by their Text ("Activate",
		/// "&amp;Show", "&amp;Hide") or Name, so changing those strings breaks the lookups.
		/// </summary>
		private ContextMenuStrip TrayMenu;

		private ToolStripMenuItem disconnectToolStripMenuItem;

		private ToolStripMenuItem showToolStripMenuItem;

		private ToolStripSeparator toolStripMenuItem1;

		private ToolStripMenuItem exitToolStripMenuItem;

		/// <summary>
		/// Connection timeout, 60 seconds, started by btn_Connect_Click and turned off by
		/// SwitchScreens or its own tick.
		/// </summary>
		private System.Windows.Forms.Timer connectTimer;

		private PictureBox picBat;

		private ToolStripMenuItem aboutToolStripMenuItem;

		private ToolStripMenuItem registerToolStripMenuItem;

		private ToolStripMenuItem checkForUpdateToolStripMenuItem;

		private ToolStripMenuItem preferencesToolStripMenuItem;

		private LinkLabel linkLabel1;

		private arrow_button btn_up;

		/// <summary>
		/// One-second tick that asks for a new screen image and shows the latest one in the small
		/// preview.
		/// </summary>
		private System.Windows.Forms.Timer previewTimer;

		/// <summary>
		/// Bottom-left preview container; UpdatePreviewHeight resizes it and keeps it flush with
		/// panel3's bottom edge.
		/// </summary>
		private Panel panel4;

		private PictureBox pictureBox1;

		private Panel panel5;

		private Label label1;

		private PictureBox pbDownArrow;

		private PictureBox pbUpArrow;

		private arrow_button restore_button;

		private arrow_button maximize_button;

		/// <summary>
		/// Large hover preview shown by bigPreviewTimer over the bottom-left corner.
		/// </summary>
		private PictureBox pbBigPeek;

		/// <summary>
		/// Hover delay of 600 ms before the large preview appears.
		/// </summary>
		private System.Windows.Forms.Timer bigPreviewTimer;

		/// <summary>
		/// Shown only while the Dashboard view is really displayed; opens the dashboard's add-panel
		/// menu.
		/// </summary>
		public Button addDashPanelButton;


		public Label statusBar;

		public PictureBox statusSpinner;

		public Button startButton;

		private ToolStripMenuItem generateAndSendDebugLogToolStripMenuItem;

		/// <summary>
		/// Enabled from construction, ticks every 60 seconds, but only queues packets while
		/// ConnectedState is true.
		/// </summary>
		private System.Windows.Forms.Timer pingDeviceTimer;

        /// <summary>
        /// Lists of live views of each kind; the Update* methods loop over them so every copy (main
        /// view and any dashboard copies) gets the same data.
        /// </summary>
        public static System.Collections.ArrayList systemInfo;

        public static System.Collections.ArrayList picturesView;

        public static System.Collections.ArrayList smsView;

		public MyContactPhoneList[] contactPhoneList;

		public int win_width;

		public int win_height;

		public Point win_location;

		private TcpClient tcplink;

		/// <summary>
		/// Handlers for accepted sockets; created on the listener thread and guarded by its
		/// SyncRoot against the reclaim thread.
		/// </summary>
		private System.Collections.ArrayList ClientSockets;

		/// <summary>
		/// Bound to all interfaces; its port is chosen in StartTcpListening.
		/// </summary>
		private TcpListener listener;

		/// <summary>
		/// Port actually bound, starting at 1234 and raised on failure; passed to the phone client
		/// on its command line.
		/// </summary>
		private int UsedPortNum;

		private Thread TcpListeningThread;

		private Thread ThreadReclaim;

		/// <summary>
		/// Loop flag for Reclaim; FormClosing clears it and then joins the thread.
		/// </summary>
		private bool ContinueReclaim = true;

		/// <summary>
		/// Latest screen image; read by the preview timers and disposed on disconnection.
		/// </summary>
		public Bitmap currentPic;

		/// <summary>
		/// Width of the phone screen image; OnConnectOk widens the window when it exceeds panel3.
		/// </summary>
		public int m_pic_width;

		public int m_pic_height;

		/// <summary>
		/// Link state shared by the whole program; ShowControl and most tab cases read it to decide
		/// between real views and the placeholder.
		/// </summary>
		public static bool ConnectedState = false;

		/// <summary>
		/// When true, UpdateStatusBar ignores all updates; set through LockStatusBar.
		/// </summary>
		public static bool StatusLock = false;

		public static int StatusTimeout = 0;

		/// <summary>
		/// Marks that thumbnails were requested in this connection so they are asked for only once;
		/// reset by UpdateDisconnection.
		/// </summary>
		public static bool pic_tab_cliked = false;

		/// <summary>
		/// Set by UpdateSMSView; until then the SMS tab shows the placeholder.
		/// </summary>
		public static bool SMSLoaded = false;

		public bool smsSending;

		/// <summary>
		/// Count of SMS sends still waiting for a result; ProcessSms raises it and UpdateSmsResult
		/// lowers it.
		/// </summary>
		public int numSmsSending;

		public bool mlink_sms_started;

		public bool mlink_dayview_started;

		/// <summary>
		/// True while the Dashboard or Screen view is the active tab.
		/// </summary>
		public bool desktop_tab_active;

		/// <summary>
		/// Set first in the constructor so code running during construction can already use it.
		/// </summary>
		public static MainWin Instance;

		/// <summary>
		/// Outgoing packets; new ones go to index 0, so the newest is at the front of the list.
		/// </summary>
		public List<byte[]> command_queue = new List<byte[]>();

		/// <summary>
		/// Outgoing input records of 12 bytes each, kept first in, first out.
		/// </summary>
		public Queue<byte[]> input_queue = new Queue<byte[]>();

		public string m_model_name = "";

		public string m_os_name = "";

		public string m_phone = "";

		public string m_owner = "";

		/// <summary>
		/// Path on the phone that the client executable is copied to and started from.
		/// </summary>
		public static string mDesktopClientInstallPath = @"\Windows\mDesktop client.exe";

		/// <summary>
		/// Request to connect as soon as the window next loads, paints, activates or gets focus;
		/// the first of those handlers clears it and connects.
		/// </summary>
		public bool auto_connect;

		/// <summary>
		/// ContactsLoaded, AppointmentsLoaded, TasksLoaded and SysInfoLoaded are cleared on
		/// disconnect and set by the matching Update* method; ShowControl uses them to choose the
		/// real view.
		/// </summary>
		public bool ContactsLoaded;

		public bool AppointmentsLoaded;

		public bool TasksLoaded;

		public bool SysInfoLoaded;

		/// <summary>
		/// Grey used for the side bar background and the border lines drawn in panel3 and the side
		/// bar.
		/// </summary>
		private Color main_border_color = Color.FromArgb(128, 128, 128);

		/// <summary>
		/// Call dialogs are created once and reused for every call; FormClosing disposes them.
		/// </summary>
		public IncomingCallDialog dlg_incoming_call = new IncomingCallDialog();

		public OutgoingCallDlg dlg_outgoing_call = new OutgoingCallDlg();

		/// <summary>
		/// Two talking dialogs, one per line; only their panel1 is placed in the dial view's tab
		/// pages.
		/// </summary>
		public TalkingDialog dlg_talking = new TalkingDialog();

		public TalkingDialog dlg_talking_second = new TalkingDialog();

		private ApplicationState mDesktop_state = new ApplicationState();

		public TaskbarNotifier taskbarNotifier;

		/// <summary>
		/// Copies files to the phone; its OnDataCopying event drives exe_copied.
		/// </summary>
		private CeCopy ce_copy = new CeCopy();

		/// <summary>
		/// Window style bits added in CreateParams.
		/// </summary>
		private int WS_CLIPCHILDREN = 33554432;

		private int WS_MINIMIZEBOX = 131072;

		private int WS_MAXIMIZEBOX = 65536;

		/// <summary>
		/// Class style bits in CreateParams; the class style is replaced by these, not merged with
		/// the base one.
		/// </summary>
		private int CS_DBLCLKS = 8;

		private const int CS_DROPSHADOW = 131072;

		/// <summary>
		/// Base for private window messages; WndProc reacts to WM_APP + 1.
		/// </summary>
		private const int WM_APP = 32768;

		public const uint CID = 1734430793u;

		private const int WM_NCPAINT = 133;

		private const int WM_DEVICECHANGE = 537;

		private const int DBT_DEVICEARRIVAL = 32768;

		private const int DBT_DEVNODES_CHANGED = 7;

		/// <summary>
		/// Counts finished copies; btn_Connect_Click waits for it to reach 1.
		/// </summary>
		private int exe_copied;

		/// <summary>
		/// Both port constants hold the first port tried; only DEFAULT_PORT_NUM is read.
		/// </summary>
		private const int portNum = 1234;

		private const int DEFAULT_PORT_NUM = 1234;

		/// <summary>
		/// Shell appbar message numbers; their values come from declaration order starting at zero,
		/// so members must not be reordered.
		/// </summary>
		private enum ABMsg
		{
			ABM_NEW,
			ABM_REMOVE,
			ABM_QUERYPOS,
			ABM_SETPOS,
			ABM_GETSTATE,
			ABM_GETTASKBARPOS,
			ABM_ACTIVATE,
			ABM_GETAUTOHIDEBAR,
			ABM_SETAUTOHIDEBAR,
			ABM_WINDOWPOSCHANGED,
			ABM_SETSTATE
		}

		/// <summary>
		/// Edge codes returned in APPBARDATA.uEdge; order sets the values.
		/// </summary>
		private enum ABEdge
		{
			ABE_LEFT,
			ABE_TOP,
			ABE_RIGHT,
			ABE_BOTTOM
		}

		/// <summary>
		/// State values compared with SHAppBarMessage's result in GetTaskBarInfo; order sets the
		/// values.
		/// </summary>
		private enum ABState
		{
			ABS_MANUAL,
			ABS_AUTOHIDE,
			ABS_ALWAYSONTOP,
			ABS_AUTOHIDEANDONTOP
		}

		/// <summary>
		/// This form's own edge names; their order differs from ABEdge, so the two must not be cast
		/// into each other.
		/// </summary>
		private enum TaskBarEdge
		{
			Bottom,
			Top,
			Left,
			Right
		}

		/// <summary>
		/// Layout passed by reference to SHAppBarMessage; field order matters for marshalling.
		/// </summary>
		private struct APPBARDATA
		{
			public int cbSize;

			public IntPtr hWnd;

			public int uCallbackMessage;

			public int uEdge;

			public RECT rc;

			public IntPtr lParam;
		}

		/// <summary>
		/// Screen rectangle in left, top, right, bottom order as the shell fills it.
		/// </summary>
		private struct RECT
		{
			public int left;

			public int top;

			public int right;

			public int bottom;
		}

		[System.Runtime.InteropServices.DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
		private static extern System.IntPtr CreateRoundRectRgn
		(
			int nLeftRect,
			int nTopRect,
			int nRightRect,
			int nBottomRect,
			int nWidthEllipse,
			int nHeightEllipse
		);

		/// <summary>
		/// Used by addDashPanelButton_Click to open the dashboard menu at the pointer.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern bool GetCursorPos(out System.Drawing.Point lpPoint);

		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern int SetCursorPos(int x, int y);

		[System.Runtime.InteropServices.DllImport("user32")]
		public static extern int ReleaseCapture(int hwnd);

		/// <summary>
		/// Gives child windows readable window titles.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern bool SetWindowText(IntPtr hWnd, String lpString);

		/// <summary>
		/// Used to show the SMS arrival form through a raw show command instead of Form.Show.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern bool ShowWindow(IntPtr hWnd, Int32 nCmdShow);

		[DllImport("user32.dll")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		/// <summary>
		/// Called once in the constructor; a failure is logged and startup goes on.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern bool ChangeWindowMessageFilter(Int16 msg, Int32 dbFlag);

		/// <summary>
		/// Starts a process on the connected phone; a return of 0 is treated as failure in
		/// btn_Connect_Click.
		/// </summary>
		[DllImport("rapi.dll", SetLastError = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		public static extern int CeCreateProcess(string pszImageName,
												 string pszCmdLine,
												 IntPtr psaProcess,
												 IntPtr psaThread,
												 int fInheritHandles,
												 int fdwCreate,
												 IntPtr pvEnvironment,
												 IntPtr pszCurDir,
												 ref STARTUPINFO psiStartInfo,
												 ref PROCESS_INFORMATION pi);

		[DllImport("SHELL32", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
		private static extern uint SHAppBarMessage(int dwMessage, ref APPBARDATA pData);

		/// <summary>
		/// Starts the remote API link; the outcome is read from pRapiInit.hrRapiInit, where nonzero
		/// is failure.
		/// </summary>
		[DllImport("rapi.dll", EntryPoint = "CeRapiInitEx")]
		public static extern void CeRapiInitEx(ref RAPIINIT pRapiInit);

		/// <summary>
		/// Ends the remote API link; called on every failed connect and when switching to the
		/// disconnected screen.
		/// </summary>
		[DllImport("rapi.dll", EntryPoint = "CeRapiUninit")]
		public static extern int CeRapiUninit();

		/// <summary>
		/// Disposes the designer container only when disposing managed state.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer setup: creates every control, places the side-bar buttons in their index order,
		/// and wires all event handlers referenced in this class.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWin));
			OutlookStyleControls.OutlookBarButton outlookBarButton1 = new OutlookStyleControls.OutlookBarButton();
			OutlookStyleControls.OutlookBarButton outlookBarButton2 = new OutlookStyleControls.OutlookBarButton();
			OutlookStyleControls.OutlookBarButton outlookBarButton3 = new OutlookStyleControls.OutlookBarButton();
			OutlookStyleControls.OutlookBarButton outlookBarButton4 = new OutlookStyleControls.OutlookBarButton();
			OutlookStyleControls.OutlookBarButton outlookBarButton5 = new OutlookStyleControls.OutlookBarButton();
			OutlookStyleControls.OutlookBarButton outlookBarButton6 = new OutlookStyleControls.OutlookBarButton();
			OutlookStyleControls.OutlookBarButton outlookBarButton7 = new OutlookStyleControls.OutlookBarButton();
			OutlookStyleControls.OutlookBarButton outlookBarButton8 = new OutlookStyleControls.OutlookBarButton();
			OutlookStyleControls.OutlookBarButton outlookBarButton9 = new OutlookStyleControls.OutlookBarButton();
			OutlookStyleControls.OutlookBarButton outlookBarButton10 = new OutlookStyleControls.OutlookBarButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnTooltip = new System.Windows.Forms.ToolTip(this.components);
			this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.TrayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.registerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkForUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.generateAndSendDebugLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.btn_Connect = new System.Windows.Forms.Button();
			this.connectTimer = new System.Windows.Forms.Timer(this.components);
			this.previewTimer = new System.Windows.Forms.Timer(this.components);
			this.panel4 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel5 = new System.Windows.Forms.Panel();
			this.pbUpArrow = new System.Windows.Forms.PictureBox();
			this.pbDownArrow = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.pbBigPeek = new System.Windows.Forms.PictureBox();
			this.bigPreviewTimer = new System.Windows.Forms.Timer(this.components);
			this.pingDeviceTimer = new System.Windows.Forms.Timer(this.components);
			this.maximize_button = new arrow_button();
			this.panel3 = new DoubleBufferPanel();
			this.restore_button = new arrow_button();
			this.close_btn = new arrow_button();
			this.panel1 = new DoubleBufferPanel();
			this.startButton = new System.Windows.Forms.Button();
			this.statusSpinner = new System.Windows.Forms.PictureBox();
			this.statusBar = new System.Windows.Forms.Label();
			this.addDashPanelButton = new System.Windows.Forms.Button();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.picBat = new System.Windows.Forms.PictureBox();
			this.pbBTON = new System.Windows.Forms.PictureBox();
			this.pbBTOFF = new System.Windows.Forms.PictureBox();
			this.lblMissed = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.LinkLabel();
			this.lblEmail = new System.Windows.Forms.Label();
			this.lblSMS = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.LinkLabel();
			this.label2 = new System.Windows.Forms.LinkLabel();
			this.lblBat = new System.Windows.Forms.Label();
			this.pbCov6 = new System.Windows.Forms.PictureBox();
			this.pbCov5 = new System.Windows.Forms.PictureBox();
			this.pbCov4 = new System.Windows.Forms.PictureBox();
			this.pbCov3 = new System.Windows.Forms.PictureBox();
			this.pbCov2 = new System.Windows.Forms.PictureBox();
			this.pbCov1 = new System.Windows.Forms.PictureBox();
			this.pbCov0 = new System.Windows.Forms.PictureBox();
			this.lbl_Operater = new System.Windows.Forms.Label();
			this.outlookBar1 = new OutlookStyleControls.OutlookBar();
			this.btn_down = new arrow_button();
			this.btn_up = new arrow_button();
			this.minimize_btn = new arrow_button();
			this.panel2.SuspendLayout();
			this.TrayMenu.SuspendLayout();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbUpArrow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbDownArrow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbBigPeek)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusSpinner)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picBat)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbBTON)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbBTOFF)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCov6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCov5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCov4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCov3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCov2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCov1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCov0)).BeginInit();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.panel2.BackColor = System.Drawing.Color.Transparent;
			this.panel2.Controls.Add(this.outlookBar1);
			this.panel2.Controls.Add(this.btn_down);
			this.panel2.Controls.Add(this.btn_up);
			this.panel2.Location = new System.Drawing.Point(1, 62);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(106, 432);
			this.panel2.TabIndex = 11;
			// 
			// btnTooltip
			// 
			this.btnTooltip.ShowAlways = true;
			// 
			// trayIcon
			// 
			this.trayIcon.ContextMenuStrip = this.TrayMenu;
			this.trayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("trayIcon.Icon")));
			this.trayIcon.Text = "mDesktop";
			this.trayIcon.Visible = true;
			this.trayIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.trayIcon_MouseDoubleClick);
			// 
			// TrayMenu
			// 
			this.TrayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.disconnectToolStripMenuItem,
				this.preferencesToolStripMenuItem,
				this.showToolStripMenuItem,
				this.toolStripMenuItem1,
				this.aboutToolStripMenuItem,
				this.registerToolStripMenuItem,
				this.checkForUpdateToolStripMenuItem,
				this.exitToolStripMenuItem,
				this.generateAndSendDebugLogToolStripMenuItem});
			this.TrayMenu.Name = "Tray";
			this.TrayMenu.ShowImageMargin = false;
			this.TrayMenu.Size = new System.Drawing.Size(203, 186);
			this.TrayMenu.Opening += new System.ComponentModel.CancelEventHandler(this.TrayMenu_Opening);
			// 
			// disconnectToolStripMenuItem
			// 
			this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
			this.disconnectToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
			this.disconnectToolStripMenuItem.Text = "&Connect";
			this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectToolStripMenuItem_Click);
			// 
			// preferencesToolStripMenuItem
			// 
			this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
			this.preferencesToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
			this.preferencesToolStripMenuItem.Text = "&Preferences";
			this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
			// 
			// showToolStripMenuItem
			// 
			this.showToolStripMenuItem.Name = "showToolStripMenuItem";
			this.showToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
			this.showToolStripMenuItem.Text = "&Hide";
			this.showToolStripMenuItem.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(199, 6);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
			this.aboutToolStripMenuItem.Text = "&About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// registerToolStripMenuItem
			// 
			this.registerToolStripMenuItem.Name = "registerToolStripMenuItem";
			this.registerToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
			this.registerToolStripMenuItem.Text = "Activate";
			this.registerToolStripMenuItem.Click += new System.EventHandler(this.registerToolStripMenuItem_Click);
			// 
			// checkForUpdateToolStripMenuItem
			// 
			this.checkForUpdateToolStripMenuItem.Name = "checkForUpdateToolStripMenuItem";
			this.checkForUpdateToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
			this.checkForUpdateToolStripMenuItem.Text = "Check for updates";
			this.checkForUpdateToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdateToolStripMenuItem_Click);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
			this.exitToolStripMenuItem.Text = "E&xit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// generateAndSendDebugLogToolStripMenuItem
			// 
			this.generateAndSendDebugLogToolStripMenuItem.Name = "generateAndSendDebugLogToolStripMenuItem";
			this.generateAndSendDebugLogToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
			this.generateAndSendDebugLogToolStripMenuItem.Text = "Generate and send debug log";
			this.generateAndSendDebugLogToolStripMenuItem.Click += new System.EventHandler(this.generateAndSendDebugLogToolStripMenuItem_Click);
			// 
			// btn_Connect
			// 
			this.btn_Connect.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.btn_Connect.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btn_Connect.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btn_Connect.Location = new System.Drawing.Point(238, 159);
			this.btn_Connect.Name = "btn_Connect";
			this.btn_Connect.Size = new System.Drawing.Size(97, 26);
			this.btn_Connect.TabIndex = 16;
			this.btn_Connect.Text = "Connect";
			this.btn_Connect.UseVisualStyleBackColor = true;
			this.btn_Connect.Click += new System.EventHandler(this.btn_Connect_Click);
			// 
			// connectTimer
			// 
			this.connectTimer.Interval = 60000;
			this.connectTimer.Tick += new System.EventHandler(this.connectTimer_Tick);
			// 
			// previewTimer
			// 
			this.previewTimer.Interval = 1000;
			this.previewTimer.Tick += new System.EventHandler(this.previewTimer_Tick);
			// 
			// panel4
			// 
			this.panel4.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel4.Controls.Add(this.pictureBox1);
			this.panel4.Controls.Add(this.panel5);
			this.panel4.Location = new System.Drawing.Point(0, 524);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(106, 81);
			this.panel4.TabIndex = 23;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Location = new System.Drawing.Point(0, 20);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(104, 59);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 24;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Visible = false;
			this.pictureBox1.MouseLeave += new System.EventHandler(this.pictureBox1_MouseLeave);
			this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
			this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click_1);
			this.pictureBox1.MouseEnter += new System.EventHandler(this.pictureBox1_MouseEnter);
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.Transparent;
			this.panel5.Controls.Add(this.pbUpArrow);
			this.panel5.Controls.Add(this.pbDownArrow);
			this.panel5.Controls.Add(this.label1);
			this.panel5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(104, 20);
			this.panel5.TabIndex = 23;
			this.panel5.Paint += new System.Windows.Forms.PaintEventHandler(this.panel5_Paint);
			this.panel5.Click += new System.EventHandler(this.panel5_Click);
			// 
			// pbUpArrow
			// 
			this.pbUpArrow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pbUpArrow.Image = TalvoVik.Properties.Resources.aupt;
			this.pbUpArrow.Location = new System.Drawing.Point(91, 5);
			this.pbUpArrow.Name = "pbUpArrow";
			this.pbUpArrow.Size = new System.Drawing.Size(7, 6);
			this.pbUpArrow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbUpArrow.TabIndex = 2;
			this.pbUpArrow.TabStop = false;
			this.pbUpArrow.Click += new System.EventHandler(this.panel5_Click);
			// 
			// pbDownArrow
			// 
			this.pbDownArrow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pbDownArrow.Image = TalvoVik.Properties.Resources.adownt;
			this.pbDownArrow.Location = new System.Drawing.Point(91, 7);
			this.pbDownArrow.Name = "pbDownArrow";
			this.pbDownArrow.Size = new System.Drawing.Size(7, 6);
			this.pbDownArrow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbDownArrow.TabIndex = 1;
			this.pbDownArrow.TabStop = false;
			this.pbDownArrow.Click += new System.EventHandler(this.panel5_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(6, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(76, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Phone Peek";
			this.label1.Click += new System.EventHandler(this.panel5_Click);
			// 
			// pbBigPeek
			// 
			this.pbBigPeek.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.pbBigPeek.BackColor = System.Drawing.Color.Gainsboro;
			this.pbBigPeek.BackgroundImage = TalvoVik.Properties.Resources.pockepctrans;
			this.pbBigPeek.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pbBigPeek.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pbBigPeek.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbBigPeek.InitialImage = TalvoVik.Properties.Resources.i_animated_loading_32_2;
			this.pbBigPeek.Location = new System.Drawing.Point(0, 373);
			this.pbBigPeek.Name = "pbBigPeek";
			this.pbBigPeek.Size = new System.Drawing.Size(240, 240);
			this.pbBigPeek.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbBigPeek.TabIndex = 25;
			this.pbBigPeek.TabStop = false;
			this.pbBigPeek.Visible = false;
			this.pbBigPeek.VisibleChanged += new System.EventHandler(this.pbBigPeek_VisibleChanged);
			this.pbBigPeek.MouseLeave += new System.EventHandler(this.pbBigPeek_MouseLeave);
			this.pbBigPeek.Click += new System.EventHandler(this.pictureBox1_Click_1);
			// 
			// bigPreviewTimer
			// 
			this.bigPreviewTimer.Interval = 600;
			this.bigPreviewTimer.Tick += new System.EventHandler(this.bigPreviewTimer_Tick);
			// 
			// pingDeviceTimer
			// 
			this.pingDeviceTimer.Enabled = true;
			this.pingDeviceTimer.Interval = 60000;
			this.pingDeviceTimer.Tick += new System.EventHandler(this.pingDeviceTimer_Tick);
			// 
			// maximize_button
			// 
			this.maximize_button.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.maximize_button.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maximize_button.BackgroundImage")));
			this.maximize_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.maximize_button.Location = new System.Drawing.Point(530, 3);
			this.maximize_button.Name = "maximize_button";
			this.maximize_button.Size = new System.Drawing.Size(13, 13);
			this.maximize_button.TabIndex = 21;
			this.maximize_button.MouseLeave += new System.EventHandler(this.maximize_button_MouseLeave);
			this.maximize_button.MouseClick += new System.Windows.Forms.MouseEventHandler(this.maximize_button_MouseClick);
			this.maximize_button.MouseEnter += new System.EventHandler(this.maximize_button_MouseEnter);
			// 
			// panel3
			// 
			this.panel3.AllowDrop = true;
			this.panel3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.panel3.BackColor = System.Drawing.SystemColors.Window;
			this.panel3.Location = new System.Drawing.Point(105, 62);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(454, 551);
			this.panel3.TabIndex = 12;
			this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
			// 
			// restore_button
			// 
			this.restore_button.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.restore_button.BackgroundImage = TalvoVik.Properties.Resources.restore_normal;
			this.restore_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.restore_button.Location = new System.Drawing.Point(530, 3);
			this.restore_button.Name = "restore_button";
			this.restore_button.Size = new System.Drawing.Size(13, 13);
			this.restore_button.TabIndex = 24;
			this.restore_button.MouseLeave += new System.EventHandler(this.restore_button_MouseLeave);
			this.restore_button.MouseClick += new System.Windows.Forms.MouseEventHandler(this.restore_button_MouseClick);
			this.restore_button.MouseEnter += new System.EventHandler(this.restore_button_MouseEnter);
			// 
			// close_btn
			// 
			this.close_btn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.close_btn.BackgroundImage = TalvoVik.Properties.Resources.close_normal;
			this.close_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.close_btn.Location = new System.Drawing.Point(545, 3);
			this.close_btn.Name = "close_btn";
			this.close_btn.Size = new System.Drawing.Size(13, 13);
			this.close_btn.TabIndex = 19;
			this.close_btn.MouseLeave += new System.EventHandler(this.close_btn_MouseLeave);
			this.close_btn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.close_btn_MouseClick);
			this.close_btn.MouseEnter += new System.EventHandler(this.close_btn_MouseEnter);
			// 
			// panel1
			// 
			this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Controls.Add(this.startButton);
			this.panel1.Controls.Add(this.statusSpinner);
			this.panel1.Controls.Add(this.statusBar);
			this.panel1.Controls.Add(this.addDashPanelButton);
			this.panel1.Controls.Add(this.linkLabel1);
			this.panel1.Controls.Add(this.picBat);
			this.panel1.Controls.Add(this.pbBTON);
			this.panel1.Controls.Add(this.pbBTOFF);
			this.panel1.Controls.Add(this.lblMissed);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.lblEmail);
			this.panel1.Controls.Add(this.lblSMS);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.lblBat);
			this.panel1.Controls.Add(this.pbCov6);
			this.panel1.Controls.Add(this.pbCov5);
			this.panel1.Controls.Add(this.pbCov4);
			this.panel1.Controls.Add(this.pbCov3);
			this.panel1.Controls.Add(this.pbCov2);
			this.panel1.Controls.Add(this.pbCov1);
			this.panel1.Controls.Add(this.pbCov0);
			this.panel1.Controls.Add(this.lbl_Operater);
			this.panel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.panel1.Location = new System.Drawing.Point(8, 16);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(553, 46);
			this.panel1.TabIndex = 5;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
			// 
			// startButton
			// 
			this.startButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.startButton.BackColor = System.Drawing.Color.Transparent;
			this.startButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.startButton.FlatAppearance.BorderColor = System.Drawing.Color.Black;
			this.startButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
			this.startButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 255, 128);
			this.startButton.ForeColor = System.Drawing.Color.Black;
			this.startButton.Image = TalvoVik.Properties.Resources.ledgreen2;
			this.startButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.startButton.Location = new System.Drawing.Point(479, 24);
			this.startButton.Name = "startButton";
			this.startButton.Size = new System.Drawing.Size(75, 23);
			this.startButton.TabIndex = 1;
			this.startButton.Text = "&Connect";
			this.startButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnTooltip.SetToolTip(this.startButton, "Connect mDesktop");
			this.startButton.UseVisualStyleBackColor = false;
			this.startButton.Visible = false;
			this.startButton.Click += new System.EventHandler(this.startButton_Click);
			// 
			// statusSpinner
			// 
			this.statusSpinner.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.statusSpinner.BackColor = System.Drawing.Color.Transparent;
			this.statusSpinner.Image = TalvoVik.Properties.Resources.i_animated_loading_32_2;
			this.statusSpinner.Location = new System.Drawing.Point(482, 2);
			this.statusSpinner.Name = "statusSpinner";
			this.statusSpinner.Size = new System.Drawing.Size(25, 24);
			this.statusSpinner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.statusSpinner.TabIndex = 27;
			this.statusSpinner.TabStop = false;
			this.statusSpinner.Visible = false;
			// 
			// statusBar
			// 
			this.statusBar.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.statusBar.AutoSize = true;
			this.statusBar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.statusBar.ForeColor = System.Drawing.SystemColors.Window;
			this.statusBar.Location = new System.Drawing.Point(440, 29);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(63, 13);
			this.statusBar.TabIndex = 26;
			this.statusBar.Text = "Status: Idle";
			// 
			// addDashPanelButton
			// 
			this.addDashPanelButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.addDashPanelButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.addDashPanelButton.FlatAppearance.BorderSize = 0;
			this.addDashPanelButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.addDashPanelButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.addDashPanelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.addDashPanelButton.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.addDashPanelButton.ForeColor = System.Drawing.Color.Transparent;
			this.addDashPanelButton.Image = ((System.Drawing.Image)(resources.GetObject("addDashPanelButton.Image")));
			this.addDashPanelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.addDashPanelButton.Location = new System.Drawing.Point(365, 26);
			this.addDashPanelButton.Name = "addDashPanelButton";
			this.addDashPanelButton.Size = new System.Drawing.Size(72, 18);
			this.addDashPanelButton.TabIndex = 24;
			this.addDashPanelButton.TabStop = false;
			this.addDashPanelButton.Text = "Add Panel";
			this.addDashPanelButton.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.addDashPanelButton.UseVisualStyleBackColor = false;
			this.addDashPanelButton.Visible = false;
			this.addDashPanelButton.Click += new System.EventHandler(this.addDashPanelButton_Click);
			// 
			// linkLabel1
			// 
			this.linkLabel1.ActiveLinkColor = System.Drawing.Color.DarkGray;
			this.linkLabel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.linkLabel1.ContextMenuStrip = this.TrayMenu;
			this.linkLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.linkLabel1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.linkLabel1.LinkColor = System.Drawing.Color.DimGray;
			this.linkLabel1.Location = new System.Drawing.Point(504, 2);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(49, 21);
			this.linkLabel1.TabIndex = 23;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "Options";
			this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.linkLabel1.VisitedLinkColor = System.Drawing.Color.DimGray;
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// picBat
			// 
			this.picBat.BackColor = System.Drawing.Color.Transparent;
			this.picBat.Image = TalvoVik.Properties.Resources.battery3;
			this.picBat.Location = new System.Drawing.Point(119, 2);
			this.picBat.Name = "picBat";
			this.picBat.Size = new System.Drawing.Size(13, 17);
			this.picBat.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picBat.TabIndex = 22;
			this.picBat.TabStop = false;
			// 
			// pbBTON
			// 
			this.pbBTON.BackColor = System.Drawing.Color.Transparent;
			this.pbBTON.Image = ((System.Drawing.Image)(resources.GetObject("pbBTON.Image")));
			this.pbBTON.Location = new System.Drawing.Point(138, 4);
			this.pbBTON.Name = "pbBTON";
			this.pbBTON.Size = new System.Drawing.Size(11, 15);
			this.pbBTON.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbBTON.TabIndex = 21;
			this.pbBTON.TabStop = false;
			this.pbBTON.Visible = false;
			// 
			// pbBTOFF
			// 
			this.pbBTOFF.BackColor = System.Drawing.Color.Transparent;
			this.pbBTOFF.Image = ((System.Drawing.Image)(resources.GetObject("pbBTOFF.Image")));
			this.pbBTOFF.Location = new System.Drawing.Point(138, 4);
			this.pbBTOFF.Name = "pbBTOFF";
			this.pbBTOFF.Size = new System.Drawing.Size(11, 15);
			this.pbBTOFF.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pbBTOFF.TabIndex = 20;
			this.pbBTOFF.TabStop = false;
			// 
			// lblMissed
			// 
			this.lblMissed.AutoSize = true;
			this.lblMissed.BackColor = System.Drawing.Color.Transparent;
			this.lblMissed.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMissed.ForeColor = System.Drawing.Color.White;
			this.lblMissed.Location = new System.Drawing.Point(250, 28);
			this.lblMissed.Name = "lblMissed";
			this.lblMissed.Size = new System.Drawing.Size(0, 13);
			this.lblMissed.TabIndex = 19;
			this.lblMissed.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label4
			// 
			this.label4.ActiveLinkColor = System.Drawing.Color.Coral;
			this.label4.AutoSize = true;
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.label4.LinkColor = System.Drawing.Color.WhiteSmoke;
			this.label4.Location = new System.Drawing.Point(184, 28);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(66, 13);
			this.label4.TabIndex = 18;
			this.label4.TabStop = true;
			this.label4.Text = "Missed calls:";
			this.label4.VisitedLinkColor = System.Drawing.Color.WhiteSmoke;
			this.label4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label4_LinkClicked);
			// 
			// lblEmail
			// 
			this.lblEmail.AutoSize = true;
			this.lblEmail.BackColor = System.Drawing.Color.Transparent;
			this.lblEmail.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblEmail.ForeColor = System.Drawing.Color.White;
			this.lblEmail.Location = new System.Drawing.Point(164, 28);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(0, 13);
			this.lblEmail.TabIndex = 17;
			this.lblEmail.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblSMS
			// 
			this.lblSMS.AutoSize = true;
			this.lblSMS.BackColor = System.Drawing.Color.Transparent;
			this.lblSMS.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSMS.ForeColor = System.Drawing.Color.White;
			this.lblSMS.Location = new System.Drawing.Point(69, 28);
			this.lblSMS.Name = "lblSMS";
			this.lblSMS.Size = new System.Drawing.Size(0, 13);
			this.lblSMS.TabIndex = 16;
			// 
			// label3
			// 
			this.label3.ActiveLinkColor = System.Drawing.Color.Coral;
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.label3.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
			this.label3.LinkColor = System.Drawing.Color.WhiteSmoke;
			this.label3.Location = new System.Drawing.Point(88, 28);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(77, 13);
			this.label3.TabIndex = 15;
			this.label3.TabStop = true;
			this.label3.Text = "Unread e-mail:";
			this.label3.VisitedLinkColor = System.Drawing.Color.WhiteSmoke;
			this.label3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label3_LinkClicked);
			// 
			// label2
			// 
			this.label2.ActiveLinkColor = System.Drawing.Color.Coral;
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.label2.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
			this.label2.LinkColor = System.Drawing.Color.WhiteSmoke;
			this.label2.Location = new System.Drawing.Point(2, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(69, 13);
			this.label2.TabIndex = 14;
			this.label2.TabStop = true;
			this.label2.Text = "Unread SMS:";
			this.label2.VisitedLinkColor = System.Drawing.Color.WhiteSmoke;
			this.label2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.label2_LinkClicked);
			// 
			// lblBat
			// 
			this.lblBat.AutoSize = true;
			this.lblBat.BackColor = System.Drawing.Color.Transparent;
			this.lblBat.Location = new System.Drawing.Point(135, 6);
			this.lblBat.Name = "lblBat";
			this.lblBat.Size = new System.Drawing.Size(0, 13);
			this.lblBat.TabIndex = 13;
			// 
			// pbCov6
			// 
			this.pbCov6.BackColor = System.Drawing.Color.Transparent;
			this.pbCov6.Image = ((System.Drawing.Image)(resources.GetObject("pbCov6.Image")));
			this.pbCov6.Location = new System.Drawing.Point(1, 1);
			this.pbCov6.Name = "pbCov6";
			this.pbCov6.Size = new System.Drawing.Size(36, 19);
			this.pbCov6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbCov6.TabIndex = 10;
			this.pbCov6.TabStop = false;
			this.pbCov6.Visible = false;
			// 
			// pbCov5
			// 
			this.pbCov5.BackColor = System.Drawing.Color.Transparent;
			this.pbCov5.Image = ((System.Drawing.Image)(resources.GetObject("pbCov5.Image")));
			this.pbCov5.Location = new System.Drawing.Point(1, 1);
			this.pbCov5.Name = "pbCov5";
			this.pbCov5.Size = new System.Drawing.Size(36, 19);
			this.pbCov5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbCov5.TabIndex = 9;
			this.pbCov5.TabStop = false;
			this.pbCov5.Visible = false;
			// 
			// pbCov4
			// 
			this.pbCov4.BackColor = System.Drawing.Color.Transparent;
			this.pbCov4.Image = ((System.Drawing.Image)(resources.GetObject("pbCov4.Image")));
			this.pbCov4.Location = new System.Drawing.Point(1, 1);
			this.pbCov4.Name = "pbCov4";
			this.pbCov4.Size = new System.Drawing.Size(36, 19);
			this.pbCov4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbCov4.TabIndex = 8;
			this.pbCov4.TabStop = false;
			this.pbCov4.Visible = false;
			// 
			// pbCov3
			// 
			this.pbCov3.BackColor = System.Drawing.Color.Transparent;
			this.pbCov3.Image = ((System.Drawing.Image)(resources.GetObject("pbCov3.Image")));
			this.pbCov3.Location = new System.Drawing.Point(1, 1);
			this.pbCov3.Name = "pbCov3";
			this.pbCov3.Size = new System.Drawing.Size(36, 19);
			this.pbCov3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbCov3.TabIndex = 7;
			this.pbCov3.TabStop = false;
			this.pbCov3.Visible = false;
			// 
			// pbCov2
			// 
			this.pbCov2.BackColor = System.Drawing.Color.Transparent;
			this.pbCov2.Image = ((System.Drawing.Image)(resources.GetObject("pbCov2.Image")));
			this.pbCov2.Location = new System.Drawing.Point(1, 1);
			this.pbCov2.Name = "pbCov2";
			this.pbCov2.Size = new System.Drawing.Size(36, 19);
			this.pbCov2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbCov2.TabIndex = 6;
			this.pbCov2.TabStop = false;
			this.pbCov2.Visible = false;
			// 
			// pbCov1
			// 
			this.pbCov1.BackColor = System.Drawing.Color.Transparent;
			this.pbCov1.Image = ((System.Drawing.Image)(resources.GetObject("pbCov1.Image")));
			this.pbCov1.Location = new System.Drawing.Point(1, 1);
			this.pbCov1.Name = "pbCov1";
			this.pbCov1.Size = new System.Drawing.Size(36, 19);
			this.pbCov1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbCov1.TabIndex = 5;
			this.pbCov1.TabStop = false;
			this.pbCov1.Visible = false;
			// 
			// pbCov0
			// 
			this.pbCov0.BackColor = System.Drawing.Color.Transparent;
			this.pbCov0.Image = ((System.Drawing.Image)(resources.GetObject("pbCov0.Image")));
			this.pbCov0.Location = new System.Drawing.Point(1, 1);
			this.pbCov0.Name = "pbCov0";
			this.pbCov0.Size = new System.Drawing.Size(36, 19);
			this.pbCov0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbCov0.TabIndex = 4;
			this.pbCov0.TabStop = false;
			// 
			// lbl_Operater
			// 
			this.lbl_Operater.AutoSize = true;
			this.lbl_Operater.BackColor = System.Drawing.Color.Transparent;
			this.lbl_Operater.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lbl_Operater.Location = new System.Drawing.Point(40, 6);
			this.lbl_Operater.Name = "lbl_Operater";
			this.lbl_Operater.Size = new System.Drawing.Size(71, 13);
			this.lbl_Operater.TabIndex = 0;
			this.lbl_Operater.Text = "No network";
			// 
			// outlookBar1
			// 
			this.outlookBar1.BackColor = System.Drawing.Color.Gray;
			this.outlookBar1.ButtonHeight = 32;
			outlookBarButton1.Enabled = true;
			outlookBarButton1.Hint = "Dashboard";
			outlookBarButton1.Image = TalvoVik.Properties.Resources._tab_dashboard;
			outlookBarButton1.Tag = null;
			outlookBarButton1.Text = "Dashboard";
			outlookBarButton2.Enabled = true;
			outlookBarButton2.Hint = "Place and receive phone calls";
			outlookBarButton2.Image = TalvoVik.Properties.Resources.mDesktop_phonedial;
			outlookBarButton2.Tag = null;
			outlookBarButton2.Text = "Phone";
			outlookBarButton3.Enabled = true;
			outlookBarButton3.Hint = "Read and send text messages";
			outlookBarButton3.Image = TalvoVik.Properties.Resources.new_tab_sms;
			outlookBarButton3.Tag = null;
			outlookBarButton3.Text = "SMS";
			outlookBarButton4.Enabled = true;
			outlookBarButton4.Hint = "Manage your contacts";
			outlookBarButton4.Image = TalvoVik.Properties.Resources.mail_reply;
			outlookBarButton4.Tag = null;
			outlookBarButton4.Text = "Contacts";
			outlookBarButton5.Enabled = true;
			outlookBarButton5.Hint = "Appointments and tasks";
			outlookBarButton5.Image = TalvoVik.Properties.Resources.clock;
			outlookBarButton5.Tag = null;
			outlookBarButton5.Text = "Agenda";
			outlookBarButton6.Enabled = true;
			outlookBarButton6.Hint = "View and transfer photos";
			outlookBarButton6.Image = TalvoVik.Properties.Resources.thumbnail;
			outlookBarButton6.Tag = null;
			outlookBarButton6.Text = "Pictures";
			outlookBarButton7.Enabled = true;
			outlookBarButton7.Hint = "Browse files on your phone";
			outlookBarButton7.Image = TalvoVik.Properties.Resources.hdd_mount;
			outlookBarButton7.Tag = null;
			outlookBarButton7.Text = "Files";
			outlookBarButton8.Enabled = true;
			outlookBarButton8.Hint = "Screen mirror";
			outlookBarButton8.Image = TalvoVik.Properties.Resources.pda_blue;
			outlookBarButton8.Tag = null;
			outlookBarButton8.Text = "Screen";
			outlookBarButton9.Enabled = true;
			outlookBarButton9.Hint = "Install apps and favorites";
			outlookBarButton9.Image = TalvoVik.Properties.Resources.install1;
			outlookBarButton9.Tag = null;
			outlookBarButton9.Text = "Install";
			outlookBarButton10.Enabled = true;
			outlookBarButton10.Hint = "View system information";
			outlookBarButton10.Image = TalvoVik.Properties.Resources._tab_info;
			outlookBarButton10.Tag = null;
			outlookBarButton10.Text = "Info";
			this.outlookBar1.Buttons.Add(outlookBarButton1);
			this.outlookBar1.Buttons.Add(outlookBarButton2);
			this.outlookBar1.Buttons.Add(outlookBarButton3);
			this.outlookBar1.Buttons.Add(outlookBarButton4);
			this.outlookBar1.Buttons.Add(outlookBarButton5);
			this.outlookBar1.Buttons.Add(outlookBarButton6);
			this.outlookBar1.Buttons.Add(outlookBarButton7);
			this.outlookBar1.Buttons.Add(outlookBarButton8);
			this.outlookBar1.Buttons.Add(outlookBarButton9);
			this.outlookBar1.Buttons.Add(outlookBarButton10);
			this.outlookBar1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.outlookBar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.outlookBar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.outlookBar1.GradientButtonHoverDark = System.Drawing.Color.FromArgb(255, 128, 0);
			this.outlookBar1.GradientButtonHoverLight = System.Drawing.Color.FromArgb(255, 192, 128);
			this.outlookBar1.GradientButtonNormalDark = System.Drawing.Color.FromArgb(212, 212, 212);
			this.outlookBar1.GradientButtonNormalLight = System.Drawing.Color.FromArgb(212, 212, 212);
			this.outlookBar1.GradientButtonSelectedDark = System.Drawing.Color.White;
			this.outlookBar1.GradientButtonSelectedLight = System.Drawing.Color.White;
			this.outlookBar1.Location = new System.Drawing.Point(0, 0);
			this.outlookBar1.Name = "outlookBar1";
			this.outlookBar1.SelectedButton = outlookBarButton8;
			this.outlookBar1.Size = new System.Drawing.Size(106, 133);
			this.outlookBar1.TabIndex = 12;
			this.outlookBar1.Paint += new System.Windows.Forms.PaintEventHandler(this.outlookBar1_Paint);
			this.outlookBar1.Click += new OutlookStyleControls.OutlookBar.ButtonClickEventHandler(this.outlookBar1_Click);
			// 
			// btn_down
			// 
			this.btn_down.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btn_down.BackColor = System.Drawing.Color.Transparent;
			this.btn_down.BackgroundImage = TalvoVik.Properties.Resources.arrowdown;
			this.btn_down.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btn_down.Location = new System.Drawing.Point(6, 233);
			this.btn_down.Name = "btn_down";
			this.btn_down.Size = new System.Drawing.Size(10, 15);
			this.btn_down.TabIndex = 14;
			this.btnTooltip.SetToolTip(this.btn_down, "Scroll down");
			this.btn_down.Click += new System.EventHandler(this.movedownBtn_Click);
			// 
			// btn_up
			// 
			this.btn_up.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btn_up.BackColor = System.Drawing.Color.Transparent;
			this.btn_up.BackgroundImage = TalvoVik.Properties.Resources.arrowup;
			this.btn_up.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btn_up.Location = new System.Drawing.Point(18, 233);
			this.btn_up.Name = "btn_up";
			this.btn_up.Size = new System.Drawing.Size(10, 15);
			this.btn_up.TabIndex = 13;
			this.btnTooltip.SetToolTip(this.btn_up, "Scroll up");
			this.btn_up.Click += new System.EventHandler(this.moveupBtn_Click);
			// 
			// minimize_btn
			// 
			this.minimize_btn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.minimize_btn.BackgroundImage = TalvoVik.Properties.Resources.min_normal;
			this.minimize_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.minimize_btn.Location = new System.Drawing.Point(515, 3);
			this.minimize_btn.Name = "minimize_btn";
			this.minimize_btn.Size = new System.Drawing.Size(13, 13);
			this.minimize_btn.TabIndex = 20;
			this.minimize_btn.MouseLeave += new System.EventHandler(this.minimize_btn_MouseLeave);
			this.minimize_btn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.minimize_btn_MouseClick);
			this.minimize_btn.MouseEnter += new System.EventHandler(this.minimize_btn_MouseEnter);
			// 
			// MainWin
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.ClientSize = new System.Drawing.Size(564, 618);
			this.Controls.Add(this.pbBigPeek);
			this.Controls.Add(this.maximize_button);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.restore_button);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.close_btn);
			this.Controls.Add(this.btn_Connect);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.minimize_btn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(310, 310);
			this.Name = "MainWin";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "CalvaVio mDesktop";
			this.Load += new System.EventHandler(this.MainWin_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainWin_Paint);
			this.Activated += new System.EventHandler(this.MainWin_Activated);
			this.Enter += new System.EventHandler(this.MainWin_Enter);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWin_FormClosing);
			this.Resize += new System.EventHandler(this.MainWin_Resize);
			this.panel2.ResumeLayout(false);
			this.TrayMenu.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbUpArrow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbDownArrow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbBigPeek)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusSpinner)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picBat)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbBTON)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbBTOFF)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCov6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCov5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCov4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCov3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCov2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCov1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCov0)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Asks the shell where the taskbar sits, how thick it is and whether it auto-hides.
		/// </summary>
		private void GetTaskBarInfo(out TaskBarEdge taskBarEdge, out int height, out bool autoHide)
		{
			APPBARDATA appBarData = default(APPBARDATA);
			height = 0;
			taskBarEdge = TaskBarEdge.Bottom;
			autoHide = false;
			// Fills uEdge and rc with the taskbar's edge and screen rectangle.
			MainWin.SHAppBarMessage((int)ABMsg.ABM_GETTASKBARPOS, ref appBarData);
			switch (appBarData.uEdge)
			{
				case (int)ABEdge.ABE_BOTTOM:
					taskBarEdge = TaskBarEdge.Bottom;
					// For horizontal taskbars the thickness is the rectangle height.
					height = appBarData.rc.bottom - appBarData.rc.top;
					break;
				case (int)ABEdge.ABE_TOP:
					taskBarEdge = TaskBarEdge.Top;
					// A top taskbar starts at y = 0, so its bottom coordinate equals its
					// thickness.
					height = appBarData.rc.bottom;
					break;
				case (int)ABEdge.ABE_LEFT:
					taskBarEdge = TaskBarEdge.Left;
					// For side taskbars the thickness is the rectangle width.
					height = appBarData.rc.right - appBarData.rc.left;
					break;
				case (int)ABEdge.ABE_RIGHT:
					taskBarEdge = TaskBarEdge.Right;
					height = appBarData.rc.right - appBarData.rc.left;
					break;
			}
			// Cleared so the state query does not see data left by the position query.
			appBarData = default(APPBARDATA);
			// The state query returns the auto-hide and always-on-top bits as its result.
			uint state = MainWin.SHAppBarMessage((int)ABMsg.ABM_GETSTATE, ref appBarData);
			// Any value outside the four cases leaves autoHide at its default false.
			switch (state)
			{
				case (uint)ABState.ABS_ALWAYSONTOP:
					autoHide = false;
					break;
				case (uint)ABState.ABS_AUTOHIDE:
					autoHide = true;
					break;
				case (uint)ABState.ABS_AUTOHIDEANDONTOP:
					autoHide = true;
					break;
				case (uint)ABState.ABS_MANUAL:
					autoHide = false;
					break;
			}
		}

		/// <summary>
		/// Identifies the SMS by its SYSTEMTIME, marshalled byte for byte as the packet payload.
		/// </summary>
		public void DeleteSMS(SYSTEMTIME st)
		{
			byte[] data = this.StructToByteArray(st);
			this.PutUserCommandInQueue(UserCommand.DELETE_SMS, data, data.Length);
		}

		/// <summary>
		/// Same payload as DeleteSMS, sent with the toggle command.
		/// </summary>
		public void ToggleSMS(SYSTEMTIME st)
		{
			byte[] data = this.StructToByteArray(st);
			this.PutUserCommandInQueue(UserCommand.TOGGLE_SMS, data, data.Length);
		}

		/// <summary>
		/// Refreshes favorites in every place a contacts list is shown: contacts view, dial view,
		/// each SMS view's new-message dialog and the dashboard copies.
		/// </summary>
		public void RefreshAllFavorites()
		{
			this.phoneWindow1.RefreshFavorites();
			this.phoneDialWindow1.contactsControl.RefreshFavorites();
			for (int i = 0; i < MainWin.smsView.Count; i++)
			{
				SMSView view = (SMSView)MainWin.smsView[i];
				if (view != null && view.dlg_newsms != null)
				{
					view.dlg_newsms.contactsControl.RefreshFavorites();
				}
			}
			// A dashboard panel hosts its view as the first child of userPanel, so Controls[0] is
			// cast to the expected view type.
			DashPanel dashPanel = MainWin.dashboardWindow.GetPanelByType(DashPanel.panelType.contactsPanel);
			if (dashPanel != null)
			{
				PhoneWindow phoneWindow = (PhoneWindow)dashPanel.userPanel.Controls[0];
				if (phoneWindow != null)
				{
					phoneWindow.RefreshFavorites();
				}
			}
			DashPanel phonePanel = MainWin.dashboardWindow.GetPanelByType(DashPanel.panelType.phonePanel);
			if (phonePanel != null)
			{
				((PhoneDialWindow)phonePanel.userPanel.Controls[0]).contactsControl.RefreshFavorites();
			}
		}

		/// <summary>
		/// Builds a machine id from the physical addresses of all network interfaces, keyed-hashed
		/// with HMAC-SHA1.
		/// </summary>
		internal string GetUniqueId()
		{
			string addresses = "";
			NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
			foreach (NetworkInterface networkInterface in interfaces)
			{
				PhysicalAddress physicalAddress = networkInterface.GetPhysicalAddress();
				// Addresses are joined in enumeration order; an interface with no address adds an
				// empty string.
				addresses += physicalAddress.ToString();
			}
			// A fixed ASCII key keeps the result the same for the same address set on every run.
			HMACSHA1 hmac = new HMACSHA1();
			hmac.Key = System.Text.Encoding.ASCII.GetBytes("dummy key");
			// ComputeHash also stores the digest in hmac.Hash, which the loop reads.
			hmac.ComputeHash(System.Text.Encoding.ASCII.GetBytes(addresses));
			StringBuilder stringBuilder = new StringBuilder();
			// SHA-1 gives 20 bytes, so the id is 40 uppercase hex characters.
			for (int i = 0; i < hmac.Hash.Length; i++)
			{
				stringBuilder.Append(hmac.Hash[i].ToString("X2"));
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Adds window styles to the borderless form so the system still minimizes and maximizes it
		/// and clips child windows.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams createParams = base.CreateParams;
				createParams.Style = createParams.Style | WS_CLIPCHILDREN | WS_MINIMIZEBOX | WS_MAXIMIZEBOX;
				// Assignment replaces the base class style; the drop shadow is then added on top.
				createParams.ClassStyle = CS_DBLCLKS;
				createParams.ClassStyle |= CS_DROPSHADOW;
				return createParams;
			}
		}

		/// <summary>
		/// Builds the form, all views and the dashboard, selects the first tab, resets to the
		/// disconnected screen, and finally starts the TCP listener thread.
		/// </summary>
		public MainWin()
		{
            Logger.log.Trace("Entering");


			MainWin.Instance = this;

			Logger.log.Info("Initializing");
			this.InitializeComponent();
			Logger.log.Info("Application state");
			
			// Errors while binding the application state to this form and its registry path are
			// swallowed.
			try
			{
				this.mDesktop_state.Parent = this;
				this.mDesktop_state.RegistryPath = "Software\\CalvaVio\\mDesktop";
			}
			catch (Exception)
			{
			}
			try
			{
				Logger.log.Info("ChangeWindowsMessageFilter");
				MainWin.ChangeWindowMessageFilter(563, 1);
			}
			catch (Exception ex)
			{
				Logger.log.ErrorException("Caught exception", ex);
			}
			Logger.log.Info("Checking registration");
			// The tray's activation item is disabled by its Text once the program is registered.
			if (Program.registered)
			{
				foreach (System.Windows.Forms.ToolStripItem toolStripItem in this.TrayMenu.Items)
				{
					if (toolStripItem.Text == "Activate")
					{
						toolStripItem.Enabled = false;
					}
				}
			}
			Logger.log.Info("Setting data copying info");
			// The copy event feeds exe_copied, which btn_Connect_Click polls while the client is
			// copied.
			this.ce_copy.OnDataCopying += new CeCopy.OnCopyEventHandler(this.ce_copy_OnDataCopying);
			this.dlg_talking.Name = "First";
			this.dlg_talking_second.Name = "Second";
			Logger.log.Info("Setting styles");
			// These styles make the form paint itself, double-buffered, for the custom header in
			// MainWin_Paint.
			this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
			this.taskbarNotifier = new TaskbarNotifier();
			this.taskbarNotifier.SetBackgroundBitmap(TalvoVik.Properties.Resources.notifyskin, Color.FromArgb(255, 0, 0));
			this.taskbarNotifier.SetCloseBitmap(TalvoVik.Properties.Resources.notify_close, Color.FromArgb(255, 0, 255), new Point(224, 4));
			this.taskbarNotifier.TitleRectangle = new Rectangle(10, 3, 216, 16);
			this.taskbarNotifier.ContentRectangle = new Rectangle(14, 25, 217, 39);
			this.taskbarNotifier.NormalTitleColor = Color.FromArgb(32, 32, 32);
			this.taskbarNotifier.HoverTitleColor = Color.FromArgb(0, 0, 0);
			Font normalTitleFont = this.taskbarNotifier.NormalTitleFont;
			this.taskbarNotifier.NormalTitleFont = new Font(this.taskbarNotifier.NormalTitleFont, FontStyle.Bold);
			this.taskbarNotifier.HoverTitleFont = new Font(this.taskbarNotifier.HoverTitleFont, FontStyle.Bold);
			this.taskbarNotifier.ContentClick += new EventHandler(this.TaskbarInfoClicked);
			Logger.log.Info("Taskbar notifier created.");
			// Views start at (1,1) and are 2 pixels smaller than panel3 so its 1-pixel border
			// stays visible.
			Point location = new Point(1, 1);
			Logger.log.Info("Creating Dayview");
			this.dayviewWindow1 = new Dayview();
			this.dayviewWindow1.Location = location;
			this.dayviewWindow1.Width = this.panel3.Width - 2;
			this.dayviewWindow1.Height = this.panel3.Height - 2;
			Logger.log.Info("Creating MDeskWindow");
			this.mdeskwindow1 = new MDeskWindow();
			this.mdeskwindow1.Location = location;
			this.mdeskwindow1.Width = this.panel3.Width - 2;
			this.mdeskwindow1.Height = this.panel3.Height - 2;
			Logger.log.Info("Creating SMS View");
			// The SMS view list starts with the main view; every SMS update loops over this list.
			MainWin.smsView = new ArrayList();
			this.smsviewWindow1 = new SMSView();
			this.smsviewWindow1.Location = location;
			this.smsviewWindow1.Width = this.panel3.Width - 2;
			this.smsviewWindow1.Height = this.panel3.Height - 2;
			MainWin.smsView.Add(this.smsviewWindow1);
			Logger.log.Info("Creating MlinkWin");
			this.mlinkWindow1 = new MlinkWin();
			this.mlinkWindow1.Location = location;
			this.mlinkWindow1.Width = this.panel3.Width - 2;
			this.mlinkWindow1.Height = this.panel3.Height - 2;
			// Reading Handle creates the native window if needed, then the title is set.
			MainWin.SetWindowText(this.mlinkWindow1.Handle, "mlink form");
			MainWin.SetWindowText(this.panel3.Handle, "main panel");
			Logger.log.Info("Creating CEBrowser");
			this.cebrowserWindow1 = new CeBrowser();
			this.cebrowserWindow1.Location = location;
			this.cebrowserWindow1.Width = this.panel3.Width - 2;
			this.cebrowserWindow1.Height = this.panel3.Height - 2;
			Logger.log.Info("Creating Pictures");
			MainWin.picturesView = new ArrayList();
			this.picturesviewWindow1 = new PicturesView(this);
			this.picturesviewWindow1.Location = location;
			this.picturesviewWindow1.Width = this.panel3.Width - 2;
			this.picturesviewWindow1.Height = this.panel3.Height - 2;
			MainWin.picturesView.Add(this.picturesviewWindow1);
			Logger.log.Info("Creating PhoneWindows");
			this.phoneWindow1 = new PhoneWindow(0, this);
			this.phoneWindow1.Location = location;
			this.phoneWindow1.Width = this.panel3.Width - 2;
			this.phoneWindow1.Height = this.panel3.Height - 2;
			Logger.log.Info("Creating PhoneDialPad");
			this.phoneDialWindow1 = new PhoneDialWindow();
			this.phoneDialWindow1.Location = location;
			this.phoneDialWindow1.Width = this.panel3.Width - 2;
			this.phoneDialWindow1.Height = this.panel3.Height - 2;
			Logger.log.Info("Creating PhoneDialWindowsSubs");
			this.phoneDialWindowSubs = new PhoneDialWindowSubs();
			this.phoneDialWindowSubs.Location = location;
			this.phoneDialWindowSubs.Width = this.panel3.Width - 2;
			this.phoneDialWindowSubs.Height = this.panel3.Height - 2;
			this.phoneDialWindowSubs.Dock = DockStyle.Fill;
			Logger.log.Info("Creating InstallCabWindow");
			this.installcabWindow1 = new InstallCabWindow();
			this.installcabWindow1.Location = location;
			this.installcabWindow1.Width = this.panel3.Width - 2;
			this.installcabWindow1.Height = this.panel3.Height - 2;
			Logger.log.Info("Creating SystemInfoWindow");
			MainWin.systemInfo = new ArrayList();
			this.systeminfoWindow1 = new SystemInfoWindow();
			this.systeminfoWindow1.Location = location;
			this.systeminfoWindow1.Width = this.panel3.Width - 2;
			this.systeminfoWindow1.Height = this.panel3.Height - 2;
			MainWin.systemInfo.Add(this.systeminfoWindow1);
			Logger.log.Info("Creating Dashboard");
			MainWin.dashboardWindow = new Dashboard();
			MainWin.dashboardWindow.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			MainWin.dashboardWindow.Location = location;
			MainWin.dashboardWindow.Width = this.panel3.Width - 2;
			MainWin.dashboardWindow.Height = this.panel3.Height - 2;
			// The bar shows buttons from StartButtonIndex up to, not including, EndButtonIndex.
			this.outlookBar1.StartButtonIndex = 0;
			this.outlookBar1.EndButtonIndex += this.CalculateNumberOfVisibleButtons();
			// Each button takes ButtonHeight + 1 pixels plus 1 pixel overall; with 10 buttons of
			// height 32 the bar is 10 × 33 + 1 = 331 pixels.
			this.outlookBar1.Height = this.CalculateNumberOfVisibleButtons() * (this.outlookBar1.ButtonHeight + 1) + 1;
			this.CheckArrowButtons();
			this.outlookBar1.SelectedButton = this.outlookBar1.Buttons[0];
			// Runs the click handler directly so panel3 gets its first view without user input.
			this.outlookBar1_Click(this.outlookBar1, new OutlookStyleControls.OutlookBar.ButtonClickEventArgs(this.outlookBar1.SelectedButton, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0)));
			this.outlookBar1.BackColor = this.main_border_color;
			this.outlookBar1.Invalidate();
			// Registration is checked again after the views exist, disabling the activation item a
			// second time if needed.
			if (Program.isRegistered(Program.APP_ID, Program.APP_VERSION))
			{
				foreach (System.Windows.Forms.ToolStripItem toolStripItem2 in this.TrayMenu.Items)
				{
					if (toolStripItem2.Text == "Activate")
					{
						toolStripItem2.Enabled = false;
					}
				}
			}
			// At startup ConnectedState is false, so this always resets to the disconnected screen
			// and the placeholder view.
			if (!MainWin.ConnectedState)
			{
				this.SwitchScreens("connection screen");
			}
			if (Program.isRegistered(Program.APP_ID, Program.APP_VERSION))
			{
				Program.registered = true;
			}
			// Restores saved dashboard panels only after every view they may copy has been
			// created.
			MainWin.dashboardWindow.LoadPanelsPrefs();
			Logger.log.Info("Creating Client");
			this.tcplink = new TcpClient();
			Logger.log.Info("Creating listening thread");
			// Listening runs on its own thread because AcceptTcpClient blocks.
			this.TcpListeningThread = new Thread(new ThreadStart(this.StartTcpListening));
			this.TcpListeningThread.Start();
            Logger.log.Trace("Leaving");
		}

		/// <summary>
		/// Any name starting with "con" resets everything to the disconnected state; any other name
		/// shows the main layout for a live link.
		/// </summary>
		public void SwitchScreens(string screen_name)
		{
			Logger.log.Trace("Entering");
			// Turned off for both branches, so a pending connect timeout never fires after the
			// screen has switched.
			this.connectTimer.Enabled = false;
			if (screen_name.StartsWith("con"))
			{
				// Clearing these flags makes ShowControl swap in the placeholder for views that
				// have no data yet.
				SMSLoaded = false;
				this.ContactsLoaded = false;
				this.AppointmentsLoaded = false;
				this.TasksLoaded = false;
				this.SysInfoLoaded = false;
				this.panel1.Visible = true;
				this.panel2.Visible = true;
				this.panel3.Visible = true;
				this.outlookBar1.Visible = true;
				this.startButton.Visible = false;
				this.phoneDialWindowSubs.startButton.Visible = true;
				this.phoneDialWindowSubs.label4.Visible = true;
				this.statusSpinner.Visible = false;
				this.btn_Connect.Visible = false;
				this.btn_Connect.Enabled = true;
				this.previewTimer.Enabled = false;
				this.pictureBox1.Visible = false;
				this.UpdatePreviewHeight();
				// The remote API link is closed before the view is redrawn.
				MainWin.CeRapiUninit();
				// Re-runs the current tab's click so panel3 now shows the placeholder for it.
				this.outlookBar1_Click(this.outlookBar1, new OutlookStyleControls.OutlookBar.ButtonClickEventArgs(this.outlookBar1.SelectedButton, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0)));

				this.lbl_Operater.Text = "Disconnected";
				this.pbBTON.Visible = false;
				this.pbBTOFF.Visible = true;
				this.lblSMS.Text = "-";
				this.lblEmail.Text = "-";
				this.lblMissed.Text = "-";
				this.statusBar.Text = "Status: disconnected";
				this.picBat.Image = TalvoVik.Properties.Resources.battery3;
				// Title bar items are chained left to right: battery 4 pixels after the operator,
				// Bluetooth 6 pixels after the battery.
				this.picBat.Left = this.lbl_Operater.Right + 4;
				this.pbBTON.Left = this.picBat.Right + 6;
				this.pbBTOFF.Left = this.picBat.Right + 6;
				this.lblBat.Text = "";
				// pbCov0 is the no-signal icon; all other levels are hidden.
				this.pbCov0.Visible = true;
				this.pbCov1.Visible = false;
				this.pbCov2.Visible = false;
				this.pbCov3.Visible = false;
				this.pbCov4.Visible = false;
				this.pbCov5.Visible = false;
				this.pbCov6.Visible = false;
			}
			else
			{
				this.btn_Connect.Visible = false;
				this.startButton.Visible = false;
				this.phoneDialWindowSubs.startButton.Visible = false;
				this.phoneDialWindowSubs.label4.Visible = false;
				this.panel1.Visible = true;
				this.panel2.Visible = true;
				this.panel3.Visible = true;
				this.outlookBar1.Visible = true;
			}
            Logger.log.Trace("Leaving");
		}

		/// <summary>
		/// Frames a command as type (4 bytes), payload size (4 bytes) and payload; for a 16-byte
		/// payload the packet is 24 bytes.
		/// </summary>
		public void PutUserCommandInQueue(int packet_type, byte[] data, int data_size)
		{
			// Screen image requests are dropped while more than 50 packets are queued, so the
			// one-second preview timer cannot fill the queue.
			if (packet_type == UserCommand.SCREEN_IMAGE && command_queue.Count > 50)
			{
				return;
			}
			byte[] packet = new byte[8 + data_size];
			// BitConverter writes in the machine's byte order.
			System.Buffer.BlockCopy(System.BitConverter.GetBytes(packet_type), 0, packet, 0, 4);
			System.Buffer.BlockCopy(System.BitConverter.GetBytes(data_size), 0, packet, 4, 4);
			// With null data and size 0 the packet is just the 8-byte header.
			if (data != null)
			{
				System.Buffer.BlockCopy(data, 0, packet, 8, data_size);
			}
			// Inserting at index 0 puts the newest packet at the front of the list.
			this.command_queue.Insert(0, packet);
		}

		/// <summary>
		/// The notifier's Tag holds the SMS form set when a message arrived; clicking the notice
		/// brings that form forward.
		/// </summary>
		public void TaskbarInfoClicked(object sender, EventArgs e)
		{
			Form form = (Form)this.taskbarNotifier.Tag;
			if (form != null)
            {
                // The user may already have closed the form, so a disposed one is skipped.
                if (!form.IsDisposed)
                {
                    form.BringToFront();
                }
			}
		}

		/// <summary>
		/// m_prefsPrivSMS picks the privacy level: 2 shows nothing, 0 shows sender and text, any
		/// other value shows a generic notice.
		/// </summary>
		public void ShowIncomingSMSDlg(NEW_SMS_ARRIVAL smsData)
		{
            Logger.log.Trace("Entering");
			if (ApplicationState.m_prefsPrivSMS == 2)
			{
                Logger.log.Trace("Leaving because privacy is active");
				return;
			}
			string content = "";
			// The form is created in both remaining modes and stored in the notifier's Tag, but it
			// is only shown in mode 0.
			SMSArrivedForm arrivedForm = new SMSArrivedForm(this);
			if (ApplicationState.m_prefsPrivSMS == 0)
			{
				arrivedForm.m = this;
				arrivedForm.Text = smsData.phone_num;
				arrivedForm.smsText.Text = smsData.msg_text;
				// Sent to back before and after showing, so it appears without covering the
				// current window.
				arrivedForm.SendToBack();
				MainWin.ShowWindow(arrivedForm.Handle, 4);
				arrivedForm.SendToBack();
				content = smsData.phone_num + ": " + smsData.msg_text;
			}
			else
			{
				content = "New text message arrived";
			}
			// Notice text is cut to 100 characters plus "...", so at most 103 characters.
			if (content.Length > 100)
			{
				content = content.Substring(0, 100) + "...";
			}
			this.taskbarNotifier.Show("New text message", content, 200, 10000, 200);
			this.taskbarNotifier.Tag = arrivedForm;
            Logger.log.Trace("Leaving");
		}

		/// <summary>
		/// Shows or updates the incoming call dialog and a clickable notice; m_prefsPrivCall 2
		/// shows nothing, 0 shows caller details, other values hide them.
		/// </summary>
		public void ShowIncomingCallDlg(CALLER_ID cid)
		{
            Logger.log.Trace("Entering");
			if (ApplicationState.m_prefsPrivCall == 2)
			{
                Logger.log.Trace("Leaving because private state is active.");
				return;
			}
			this.dlg_incoming_call.Text = "Incoming Call";
			string content = "";
			if (ApplicationState.m_prefsPrivCall == 0)
			{
				this.dlg_incoming_call.lbl_caller_name.Visible = true;
				this.dlg_incoming_call.lbl_phonenum.Visible = true;
				this.dlg_incoming_call.label1.Visible = true;
				this.dlg_incoming_call.label2.Visible = true;
				this.dlg_incoming_call.lbl_phonenum.Text = cid.phone_num;
				this.dlg_incoming_call.lbl_caller_name.Text = cid.caller_name;
				// An empty caller name shows "Unknown Caller" and the notice falls back to the
				// number.
				if (cid.caller_name == string.Empty)
				{
					this.dlg_incoming_call.lbl_caller_name.Text = "Unknown Caller";
				}
				if (cid.caller_name == string.Empty)
				{
					content = cid.phone_num;
				}
				else
				{
					content = cid.caller_name;
				}
			}
			else
			{
				this.dlg_incoming_call.lbl_caller_name.Visible = false;
				this.dlg_incoming_call.lbl_phonenum.Visible = false;
				this.dlg_incoming_call.label1.Visible = false;
				this.dlg_incoming_call.label2.Visible = false;
			}
			// The dialog is reused, so it is only shown when not already visible.
			if (!this.dlg_incoming_call.Visible)
			{
				this.dlg_incoming_call.Show(this);
			}
			// A flag of 1 marks a second call during an active one.
			if (cid.already_call_active == 1)
			{
				this.dlg_incoming_call.Text = "Call waiting";
			}
			content += "\n<Click here to answer>";
			// Each call adds one subscription of each handler; they remove themselves on click,
			// and HideIncomingCallDlg removes them too.
			this.taskbarNotifier.ContentClick += new EventHandler(this.taskbarNotifier_ContentClick);
			this.taskbarNotifier.CloseClick += new EventHandler(this.taskbarNotifier_CloseClick);
			// Uses a much longer display time than the SMS notice.
			this.taskbarNotifier.Show("Incoming Phone Call", content, 200, 100000, 200);
            Logger.log.Trace("Leaving");
        }

		/// <summary>
		/// Closing the notice declines the call, detaches both handlers and hides the notice.
		/// </summary>
		private void taskbarNotifier_CloseClick(object sender, EventArgs e)
		{
			this.ProcessOnIgnore();
			this.taskbarNotifier.ContentClick -= new EventHandler(this.taskbarNotifier_ContentClick);
			this.taskbarNotifier.CloseClick -= new EventHandler(this.taskbarNotifier_CloseClick);
			this.taskbarNotifier.Hide();
		}

		/// <summary>
		/// Clicking the notice text answers the call, then cleans up like the close handler.
		/// </summary>
		private void taskbarNotifier_ContentClick(object sender, EventArgs e)
		{
			this.ProcessOnAnswer();
			this.taskbarNotifier.ContentClick -= new EventHandler(this.taskbarNotifier_ContentClick);
			this.taskbarNotifier.CloseClick -= new EventHandler(this.taskbarNotifier_CloseClick);
			this.taskbarNotifier.Hide();
		}

		/// <summary>
		/// Hides the call dialog and notice when the phone reports the ring has ended.
		/// </summary>
		public void HideIncomingCallDlg()
		{
            Logger.log.Trace("Entering");
            if (this.dlg_incoming_call.Visible)
			{
				this.dlg_incoming_call.Hide();
			}
			if (this.taskbarNotifier.Visible)
			{
				this.taskbarNotifier.Hide();
			}
			// Removing a handler that is not attached leaves the event unchanged, so this is
			// harmless when the notice was never clicked.
			this.taskbarNotifier.ContentClick -= new EventHandler(this.taskbarNotifier_ContentClick);
			this.taskbarNotifier.CloseClick -= new EventHandler(this.taskbarNotifier_CloseClick);
			this.phoneDialWindow1.Dialinput.SelectAll();
            Logger.log.Trace("Leaving");
        }

        /// <summary>
        /// Fills and shows the reused outgoing call dialog; an empty name shows "Unknown Caller".
        /// </summary>
        public void ShowOutgoingCallDlg(CALLER_ID cid)
		{
            Logger.log.Trace("Entering");
            this.dlg_outgoing_call.lbl_caller_name.Text = cid.caller_name;
			this.dlg_outgoing_call.lbl_phonenum.Text = cid.phone_num;
			if (cid.caller_name == string.Empty)
			{
				this.dlg_outgoing_call.lbl_caller_name.Text = "Unknown Caller";
			}
			if (!this.dlg_outgoing_call.Visible)
			{
				this.dlg_outgoing_call.Show(this);
			}
            Logger.log.Trace("Leaving");
        }

		/// <summary>
		/// Hides the outgoing dialog and selects the dial text so the next number replaces it.
		/// </summary>
		public void HideOutgoingCallDlg()
		{
            Logger.log.Trace("Entering");
            if (this.dlg_outgoing_call.Visible)
			{
				this.dlg_outgoing_call.Hide();
			}
			this.phoneDialWindow1.Dialinput.SelectAll();
			this.phoneDialWindow1.Dialinput.SelectionStart = 0;
            Logger.log.Trace("Leaving");
        }

		/// <summary>
		/// Shows a call as a tab in the dial view: a second concurrent call goes to tab "Line2",
		/// otherwise a call with a number goes to "Line1"; a first call with an empty number
		/// changes nothing.
		/// </summary>
		public void ShowTalkingDlg(CALLER_ID cid)
		{
            Logger.log.Trace("Entering");
            if (cid.already_call_active == 1)
			{
				this.dlg_talking_second.btn_Hold.Text = "S&witch";
				this.dlg_talking_second.btn_Hold.Checked = false;
				this.dlg_talking_second.btn_Mute.Checked = false;
				this.dlg_talking_second.btn_Speaker.Checked = false;
				this.dlg_talking_second.lbl_phonenumber.Text = cid.phone_num;
				this.dlg_talking_second.lbl_callername.Text = cid.caller_name;
				if (cid.caller_name == string.Empty)
				{
					this.dlg_talking_second.lbl_callername.Text = "Unknown";
				}
				// The tab page is built once on first use, holds the dialog's panel and is reused;
				// it is re-added whenever it was removed.
				if (!this.phoneDialWindow1.tabControl1.Controls.Contains(this.phoneDialWindow1.tabPage3))
				{
					if (this.phoneDialWindow1.tabPage3 == null)
					{
						this.phoneDialWindow1.tabPage3 = new TabPage();
						this.phoneDialWindow1.tabPage3.Name = "Line2";
						this.phoneDialWindow1.tabPage3.Controls.Add(this.dlg_talking_second.panel1);
					}
					if (!this.phoneDialWindow1.tabControl1.Controls.Contains(this.phoneDialWindow1.tabPage3))
					{
						this.phoneDialWindow1.tabControl1.Controls.Add(this.phoneDialWindow1.tabPage3);
					}
				}
				if (cid.caller_name == string.Empty)
				{
					this.phoneDialWindow1.tabPage3.Text = cid.phone_num;
				}
				else
				{
					this.phoneDialWindow1.tabPage3.Text = cid.caller_name;
				}
				// Tabs are selected by their Name, which is set when the page is created.
				this.phoneDialWindow1.tabControl1.SelectTab("Line2");
				// Only the second line stays enabled; EnableTalkingDialog labels its hold button
				// "S&witch".
				this.EnableTalkingDialog(this.dlg_talking, false);
				this.EnableTalkingDialog(this.dlg_talking_second, true);
				// The call handle is kept on the dialog and also shown in its hidden label.
				this.dlg_talking_second.hcall = cid.hcall;
				this.dlg_talking_second.lbl_handle.Text = cid.hcall.ToString();
			}
			else if (cid.phone_num != string.Empty)
			{
				this.dlg_talking.btn_Hold.Text = "&Hold";
				this.dlg_talking.btn_Hold.Checked = false;
				this.dlg_talking.btn_Mute.Checked = false;
				this.dlg_talking.btn_Speaker.Checked = false;
				this.dlg_talking.lbl_phonenumber.Text = cid.phone_num;
				this.dlg_talking.lbl_callername.Text = cid.caller_name;
				if (cid.caller_name == string.Empty)
				{
					this.dlg_talking.lbl_callername.Text = "Unknown";
				}
				if (!this.phoneDialWindow1.tabControl1.Controls.Contains(this.phoneDialWindow1.tabPage2))
				{
					if (this.phoneDialWindow1.tabPage2 == null)
					{
						this.phoneDialWindow1.tabPage2 = new TabPage();
						this.phoneDialWindow1.tabPage2.Name = "Line1";
						this.phoneDialWindow1.tabPage2.Controls.Add(this.dlg_talking.panel1);
					}
					if (!this.phoneDialWindow1.tabControl1.Controls.Contains(this.phoneDialWindow1.tabPage2))
					{
						this.phoneDialWindow1.tabControl1.Controls.Add(this.phoneDialWindow1.tabPage2);
					}
				}
				if (cid.caller_name == string.Empty)
				{
					this.phoneDialWindow1.tabPage2.Text = cid.phone_num;
				}
				else
				{
					this.phoneDialWindow1.tabPage2.Text = cid.caller_name;
				}
				this.phoneDialWindow1.tabControl1.SelectTab("Line1");
				this.EnableTalkingDialog(this.dlg_talking_second, false);
				this.dlg_talking.btn_Hold.Enabled = true;
				this.dlg_talking.btn_Hold.Checked = false;
				this.dlg_talking.btn_Mute.Enabled = true;
				this.dlg_talking.btn_Mute.Checked = false;
				this.dlg_talking.btn_Speaker.Enabled = true;
				this.dlg_talking.btn_Speaker.Checked = false;
				this.dlg_talking.End_Call_btn.Enabled = true;
				this.dlg_talking.lbl_callername.Enabled = true;
				this.dlg_talking.lbl_phonenumber.Enabled = true;
				this.dlg_talking.label1.Enabled = true;
				this.dlg_talking.label2.Enabled = true;
				this.dlg_talking.hcall = cid.hcall;
				this.dlg_talking.lbl_handle.Text = cid.hcall.ToString();
				// After showing the first line, a hold-off command is queued so that line is
				// active.
				MainWin mainWin = MainWin.Instance;
				if (mainWin != null)
				{
					mainWin.ProcessHoldLine(false);
				}
			}
            Logger.log.Trace("Leaving");
        }

		/// <summary>
		/// Updates the call tabs when a call ends, based on how many calls are left and whether the
		/// remaining one is on hold.
		/// </summary>
		public void HideTalkingDlg(STOP_TALKING_INFO close_info)
		{
			Logger.log.Trace("Entering");
			if (close_info.call_count == 1)
			{
				// With one call left and both line tabs present, both tabs are removed.
				if (this.phoneDialWindow1.tabControl1.Controls.Count > 2)
				{
					this.phoneDialWindow1.tabControl1.Controls.Remove(this.phoneDialWindow1.tabPage2);
					this.phoneDialWindow1.tabControl1.Controls.Remove(this.phoneDialWindow1.tabPage3);
				}
				else if (close_info.is_onhold == 1)
				{
					this.dlg_talking.btn_Hold.Text = "Off &Hold";
					this.dlg_talking.btn_Mute.Enabled = false;
					this.dlg_talking.btn_Speaker.Enabled = false;
				}
				else
				{
					this.phoneDialWindow1.tabControl1.Controls.Remove(this.phoneDialWindow1.tabPage2);
					this.phoneDialWindow1.tabControl1.Controls.Remove(this.phoneDialWindow1.tabPage3);
				}
			}
			else if (close_info.call_count != 2 && this.phoneDialWindow1.tabControl1.Controls.Count > 1)
			{
				this.phoneDialWindow1.tabControl1.Controls.Remove(this.phoneDialWindow1.tabPage2);
				this.phoneDialWindow1.tabControl1.Controls.Remove(this.phoneDialWindow1.tabPage3);
			}
			Logger.log.Trace("Leaving");
		}

		/// <summary>
		/// Disabling only greys out the controls; enabling also unchecks the toggles and relabels
		/// hold as "S&amp;witch".
		/// </summary>
		public void EnableTalkingDialog(TalkingDialog dlg, bool enable)
		{
			if (!enable)
			{
				dlg.btn_Hold.Enabled = false;
				dlg.btn_Mute.Enabled = false;
				dlg.btn_Speaker.Enabled = false;
				dlg.End_Call_btn.Enabled = false;
				dlg.lbl_callername.Enabled = false;
				dlg.lbl_phonenumber.Enabled = false;
				dlg.label1.Enabled = false;
				dlg.label2.Enabled = false;
				return;
			}
			dlg.btn_Hold.Enabled = true;
			dlg.btn_Hold.Checked = false;
			dlg.btn_Mute.Enabled = true;
			dlg.btn_Mute.Checked = false;
			dlg.btn_Speaker.Enabled = true;
			dlg.btn_Speaker.Checked = false;
			dlg.End_Call_btn.Enabled = true;
			dlg.lbl_callername.Enabled = true;
			dlg.lbl_phonenumber.Enabled = true;
			dlg.label1.Enabled = true;
			dlg.label2.Enabled = true;
			dlg.btn_Hold.Text = "S&witch";
		}

		/// <summary>
		/// Fewer than two active calls removes the line tabs and marks each removed dialog's handle
		/// as -1.
		/// </summary>
		public void ActiveCallCountChanged(CALL_COUNT_CHANGED call_count_info)
		{
            Logger.log.Trace("Entering");
            if (call_count_info.call_count >= 2)
			{
				return;
			}
			if (this.phoneDialWindow1.tabControl1.Controls.Contains(this.phoneDialWindow1.tabPage2))
			{
				this.phoneDialWindow1.tabControl1.Controls.Remove(this.phoneDialWindow1.tabPage2);
				this.dlg_talking.hcall = -1;
			}
			if (this.phoneDialWindow1.tabControl1.Controls.Contains(this.phoneDialWindow1.tabPage3))
			{
				this.phoneDialWindow1.tabControl1.Controls.Remove(this.phoneDialWindow1.tabPage3);
				this.dlg_talking_second.hcall = -1;
			}
            Logger.log.Trace("Leaving");
        }

		/// <summary>
		/// Hold state is only reflected on the first line's dialog; 1 means on hold.
		/// </summary>
		public void OnHoldActivated(int hold_enabled)
		{
            Logger.log.Trace("Entering");
            if (hold_enabled == 1)
			{
				this.dlg_talking.btn_Hold.Text = "Off &Hold";
				this.dlg_talking.btn_Hold.Checked = true;
			}
			else
			{
				this.dlg_talking.btn_Hold.Text = "&Hold";
				this.dlg_talking.btn_Hold.Checked = false;
			}
            Logger.log.Trace("Leaving");
        }

		/// <summary>
		/// Speaker state is reflected on whichever talking dialogs are visible; 1 means on.
		/// </summary>
		public void OnSpeakerphoneActivated(int speakerphoneactive)
		{
            Logger.log.Trace("Entering");
            if (speakerphoneactive == 1)
			{
				if (this.dlg_talking.Visible)
				{
					this.dlg_talking.btn_Speaker.Checked = true;
				}
				if (this.dlg_talking_second.Visible)
				{
					this.dlg_talking_second.btn_Speaker.Checked = true;
				}
			}
			else
			{
				if (this.dlg_talking.Visible)
				{
					this.dlg_talking.btn_Speaker.Checked = false;
				}
				if (this.dlg_talking_second.Visible)
				{
					this.dlg_talking_second.btn_Speaker.Checked = false;
				}
			}
            Logger.log.Trace("Leaving");
        }

		/// <summary>
		/// ANSWER, IGNORE and DROP_CALL are header-only packets with no payload.
		/// </summary>
		public void ProcessOnAnswer()
		{
            Logger.log.Trace("Entering");
            this.PutUserCommandInQueue(UserCommand.ANSWER, null, 0);
            Logger.log.Trace("Leaving");
        }

		public void ProcessOnIgnore()
		{
            Logger.log.Trace("Entering");
            this.PutUserCommandInQueue(UserCommand.IGNORE, null, 0);
            Logger.log.Trace("Leaving");
        }

		public void ProcessDropCall()
		{
            Logger.log.Trace("Entering");
            this.PutUserCommandInQueue(UserCommand.DROP_CALL, null, 0);
            Logger.log.Trace("Leaving");
        }

		/// <summary>
		/// Queues the marshalled link and tells the user at once, before any reply from the phone.
		/// </summary>
		public void ProcessUrlLinkShortcut(URLLINK ulink)
		{
			byte[] data = this.StructToByteArray(ulink);
			this.PutUserCommandInQueue(UserCommand.URL_FAVORITE, data, data.Length);
			this.taskbarNotifier.Show("URL saved to favorites", ulink.link, 500, 5000, 500);
		}

        /// <summary>
        /// Counts how many bar buttons fit above the arrows: (432 - 15 - 7) / 33 = 12 for the
        /// designer sizes, then capped at the 10 buttons.
        /// </summary>
        private int CalculateNumberOfVisibleButtons()
        {
			int result = (this.panel2.Height - this.btn_down.Height - 7) / (this.outlookBar1.ButtonHeight + 1);
			if (result > this.outlookBar1.Buttons.Count)
			{
				result = this.outlookBar1.Buttons.Count;
			}
			return result;
		}

		/// <summary>
		/// Hides the up arrow at the top of the list and the down arrow once the last button is in
		/// view.
		/// </summary>
		private void CheckArrowButtons()
		{
			if (this.outlookBar1.StartButtonIndex == 0)
			{
				this.btn_up.Enabled = false;
				this.btn_up.Visible = false;
				this.btn_up.BackgroundImage = TalvoVik.Properties.Resources.up_dis;
			}
			else
			{
				this.btn_up.Enabled = true;
				this.btn_up.Visible = true;
				this.btn_up.BackgroundImage = TalvoVik.Properties.Resources.arrowup;
			}
			if (this.outlookBar1.EndButtonIndex >= this.outlookBar1.Buttons.Count)
			{
				this.btn_down.Enabled = false;
				this.btn_down.Visible = false;
				this.btn_down.BackgroundImage = TalvoVik.Properties.Resources.down_dis;
				return;
			}
			this.btn_down.Enabled = true;
			this.btn_down.Visible = true;
			this.btn_down.BackgroundImage = TalvoVik.Properties.Resources.arrowdown;
		}

		/// <summary>
		/// Stores whether the real agenda view was shown rather than the placeholder.
		/// </summary>
		private void btnRunAppDayView_Click(object sender, EventArgs e)
		{
			this.mlink_dayview_started = this.ShowControl(this.dayviewWindow1);
		}

        /// <summary>
        /// Builds a rounded rectangle: the rectangle is shrunk by the radius and a quarter circle
        /// is drawn around each inner corner, clockwise from bottom-right.
        /// </summary>
        public static GraphicsPath RoundRect(Rectangle rectangle, int roundRadius)
        {
            Rectangle inflag = Rectangle.Inflate(rectangle, -roundRadius, -roundRadius);
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.StartFigure();
            // For (0,0,100,50) and radius 5 the inner rectangle is (5,5,90,40), so this arc's
            // bounds are (89,39,10,10), sweeping 0 to 90 degrees.
            graphicsPath.AddArc(RoundBounds(inflag.Right - 1, inflag.Bottom - 1, roundRadius), 0F, 90);
            graphicsPath.AddArc(RoundBounds(inflag.Left, inflag.Bottom - 1, roundRadius), 90F, 90);
            graphicsPath.AddArc(RoundBounds(inflag.Left, inflag.Top, roundRadius), 180, 90);
            graphicsPath.AddArc(RoundBounds(inflag.Right - 1, inflag.Top, roundRadius), 270, 90);
            graphicsPath.CloseFigure();
            return graphicsPath;
		}

		/// <summary>
		/// Returns the square of side 2 × rounding centred on (x, y).
		/// </summary>
		private static Rectangle RoundBounds(int x, int y, int rounding)
		{
			return new Rectangle(x - rounding, y - rounding, 2 * rounding, 2 * rounding);
		}

		private void usb_mlink_DataReceived(object o, EventArgs e)
		{
		}

		/// <summary>
		/// Low 16 bits of a message parameter; for 0x00C80064 this is 0x0064 = 100.
		/// </summary>
		public static ushort LOWORD(IntPtr param)
		{
			return (ushort)((long)param & 0xffff);
		}

        /// <summary>
        /// Returns an unsigned word (i.e. unsigned short) 
        /// from an integer pointer (as from MS Windows).
        /// </summary>
        /// <param name="param">An IntPtr object.</param>
        /// <returns>An unsigned short.</returns>
        public static ushort HIWORD(IntPtr param)
        {
            // For 0x00C80064 the high word is 0x00C8 = 200.
            return (ushort)(((long)param >> 16) & 0xffff);
        }

        /// <summary>
        /// Handles resizing of the borderless window, the start-instance message and hit testing so
        /// the form can be dragged and resized.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
				// wParam 0 shows the maximize button and 2 shows the restore button; other values
				// leave both unchanged.
				case 0x0005: // WM_SIZE
					{
						IntPtr p = m.WParam;
						switch (p.ToInt32())
						{
							case 0:
								maximize_button.Show();
								restore_button.Hide();
								break;
							case 2:
								maximize_button.Hide();
								restore_button.Show();
								break;
						}
						break;
                    }

				// Only acts when auto-connect is on; the window is restored and auto_connect makes
				// the next paint, activation or focus start a connection.
				case WM_APP + 1: // mdesktop StartInstance message
					{
						if (ApplicationState.m_prefsAutoConnect == 1)
						{
							auto_connect = true;
							Program.ActivateWindow("CalvaVio mDesktop");

							this.Show();
							this.WindowState = System.Windows.Forms.FormWindowState.Normal;
							MainWin.SetForegroundWindow(this.Handle);
						}
						break;
					}

				// The base result is taken first; only client-area hits are rewritten, so real
				// controls keep their clicks.
				case 0x0084:   // WM_NCHITTEST
					base.WndProc(ref m);
					if (m.Msg == 0x84 && m.Result == new System.IntPtr(0x01)) //HTCLIENT
					{
						// Client area defaults to caption, so dragging anywhere on the bare form
						// moves it.
						m.Result = new System.IntPtr(0x0002); //HTCAPTION
						// Casting to short keeps negative screen coordinates on monitors left of
						// or above the primary one.
						int x = (short)LOWORD(m.LParam); //mouse x position
						int y = (short)HIWORD(m.LParam); //mouse y position
		
						Point clientPoint = this.PointToClient(new Point(x, y)); //get the point in the form
						// The bottom-right 20 × 20 corner resizes diagonally; the other edges use
						// a 5-pixel strip. For a 564 × 618 form, (560, 610) hits the corner.
						if ((clientPoint.X > this.Width - 20) && (clientPoint.Y > this.Height - 20)) //if the cursor is in a corner
							m.Result = new System.IntPtr(17); //HTBOTTOMRIGHT, resize diagonally
						//in all following statments, clientPoint is a cordinates of the mouse relative to the top left of form
						else if (clientPoint.Y > this.Height - 5) //if the cursor is towards the bottom of the form
							m.Result = new System.IntPtr(15); //HTBOTTOM, resize vertically
						else if (clientPoint.X > this.Width - 5) //if the curosr is towards the right of the form
							m.Result = new System.IntPtr(11); //HTRIGHT, resize horizontally
						else if (clientPoint.X < (this.Width - (this.Width - 5))) //same as above, but left
							m.Result = new System.IntPtr(10); //HTLEFT
						else if (clientPoint.Y < (this.Height - (this.Height - 5))) //same as above, but top
							m.Result = new System.IntPtr(12); //HTTOP
					}
					// Returns directly because the base handler already ran for this message.
					return;

				case 0x00A0: // WM_NCMOUSEMOVE
					Point localPoint = new Point((int)m.LParam);
					break;

				// Device change messages get no special handling and reach the base handler.
				case WM_DEVICECHANGE:
					break;
			}

			base.WndProc(ref m);
		}

		/// <summary>
		/// Stops in-place navigation and opens the target address in the default browser instead.
		/// </summary>
		private void AdBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			e.Cancel = true;
			Process process = new Process();
			process.StartInfo.FileName = MainWin.getDefaultBrowser();
			process.StartInfo.Arguments = e.Url.AbsoluteUri;
			process.Start();
		}

		/// <summary>
		/// Reads the HTTP open command from the registry, lowercases it, strips quotes and cuts it
		/// after ".exe"; any failure propagates after the key is closed.
		/// </summary>
		public static string getDefaultBrowser()
		{
			string str = string.Empty;
			Microsoft.Win32.RegistryKey registryKey = null;
			try
			{
				registryKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("HTTP\\shell\\open\\command", false);
				str = registryKey.GetValue(null).ToString().ToLower().Replace("\"", "");
				if (!str.EndsWith("exe"))
				{
					// A command such as c:\app\browser.exe -- %1 does not end with "exe", so it is
					// cut to c:\app\browser.exe.
					str = str.Substring(0, str.LastIndexOf(".exe") + 4);
				}
			}
			finally
			{
				if (registryKey != null)
				{
					registryKey.Close();
				}
			}
			return str;
		}

		/// <summary>
		/// Switches panel3 to the view for the clicked bar button and records its index as the last
		/// panel.
		/// </summary>
		public void outlookBar1_Click(object sender, OutlookStyleControls.OutlookBar.ButtonClickEventArgs e)
		{
			this.addDashPanelButton.Visible = false;
			OutlookStyleControls.OutlookBarButton selectedButton = e.SelectedButton;
			int index = this.outlookBar1.Buttons.IndexOf(selectedButton);
            // OnConnectOk reopens this index when the user does not start on the dashboard.
            ApplicationState.m_LastPanel = index;
			switch (index)
			{
				case 0:
					// While disconnected, each case tells the placeholder which tab was requested.
					if (!MainWin.ConnectedState)
					{
						this.phoneDialWindowSubs.SetMode(index);
					}
					// ShowControl returns true only when the real view, not the placeholder, was
					// placed.
					if (this.ShowControl(MainWin.dashboardWindow))
					{
						this.addDashPanelButton.Visible = true;
						this.desktop_tab_active = true;
						this.mdeskwindow1.Focus();
						MainWin.dashboardWindow.RefreshAll();

						// In normal state the window grows to fit the dashboard columns: 106 + 320
						// + 11 = 437 pixels for one column, 106 + 640 + 20 = 766 for two.
						if (System.Windows.Forms.FormWindowState.Normal == this.WindowState) 
                        {

							int numOfShowedColumns = MainWin.dashboardWindow.GetVisibleColumnsNumber();
							if (numOfShowedColumns == 1)
							{
								if (Size.Width < panel2.Width + 320 + 11)
								{
									Size = new Size(panel2.Width + 320 + 11, Height);
									// If the grown window passes the screen's right edge it moves
									// left by the overflow; at X 800, width 766 and screen width
									// 1280 it moves to 514.
									if (Location.X + Size.Width > Screen.PrimaryScreen.WorkingArea.Width)
										Location = new Point(Location.X - (Location.X + Size.Width - Screen.PrimaryScreen.WorkingArea.Width), Location.Y);
		
					
								}
							}
							else if (numOfShowedColumns == 2)
							{
								if (Size.Width < panel2.Width + 640 + 20)
								{
									Size = new Size(panel2.Width + 640 + 20, Height);
									if (Location.X + Size.Width > Screen.PrimaryScreen.WorkingArea.Width)
										Location = new Point(Location.X - (Location.X + Size.Width - Screen.PrimaryScreen.WorkingArea.Width), Location.Y);
					
								}
							}
						}

						// The dashboard asks for thumbnails once per connection, only if it has a
						// pictures panel that is not minimized.
						if (!MainWin.pic_tab_cliked)
						{
							DashPanel picturesPanel = MainWin.dashboardWindow.GetPanelByType(DashPanel.panelType.picturesPanel);
							if (picturesPanel != null)
							{
								if (!picturesPanel.isMinimized())
								{
									this.PutUserCommandInQueue(UserCommand.THUMBNAILS, null, 0);
									MainWin.pic_tab_cliked = true;
								}
							}
						}
					}
					break;
				case 1:
					if (!MainWin.ConnectedState)
					{
						this.phoneDialWindowSubs.SetMode(index);
					}
					if (this.ShowControl(this.phoneDialWindow1))
					{
						this.phoneDialWindow1.Dialinput.Focus();
						this.phoneDialWindow1.Dialinput.SelectionStart = this.phoneDialWindow1.Dialinput.Text.Length;
					}
					this.desktop_tab_active = false;
					break;
				case 2:
					if (!MainWin.ConnectedState)
					{
						this.phoneDialWindowSubs.SetMode(index);
					}
					if (this.ShowControl(this.smsviewWindow1))
					{
						// Opens the SMS view on folder index 2 each time it is shown.
						this.smsviewWindow1.FolderCombo.SelectedIndex = 2;
					}
					this.desktop_tab_active = false;
					break;
				case 3:
					if (!MainWin.ConnectedState)
					{
						this.phoneDialWindowSubs.SetMode(index);
					}
					if (this.ShowControl(this.phoneWindow1))
					{
						this.phoneWindow1.Focus();
					}
					this.desktop_tab_active = false;
					break;
				case 4:
					if (!MainWin.ConnectedState)
					{
						this.phoneDialWindowSubs.SetMode(index);
					}
					if (this.ShowControl(this.dayviewWindow1))
					{
						this.dayviewWindow1.Focus();
					}
					this.desktop_tab_active = false;
					break;
				case 5:
					if (!MainWin.ConnectedState)
					{
						this.phoneDialWindowSubs.SetMode(index);
					}
					// Thumbnails are requested at most once per connection from this tab too.
					if (MainWin.ConnectedState && !MainWin.pic_tab_cliked)
					{
						this.PutUserCommandInQueue(UserCommand.THUMBNAILS, null, 0);
						MainWin.pic_tab_cliked = true;
					}
					this.ShowControl(this.picturesviewWindow1);
					this.desktop_tab_active = false;
					break;
				case 6:
					if (!MainWin.ConnectedState)
					{
						this.phoneDialWindowSubs.SetMode(index);
					}
					if (this.ShowControl(this.cebrowserWindow1))
					{
						this.cebrowserWindow1.Focus();
					}
					this.desktop_tab_active = false;
					break;
				case 7:
					if (!MainWin.ConnectedState)
					{
						this.phoneDialWindowSubs.SetMode(index);
					}
					if (this.ShowControl(this.mdeskwindow1))
					{
						this.desktop_tab_active = true;
						this.mdeskwindow1.Focus();
					}
					break;
				case 8:
					if (!MainWin.ConnectedState)
					{
						this.phoneDialWindowSubs.SetMode(index);
					}
					this.ShowControl(this.installcabWindow1);
					this.desktop_tab_active = false;
					break;
				case 9:
					if (!MainWin.ConnectedState)
					{
						this.phoneDialWindowSubs.SetMode(index);
					}
					if (this.ShowControl(this.systeminfoWindow1))
					{
						this.systeminfoWindow1.Focus();
					}
					this.desktop_tab_active = false;
					break;
			}
			// Both are repainted so the selection marker lines follow the new button.
			this.panel3.Invalidate();
			this.outlookBar1.Invalidate();
		}

		/// <summary>
		/// Places the requested view in panel3, or the placeholder when that view lacks a link or
		/// its data, and reports whether the requested view was used.
		/// </summary>
		public bool ShowControl(Control value)
		{
			bool result = false;
			Control control = value;
			try
			{
				// Matches on Control.ToString, which includes the type name; "PhoneDialWindow" is
				// tested before the others because the placeholder's type name also contains it.
				string text = value.ToString();
				if (text.Contains("PhoneDialWindow"))
				{
					if (!MainWin.ConnectedState)
					{
						control = this.phoneDialWindowSubs;
					}
				}
				else if (text.Contains("SMSView"))
				{
					if (!MainWin.SMSLoaded)
					{
						control = this.phoneDialWindowSubs;
					}
				}
				else if (text.Contains("PhoneWindow"))
				{
					if (!this.ContactsLoaded)
					{
						control = this.phoneDialWindowSubs;
					}
				}
				else if (text.Contains("Dayview"))
				{
					// The agenda needs both appointments and tasks before it is shown.
					if (!this.AppointmentsLoaded || !this.TasksLoaded)
					{
						control = this.phoneDialWindowSubs;
					}
				}
				else if (text.Contains("PicturesView"))
				{
					if (!MainWin.ConnectedState)
					{
						control = this.phoneDialWindowSubs;
					}
				}
				else if (text.Contains("CeBrowser"))
				{
					if (!MainWin.ConnectedState)
					{
						control = this.phoneDialWindowSubs;
					}
				}
				else if (text.Contains("MDeskWindow"))
				{
					if (!MainWin.ConnectedState)
					{
						control = this.phoneDialWindowSubs;
					}
				}
				else if (text.Contains("InstallCabWindow"))
				{
					if (!MainWin.ConnectedState)
					{
						control = this.phoneDialWindowSubs;
					}
				}
				else if (text.Contains("SystemInfoWindow"))
				{
					if (!this.SysInfoLoaded)
					{
						control = this.phoneDialWindowSubs;
					}
				}
				else if (text.Contains("Dashboard") && !MainWin.ConnectedState)
				{
					control = this.phoneDialWindowSubs;
				}
				result = (control == value);
				// panel3 always holds exactly one child; removed views are not disposed and are
				// reused later.
				this.panel3.Controls.Clear();
				this.panel3.Controls.Add(control);
			}
			catch (System.ComponentModel.Win32Exception)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Opens a fixed web address in the default browser.
		/// </summary>
		private void pictureBox1_Click(object sender, EventArgs e)
		{
			Process process = new Process();
			process.StartInfo.FileName = MainWin.getDefaultBrowser();
			process.StartInfo.Arguments = "http://www.calvavio.example";
			process.Start();
		}

		/// <summary>
		/// Background loop on its own thread that drops dead client handlers every 200 ms until
		/// ContinueReclaim is cleared.
		/// </summary>
		private void Reclaim()
		{
			Logger.log.Trace("Entering");
			while (this.ContinueReclaim)
			{
				lock (this.ClientSockets.SyncRoot)
				{
					// Runs backwards so removing an item does not shift the ones still to be
					// checked.
					for (int i = this.ClientSockets.Count - 1; i >= 0; i--)
					{
						ClientHandler client = (ClientHandler)this.ClientSockets[i];
						if (!client.Alive)
						{
							this.ClientSockets.Remove(client);
						}
					}
				}
				Thread.Sleep(200);
			}
			Logger.log.Trace("Leaving");
		}

		/// <summary>
		/// Listener thread: starts Reclaim, binds the first free port and hands each accepted
		/// socket to a new ClientHandler.
		/// </summary>
		private void StartTcpListening()
		{
			Logger.log.Trace("Entering");
			// ClientSockets is created here, so it exists only once this thread has begun.
			this.ClientSockets = new ArrayList();
			this.ThreadReclaim = new Thread(new ThreadStart(this.Reclaim));
			this.ThreadReclaim.Start();
			bool retry = true;
			this.UsedPortNum = DEFAULT_PORT_NUM;
			this.listener = new TcpListener(IPAddress.Any, this.UsedPortNum);
			try
			{
				while (retry)
				{
					try
					{
						this.listener.Start();
						retry = false;
						Logger.log.Info("Listening on port: {0}", this.UsedPortNum);
					}
					catch (SocketException)
					{
						Logger.log.Info("Unable to listen on port: {0}", this.UsedPortNum);
						// Each failed bind tries 9 ports higher: 1234, 1243, 1252 and so on.
						this.UsedPortNum += 9;
						this.listener = new TcpListener(IPAddress.Any, this.UsedPortNum);
						retry = true;
					}
				}
				while (true)
				{
					// Blocks until a client connects; stopping the listener in FormClosing makes
					// this throw SocketException, which ends the loop.
					TcpClient tcpClient = this.listener.AcceptTcpClient();
					if (tcpClient == null)
					{
						break;
					}
					lock (this.ClientSockets.SyncRoot)
					{
						// Adding and starting happen under the lock so Reclaim never sees a
						// handler before it is started.
						int index = this.ClientSockets.Add(new ClientHandler(tcpClient, this));
						((ClientHandler)this.ClientSockets[index]).Start();
					}
				}
			}
			catch (SocketException ex)
			{
				Logger.log.ErrorException("Socket Exception", ex);
			}
		}

		/// <summary>
		/// Shutdown order: dispose call dialogs, queue DISCONNECT, stop the listener and client
		/// socket, stop and join Reclaim, then stop every handler.
		/// </summary>
		private void MainWin_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.dlg_incoming_call.Dispose();
			this.dlg_outgoing_call.Dispose();
			this.dlg_talking.Dispose();
			this.dlg_talking_second.Dispose();
			this.PutUserCommandInQueue(UserCommand.DISCONNECT, null, 0);
			try
			{
				// Errors while stopping the sockets are ignored so shutdown continues.
				this.listener.Stop();
				this.tcplink.Close();
			}
			catch (Exception)
			{
			}
			this.ContinueReclaim = false;
			// Join waits at most one 200 ms sleep plus one pass of the loop.
			this.ThreadReclaim.Join();
			foreach (ClientHandler client in this.ClientSockets)
			{
				client.Stop();
			}
			// Closing is never cancelled here.
			e.Cancel = false;
		}

		/// <summary>
		/// Resets the form after the link drops: disconnected screen, tray text, cleared
		/// thumbnails, SMS lists, screen image, queues and client list.
		/// </summary>
		public void UpdateDisconnection()
		{
			Logger.log.Trace("Entering");
			this.SwitchScreens("con");
			foreach (System.Windows.Forms.ToolStripItem toolStripItem in this.TrayMenu.Items)
			{
				if (toolStripItem.Name == "disconnectToolStripMenuItem")
				{
					toolStripItem.Text = "&Connect";
				}
			}
			MainWin.pic_tab_cliked = false;
			for (int i = 0; i < MainWin.picturesView.Count; i++)
			{
				PicturesView picturesView = (PicturesView)MainWin.picturesView[i];
				if (picturesView != null)
				{
					// Each pictures view is put back into its loading state and shows the default
					// folder, ready for the next connection.
					picturesView.thumbsLoading = true;
					picturesView.EnableLoadingInfoPic(true);
					picturesView.ThumbImageList.Images.Clear();
					picturesView.ThumbListView.Items.Clear();
					picturesView.SelectFolder(PicturesView.PicturesFolder);
				}
			}
			for (int j = 0; j < MainWin.smsView.Count; j++)
			{
				SMSView view = (SMSView)MainWin.smsView[j];
				if (view != null)
				{
					view.SMSListView.Items.Clear();
					view.InboxMsgList.Clear();
					view.SentMsgList.Clear();
					view.DeletedMsgList.Clear();
					view.OutboxMsgList.Clear();
					view.DraftsMsgList.Clear();
				}
			}
			// The screen image is disposed so the bitmap's memory is released now.
			if (this.currentPic != null)
			{
				this.currentPic.Dispose();
				this.currentPic = null;
			}
			this.command_queue.Clear();
			this.input_queue.Clear();
			this.currentPic = null;
			this.ClientSockets.Clear();
			this.dlg_incoming_call.Hide();
			this.dlg_outgoing_call.Hide();
			this.taskbarNotifier.Hide();
			Logger.log.Trace("Leaving");
		}

		/// <summary>
		/// Replaces the shared contact list, redraws every contact view and dashboard copy, and
		/// marks contacts as loaded.
		/// </summary>
		public void UpdateContactList(MyContactPhoneList[] contactdata)
		{
			Logger.log.Trace("Entering");
			PhoneWindow.contact_list.Clear();
			PhoneWindow.contact_list.AddRange(contactdata);
			this.phoneWindow1.ShowAllContacts();
			this.phoneDialWindow1.contactsControl.ShowAllContacts();
			DashPanel dashPanel = MainWin.dashboardWindow.GetPanelByType(DashPanel.panelType.contactsPanel);
			if (dashPanel != null)
			{
				PhoneWindow phoneWindow = (PhoneWindow)dashPanel.userPanel.Controls[0];
				if (phoneWindow != null)
				{
					phoneWindow.ShowAllContacts();
				}
			}
			DashPanel phonePanel = MainWin.dashboardWindow.GetPanelByType(DashPanel.panelType.phonePanel);
			if (phonePanel != null)
			{
				((PhoneDialWindow)phonePanel.userPanel.Controls[0]).contactsControl.ShowAllContacts();
			}
			// Set last, so a tab click during the redraw still shows the placeholder.
			this.ContactsLoaded = true;
			Logger.log.Trace("Leaving");
		}

		/// <summary>
		/// Stores the system info in the shared static field and asks every info view to redraw
		/// from it.
		/// </summary>
		public void UpdateSystemInfo(MD_SYSTEM_INFO sys_info)
		{
			Logger.log.Trace("Entering");
			SystemInfoWindow.systemInfo = sys_info;
			for (int i = 0; i < MainWin.systemInfo.Count; i++)
			{
				SystemInfoWindow systemInfoWindow = (SystemInfoWindow)MainWin.systemInfo[i];
				if (systemInfoWindow != null)
				{
					systemInfoWindow.UpdateContent();
				}
			}
			this.SysInfoLoaded = true;
			Logger.log.Trace("Leaving");
		}

		public void UpdateDevInfo(DEV_INFO devinfodata)
		{
		}

		/// <summary>
		/// Keeps the newest screen image, repaints the screen view and refreshes the dashboard
		/// screen panel unless it is minimized.
		/// </summary>
		public void UpdateDeskPic(Bitmap picture)
		{
			this.currentPic = picture;
			this.mdeskwindow1.Invalidate();
			DashPanel dashPanel = MainWin.dashboardWindow.GetPanelByType(DashPanel.panelType.screenPanel);
			if (dashPanel != null && !dashPanel.isMinimized())
			{
				dashPanel.userPanel.Refresh();
			}
		}

		/// <summary>
		/// Passes thumbnail transfer progress to the main pictures view only.
		/// </summary>
		public void UpdateProgressBar(int value, int pics_num)
		{
			this.picturesviewWindow1.UpdateProgressbar(value, pics_num);
		}

		/// <summary>
		/// true shows the folder list and buttons; false shows the progress bar and cancel button.
		/// </summary>
		public void UpdatePicTitlebar(bool mode)
		{
			this.picturesviewWindow1.progressBar1.Visible = !mode;
			this.picturesviewWindow1.buttonCancel.Visible = !mode;
			this.picturesviewWindow1.comboBox1.Visible = mode;
			this.picturesviewWindow1.button1.Visible = mode;
			this.picturesviewWindow1.button2.Visible = mode;
			this.picturesviewWindow1.button3.Visible = mode;
			this.picturesviewWindow1.button4.Visible = mode;
		}

		/// <summary>
		/// Merges folders and thumbnails into every pictures view; folders and images are keyed by
		/// name, so repeated deliveries add no duplicates.
		/// </summary>
		public void UpdateThumbnailsPic(BMP_THUMBNAIL[] thumbs_array, IMG_FOLDER[] mFoldersArray, bool loading, int offset)
		{
			PicturesView picturesView = null;
			for (int i = 0; i < MainWin.picturesView.Count; i++)
			{
				picturesView = (PicturesView)MainWin.picturesView[i];
				if (picturesView != null)
				{
					picturesView.thumbsLoading = loading;
					picturesView.EnableLoadingInfoPic(false);
					// Image 0 is the folder icon, added once per list; every folder item uses it
					// and is tagged true.
					if (picturesView.ThumbImageList.Images.Count == 0)
					{
						picturesView.ThumbImageList.Images.Add(TalvoVik.Properties.Resources.Folderthumb);
					}
					foreach (IMG_FOLDER folder in mFoldersArray)
					{
						if (!picturesView.ThumbListView.Items.ContainsKey(folder.folder))
						{
							picturesView.ThumbListView.Items.Add(folder.folder, folder.folder, 0).Tag = true;
						}
					}
					// Thumbnail image indexes start at 1 after the folder icon and advance once
					// per entry that has a bitmap; with an empty list and entries a and b, a gets
					// 1 and b gets 2.
					int imageIndex = 1;
					for (int k = 0; k < thumbs_array.Length; k++)
					{
						// Entries with an empty file name or no bitmap are skipped.
						if (thumbs_array[k].filename != string.Empty)
						{
							if (thumbs_array[k].thumbnail_bmp != null)
							{
								if (!picturesView.ThumbListView.Items.ContainsKey(thumbs_array[k].filename))
								{
									picturesView.ThumbImageList.Images.Add(thumbs_array[k].thumbnail_bmp);
									// Picture items are tagged false so code can tell them from
									// folders.
									picturesView.ThumbListView.Items.Add(thumbs_array[k].filename, thumbs_array[k].filename, imageIndex).Tag = false;
								}
								imageIndex++;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Updates operator, battery, unread counts, Bluetooth and signal icons from one title bar
		/// packet.
		/// </summary>
		public void UpdateTitleBar(TITLE_BAR_INFO title_data)
		{
			Logger.log.Trace("Entering");
			this.lbl_Operater.Text = title_data.operator_name;
			this.picBat.Image = TalvoVik.Properties.Resources.battery2;
			if (title_data.no_sim == 1)
			{
				// A missing SIM replaces the operator name.
				this.lbl_Operater.Text = "No SIM";
			}

			// Each item is placed after the previous one's right edge, since the operator name
			// width varies.
			this.picBat.Left = this.lbl_Operater.Right + 4;
			this.lblBat.Left = this.picBat.Right + 1;
			this.lblBat.Text = title_data.battery_percent + "%";
			this.pbBTON.Left = this.lblBat.Right + 6;
			this.pbBTOFF.Left = this.lblBat.Right + 6;
			
			this.lblSMS.Text = title_data.unreaded_sms + "";
			
			this.lblEmail.Text = title_data.unreaded_mail + "";

			this.lblMissed.Text = title_data.missed_calls_num + "";
			// Bluetooth shows as off while disconnected, whatever the packet says.
			if (!MainWin.ConnectedState || title_data.bluetooth_enabled == 0)
			{
				this.pbBTON.Visible = false;
				this.pbBTOFF.Visible = true;
			}
			else
			{
				this.pbBTON.Visible = true;
				this.pbBTOFF.Visible = false;
			}

            System.Diagnostics.Trace.TraceInformation(title_data.cell_info);

            this.pbCov0.Visible = false;
			this.pbCov1.Visible = false;
			this.pbCov2.Visible = false;
			this.pbCov3.Visible = false;
			this.pbCov4.Visible = false;
			this.pbCov5.Visible = false;
			this.pbCov6.Visible = false;
			// Signal buckets: below 2 or no SIM gives icon 0, then below 16, 32, 48, 64 and 80
			// give 1 to 5, and 80 or more gives 6; 50 shows pbCov4.
			if (title_data.phone_signal_percent < 2 || title_data.no_sim == 1)
			{
				this.pbCov0.Visible = true;
			}
			else if (title_data.phone_signal_percent < 16)
			{
				this.pbCov1.Visible = true;
			}
			else if (title_data.phone_signal_percent < 32)
			{
				this.pbCov2.Visible = true;
			}
			else if (title_data.phone_signal_percent < 48)
			{
				this.pbCov3.Visible = true;
			}
			else if (title_data.phone_signal_percent < 64)
			{
				this.pbCov4.Visible = true;
			}
			else if (title_data.phone_signal_percent < 80)
			{
				this.pbCov5.Visible = true;
			}
			else
			{
				this.pbCov6.Visible = true;
			}
			Logger.log.Trace("Leaving");
		}

		/// <summary>
		/// "idle" clears the text and hides the spinner; any other text is shown with the spinner;
		/// nothing changes while the status bar is locked.
		/// </summary>
		public void UpdateStatusBar(string text)
		{
			if (MainWin.StatusLock)
			{
				return;
			}
			if (text == "idle")
			{
				this.statusBar.Text = "";
			}
			else
			{
				this.statusBar.Text = text;
			}
			if (text == "idle")
			{
				this.statusSpinner.Visible = false;
				return;
			}
			this.statusSpinner.Visible = true;
		}

		public void LockStatusBar(bool lockMe)
		{
			MainWin.StatusLock = lockMe;
		}

		/// <summary>
		/// Moves to the connected layout, enables all bar buttons and opens the dashboard or the
		/// last used tab.
		/// </summary>
		public void OnConnectOk()
		{
			Logger.log.Trace("Entering");
			this.SwitchScreens("mainwin");

			foreach (OutlookStyleControls.OutlookBarButton outlookBarButton in this.outlookBar1.Buttons)
			{
				outlookBarButton.Enabled = true;
			}
			if (ApplicationState.m_StartWithDashboard)
			{
				this.outlookBar1.SelectedButton = this.outlookBar1.Buttons[0];
			}
			else
			{
				this.outlookBar1.SelectedButton = this.outlookBar1.Buttons[ApplicationState.m_LastPanel];
			}

			// The click handler runs again so the real view replaces the placeholder.
			this.outlookBar1_Click(this.outlookBar1, new OutlookStyleControls.OutlookBar.ButtonClickEventArgs(this.outlookBar1.SelectedButton, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0)));
			this.mdeskwindow1.Focus();
			// When the phone screen is wider than panel3, the window widens by the difference plus
			// 5; 480 against 454 adds 31 pixels.
			if (m_pic_width > panel3.Width)
				this.Width = this.Width + Math.Abs(panel3.Width - m_pic_width) + 5;
			this.taskbarNotifier.Show("mDesktop", "Connection successfull", 200, 2000, 200);
            Logger.log.Trace("Leaving");
        }

		/// <summary>
		/// Handles one new message: Inbox messages raise a notice and join every inbox list, Sent
		/// Items join every sent list, and all threads are rebuilt.
		/// </summary>
		public void UpdateMapiSingleMsg(MAPI_MSG notifyMsg)
		{
			Logger.log.Trace("Entering UpdateSingleMSG {0}", notifyMsg.folder_name);
			if (notifyMsg.folder_name == "Inbox")
			{
				// Same privacy rules as ShowIncomingSMSDlg; the form also keeps the sender number.
				if (ApplicationState.m_prefsPrivSMS != 2)
				{
					SMSArrivedForm arrivedForm = new SMSArrivedForm(this);
					arrivedForm.m = this;
					string content = "";
					if (ApplicationState.m_prefsPrivSMS == 0)
					{
						arrivedForm.Text = notifyMsg.from_name;
						arrivedForm.phone_number = notifyMsg.from_phone;
						arrivedForm.smsText.Text = notifyMsg.msgtext;
						arrivedForm.SendToBack();
						MainWin.ShowWindow(arrivedForm.Handle, 4);
						arrivedForm.SendToBack();
						content = notifyMsg.from_name + ": " + notifyMsg.msgtext;
					}
					else
					{
						content = "New text message arrived";
					}
					if (content.Length > 100)
					{
						content = content.Substring(0, 100) + "...";
					}
					this.taskbarNotifier.Show("New text message", content, 200, 10000, 200);
					this.taskbarNotifier.Tag = arrivedForm;
				}
				for (int i = 0; i < MainWin.smsView.Count; i++)
				{
					SMSView view = (SMSView)MainWin.smsView[i];
					if (view != null)
					{
						view.InboxMsgList.Add(notifyMsg);
					}
				}
			}
			else if (notifyMsg.folder_name == "Sent Items")
			{
				for (int j = 0; j < MainWin.smsView.Count; j++)
				{
					SMSView view = (SMSView)MainWin.smsView[j];
					if (view != null)
					{
						view.SentMsgList.Add(notifyMsg);
					}
				}
			}

			// Threads are rebuilt even for folders not handled above.
			for (int k = 0; k < MainWin.smsView.Count; k++)
			{
				SMSView view = (SMSView)MainWin.smsView[k];
				if (view != null)
				{
					view.CreateThreadedSms();
				}
			}
			Logger.log.Trace("Leaving");
		}

		/// <summary>
		/// Loads SMS lists into every SMS view: "All" sorts each message by its folder name, a
		/// single folder type replaces that list only.
		/// </summary>
		public void UpdateSMSView(MAPI_MSG[] msg_array, string folder_type)
		{
			Logger.log.Trace("Entering. SMS Folder: {0}", folder_type);
			Logger.log.Info("Number of messages: {0}", msg_array.Length);
			for (int i = 0; i < MainWin.smsView.Count; i++)
			{
				SMSView view = (SMSView)MainWin.smsView[i];
				if (view != null)
				{
					switch (folder_type)
					{
						// "All" clears every list first, so an empty array empties them all;
						// messages from other folders are dropped.
						case "All":
							view.InboxMsgList.Clear();
							view.SentMsgList.Clear();
							view.DeletedMsgList.Clear();
							view.DraftsMsgList.Clear();
							view.OutboxMsgList.Clear();
							for (int j = 0; j < msg_array.Length; j++)
							{
								if (msg_array[j].folder_name == "Inbox")
								{
									view.InboxMsgList.Add(msg_array[j]);
								}
								else if (msg_array[j].folder_name == "Sent Items")
								{
									view.SentMsgList.Add(msg_array[j]);
								}
								else if (msg_array[j].folder_name == "Deleted Items")
								{
									view.DeletedMsgList.Add(msg_array[j]);
								}
								else if (msg_array[j].folder_name == "Drafts")
								{
									view.DraftsMsgList.Add(msg_array[j]);
								}
								else if (msg_array[j].folder_name == "Outbox")
								{
									view.OutboxMsgList.Add(msg_array[j]);
								}
							}
							break;
						case "Inbox":
							view.InboxMsgList.Clear();
							view.InboxMsgList.AddRange(msg_array);
							break;
						// Folder type names here ("Sent", "Deleted") differ from message folder
						// names ("Sent Items", "Deleted Items").
						case "Sent":
							view.SentMsgList.Clear();
							view.SentMsgList.AddRange(msg_array);
							break;
						case "Deleted":
							view.DeletedMsgList.Clear();
							view.DeletedMsgList.AddRange(msg_array);
							break;
						case "Drafts":
							view.DraftsMsgList.Clear();
							view.DraftsMsgList.AddRange(msg_array);
							break;
						case "Outbox":
							view.OutboxMsgList.Clear();
							view.OutboxMsgList.AddRange(msg_array);
							break;
					}
					// Threads are rebuilt and SMSLoaded set even for an unknown folder type, as
					// long as one view exists.
					view.CreateThreadedSms();
					MainWin.SMSLoaded = true;
					Logger.log.Trace("Leaving");
				}
			}
		}

		public void CreateMLinkTabs(MLINK_APP[] app_array)
		{
		}

		/// <summary>
		/// Reports one send result; only when no sends remain are the input boxes cleared and the
		/// spinner hidden.
		/// </summary>
		public void UpdateSmsResult(bool sent)
		{
			Logger.log.Trace("Entering");
			// Pairs with ProcessSms: two sends give 2, the first result leaves 1 and keeps the
			// inputs, the second reaches 0 and clears them.
			this.numSmsSending--;
			if (sent)
			{
				this.taskbarNotifier.Show("Success", "Text message has been sent.", 200, 10000, 200);
			}
			else
			{
				this.taskbarNotifier.Show("Error", "Text message could not be sent.", 200, 10000, 200);
			}
			if (this.numSmsSending <= 0)
			{
				for (int i = 0; i < MainWin.smsView.Count; i++)
				{
					SMSView view = (SMSView)MainWin.smsView[i];
					if (view != null)
					{
						this.statusSpinner.Visible = false;
						view.inputBox.Clear();
						view.lblCharNum.Text = "0";
					}
				}
			}
			Logger.log.Trace("Leaving");
		}

		/// <summary>
		/// Builds a "d/M/yyyy" string and parses it with the invariant culture; an impossible day
		/// or month throws FormatException.
		/// </summary>
		public static DateTime ConvertSystemTimeToDateTime(int year, int month, int day)
		{
			string str = day + "/" + month + "/" + year;
			return DateTime.ParseExact(str, "d/M/yyyy", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Replaces the shared appointment list and redraws the agenda and the dashboard
		/// appointments panel.
		/// </summary>
		public void UpdateAppointments(MyAppointment[] appointments)
		{
			Logger.log.Trace("Entering");
			this.AppointmentsLoaded = true;
			Dayview.app_list.Clear();
			Dayview.app_list.AddRange(appointments);
			this.dayviewWindow1.RefreshCalendar();
			DashPanel dashPanel = MainWin.dashboardWindow.GetPanelByType(DashPanel.panelType.appointmentsPanel);
			if (dashPanel != null)
			{
				Dayview dayview = (Dayview)dashPanel.custom;
				if (dayview != null)
				{
					dayview.RefreshCalendar();
				}
			}
			Logger.log.Trace("Leaving");
		}

		/// <summary>
		/// Selects a bar button by index and runs its click handler as if the user clicked it.
		/// </summary>
		public void PressButton(int btn_index)
		{
			this.outlookBar1.SelectedButton = this.outlookBar1.Buttons[btn_index];
			this.outlookBar1_Click(this.outlookBar1, new OutlookStyleControls.OutlookBar.ButtonClickEventArgs(this.outlookBar1.SelectedButton, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0)));
			this.outlookBar1.Invalidate();
		}

		/// <summary>
		/// Same framing as PutUserCommandInQueue built inline, but under the queue lock; ASCII
		/// turns non-ASCII characters into '?'.
		/// </summary>
		public void ProcessRunCmd(string cmd_text)
		{
			byte[] bytes = System.Text.Encoding.ASCII.GetBytes(cmd_text);
			int data_size = bytes.Length;
			byte[] packet = new byte[8 + data_size];
			System.Buffer.BlockCopy(System.BitConverter.GetBytes(UserCommand.RUN_COMMAND), 0, packet, 0, 4);
			System.Buffer.BlockCopy(System.BitConverter.GetBytes(data_size), 0, packet, 4, 4);
			System.Buffer.BlockCopy(bytes, 0, packet, 8, data_size);
			lock (((System.Collections.ICollection)this.command_queue).SyncRoot)
			{
				this.command_queue.Insert(0, packet);
			}
		}

		public void CompareTasks(MyTask t1, MyTask t2)
		{
		}

		/// <summary>
		/// Replaces the shared task list, marks tasks loaded and updates task visibility in the
		/// agenda and dashboard tasks panel.
		/// </summary>
		public void UpdateTasks(MyTask[] tasks)
		{
			Logger.log.Trace("Entering");
			Dayview.task_list.Clear();
			Dayview.task_list.AddRange(tasks);
			this.TasksLoaded = true;
			this.dayviewWindow1.UpdateTaskVisibility();
			DashPanel dashPanel = MainWin.dashboardWindow.GetPanelByType(DashPanel.panelType.tasksPanel);
			if (dashPanel != null)
			{
				Dayview dayview = (Dayview)dashPanel.custom;
				if (dayview != null)
				{
					dayview.UpdateTaskVisibility();
				}
			}
			Logger.log.Trace("Leaving");
		}

		/// <summary>
		/// The clicked label's Tag holds its task; the task's OID is sent to request the full task.
		/// </summary>
		private void task_lbl_Click(object sender, EventArgs e)
		{
			LinkLabel linkLabel = sender as LinkLabel;
			byte[] data = this.StructToByteArray(((MyTask)linkLabel.Tag).OID);
			this.PutUserCommandInQueue(UserCommand.GET_TASK, data, data.Length);
		}

		/// <summary>
		/// Modal edit dialog, disposed once closed.
		/// </summary>
		public void ShowTaskEditDialog(MyTask edit_task)
		{
			Logger.log.Trace("Entering");
			NewTaskDialog newTaskDialog = new NewTaskDialog(edit_task);
			newTaskDialog.ShowDialog(this);
			newTaskDialog.Dispose();
			Logger.log.Trace("Leaving");
		}

		public void ShowAppointmentEditDialog(MyAppointment edit_appointment)
		{
			Logger.log.Trace("Entering");
			NewAppointmentDialog newAppointmentDialog = new NewAppointmentDialog(edit_appointment);
			newAppointmentDialog.ShowDialog(this);
			newAppointmentDialog.Dispose();
			Logger.log.Trace("Leaving");
		}

		/// <summary>
		/// Measures text with the typographic format, which adds no padding, within a 1000-pixel
		/// width.
		/// </summary>
		private int GetStringWidth(Control c, string text)
		{
			Graphics graphics = c.CreateGraphics();
			System.Drawing.SizeF sizeF;
			System.Drawing.StringFormat stringFormat = StringFormat.GenericTypographic;
			sizeF = graphics.MeasureString(text, c.Font, 1000, stringFormat);
			return (int)sizeF.Width;
		}

		/// <summary>
		/// Maps "0" to "6" to Sunday to Saturday; anything else gives "-".
		/// </summary>
		public static string GetDayName(string day_index)
		{
			switch (day_index)
			{
				case "0":
					return "Sunday";
				case "1":
					return "Monday";
				case "2":
					return "Tuesday";
				case "3":
					return "Wednesday";
				case "4":
					return "Thursday";
				case "5":
					return "Friday";
				case "6":
					return "Saturday";
			}
			return "-";
		}

		/// <summary>
		/// Maps 1 to 12 to month names; anything else gives "-".
		/// </summary>
		public static string GetMonthName(int month_index)
		{
			switch (month_index)
			{
				case 1:
					return "January";
				case 2:
					return "February";
				case 3:
					return "March";
				case 4:
					return "April";
				case 5:
					return "May";
				case 6:
					return "June";
				case 7:
					return "July";
				case 8:
					return "August";
				case 9:
					return "September";
				case 10:
					return "October";
				case 11:
					return "November";
				case 12:
					return "December";
				default:
					return "-";
			}
		}

		/// <summary>
		/// Packs a window message into 12 bytes (message, wParam, lParam, 4 bytes each) and appends
		/// it under the queue lock.
		/// </summary>
		public void PutInputInQueue(ref System.Windows.Forms.Message m)
		{
			lock (((System.Collections.ICollection)this.input_queue).SyncRoot)
			{
				byte[] input = new byte[12];
				System.Buffer.BlockCopy(System.BitConverter.GetBytes(m.Msg), 0, input, 0, 4);
				System.Buffer.BlockCopy(System.BitConverter.GetBytes(m.WParam.ToInt32()), 0, input, 4, 4);
				System.Buffer.BlockCopy(System.BitConverter.GetBytes(m.LParam.ToInt32()), 0, input, 8, 4);
				this.input_queue.Enqueue(input);
			}
		}

		/// <summary>
		/// Sends the number as ASCII text with the dial command, framed inline under the queue
		/// lock.
		/// </summary>
		public void ProcessDial(string number)
		{
			byte[] bytes = System.Text.Encoding.ASCII.GetBytes(number);
			int data_size = bytes.Length;
			byte[] packet = new byte[8 + data_size];
			System.Buffer.BlockCopy(System.BitConverter.GetBytes(UserCommand.DIAL), 0, packet, 0, 4);
			System.Buffer.BlockCopy(System.BitConverter.GetBytes(data_size), 0, packet, 4, 4);
			System.Buffer.BlockCopy(bytes, 0, packet, 8, data_size);
			lock (((System.Collections.ICollection)this.command_queue).SyncRoot)
			{
				this.command_queue.Insert(0, packet);
			}
		}

		/// <summary>
		/// Counts the send, shows the spinner when an SMS view exists and queues the marshalled
		/// message.
		/// </summary>
		public void ProcessSms(MySms smspacket)
		{
			this.smsSending = true;
			this.numSmsSending++;
			if (this.numSmsSending > 0)
			{
				for (int i = 0; i < MainWin.smsView.Count; i++)
				{
					SMSView view = (SMSView)MainWin.smsView[i];
					if (view != null)
					{
						this.statusSpinner.Visible = true;
					}
				}
			}
			byte[] data = this.StructToByteArray(smspacket);
			this.PutUserCommandInQueue(UserCommand.SEND_SMS, data, data.Length);
		}

		/// <summary>
		/// Requests thumbnails for one path and marks thumbnails as requested so automatic requests
		/// are not repeated.
		/// </summary>
		public void ProcessGetPathThumbnails(string path_thumbnails)
		{
			byte[] bytes = System.Text.Encoding.ASCII.GetBytes(path_thumbnails);
			int data_size = bytes.Length;
			byte[] packet = new byte[8 + data_size];
			System.Buffer.BlockCopy(System.BitConverter.GetBytes(UserCommand.THUMBNAILS), 0, packet, 0, 4);
			System.Buffer.BlockCopy(System.BitConverter.GetBytes(data_size), 0, packet, 4, 4);
			System.Buffer.BlockCopy(bytes, 0, packet, 8, data_size);
			lock (((System.Collections.ICollection)this.command_queue).SyncRoot)
			{
				this.command_queue.Insert(0, packet);
			}
			MainWin.pic_tab_cliked = true;
		}

		/// <summary>
		/// The flag is marshalled as a 4-byte int, 1 or 0, giving a 12-byte packet.
		/// </summary>
		public void ProcessEnableSpeakerphone(bool on)
		{
			if (on)
			{
				byte[] onData = this.StructToByteArray(1);
				this.PutUserCommandInQueue(UserCommand.SPEAKER, onData, onData.Length);
				return;
			}
			byte[] offData = this.StructToByteArray(0);
			this.PutUserCommandInQueue(UserCommand.SPEAKER, offData, offData.Length);
		}

		/// <summary>
		/// Same 4-byte 1 or 0 payload as the speaker command.
		/// </summary>
		public void ProcessMuteLine(bool on)
		{
			if (on)
			{
				byte[] onData = this.StructToByteArray(1);
				this.PutUserCommandInQueue(UserCommand.MUTE, onData, onData.Length);
				return;
			}
			byte[] offData = this.StructToByteArray(0);
			this.PutUserCommandInQueue(UserCommand.MUTE, offData, offData.Length);
		}

		/// <summary>
		/// Same 4-byte 1 or 0 payload; ShowTalkingDlg sends 0 when a first-line call appears.
		/// </summary>
		public void ProcessHoldLine(bool on)
		{
			if (on)
			{
				byte[] onData = this.StructToByteArray(1);
				this.PutUserCommandInQueue(UserCommand.HOLD, onData, onData.Length);
				return;
			}
			byte[] offData = this.StructToByteArray(0);
			this.PutUserCommandInQueue(UserCommand.HOLD, offData, offData.Length);
		}

		public void ProcessAgendaTask()
		{
		}

		/// <summary>
		/// Frames the new task inline under the queue lock.
		/// </summary>
		public void ProcessAgendaTask(MyTask newtask)
		{
			byte[] data = this.StructToByteArray(newtask);
			int data_size = data.Length;
			byte[] packet = new byte[8 + data_size];
			System.Buffer.BlockCopy(System.BitConverter.GetBytes(UserCommand.NEW_TASK), 0, packet, 0, 4);
			System.Buffer.BlockCopy(System.BitConverter.GetBytes(data_size), 0, packet, 4, 4);
			System.Buffer.BlockCopy(data, 0, packet, 8, data_size);
			lock (((System.Collections.ICollection)this.command_queue).SyncRoot)
			{
				this.command_queue.Insert(0, packet);
			}
		}

		/// <summary>
		/// Edit and delete send the whole marshalled task.
		/// </summary>
		public void ProcessAgendaTaskEdit(MyTask edittask)
		{
			byte[] data = this.StructToByteArray(edittask);
			this.PutUserCommandInQueue(UserCommand.EDIT_TASK, data, data.Length);
		}

		public void ProcessAgendaTaskDelete(MyTask deletetask)
		{
			byte[] data = this.StructToByteArray(deletetask);
			this.PutUserCommandInQueue(UserCommand.DELETE_TASK, data, data.Length);
		}

		public void ProcessAgendaAppointmentEdit(MyAppointment editapp)
		{
			byte[] data = this.StructToByteArray(editapp);
			this.PutUserCommandInQueue(UserCommand.EDIT_APPOINTMENT, data, data.Length);
		}

		public void ProcessAgendaAppointmentDelete(MyAppointment deleteapp)
		{
			byte[] data = this.StructToByteArray(deleteapp);
			this.PutUserCommandInQueue(UserCommand.DELETE_APPOINTMENT, data, data.Length);
		}

		/// <summary>
		/// Frames the new appointment inline under the queue lock.
		/// </summary>
		public void ProcessAgendaAppointment(MyAppointment appointment)
		{
			byte[] data = this.StructToByteArray(appointment);
			int data_size = data.Length;
			byte[] packet = new byte[8 + data_size];
			System.Buffer.BlockCopy(System.BitConverter.GetBytes(UserCommand.NEW_APPOINTMENT), 0, packet, 0, 4);
			System.Buffer.BlockCopy(System.BitConverter.GetBytes(data_size), 0, packet, 4, 4);
			System.Buffer.BlockCopy(data, 0, packet, 8, data_size);
			lock (((System.Collections.ICollection)this.command_queue).SyncRoot)
			{
				this.command_queue.Insert(0, packet);
			}
		}

		/// <summary>
		/// Frames the new contact inline under the queue lock.
		/// </summary>
		public void ProcessContact(NewContact contact)
		{
			byte[] data = this.StructToByteArray(contact);
			int data_size = data.Length;
			byte[] packet = new byte[8 + data_size];
			System.Buffer.BlockCopy(System.BitConverter.GetBytes(UserCommand.NEW_CONTACT), 0, packet, 0, 4);
			System.Buffer.BlockCopy(System.BitConverter.GetBytes(data_size), 0, packet, 4, 4);
			System.Buffer.BlockCopy(data, 0, packet, 8, data_size);
			lock (((System.Collections.ICollection)this.command_queue).SyncRoot)
			{
				this.command_queue.Insert(0, packet);
			}
		}

		public void ProcessContactEdit(NewContact contact)
		{
			byte[] data = this.StructToByteArray(contact);
			this.PutUserCommandInQueue(UserCommand.EDIT_CONTACT, data, data.Length);
		}

		/// <summary>
		/// Deletes by the contact's integer id, sent as 4 bytes.
		/// </summary>
		public void ProcessContactDelete(int uid)
		{
			byte[] data = this.StructToByteArray(uid);
			this.PutUserCommandInQueue(UserCommand.DELETE_CONTACT, data, data.Length);
		}

		/// <summary>
		/// Sends the application path as ASCII text, framed inline under the queue lock.
		/// </summary>
		public void ProcessMLinkApp(string app_path)
		{
			byte[] bytes = System.Text.Encoding.ASCII.GetBytes(app_path);
			int data_size = bytes.Length;
			byte[] packet = new byte[8 + data_size];
			System.Buffer.BlockCopy(System.BitConverter.GetBytes(UserCommand.MLINK_APP), 0, packet, 0, 4);
			System.Buffer.BlockCopy(System.BitConverter.GetBytes(data_size), 0, packet, 4, 4);
			System.Buffer.BlockCopy(bytes, 0, packet, 8, data_size);
			lock (((System.Collections.ICollection)this.command_queue).SyncRoot)
			{
				this.command_queue.Insert(0, packet);
			}
		}

		/// <summary>
		/// Copies a struct or boxed value into a byte array in its unmarshalled layout; types
		/// without a marshalable layout throw.
		/// </summary>
		public byte[] StructToByteArray(object anything)
		{
			byte[] bytes = new byte[Marshal.SizeOf(anything)];
			// The array is pinned so its address stays fixed while StructureToPtr writes into it.
			GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
			IntPtr destination = handle.AddrOfPinnedObject();
			// false: the target is a fresh byte array, so there is no old structure to free first.
			Marshal.StructureToPtr(anything, destination, false);
			handle.Free();
			return bytes;
		}

		/// <summary>
		/// Paints the custom header and border, and starts a pending auto-connect on the first
		/// paint.
		/// </summary>
		private void MainWin_Paint(object sender, PaintEventArgs e)
		{
			if (auto_connect)
			{
				auto_connect = false;
				btn_Connect_Click(null, null);
			}

			// Scales header heights by the current font scale over the design height of 13; at 16
			// the factor is about 1.23 and the top band is 49 pixels.
			SizeF ratio = CurrentAutoScaleDimensions;
			float dpi = ratio.Height / 13;
			// A factor near zero falls back to 1 so the bands never collapse.
			if (dpi < 0.1f)
				dpi = 1;

			// top graphics
			var clientRectangle = new Rectangle(0, 0, Width - 1, (int)(40 * dpi));
			var brush = new LinearGradientBrush(clientRectangle, Color.FromArgb(143, 173, 194), Color.FromArgb(203, 233, 231), LinearGradientMode.Vertical);
			var blend1 = new ColorBlend(4) { Colors = new[] { Color.FromArgb(219, 219, 219), Color.FromArgb(200, 200, 200), Color.FromArgb(180, 180, 180), Color.FromArgb(170, 170, 170) }, Positions = new[] { 0f, 0.33f, 0.66f, 1f } };
			var blend2 = new ColorBlend(3) { Colors = new[] { Color.FromArgb(220, 220, 220), Color.FromArgb(192, 192, 192), Color.FromArgb(220, 220, 220) }, Positions = new[] { 0f, 0.5f, 1f } };
			brush.InterpolationColors = blend2;
			e.Graphics.FillRectangle(brush, clientRectangle);

			// A light band of 11 scaled pixels sits under the top area, then a dark band of the
			// same height below it.
			clientRectangle = new Rectangle(0, (int)(40 * dpi), Width - 1, (int)(11 * dpi));
			brush = new LinearGradientBrush(clientRectangle, Color.FromArgb(176, 176, 176), Color.FromArgb(92, 92, 92), LinearGradientMode.Vertical);
			e.Graphics.FillRectangle(brush, clientRectangle);
			
			clientRectangle = new Rectangle(0, clientRectangle.Top + clientRectangle.Height, Width - 1, (int)(11 * dpi));
			brush = new LinearGradientBrush(clientRectangle, Color.FromArgb(26, 26, 26), Color.FromArgb(28, 28, 28), LinearGradientMode.Vertical);
			e.Graphics.FillRectangle(brush, clientRectangle);

			// Draws the rounded outline that matches the region set in MainWin_Resize.
			GraphicsPath roundRect = ExtendedPrimitives.RoundRectF(Width - 1, Height - 1, 7);
			e.Graphics.DrawPath(new Pen(Color.DimGray, 1), roundRect);

			e.Graphics.DrawImage(TalvoVik.Properties.Resources.mlogo, 3, 1, 150, 15);
		}

		/// <summary>
		/// Resizes every view to fit panel3, recomputes the side bar viewport and reshapes the
		/// window region.
		/// </summary>
		private void MainWin_Resize(object sender, System.EventArgs e)
		{
			this.Refresh();
			try
			{
				MainWin.dashboardWindow.Width = this.panel3.Width - 2;
				MainWin.dashboardWindow.Height = this.panel3.Height - 2;
				
				// refresh dashboard for proper panels layout
				MainWin.dashboardWindow.RefreshAll();

				this.smsviewWindow1.Width = this.panel3.Width - 2;
				this.smsviewWindow1.Height = this.panel3.Height - 2;
				// The SMS list's second column takes the width left after 180 pixels.
				this.smsviewWindow1.SMSListView.Columns[1].Width = this.panel3.Width - 180;
				this.phoneWindow1.Width = this.panel3.Width - 2;
				this.phoneWindow1.Height = this.panel3.Height - 2;
				this.phoneDialWindow1.Width = this.panel3.Width - 2;
				this.phoneDialWindow1.Height = this.panel3.Height - 2;
				this.installcabWindow1.Width = this.panel3.Width - 2;
				this.installcabWindow1.Height = this.panel3.Height - 2;
				this.mdeskwindow1.Width = this.panel3.Width - 2;
				this.mdeskwindow1.Height = this.panel3.Height - 2;
				this.dayviewWindow1.Width = this.panel3.Width - 2;
				this.dayviewWindow1.Height = this.panel3.Height - 2;
				this.mlinkWindow1.Width = this.panel3.Width - 2;
				this.mlinkWindow1.Height = this.panel3.Height - 2;
				this.cebrowserWindow1.fileListView.Columns[0].Width = this.panel3.Width - 150;
				this.cebrowserWindow1.Width = this.panel3.Width - 2;
				this.cebrowserWindow1.Height = this.panel3.Height - 2;
				this.picturesviewWindow1.Width = this.panel3.Width - 2;
				this.picturesviewWindow1.Height = this.panel3.Height - 2;
				SystemInfoWindow systemInfoWindow = (SystemInfoWindow)MainWin.systemInfo[0];
				if (systemInfoWindow != null)
				{
					systemInfoWindow.Width = this.panel3.Width - 2;
					systemInfoWindow.Height = this.panel3.Height - 2;
				}

				// The viewport keeps its start and grows or shrinks at the end; if the end passes
				// the last button the start moves back, so start 3 with 10 visible gives end 10,
				// start 0.
				this.outlookBar1.EndButtonIndex = this.outlookBar1.StartButtonIndex + this.CalculateNumberOfVisibleButtons();
				if (this.outlookBar1.EndButtonIndex > this.outlookBar1.Buttons.Count)
				{
					this.outlookBar1.EndButtonIndex = outlookBar1.Buttons.Count;
					int excess = this.outlookBar1.StartButtonIndex + this.CalculateNumberOfVisibleButtons() - this.outlookBar1.Buttons.Count;
					this.outlookBar1.StartButtonIndex -= excess;
				}

				// Arrows sit 3 pixels below the resized bar.
				this.outlookBar1.Height = this.CalculateNumberOfVisibleButtons() * (this.outlookBar1.ButtonHeight + 1) + 1;
				this.btn_up.Top = this.outlookBar1.Bottom + 3;
				this.btn_down.Top = this.outlookBar1.Bottom + 3;
				
				this.CheckArrowButtons();
				this.outlookBar1.Invalidate();
				this.UpdatePreviewHeight();
			}
			catch (System.Exception)
			{
			}
			try
			{
				// Rounded region with radius 6 clips the window corners.
				GraphicsPath path = ExtendedPrimitives.RoundRect(Width, Height, 6);
				Region region = new Region(path);
				Region = region;
			}
			catch (System.Exception)
			{
			}
		}

		private void panel1_Paint(object sender, PaintEventArgs e)
		{
		}

		/// <summary>
		/// Draws panel3's border and a white line on its left edge beside the selected bar button.
		/// </summary>
		private void panel3_Paint(object sender, PaintEventArgs e)
		{
			Color color = main_border_color;
			ControlPaint.DrawBorder(e.Graphics, panel3.DisplayRectangle, color, ButtonBorderStyle.Solid);
			int selected = this.outlookBar1.Buttons.IndexOf(this.outlookBar1.SelectedButton);
			int row = 0;
			int index = this.outlookBar1.StartButtonIndex;
			while (index < this.outlookBar1.EndButtonIndex)
			{
				if (index == selected)
				{
					// Row r starts at 1 + r × (ButtonHeight + 1); with height 32, row 2 spans 67
					// to 98.
					int top = 1 + row + row * this.outlookBar1.ButtonHeight;
					int bottom = top - 1 + this.outlookBar1.ButtonHeight;
					e.Graphics.DrawLine(new Pen(System.Drawing.Color.White), 0, top, 0, bottom);
				}
				index++;
				row++;
			}
		}

		/// <summary>
		/// Repaints the status strip after each resize.
		/// </summary>
		private void panel1_Resize(object sender, System.EventArgs e)
		{
			try
			{
				this.panel1.Invalidate();
			}
			catch (System.Exception)
			{
			}
		}
		/// <summary>
		/// Border painter for the status strip; not wired up in InitializeComponent.
		/// </summary>
		private void statlabel1_Paint(object sender, PaintEventArgs e)
		{
			Color color = Color.FromArgb(190, 214, 224);
			ControlPaint.DrawBorder(e.Graphics, panel1.DisplayRectangle, color, ButtonBorderStyle.Solid);
		}

		/// <summary>
		/// Draws a light edge line beside each visible button and a border-coloured line beside the
		/// selected one.
		/// </summary>
		private void outlookBar1_Paint(object sender, PaintEventArgs e)
		{
			int selected = this.outlookBar1.Buttons.IndexOf(this.outlookBar1.SelectedButton);
			int index = this.outlookBar1.StartButtonIndex;
			int row = 0;
			while (index < this.outlookBar1.EndButtonIndex)
			{
				if (index != selected)
				{
					int top = 1 + row + row * this.outlookBar1.ButtonHeight;
					int bottom = top - 1 + this.outlookBar1.ButtonHeight;
					e.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.FromArgb(236, 243, 246)), 0, top, 0, bottom);
				}
				else
				{
					int top = 1 + row + row * this.outlookBar1.ButtonHeight;
					int bottom = top - 1 + this.outlookBar1.ButtonHeight;
					e.Graphics.DrawLine(new System.Drawing.Pen(main_border_color), 0, top, 0, bottom);
				}
				index++;
				row++;
			}
		}
		private void btnMoreInfo_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Moves the viewport one button down; CheckArrowButtons hides the arrow at the end so the
		/// range stays valid.
		/// </summary>
		private void movedownBtn_Click(object sender, EventArgs e)
		{
			this.outlookBar1.StartButtonIndex++;
			this.outlookBar1.EndButtonIndex++;
			this.CheckArrowButtons();
			this.outlookBar1.Invalidate();
			this.panel3.Invalidate();
		}

		/// <summary>
		/// Moves the viewport one button up.
		/// </summary>
		private void moveupBtn_Click(object sender, EventArgs e)
		{
			this.outlookBar1.StartButtonIndex--;
			this.outlookBar1.EndButtonIndex--;
			this.CheckArrowButtons();
			this.outlookBar1.Invalidate();
			this.panel3.Invalidate();
		}

		/// <summary>
		/// Restores and focuses the window and sets the tray item text back to "&amp;Hide".
		/// </summary>
		private void trayIcon_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.Show();
			this.WindowState = System.Windows.Forms.FormWindowState.Normal;
			MainWin.SetForegroundWindow(this.Handle);
			foreach (System.Windows.Forms.ToolStripItem toolStripItem in this.TrayMenu.Items)
			{
				if (toolStripItem.Text == "&Show")
				{
					toolStripItem.Text = "&Hide";
				}
			}
		}

		/// <summary>
		/// Connects to the phone: checks the evaluation, starts the remote API, copies and launches
		/// the client with this port, then arms the timeout.
		/// </summary>
		public void btn_Connect_Click(object sender, EventArgs e)
		{
			// Queues are emptied so no packets from an earlier session are sent.
			this.command_queue.Clear();
			this.input_queue.Clear();
			this.Show();
			if (this.WindowState != FormWindowState.Maximized)
				this.WindowState = FormWindowState.Normal;
			MainWin.SetForegroundWindow(this.Handle);
			// An expired evaluation offers registration and aborts if it is still unregistered.
			if (Program.isEvaluationExpired(Program.APP_ID, Program.APP_VERSION, Program.APP_TRIAL_PERIOD))
			{
				MessageBox.Show("The evaluation period has ended.\nIf you wish to continue using the application without limitations, please buy an activation code available at www.calvavio.example/product/mdesktop", "mDesktop Evaluation", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				Program.doRegister(Program.APP_ID, Program.APP_VERSION);
				if (!Program.isRegistered(Program.APP_ID, Program.APP_VERSION))
				{
					return;
				}
				else
					Program.registered = true;
			}
			// Disabled and redrawn at once because the following calls block the UI thread.
			this.btn_Connect.Enabled = false;
			this.btn_Connect.Invalidate();
			this.btn_Connect.Update();
			this.startButton.Visible = false;
			this.phoneDialWindowSubs.startButton.Visible = false;
			this.phoneDialWindowSubs.label4.Visible = false;
			RAPIINIT rapiinit;
			rapiinit = default(RAPIINIT);
			// cbsize must hold the struct size before the init call.
			rapiinit.cbsize = Marshal.SizeOf(rapiinit);
			MainWin.CeRapiInitEx(ref rapiinit);
			// A nonzero result means the remote API failed; Retry calls this method again from the
			// start.
			if (rapiinit.hrRapiInit != 0)
			{
				if (DialogResult.Retry == MessageBoxEx.Show("mDesktop was unable to connect at this time – sorry.\n\nCould you please try again? Before that, double check the connection (USB or Bluetooth)\nbetween your phone and PC and make sure that ActiveSync is enabled and working correctly.", "mDesktop", MessageBoxButtons.RetryCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1))
				{
					MainWin.CeRapiUninit();
					this.btn_Connect_Click(sender, e);
					return;
				}
				MainWin.CeRapiUninit();
				this.btn_Connect.Enabled = true;
				this.startButton.Visible = false;
				this.phoneDialWindowSubs.startButton.Visible = true;
				this.phoneDialWindowSubs.label4.Visible = true;
				return;
			}
			else
			{
				// The client is copied from the program folder to the phone's Windows folder
				// before being started.
				string startupPath = Application.StartupPath;
				this.exe_copied = 0;
				this.ce_copy.CopyToDevice(new string[]
				{
					startupPath + "\\mDesktop client.exe"
				}, "\\Windows");
				// Messages are pumped while the client is copied, and the wait also ends when the copy
				// worker stops without a CopyEnd.
				do
				{
					Application.DoEvents();
				}
				while (!object.Equals(this.exe_copied, 1) && this.ce_copy.CopyToDeviceThread.IsBusy);
				// Process structures are passed zeroed; the phone process needs only the command
				// line.
				PROCESS_INFORMATION processInfo = default(PROCESS_INFORMATION);
				STARTUPINFO startupInfo = default(STARTUPINFO);
				// Arms the 60-second timeout; SwitchScreens turns it off when the link comes up or
				// is reset.
				this.connectTimer.Enabled = true;
				// The client is told which port to connect to, for example "connect:1234".
				string pszCmdLine = "connect:" + this.UsedPortNum;
				if (MainWin.CeCreateProcess(mDesktopClientInstallPath, pszCmdLine, IntPtr.Zero, IntPtr.Zero, 0, 0, IntPtr.Zero, IntPtr.Zero, ref startupInfo, ref processInfo) == 0)
				{
					MessageBoxEx.Show("mDesktop was unable to launch on your phone.\nTo resolve this, please reinstall mDesktop.", "Connection error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
					MainWin.CeRapiUninit();
					this.btn_Connect.Enabled = true;
					return;
				}
				// Remote process and thread handles are closed at once; the link goes on over TCP.
				CeCopy.CeCloseHandle(processInfo.hProcess);
				CeCopy.CeCloseHandle(processInfo.hThread);
				foreach (System.Windows.Forms.ToolStripItem toolStripItem in this.TrayMenu.Items)
				{
					if (toolStripItem.Name == "disconnectToolStripMenuItem")
					{
						toolStripItem.Text = "&Disconnect";
					}
				}
				return;
			}
		}

		/// <summary>
		/// Counts finished copies; only CopyEnd matters.
		/// </summary>
		private void ce_copy_OnDataCopying(object o, CeFileCopyArg e)
		{
			switch (e.copy_event)
			{
				case CeCopyEvent.CopyStart:
				case CeCopyEvent.CopyInProgress:
					break;
				case CeCopyEvent.CopyEnd:
					// Incremented with Interlocked so the count is atomic whatever thread raises
					// the event.
					System.Threading.Interlocked.Increment(ref this.exe_copied);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Hover image swaps for the title bar buttons.
		/// </summary>
		private void close_btn_MouseEnter(object sender, EventArgs e)
		{
			this.close_btn.BackgroundImage = TalvoVik.Properties.Resources.close_hover;
		}

		private void close_btn_MouseLeave(object sender, EventArgs e)
		{
			this.close_btn.BackgroundImage = TalvoVik.Properties.Resources.close_normal;
		}

		private void minimize_btn_MouseEnter(object sender, EventArgs e)
		{
			this.minimize_btn.BackgroundImage = TalvoVik.Properties.Resources.min_hover;
		}

		private void minimize_btn_MouseLeave(object sender, EventArgs e)
		{
			this.minimize_btn.BackgroundImage = TalvoVik.Properties.Resources.min_normal;
		}

		/// <summary>
		/// The close button only hides the window to the tray; exiting goes through the tray menu.
		/// </summary>
		private void close_btn_MouseClick(object sender, MouseEventArgs e)
		{
			this.Hide();
			foreach (System.Windows.Forms.ToolStripItem toolStripItem in this.TrayMenu.Items)
			{
				if (toolStripItem.Text == "&Hide")
				{
					toolStripItem.Text = "&Show";
				}
			}
		}

		/// <summary>
		/// Minimizes and switches the tray item to "&amp;Show".
		/// </summary>
		private void minimize_btn_MouseClick(object sender, MouseEventArgs e)
		{
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			foreach (System.Windows.Forms.ToolStripItem toolStripItem in this.TrayMenu.Items)
			{
				if (toolStripItem.Text == "&Hide")
				{
					toolStripItem.Text = "&Show";
				}
			}
		}

		/// <summary>
		/// Toggles between showing and hiding based on the item's current text.
		/// </summary>
		private void showToolStripMenuItem_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.ToolStripMenuItem toolStripMenuItem = sender as System.Windows.Forms.ToolStripMenuItem;
			if (toolStripMenuItem.Text == "&Show")
			{
				this.Show();
				this.WindowState = System.Windows.Forms.FormWindowState.Normal;
				MainWin.SetForegroundWindow(this.Handle);
				toolStripMenuItem.Text = "&Hide";
				return;
			}
			if (toolStripMenuItem.Text == "&Hide")
			{
				this.Hide();
				toolStripMenuItem.Text = "&Show";
			}
		}

		/// <summary>
		/// Connects when the item reads "&amp;Connect"; otherwise queues DISCONNECT, stops every
		/// handler and resets to the disconnected screen under the client lock.
		/// </summary>
		private void disconnectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.ToolStripMenuItem toolStripMenuItem = sender as System.Windows.Forms.ToolStripMenuItem;
			if (toolStripMenuItem.Text == "&Connect")
			{
				this.btn_Connect_Click(null, null);
				return;
			}
			this.PutUserCommandInQueue(UserCommand.DISCONNECT, null, 0);
			lock (this.ClientSockets.SyncRoot)
			{
				foreach (ClientHandler client in this.ClientSockets)
				{
					client.Stop();
				}
				this.SwitchScreens("con");
				toolStripMenuItem.Text = "&Connect";
				this.ClientSockets.Clear();
			}
		}

		/// <summary>
		/// Stops all handlers and closes the form, which runs MainWin_FormClosing.
		/// </summary>
		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.PutUserCommandInQueue(UserCommand.DISCONNECT, null, 0);
			lock (this.ClientSockets.SyncRoot)
			{
				foreach (ClientHandler client in this.ClientSockets)
				{
					client.Stop();
				}
				this.ClientSockets.Clear();
			}
			Close();
		}

		/// <summary>
		/// Fires once after 60 seconds without a link; No drops the attempt, Yes keeps waiting with
		/// no further timeout.
		/// </summary>
		private void connectTimer_Tick(object sender, EventArgs e)
		{
			this.connectTimer.Enabled = false;
			this.btn_Connect.Enabled = true;
			if ((System.Windows.Forms.DialogResult.No == System.Windows.Forms.MessageBox.Show("This operation is taking longer than intended.\nWould you like mDesktop to continue the operation?", "mDesktop", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk)))
			{
				this.PutUserCommandInQueue(UserCommand.DISCONNECT, null, 0);
				lock (this.ClientSockets.SyncRoot)
				{
					foreach (ClientHandler client in this.ClientSockets)
					{
						client.Stop();
					}
					this.SwitchScreens("con");
					this.ClientSockets.Clear();
				}
			}
		}

		/// <summary>
		/// Opens a fixed web address in the default browser.
		/// </summary>
		private void MAlinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ProcessStartInfo procstartinfo = new ProcessStartInfo(MainWin.getDefaultBrowser(), "http://www.calvavio.example");
			Process.Start(procstartinfo);
		}

		/// <summary>
		/// Unread SMS link jumps to the SMS tab, index 2.
		/// </summary>
		private void label2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.outlookBar1.SelectedButton = this.outlookBar1.Buttons[2];
			this.outlookBar1_Click(this.outlookBar1, new OutlookStyleControls.OutlookBar.ButtonClickEventArgs(this.outlookBar1.SelectedButton, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0)));
		}

		/// <summary>
		/// Starts the desktop mail client by executable name; any failure shows a message.
		/// </summary>
		private void label3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start("Outlook.exe");
			}
			catch (Exception)
			{
				System.Windows.Forms.MessageBox.Show(null, "mDesktop is unable to start Outlook application.", "mDesktop", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Modal about dialog, disposed once closed.
		/// </summary>
		private void AboutLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			AboutDialog aboutDialog = new AboutDialog();
			aboutDialog.ShowDialog(this);
			aboutDialog.Dispose();
		}

		/// <summary>
		/// Runs registration and, on success, disables the tray's activation item.
		/// </summary>
		private void ActivateLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Program.doRegister(Program.APP_ID, Program.APP_VERSION);
			if (Program.isRegistered(Program.APP_ID, Program.APP_VERSION))
			{
				Program.registered = true;
				foreach (System.Windows.Forms.ToolStripItem toolStripItem in this.TrayMenu.Items)
				{
					if (toolStripItem.Text == "Activate")
					{
						toolStripItem.Enabled = false;
					}
				}
			}
		}

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AboutDialog aboutDialog = new AboutDialog();
			aboutDialog.ShowDialog(this);
			aboutDialog.Dispose();
		}

		private void registerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Program.doRegister(Program.APP_ID, Program.APP_VERSION);
			if (Program.isRegistered(Program.APP_ID, Program.APP_VERSION))
			{
				Program.registered = true;
				foreach (System.Windows.Forms.ToolStripItem toolStripItem in this.TrayMenu.Items)
				{
					if (toolStripItem.Text == "Activate")
					{
						toolStripItem.Enabled = false;
					}
				}
			}
		}

		/// <summary>
		/// Missed calls link jumps to the Phone tab, index 1.
		/// </summary>
		private void label4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.outlookBar1.SelectedButton = this.outlookBar1.Buttons[1];
			this.outlookBar1_Click(this.outlookBar1, new OutlookStyleControls.OutlookBar.ButtonClickEventArgs(this.outlookBar1.SelectedButton, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0)));
		}

		/// <summary>
		/// Enter, Load, Paint and Activated all consume auto_connect; whichever runs first clears
		/// it and connects once.
		/// </summary>
		private void MainWin_Enter(object sender, EventArgs e)
		{
			if (auto_connect)
			{
				auto_connect = false;
				btn_Connect_Click(null, null);
			}
		}

		private void MainWin_Load(object sender, EventArgs e)
		{
			if (auto_connect)
			{
				auto_connect = false;
				btn_Connect_Click(null, null);
			}
		}

		/// <summary>
		/// Shows or hides each title bar button on its own.
		/// </summary>
		public void SetMaximizeRestoreButtons(bool maximize, bool restore)
		{
			if (maximize)
				this.maximize_button.Show();
			else
				this.maximize_button.Hide();

			if (restore)
				this.restore_button.Show();
			else
				this.restore_button.Hide();
		}

		private void MainWin_Activated(object sender, EventArgs e)
		{
			if (auto_connect)
			{
				auto_connect = false;
				btn_Connect_Click(null, null);
			}
		}

		/// <summary>
		/// Starts the update check for this application id.
		/// </summary>
		private void checkForUpdateToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Program.doCheckForUpdate(Program.APP_ID, 100);
		}

		/// <summary>
		/// Modal preferences dialog, disposed once closed.
		/// </summary>
		private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PreferencesDialog preferencesDialog = new PreferencesDialog();
			preferencesDialog.ShowDialog(this);
			preferencesDialog.Dispose();
		}

		/// <summary>
		/// Opens the menu so its right edge lines up with the link's right edge; a 49-pixel link
		/// and 203-pixel menu give x = -154.
		/// </summary>
		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			linkLabel1.ContextMenuStrip.Show(linkLabel1, linkLabel1.Bounds.Width - linkLabel1.ContextMenuStrip.Bounds.Width, linkLabel1.Bounds.Bottom + 1);
		}

		/// <summary>
		/// Queues a new screen request and shows the image from the last reply, so the preview runs
		/// one tick behind.
		/// </summary>
		private void previewTimer_Tick(object sender, EventArgs e)
		{
			PutUserCommandInQueue(UserCommand.SCREEN_IMAGE, null, 0);
			this.pictureBox1.Image = currentPic;
			this.pictureBox1.Invalidate();
		}

		/// <summary>
		/// Sizes the preview box: header only when hidden, header plus a square of its width when
		/// shown (20 + 104 = 124), kept flush with panel3's bottom.
		/// </summary>
		private void UpdatePreviewHeight()
		{
			int height = 0;
			// While disconnected the preview is always cleared and hidden.
			if (!MainWin.ConnectedState)
			{
				this.pictureBox1.Image = null;
				this.pictureBox1.Visible = false;
			}
			if (pictureBox1.Visible)
			{
				height = this.panel5.Height + this.panel5.Width;
			}
			else
			{
				height = this.panel5.Height;
			}
			if (height != this.panel4.Height)
			{
				this.panel4.Height = height;
				this.panel4.SetBounds(0, this.panel3.Bottom - this.panel4.Height, 0, 0, BoundsSpecified.Y);
			}
			// The down arrow shows when the preview is open, the up arrow when it is closed.
			this.pbDownArrow.Visible = this.pictureBox1.Visible;
			this.pbUpArrow.Visible = !this.pbDownArrow.Visible;
		}

		/// <summary>
		/// Toggles the small preview while connected, or explains how to connect; the timer runs
		/// only while the preview is visible.
		/// </summary>
		private void panel5_Click(object sender, EventArgs e)
		{
			try
			{
				if (!MainWin.ConnectedState)
				{
					this.pictureBox1.Visible = false;
					MessageBox.Show(null, "Select Options->Connect to see your smartphone's screen.", "mDesktop", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					this.pictureBox1.Image = null;
					this.pictureBox1.Visible = !this.pictureBox1.Visible;
				}
				this.previewTimer.Enabled = this.pictureBox1.Visible;
				this.UpdatePreviewHeight();
			}
			catch (Exception)
			{
				this.previewTimer.Enabled = false;
			}
		}

		/// <summary>
		/// Clicking either preview hides the large one and opens the Screen tab, index 7.
		/// </summary>
		private void pictureBox1_Click_1(object sender, EventArgs e)
		{
			this.bigPreviewTimer.Stop();
			this.pbBigPeek.Hide();
			this.outlookBar1.SelectedButton = this.outlookBar1.Buttons[7]; // desktop tab index
			this.outlookBar1_Click(this.outlookBar1, new OutlookStyleControls.OutlookBar.ButtonClickEventArgs(this.outlookBar1.SelectedButton, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 0)));
		}

		/// <summary>
		/// Vertical grey gradient for the preview header.
		/// </summary>
		private void panel5_Paint(object sender, PaintEventArgs e)
		{
			Rectangle clientRectangle = new Rectangle(0, 0, panel5.Width, panel5.Height);
			var brush = new LinearGradientBrush(clientRectangle, Color.FromArgb(220, 220, 220), Color.FromArgb(160, 160, 160), LinearGradientMode.Vertical);
			e.Graphics.FillRectangle(brush, clientRectangle);
		}

		/// <summary>
		/// The debug log item appears only when debug logging is on.
		/// </summary>
		private void TrayMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.generateAndSendDebugLogToolStripMenuItem.Visible = Logger.IsDebugLogEnabled();
			e.Cancel = false;
		}

		private void maximize_button_MouseEnter(object sender, EventArgs e)
		{
			this.maximize_button.BackgroundImage = TalvoVik.Properties.Resources.max_hover;
		}

		private void maximize_button_MouseLeave(object sender, EventArgs e)
		{
			this.maximize_button.BackgroundImage = TalvoVik.Properties.Resources.max_normal;
		}

		/// <summary>
		/// Maximizes and swaps the title buttons at once, before WM_SIZE does the same.
		/// </summary>
		private void maximize_button_MouseClick(object sender, MouseEventArgs e)
		{
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.maximize_button.Hide();
			this.restore_button.Show();
		}

		private void restore_button_MouseEnter(object sender, EventArgs e)
		{
			this.restore_button.BackgroundImage = TalvoVik.Properties.Resources.restore_hover;
		}

		private void restore_button_MouseLeave(object sender, EventArgs e)
		{
			this.restore_button.BackgroundImage = TalvoVik.Properties.Resources.restore_normal;
		}

		private void restore_button_MouseClick(object sender, MouseEventArgs e)
		{
			this.WindowState = System.Windows.Forms.FormWindowState.Normal;
			this.maximize_button.Show();
			this.restore_button.Hide();
		}

		/// <summary>
		/// The large preview copies the small preview's image when shown and drops it when hidden;
		/// the hover timer stops either way.
		/// </summary>
		private void pbBigPeek_VisibleChanged(object sender, EventArgs e)
		{
			this.bigPreviewTimer.Stop();
			if (pbBigPeek.Visible)
			{
				pbBigPeek.Image = pictureBox1.Image;
			}
			else
			{
				pbBigPeek.Image = null;
			}
		}

		private void pictureBox1_MouseEnter(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Leaving the large preview hides it.
		/// </summary>
		private void pbBigPeek_MouseLeave(object sender, EventArgs e)
		{
			this.bigPreviewTimer.Stop();
			this.pbBigPeek.Hide();
		}

		/// <summary>
		/// After the hover delay the large preview appears unless the Screen tab is already open.
		/// </summary>
		private void bigPreviewTimer_Tick(object sender, EventArgs e)
		{
			if (this.outlookBar1.SelectedButton != this.outlookBar1.Buttons[7]) // desktop tab index
				pbBigPeek.Show();
			else
				pbBigPeek.Hide();
		}

		/// <summary>
		/// Leaving the small preview cancels a pending large preview.
		/// </summary>
		private void pictureBox1_MouseLeave(object sender, EventArgs e)
		{
			this.bigPreviewTimer.Stop();
		}

		/// <summary>
		/// Hovering over the small preview starts the delay once; later moves do not restart it.
		/// </summary>
		private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
		{
			if (!this.bigPreviewTimer.Enabled)
				this.bigPreviewTimer.Start();
		}
		#region Application Specific
		/// <summary>
		/// While connected, opens the dashboard's add-panel menu at the pointer, then gives the
		/// dashboard focus.
		/// </summary>
		private void addDashPanelButton_Click(object sender, EventArgs e)
		{
			if (ConnectedState)
			{
				Point cursorPos;
				cursorPos = new Point();
				MainWin.GetCursorPos(out cursorPos);
				dashboardWindow.dashboardMenu.Show(cursorPos);
			}
			addDashPanelButton.TabStop = false;
			MainWin.dashboardWindow.Focus();
		}

		/// <summary>
		/// Uses the logger's exception handler with no exception to build and send the log.
		/// </summary>
		private void generateAndSendDebugLogToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Logger.HandleUnhandledException((Exception)null);
		}
		#endregion

		/// <summary>
		/// Same as the Connect button.
		/// </summary>
		private void startButton_Click(object sender, EventArgs e)
		{
			this.btn_Connect_Click(sender, e);
		}

        /// <summary>
        /// Every 60 seconds while connected, asks for fresh title bar data and sends a keep-alive.
        /// </summary>
        private void pingDeviceTimer_Tick(object sender, EventArgs e)
        {
            if (ConnectedState)
            {
                PutUserCommandInQueue(UserCommand.TITLE_BAR, null, 0);
                // Both go to the front of the list, so the keep-alive sits ahead of the title bar
                // request.
                PutUserCommandInQueue(UserCommand.KEEP_ALIVE, null, 0);
            }
        }
    }
}
