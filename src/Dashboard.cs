/*
 * A user control that arranges DashPanel instances in a left and a right column, saves their
 * layout to the registry and restores it, and offers a right-click menu to add panels. The static
 * panels list is the shared state: its order sets each panel's vertical place in its column and
 * the order of the saved blob. Add, Remove, MoveUp and MoveDown change that list and then call
 * RefreshAll, which recomputes every width and location from the list. Add and Remove act on
 * MainWin.dashboardWindow's Controls, not on this instance's.
 */
namespace TalvoVik
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Resources;
    using Microsoft.Win32;

    /// <summary> 
    /// Summary description for Dashboard.
    /// </summary>
    public class Dashboard : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Fixes the size of the saved blob: 32 slots of 3 bytes each, 96 bytes in all, whatever
        /// the number of panels.
        /// </summary>
        private const int MAX_DASH_PANELS = 32;
        /// <summary>
        /// Vertical gap between stacked panels. Add and RefreshAll add one more pixel on top of it,
        /// but ProposeAlignment does not.
        /// </summary>
        public const int DASH_VSPACING = 1;
        public const int DASH_HSPACING = 0;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.ContextMenuStrip dashboardMenu;
        private ToolStripMenuItem addPhonePanelToolStripMenuItem;
        private ToolStripMenuItem addSystemInfoPanelToolStripMenuItem;
        private ToolStripMenuItem addContactsPanelToolStripMenuItem;
        private ToolStripMenuItem addScreenMirrorPanelToolStripMenuItem;
        private ToolStripMenuItem addInstallPanelToolStripMenuItem;
        private ToolStripMenuItem addPicturesPanelToolStripMenuItem;
        private ToolStripMenuItem addFilesPanelToolStripMenuItem;
        private ToolStripMenuItem addSMSPanelToolStripMenuItem;
        private ToolStripMenuItem addTasksPanelToolStripMenuItem;
        private ToolStripMenuItem addAppointmentsPanelToolStripMenuItem;
        protected ToolStripMenuItem addQuickTaskPanelToolStripMenuItem;

        /// <summary>
        /// Static and shared by every Dashboard; the constructor replaces it with a new list.
        /// Entries are DashPanel objects, and their order is both the top-to-bottom order within a
        /// column and the slot order in the registry.
        /// </summary>
        public static ArrayList panels;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = "WindowsForms mechanism for clean-up the components.")]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dashboardMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addPhonePanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addContactsPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addSMSPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addPicturesPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addFilesPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addQuickTaskPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addTasksPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addAppointmentsPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addScreenMirrorPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addInstallPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addSystemInfoPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dashboardMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // dashboardMenu
            // 
            this.dashboardMenu.BackColor = System.Drawing.SystemColors.Menu;
            this.dashboardMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addPhonePanelToolStripMenuItem,
            this.addContactsPanelToolStripMenuItem,
            this.addSMSPanelToolStripMenuItem,
            this.addPicturesPanelToolStripMenuItem,
            this.addFilesPanelToolStripMenuItem,
            this.addQuickTaskPanelToolStripMenuItem,
            this.addTasksPanelToolStripMenuItem,
            this.addAppointmentsPanelToolStripMenuItem,
            this.addScreenMirrorPanelToolStripMenuItem,
            this.addInstallPanelToolStripMenuItem,
            this.addSystemInfoPanelToolStripMenuItem});
            this.dashboardMenu.Name = "dashboardMenu";
            this.dashboardMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.dashboardMenu.Size = new System.Drawing.Size(183, 246);
            this.dashboardMenu.Opening += new System.ComponentModel.CancelEventHandler(this.dashboardMenu_Opening);
            // 
            // addPhonePanelToolStripMenuItem
            // 
            this.addPhonePanelToolStripMenuItem.Image = global::TalvoVik.Properties.Resources.mDesktop_phonedial;
            this.addPhonePanelToolStripMenuItem.Name = "addPhonePanelToolStripMenuItem";
            this.addPhonePanelToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.addPhonePanelToolStripMenuItem.Text = "Phone panel";
            this.addPhonePanelToolStripMenuItem.Click += new System.EventHandler(this.addPhonePanelToolStripMenuItem_Click);
            // 
            // addContactsPanelToolStripMenuItem
            // 
            this.addContactsPanelToolStripMenuItem.Image = global::TalvoVik.Properties.Resources.mail_reply;
            this.addContactsPanelToolStripMenuItem.Name = "addContactsPanelToolStripMenuItem";
            this.addContactsPanelToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.addContactsPanelToolStripMenuItem.Text = "Contacts panel";
            this.addContactsPanelToolStripMenuItem.Click += new System.EventHandler(this.addContactsPanelToolStripMenuItem_Click);
            // 
            // addSMSPanelToolStripMenuItem
            // 
            this.addSMSPanelToolStripMenuItem.Image = global::TalvoVik.Properties.Resources._tab_sms;
            this.addSMSPanelToolStripMenuItem.Name = "addSMSPanelToolStripMenuItem";
            this.addSMSPanelToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.addSMSPanelToolStripMenuItem.Text = "SMS panel";
            this.addSMSPanelToolStripMenuItem.Click += new System.EventHandler(this.addSMSPanelToolStripMenuItem_Click);
            // 
            // addPicturesPanelToolStripMenuItem
            // 
            this.addPicturesPanelToolStripMenuItem.Image = global::TalvoVik.Properties.Resources._tab_pic;
            this.addPicturesPanelToolStripMenuItem.Name = "addPicturesPanelToolStripMenuItem";
            this.addPicturesPanelToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.addPicturesPanelToolStripMenuItem.Text = "Pictures panel";
            this.addPicturesPanelToolStripMenuItem.Click += new System.EventHandler(this.addPicturesPanelToolStripMenuItem_Click);
            // 
            // addFilesPanelToolStripMenuItem
            // 
            this.addFilesPanelToolStripMenuItem.Image = global::TalvoVik.Properties.Resources._t_files;
            this.addFilesPanelToolStripMenuItem.Name = "addFilesPanelToolStripMenuItem";
            this.addFilesPanelToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.addFilesPanelToolStripMenuItem.Text = "Files panel";
            this.addFilesPanelToolStripMenuItem.Click += new System.EventHandler(this.addFilesPanelToolStripMenuItem_Click);
            // 
            // addQuickTaskPanelToolStripMenuItem
            // 
            this.addQuickTaskPanelToolStripMenuItem.Image = global::TalvoVik.Properties.Resources._tab_calendar;
            this.addQuickTaskPanelToolStripMenuItem.Name = "addQuickTaskPanelToolStripMenuItem";
            this.addQuickTaskPanelToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.addQuickTaskPanelToolStripMenuItem.Text = "Quick Task panel";
            this.addQuickTaskPanelToolStripMenuItem.Click += new System.EventHandler(this.addQuickTaskPanelToolStripMenuItem_Click);
            // 
            // addTasksPanelToolStripMenuItem
            // 
            this.addTasksPanelToolStripMenuItem.Image = global::TalvoVik.Properties.Resources._tab_calendar;
            this.addTasksPanelToolStripMenuItem.Name = "addTasksPanelToolStripMenuItem";
            this.addTasksPanelToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.addTasksPanelToolStripMenuItem.Text = "Tasks panel";
            this.addTasksPanelToolStripMenuItem.Click += new System.EventHandler(this.addTasksPanelToolStripMenuItem_Click);
            // 
            // addAppointmentsPanelToolStripMenuItem
            // 
            this.addAppointmentsPanelToolStripMenuItem.Image = global::TalvoVik.Properties.Resources._tab_calendar;
            this.addAppointmentsPanelToolStripMenuItem.Name = "addAppointmentsPanelToolStripMenuItem";
            this.addAppointmentsPanelToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.addAppointmentsPanelToolStripMenuItem.Text = "Appointments panel";
            this.addAppointmentsPanelToolStripMenuItem.Click += new System.EventHandler(this.addAppointmentsPanelToolStripMenuItem_Click);
            // 
            // addScreenMirrorPanelToolStripMenuItem
            // 
            this.addScreenMirrorPanelToolStripMenuItem.Image = global::TalvoVik.Properties.Resources._tab_desk;
            this.addScreenMirrorPanelToolStripMenuItem.Name = "addScreenMirrorPanelToolStripMenuItem";
            this.addScreenMirrorPanelToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.addScreenMirrorPanelToolStripMenuItem.Text = "Screen Mirror panel";
            this.addScreenMirrorPanelToolStripMenuItem.Click += new System.EventHandler(this.addScreenMirrorPanelToolStripMenuItem_Click);
            // 
            // addInstallPanelToolStripMenuItem
            // 
            this.addInstallPanelToolStripMenuItem.Image = global::TalvoVik.Properties.Resources._tab_install;
            this.addInstallPanelToolStripMenuItem.Name = "addInstallPanelToolStripMenuItem";
            this.addInstallPanelToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.addInstallPanelToolStripMenuItem.Text = "Install panel";
            this.addInstallPanelToolStripMenuItem.Click += new System.EventHandler(this.addInstallPanelToolStripMenuItem_Click);
            // 
            // addSystemInfoPanelToolStripMenuItem
            // 
            this.addSystemInfoPanelToolStripMenuItem.Image = global::TalvoVik.Properties.Resources._tab_info;
            this.addSystemInfoPanelToolStripMenuItem.Name = "addSystemInfoPanelToolStripMenuItem";
            this.addSystemInfoPanelToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
            this.addSystemInfoPanelToolStripMenuItem.Text = "System Info panel";
            this.addSystemInfoPanelToolStripMenuItem.Click += new System.EventHandler(this.addSystemInfoPanelToolStripMenuItem_Click);
            // 
            // Dashboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.Gray;
            this.Name = "Dashboard";
            this.Size = new System.Drawing.Size(322, 298);
            this.Click += new System.EventHandler(this.Dashboard_Click);
            this.dashboardMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Each construction discards the previous static list, so panels added before it are no
        /// longer tracked.
        /// </summary>
        public Dashboard()
        {
            Logger.log.Trace("Entering");
            // Required for Windows Form Designer support
            this.InitializeComponent();

            panels = new ArrayList();
            Logger.log.Trace("Leaving");
        }

        public void SavePanelsPrefs()
        {
            // CreateSubKey opens the key under HKEY_CURRENT_USER, or creates it if it is absent.
            RegistryKey rk = Registry.CurrentUser.CreateSubKey(ApplicationState.m_regPath);

            // Slots past panels.Count stay zero-filled.
            byte[] blob = new byte[MAX_DASH_PANELS * 3];
            for (int i = 0; i < panels.Count; i++)
            {
                // Panel i uses bytes i*3 to i*3+2 for type, alignment and minimized flag; panel 2,
                // for example, uses bytes 6, 7 and 8.
                blob[i * 3] = (Byte)((DashPanel)panels[i]).type;
                blob[i * 3 + 1] = (Byte)((DashPanel)panels[i]).align;
                blob[i * 3 + 2] = (Byte)((((DashPanel)panels[i]).isMinimized()) ? 1 : 0);
            }
            // Rewrites the whole value, so the saved state always matches the current list order.
            rk.SetValue("p_DashboardPanels", blob, RegistryValueKind.Binary);
            rk.Close();
        }

        /// <summary>
        /// Clears the dashboard, then rebuilds it from the saved blob, or from the default set when
        /// no saved value exists.
        /// </summary>
        public void LoadPanelsPrefs()
        {
            Logger.log.Trace("Entering");

            for (int j = 0; j < panels.Count; j++)
            {
                DashPanel panel = (DashPanel)panels[j];
                if (panel != null)
                {
                    // Remove shrinks the list, so j is reset to -1 and the loop restarts from
                    // index 0 after the increment. Null entries are skipped and left in place.
                    this.Remove(panel);
                    j = -1;
                }
            }

            bool panelsLoaded = false;
            RegistryKey rk = Registry.CurrentUser.CreateSubKey(ApplicationState.m_regPath);
            if (rk != null)
            {
                // GetValue returns null when the value is absent, which leads to the defaults
                // below.
                byte[] blob = (byte[])rk.GetValue("p_DashboardPanels");
                if (blob != null)
                {
                    // Reads all 32 slots whatever number was saved, so the blob is expected to
                    // hold at least 96 bytes.
                    for (int i = 0; i < MAX_DASH_PANELS; i++)
                    {
                        DashPanel.panelType pType = (DashPanel.panelType)blob[i * 3];
                        DashPanel.alignmentType aType = (DashPanel.alignmentType)blob[i * 3 + 1];
                        // Only a byte of exactly 1 counts as minimized.
                        bool minimized = ((Byte)blob[i * 3 + 2] == 1 ? true : false);
                        // Slots whose type byte equals unknownPanel are skipped.
                        if (pType != DashPanel.panelType.unknownPanel)
                        {
                            // Panel returns null for any type that has no case, so such slots are
                            // skipped as well.
                            DashPanel dp = this.Panel(pType, aType);
                            if (dp != null)
                            {
                                if (minimized)
                                {
                                    // Minimizing before Add lets Add measure this panel by its
                                    // title bar rather than its full height.
                                    dp.Minimize();
                                }
                                // Add saves prefs every time, which overwrites the registry value
                                // during the loop. The blob was already read into memory, so the
                                // remaining slots are still restored.
                                this.Add(dp);
                            }
                        }
                    }
                    panelsLoaded = true;
                }
                rk.Close();
            }
            // Defaults are used only when the value is missing, not when a saved blob has no valid
            // slots.
            if (!panelsLoaded)
            {
                SetDefaultPanels();
            }
        }

        /// <summary>
        /// Always removes the head of the list; Remove drops it from panels, so the loop ends once
        /// the list is empty. Nothing is saved to the registry here.
        /// </summary>
        public static void RemoveAllPanels()
        {
            while (panels.Count > 0)
            {
                MainWin.dashboardWindow.Remove((DashPanel)panels[0]);
            }
        }

        /// <summary>
        /// Adds the default set on the shared dashboard window, then lays it out again and saves
        /// it. SetDefaultPanels does not clear panels that are already there.
        /// </summary>
        public static void SetDefaultPanelsHelper()
        {
            MainWin.dashboardWindow.SetDefaultPanels();
            MainWin.dashboardWindow.RefreshAll();
            MainWin.dashboardWindow.SavePanelsPrefs();
        }

        /// <summary>
        /// Places six expanded panels at fixed sides. Five more are then added minimized, and each
        /// goes to whichever column ProposeAlignment finds shorter at that moment. Each Minimize
        /// comes before its Add so that the next proposal counts that panel by its title bar only.
        /// </summary>
        public void SetDefaultPanels()
        {
            this.Add(this.Panel(DashPanel.panelType.phonePanel, DashPanel.alignmentType.leftAlign));
            this.Add(this.Panel(DashPanel.panelType.contactsPanel, DashPanel.alignmentType.rightAlign));
            this.Add(this.Panel(DashPanel.panelType.addTaskPanel, DashPanel.alignmentType.rightAlign));
            this.Add(this.Panel(DashPanel.panelType.tasksPanel, DashPanel.alignmentType.rightAlign));
            this.Add(this.Panel(DashPanel.panelType.appointmentsPanel, DashPanel.alignmentType.rightAlign));
            this.Add(this.Panel(DashPanel.panelType.smsPanel, DashPanel.alignmentType.leftAlign));

            DashPanel dp = this.Panel(DashPanel.panelType.picturesPanel, this.ProposeAlignment());
            dp.Minimize();
            this.Add(dp);

            DashPanel dp2 = this.Panel(DashPanel.panelType.screenPanel, this.ProposeAlignment());
            dp2.Minimize();
            this.Add(dp2);

            DashPanel dp3 = this.Panel(DashPanel.panelType.installPanel, this.ProposeAlignment());
            dp3.Minimize();
            this.Add(dp3);

            DashPanel dp4 = this.Panel(DashPanel.panelType.filesPanel, this.ProposeAlignment());
            dp4.Minimize();
            this.Add(dp4);

            DashPanel dp5 = this.Panel(DashPanel.panelType.sysInfoPanel, this.ProposeAlignment());
            dp5.Minimize();
            this.Add(dp5);

            Logger.log.Trace("Leaving");
        }

        /// <summary>
        /// Computes a starting spot for dp below the lowest panel in its own column, then appends
        /// it, shows it, runs a full relayout and saves. A minimized panel counts only its title
        /// bar height. For example, one left panel at Y=0 with Height 220 gives h = 0+220+1+1 =
        /// 222. RefreshAll then recomputes the final location from list order.
        /// </summary>
        public void Add(DashPanel dp)
        {
            int h = 0;
            int h2 = 0;

            for (int j = 0; j < panels.Count; j++)
            {
                DashPanel dashp = (DashPanel)panels[j];
                if (dashp != null)
                {
                    if (dp.align == dashp.align)
                    {
                        if (dashp.isMinimized())
                        {
                            h = Math.Max(h, dashp.Location.Y + dashp.titleBarPanel.Height + DASH_VSPACING + 1);
                        }
                        else
                        {
                            h = Math.Max(h, dashp.Location.Y + dashp.Height + DASH_VSPACING + 1);
                        }
                    }
                }
            }

            if (dp.align == DashPanel.alignmentType.rightAlign)
            {
                Rectangle cb = this.ClientRectangle;
                // Right-aligned panels start at half the client width. With a width of 322, that
                // is x=161.
                h2 = cb.Width / 2;
            }

            dp.Width = this.ClientRectangle.Width / 2 - 1;

            dp.Location = new Point(h2, h);

            panels.Add(dp);
            // The control goes into MainWin.dashboardWindow's Controls, so this relies on that
            // field pointing at the live dashboard.
            MainWin.dashboardWindow.Controls.Add(dp);
            this.RefreshAll();
            this.SavePanelsPrefs();
        }

        /// <summary>
        /// Detaches dp and lays out the rest again, but does not save the change. Callers such as
        /// LoadPanelsPrefs add panels afterwards, and Add saves the result.
        /// </summary>
        public void Remove(DashPanel dp)
        {
            dp.Remove();
            MainWin.dashboardWindow.Controls.Remove(dp);
            panels.Remove(dp);
            this.RefreshAll();
        }

        /// <summary>
        /// Returns 0 for an empty list. Returns 2 as soon as a non-null panel's alignment differs
        /// from the previous non-null one's. Otherwise returns 1. If entry 0 is null, the
        /// comparison starts from leftAlign.
        /// </summary>
        public Int32 GetVisibleColumnsNumber()
        {
            DashPanel.alignmentType paType = DashPanel.alignmentType.leftAlign;
            if (panels.Count == 0)
            {
                return 0;
            }
            for (int k = 0; k < panels.Count; k++)
            {
                DashPanel dp = (DashPanel)panels[k];
                if (dp != null)
                {
                    if (k == 0)
                    {
                        paType = dp.align;
                    }
                    else
                    {
                        if (paType != dp.align)
                        {
                            return 2;
                        }
                        paType = dp.align;
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Returns the first panel of type t in list order, or null if there is none. The add menu
        /// relies on the null to decide which panel types can still be added.
        /// </summary>
        public DashPanel GetPanelByType(DashPanel.panelType t)
        {
            for (int k = 0; k < panels.Count; k++)
            {
                DashPanel dp = (DashPanel)panels[k];
                if (dp.type == t)
                {
                    return dp;
                }
            }
            return null;
        }

        /// <summary>
        /// Lays out all panels from list order. l3 stays true only when every adjacent pair of
        /// non-null panels shares one alignment; then every panel spans the full width at x=0.
        /// Otherwise widths are half minus 1, left panels sit at x=0 and right panels at half plus
        /// 1. With a width of 322, that gives width 160 and x=162. l and l2 track the next free Y
        /// in the left and right columns.
        /// </summary>
        public void RefreshAll()
        {
            int l = 0;
            int l2 = 0;
            bool l3 = true;
            // The width is read once, before AutoScroll is changed, and used for every panel.
            int l4 = this.ClientRectangle.Width;

            this.AutoScroll = false;

            int i;
            for (i = 0; i < panels.Count - 1; i++)
            {
                DashPanel dp = (DashPanel)panels[i];
                if (dp != null)
                {
                    DashPanel dp2 = (DashPanel)panels[i + 1];
                    if ((dp2 != null) && (dp.align != dp2.align))
                    {
                        l3 = false;
                        break;
                    }
                }
            }

            for (i = 0; i < panels.Count; i++)
            {
                DashPanel dp = (DashPanel)panels[i];
                if (dp != null)
                {
                    if (l3)
                    {
                        dp.Width = l4;
                    }
                    else
                    {
                        dp.Width = l4 / 2 - 1;
                    }
                    if (dp.align == DashPanel.alignmentType.leftAlign)
                    {
                        dp.Location = new Point(0, l);
                        if (dp.isMinimized())
                        {
                            // The same bottom rule as in Add: the Y of this panel, plus its title
                            // bar or full height, plus spacing and one pixel.
                            l = Math.Max(l, dp.Location.Y + dp.titleBarPanel.Height + DASH_VSPACING + 1);
                        }
                        else
                        {
                            l = Math.Max(l, dp.Location.Y + dp.Height + DASH_VSPACING + 1);
                        }
                    }
                    else
                    {
                        // In single-column mode right-aligned panels also go to x=0. All panels
                        // share one alignment there, so only one counter advances.
                        dp.Location = new Point((l3) ? 0 : l4 / 2 + 1, l2);
                        if (dp.isMinimized())
                        {
                            l2 = Math.Max(l2, dp.Location.Y + dp.titleBarPanel.Height + DASH_VSPACING + 1);
                        }
                        else
                        {
                            l2 = Math.Max(l2, dp.Location.Y + dp.Height + DASH_VSPACING + 1);
                        }
                    }
                }
            }
            this.AutoScroll = true;
            Refresh();
        }

        /// <summary>
        /// Swaps dp with the nearest earlier panel in the same column; panels of the other column
        /// between them keep their indices. If dp is already at the top of its column, or is not in
        /// the list (IndexOf gives -1, so j starts at -2), nothing changes. The new order is not
        /// saved here.
        /// </summary>
        public void MoveUp(DashPanel dp)
        {
            int i = panels.IndexOf(dp);
            int j;
            // find the closest dash panel to the dp in the same column (aligned to left or right)
            for (j = i - 1; j >= 0; j--)
            {
                DashPanel dp2 = (DashPanel)panels[j];
                if (dp.align == dp2.align)
                {
                    break;
                }
            }
            if (j >= 0)
            {
                DashPanel dp3 = (DashPanel)panels[j];
                panels[j] = dp;
                panels[i] = dp3;
                RefreshAll();
            }
        }

        /// <summary>
        /// Mirrors MoveUp and swaps dp with the next panel in its column. If no later panel shares
        /// its alignment, i ends at panels.Count and nothing changes.
        /// </summary>
        public void MoveDown(DashPanel dp)
        {
            int j = panels.IndexOf(dp);
            int i;
            // find the closest dash panel to the dp in the same column (aligned to left or right)
            for (i = j + 1; i < panels.Count; i++)
            {
                DashPanel dp2 = (DashPanel)panels[i];
                if (dp.align == dp2.align)
                {
                    break;
                }
            }
            if (i < panels.Count)
            {
                DashPanel dp3 = (DashPanel)panels[i];
                panels[i] = dp;
                panels[j] = dp3;
                RefreshAll();
            }
        }

        /// <summary>
        /// Casts the event args to MouseEventArgs and opens the add menu at the click point, in
        /// this control's coordinates, for right clicks only.
        /// </summary>
        private void Dashboard_Click(object sender, System.EventArgs e)
        {
            if (((System.Windows.Forms.MouseEventArgs)e).Button == MouseButtons.Right)
            {
                dashboardMenu.Show(this, new Point(((System.Windows.Forms.MouseEventArgs)e).X, ((System.Windows.Forms.MouseEventArgs)e).Y));
            }
        }

        /// <summary>
        /// Runs on every opening and enables an item only when no panel of its type exists yet, so
        /// the menu never adds a second panel of a type already present.
        /// </summary>
        private void dashboardMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (GetPanelByType(DashPanel.panelType.phonePanel) != null)
            {
                this.addPhonePanelToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.addPhonePanelToolStripMenuItem.Enabled = true;
            }
            if (GetPanelByType(DashPanel.panelType.contactsPanel) != null)
            {
                this.addContactsPanelToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.addContactsPanelToolStripMenuItem.Enabled = true;
            }
            if (GetPanelByType(DashPanel.panelType.filesPanel) != null)
            {
                this.addFilesPanelToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.addFilesPanelToolStripMenuItem.Enabled = true;
            }
            if (GetPanelByType(DashPanel.panelType.picturesPanel) != null)
            {
                this.addPicturesPanelToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.addPicturesPanelToolStripMenuItem.Enabled = true;
            }
            if (GetPanelByType(DashPanel.panelType.installPanel) != null)
            {
                this.addInstallPanelToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.addInstallPanelToolStripMenuItem.Enabled = true;
            }
            if (GetPanelByType(DashPanel.panelType.screenPanel) != null)
            {
                this.addScreenMirrorPanelToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.addScreenMirrorPanelToolStripMenuItem.Enabled = true;
            }
            if (GetPanelByType(DashPanel.panelType.sysInfoPanel) != null)
            {
                this.addSystemInfoPanelToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.addSystemInfoPanelToolStripMenuItem.Enabled = true;
            }
            if (GetPanelByType(DashPanel.panelType.smsPanel) != null)
            {
                this.addSMSPanelToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.addSMSPanelToolStripMenuItem.Enabled = true;
            }
            if (GetPanelByType(DashPanel.panelType.tasksPanel) != null)
            {
                this.addTasksPanelToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.addTasksPanelToolStripMenuItem.Enabled = true;
            }
            if (GetPanelByType(DashPanel.panelType.appointmentsPanel) != null)
            {
                this.addAppointmentsPanelToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.addAppointmentsPanelToolStripMenuItem.Enabled = true;
            }
            if (GetPanelByType(DashPanel.panelType.addTaskPanel) != null)
            {
                this.addQuickTaskPanelToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.addQuickTaskPanelToolStripMenuItem.Enabled = true;
            }

        }

        /// <summary>
        /// Finds the bottom of each column and returns leftAlign only if the right column is
        /// strictly taller; ties go right. For example, a left bottom of 221 and a right bottom of
        /// 300 give leftAlign. As a side effect, it moves every panel to a stacked location, with
        /// right panels at half the width plus 1.
        /// </summary>
        public DashPanel.alignmentType ProposeAlignment()
        {
            int l = 0;
            int l2 = 0;

            for (int j = 0; j < panels.Count; j++)
            {
                DashPanel dp = (DashPanel)panels[j];
                if (dp != null)
                {
                    if (dp.align == DashPanel.alignmentType.leftAlign)
                    {
                        dp.Location = new Point(0, l);
                        if (dp.isMinimized())
                        {
                            // Unlike Add and RefreshAll, no extra pixel is added here, so these
                            // heights run slightly smaller than the real layout. Only the
                            // comparison between the two columns matters.
                            l = Math.Max(l, dp.Location.Y + dp.titleBarPanel.Height + DASH_VSPACING);
                        }
                        else
                        {
                            l = Math.Max(l, dp.Location.Y + dp.Height + DASH_VSPACING);
                        }
                    }
                    else
                    {
                        dp.Location = new Point(this.ClientRectangle.Width / 2 + 1, l2);
                        if (dp.isMinimized())
                        {
                            l2 = Math.Max(l2, dp.Location.Y + dp.titleBarPanel.Height + DASH_VSPACING);
                        }
                        else
                        {
                            l2 = Math.Max(l2, dp.Location.Y + dp.Height + DASH_VSPACING);
                        }
                    }
                }
            }
            if (l2 > l)
            {
                return DashPanel.alignmentType.leftAlign;
            }
            return DashPanel.alignmentType.rightAlign;
        }

        /// <summary>
        /// Creates a new, not yet placed panel of the given type with its title, fixed size
        /// arguments and the given alignment. Types with no case, such as unknownPanel, return
        /// null. The log line records the type as its integer value.
        /// </summary>
        public DashPanel Panel(DashPanel.panelType type, DashPanel.alignmentType align)
        {
            Logger.log.Info("Creating dashboard panel {0}", (Int64)type);

            float f = this.CurrentAutoScaleDimensions.Height / 13.0f;
            if (f < 0.1)
            {
                f = 1;
            }
            switch (type)
            {
                case DashPanel.panelType.sysInfoPanel:
                    return new DashPanel(DashPanel.panelType.sysInfoPanel, "System Information", 300, 180, 1, 401, align);
                case DashPanel.panelType.installPanel:
                    return new DashPanel(DashPanel.panelType.installPanel, "Installation", 300, 150, 1, 1, align);
                case DashPanel.panelType.phonePanel:
                    return new DashPanel(DashPanel.panelType.phonePanel, "Phone", 300, 220, 1, 401, align);
                case DashPanel.panelType.screenPanel:
                    return new DashPanel(DashPanel.panelType.screenPanel, "Screen Mirror", 300, 290, 1, 1, align);
                case DashPanel.panelType.filesPanel:
                    return new DashPanel(DashPanel.panelType.filesPanel, "Files", 300, 200, 1, 1, align);
                case DashPanel.panelType.picturesPanel:
                    return new DashPanel(DashPanel.panelType.picturesPanel, "Pictures", 300, 190, 1, 1, align);
                case DashPanel.panelType.contactsPanel:
                    return new DashPanel(DashPanel.panelType.contactsPanel, "Contacts", 300, 220, 1, 1, align);
                case DashPanel.panelType.smsPanel:
                    return new DashPanel(DashPanel.panelType.smsPanel, "SMS", 150, 327, 1, 1, align);
                case DashPanel.panelType.tasksPanel:
                    return new DashPanel(DashPanel.panelType.tasksPanel, "Tasks", 150, 135, 1, 1, align);
                case DashPanel.panelType.addTaskPanel:
                    return new DashPanel(DashPanel.panelType.addTaskPanel, "Quick Task", 150, 49, 1, 1, align);
                case DashPanel.panelType.appointmentsPanel:
                    return new DashPanel(DashPanel.panelType.appointmentsPanel, "Appointments", 150, 139, 1, 1, align);
            }
            return null;
        }

        /// <summary>
        /// Each menu handler builds its panel type, places it in the column ProposeAlignment picks
        /// and adds it; Add also saves the layout.
        /// </summary>
        private void addPhonePanelToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Add(this.Panel(DashPanel.panelType.phonePanel, this.ProposeAlignment()));
        }

        private void addContactsPanelToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Add(this.Panel(DashPanel.panelType.contactsPanel, this.ProposeAlignment()));
        }

        private void addPicturesPanelToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Add(this.Panel(DashPanel.panelType.picturesPanel, this.ProposeAlignment()));
        }

        private void addFilesPanelToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Add(this.Panel(DashPanel.panelType.filesPanel, this.ProposeAlignment()));
        }

        private void addScreenMirrorPanelToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Add(this.Panel(DashPanel.panelType.screenPanel, this.ProposeAlignment()));
        }

        private void addInstallPanelToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Add(this.Panel(DashPanel.panelType.installPanel, this.ProposeAlignment()));
        }

        private void addSystemInfoPanelToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Add(this.Panel(DashPanel.panelType.sysInfoPanel, this.ProposeAlignment()));
        }

        private void addSMSPanelToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Add(this.Panel(DashPanel.panelType.smsPanel, this.ProposeAlignment()));
        }

        private void addTasksPanelToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Add(this.Panel(DashPanel.panelType.tasksPanel, this.ProposeAlignment()));
        }

        private void addAppointmentsPanelToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Add(this.Panel(DashPanel.panelType.appointmentsPanel, this.ProposeAlignment()));
        }

        private void addQuickTaskPanelToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Add(this.Panel(DashPanel.panelType.addTaskPanel, this.ProposeAlignment()));
        }
    }
}
