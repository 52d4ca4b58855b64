using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalvoVik
{
	/// <summary>
	/// A panel of the dashboard: a title bar (title, minimize or restore, move up, move down,
	/// close) over userPanel, which holds the window of the panel's type, fed as the tab's is.
	/// </summary>
	public class DashPanel : UserControl
	{
		public enum panelType
		{
			unknownPanel = 0,
			phonePanel,
			contactsPanel,
			addTaskPanel,
			tasksPanel,
			appointmentsPanel,
			smsPanel,
			picturesPanel,
			screenPanel,
			installPanel,
			filesPanel,
			sysInfoPanel
		}

		public enum alignmentType
		{
			leftAlign,
			rightAlign
		}

		public panelType type;

		public alignmentType align;

		public object custom;

		public Panel titleBarPanel;

		public Panel userPanel;

		private Control content;

		private Label minimizeButton;

		private bool minimized;

		private int fullHeight;

		private Timer screenTimer;

		public DashPanel(panelType type, string title, int width, int height, int x, int y, alignmentType align)
		{
			this.type = type;
			this.align = align;
			this.Location = new Point(x, y);
			this.Size = new Size(width, height);
			this.fullHeight = height;
			this.BackColor = SystemColors.Window;
			this.titleBarPanel = new Panel();
			this.titleBarPanel.Dock = DockStyle.Top;
			this.titleBarPanel.Size = new Size(width, 20);
			this.titleBarPanel.BackColor = Color.FromArgb(212, 212, 212);
			Label titleLabel = new Label();
			titleLabel.Text = title;
			titleLabel.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			titleLabel.Location = new Point(4, 3);
			titleLabel.AutoSize = true;
			this.titleBarPanel.Controls.Add(titleLabel);
			this.minimizeButton = this.TitleButton("_", 4, "Minimize", delegate { this.Minimize(); });
			this.TitleButton("\u25B2", 3, "Move up", delegate { MainWin.dashboardWindow.MoveUp(this); });
			this.TitleButton("\u25BC", 2, "Move down", delegate { MainWin.dashboardWindow.MoveDown(this); });
			this.TitleButton("\u00D7", 1, "Close", delegate { MainWin.dashboardWindow.Remove(this); });
			this.userPanel = new DoubleBufferPanel();
			this.userPanel.Dock = DockStyle.Fill;
			this.Controls.Add(this.userPanel);
			this.Controls.Add(this.titleBarPanel);
			this.CreateContent();
		}

		/// <summary>
		/// A title-bar button, the n-th from the right; every change is relaid and saved.
		/// </summary>
		private Label TitleButton(string text, int n, string hint, EventHandler click)
		{
			Label button = new Label();
			button.Text = text;
			button.TextAlign = ContentAlignment.MiddleCenter;
			button.Size = new Size(16, 16);
			button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			button.Location = new Point(this.Width - n * 18, 2);
			button.Cursor = Cursors.Hand;
			new ToolTip().SetToolTip(button, hint);
			button.Click += click;
			button.Click += delegate
			{
				MainWin.dashboardWindow.RefreshAll();
				MainWin.dashboardWindow.SavePanelsPrefs();
			};
			this.titleBarPanel.Controls.Add(button);
			return button;
		}

		private void CreateContent()
		{
			MainWin mainWin = MainWin.Instance;
			switch (this.type)
			{
				case panelType.phonePanel:
					PhoneDialWindow dial = new PhoneDialWindow();
					dial.contactsControl.ShowAllContacts();
					this.content = dial;
					break;
				case panelType.contactsPanel:
					PhoneWindow contacts = new PhoneWindow(0, mainWin);
					contacts.ShowAllContacts();
					this.content = contacts;
					break;
				case panelType.smsPanel:
					SMSView sms = new SMSView();
					SMSView tab = (SMSView)MainWin.smsView[0];
					sms.InboxMsgList.AddRange(tab.InboxMsgList);
					sms.SentMsgList.AddRange(tab.SentMsgList);
					sms.DeletedMsgList.AddRange(tab.DeletedMsgList);
					sms.DraftsMsgList.AddRange(tab.DraftsMsgList);
					sms.OutboxMsgList.AddRange(tab.OutboxMsgList);
					sms.FolderCombo.SelectedIndex = 2;
					sms.CreateThreadedSms();
					MainWin.smsView.Add(sms);
					this.content = sms;
					break;
				case panelType.picturesPanel:
					PicturesView pictures = new PicturesView(mainWin);
					PicturesView picturesTab = (PicturesView)MainWin.picturesView[0];
					pictures.SelectFolder(picturesTab.CurrentFolder);
					foreach (Image image in picturesTab.ThumbImageList.Images)
					{
						pictures.ThumbImageList.Images.Add(image);
					}
					foreach (ListViewItem item in picturesTab.ThumbListView.Items)
					{
						pictures.ThumbListView.Items.Add((ListViewItem)item.Clone());
					}
					pictures.EnableLoadingInfoPic(picturesTab.thumbsLoading);
					MainWin.picturesView.Add(pictures);
					if (MainWin.ConnectedState && !MainWin.pic_tab_cliked)
					{
						mainWin.PutUserCommandInQueue(UserCommand.THUMBNAILS, null, 0);
						MainWin.pic_tab_cliked = true;
					}
					this.content = pictures;
					break;
				case panelType.filesPanel:
					this.content = new CeBrowser();
					break;
				case panelType.screenPanel:
					this.userPanel.BackColor = Color.DimGray;
					this.userPanel.Paint += new PaintEventHandler(this.userPanel_Paint);
					this.screenTimer = new Timer();
					this.screenTimer.Interval = 1000;
					this.screenTimer.Tick += delegate
					{
						if (MainWin.ConnectedState && this.Visible && !this.minimized)
						{
							mainWin.PutUserCommandInQueue(UserCommand.SCREEN_IMAGE, null, 0);
						}
					};
					this.screenTimer.Start();
					return;
				case panelType.installPanel:
					this.content = new InstallCabWindow();
					break;
				case panelType.sysInfoPanel:
					SystemInfoWindow info = new SystemInfoWindow();
					MainWin.systemInfo.Add(info);
					this.content = info;
					break;
				case panelType.tasksPanel:
				case panelType.appointmentsPanel:
				case panelType.addTaskPanel:
					Dayview dayview = new Dayview();
					SplitContainer split = (SplitContainer)dayview.lvApp.Parent.Parent;
					split.Panel1Collapsed = this.type == panelType.appointmentsPanel;
					split.Panel2Collapsed = this.type != panelType.appointmentsPanel;
					dayview.lvTasks.Parent.Visible = this.type == panelType.tasksPanel;
					dayview.UpdateTaskVisibility();
					dayview.RefreshCalendar();
					this.custom = dayview;
					this.content = dayview;
					break;
			}
			this.content.Dock = DockStyle.Fill;
			this.userPanel.Controls.Add(this.content);
		}

		/// <summary>
		/// The phone's screen, scaled to fit and centred.
		/// </summary>
		private void userPanel_Paint(object sender, PaintEventArgs e)
		{
			Bitmap picture = MainWin.Instance.currentPic;
			if (picture == null)
			{
				return;
			}
			float scale = Math.Min(1f, Math.Min((float)this.userPanel.Width / picture.Width, (float)this.userPanel.Height / picture.Height));
			int width = (int)(picture.Width * scale), height = (int)(picture.Height * scale);
			e.Graphics.DrawImage(picture, (this.userPanel.Width - width) / 2, (this.userPanel.Height - height) / 2, width, height);
		}

		public bool isMinimized()
		{
			return this.minimized;
		}

		/// <summary>
		/// Shows only the title bar, or, when it is so, the whole panel again.
		/// </summary>
		public void Minimize()
		{
			this.minimized = !this.minimized;
			this.userPanel.Visible = !this.minimized;
			this.Height = this.minimized ? this.titleBarPanel.Height : this.fullHeight;
			this.minimizeButton.Text = this.minimized ? "\u25A1" : "_";
		}

		/// <summary>
		/// Lets go of the panel's window, which MainWin no longer feeds.
		/// </summary>
		public void Remove()
		{
			if (this.screenTimer != null)
			{
				this.screenTimer.Stop();
			}
			MainWin.smsView.Remove(this.content);
			MainWin.picturesView.Remove(this.content);
			MainWin.systemInfo.Remove(this.content);
			this.userPanel.Controls.Clear();
			if (this.content != null)
			{
				this.content.Dispose();
			}
		}
	}
}
