namespace TalvoVik
{
    partial class Dayview
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Logger.log.Trace("Entering");
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dayview));
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("ListViewGroup", System.Windows.Forms.HorizontalAlignment.Left);
            this.lvTasks = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.cmTasks = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmNew = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.taskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.appointmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddTask = new System.Windows.Forms.Button();
            this.tasksFolderComboBox = new System.Windows.Forms.ComboBox();
            this.tbNewTask = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lvApp = new System.Windows.Forms.ListView();
            this.chTime = new System.Windows.Forms.ColumnHeader();
            this.chSubject = new System.Windows.Forms.ColumnHeader();
            this.chLocation = new System.Windows.Forms.ColumnHeader();
            this.cmApp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.button1 = new SplitButton();
            this.cmTasks.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.cmNew.SuspendLayout();
            this.panel2.SuspendLayout();
            this.cmApp.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvTasks
            // 
            this.lvTasks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvTasks.CheckBoxes = true;
            this.lvTasks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvTasks.ContextMenuStrip = this.cmTasks;
            this.lvTasks.FullRowSelect = true;
            this.lvTasks.GridLines = true;
            this.lvTasks.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvTasks.LabelEdit = true;
            this.lvTasks.Location = new System.Drawing.Point(0, 29);
            this.lvTasks.MultiSelect = false;
            this.lvTasks.Name = "lvTasks";
            this.lvTasks.Size = new System.Drawing.Size(337, 126);
            this.lvTasks.SmallImageList = this.imageList1;
            this.lvTasks.TabIndex = 0;
            this.lvTasks.UseCompatibleStateImageBehavior = false;
            this.lvTasks.View = System.Windows.Forms.View.Details;
            this.lvTasks.Resize += new System.EventHandler(this.lvTasks_Resize);
            this.lvTasks.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.lvTasks_ColumnWidthChanged);
            this.lvTasks.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lvTasks_AfterLabelEdit);
            this.lvTasks.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvTasks_ItemCheck);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Task";
            this.columnHeader1.Width = 120;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Start Date";
            this.columnHeader2.Width = 75;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Due Date";
            this.columnHeader3.Width = 75;
            // 
            // cmTasks
            // 
            this.cmTasks.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.eToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.cmTasks.Name = "cmTasks";
            this.cmTasks.Size = new System.Drawing.Size(154, 54);
            this.cmTasks.Opening += new System.ComponentModel.CancelEventHandler(this.cmTasks_Opening);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Image = global::TalvoVik.Properties.Resources.edit;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.editToolStripMenuItem.Text = "&Edit Task...";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // eToolStripMenuItem
            // 
            this.eToolStripMenuItem.Name = "eToolStripMenuItem";
            this.eToolStripMenuItem.Size = new System.Drawing.Size(150, 6);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = global::TalvoVik.Properties.Resources.delete;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.deleteToolStripMenuItem.Text = "&Delete Task...";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "smallred.png");
            this.imageList1.Images.SetKeyName(1, "smallgreen.png");
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            this.splitContainer1.Panel1MinSize = 75;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lvApp);
            this.splitContainer1.Panel2MinSize = 75;
            this.splitContainer1.Size = new System.Drawing.Size(337, 369);
            this.splitContainer1.SplitterDistance = 156;
            this.splitContainer1.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.btnAddTask);
            this.panel1.Controls.Add(this.tasksFolderComboBox);
            this.panel1.Controls.Add(this.tbNewTask);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(337, 30);
            this.panel1.TabIndex = 5;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Location = new System.Drawing.Point(223, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(2, 28);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "groupBox2";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Location = new System.Drawing.Point(71, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(2, 28);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // cmNew
            // 
            this.cmNew.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.taskToolStripMenuItem,
            this.appointmentToolStripMenuItem});
            this.cmNew.Name = "cmNew";
            this.cmNew.Size = new System.Drawing.Size(159, 48);
            // 
            // taskToolStripMenuItem
            // 
            this.taskToolStripMenuItem.Image = global::TalvoVik.Properties.Resources.task;
            this.taskToolStripMenuItem.Name = "taskToolStripMenuItem";
            this.taskToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.taskToolStripMenuItem.Text = "&Task...";
            this.taskToolStripMenuItem.Click += new System.EventHandler(this.newtaskButton_Click);
            // 
            // appointmentToolStripMenuItem
            // 
            this.appointmentToolStripMenuItem.Image = global::TalvoVik.Properties.Resources.clock;
            this.appointmentToolStripMenuItem.Name = "appointmentToolStripMenuItem";
            this.appointmentToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.appointmentToolStripMenuItem.Text = "&Appointment...";
            this.appointmentToolStripMenuItem.Click += new System.EventHandler(this.newappointmentButton_Click);
            // 
            // btnAddTask
            // 
            this.btnAddTask.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddTask.Image = global::TalvoVik.Properties.Resources.camera_test;
            this.btnAddTask.Location = new System.Drawing.Point(185, 4);
            this.btnAddTask.Name = "btnAddTask";
            this.btnAddTask.Size = new System.Drawing.Size(34, 22);
            this.btnAddTask.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnAddTask, "Create new task");
            this.btnAddTask.UseVisualStyleBackColor = true;
            this.btnAddTask.Visible = false;
            this.btnAddTask.Click += new System.EventHandler(this.btnAddTask_Click);
            // 
            // tasksFolderComboBox
            // 
            this.tasksFolderComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tasksFolderComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tasksFolderComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.tasksFolderComboBox.FormattingEnabled = true;
            this.tasksFolderComboBox.Items.AddRange(new object[] {
            "Not Completed",
            "Completed",
            "All"});
            this.tasksFolderComboBox.Location = new System.Drawing.Point(229, 4);
            this.tasksFolderComboBox.Name = "tasksFolderComboBox";
            this.tasksFolderComboBox.Size = new System.Drawing.Size(105, 21);
            this.tasksFolderComboBox.TabIndex = 3;
            this.toolTip1.SetToolTip(this.tasksFolderComboBox, "Select which tasks are shown in the list below");
            this.tasksFolderComboBox.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox1_SelectedIndexChanged);
            // 
            // tbNewTask
            // 
            this.tbNewTask.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbNewTask.Location = new System.Drawing.Point(79, 5);
            this.tbNewTask.Name = "tbNewTask";
            this.tbNewTask.Size = new System.Drawing.Size(106, 20);
            this.tbNewTask.TabIndex = 1;
            this.toolTip1.SetToolTip(this.tbNewTask, "Enter task description to quickly create new task");
            this.tbNewTask.TextChanged += new System.EventHandler(this.tbNewTask_TextChanged);
            this.tbNewTask.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tbNewTask_PreviewKeyDown);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lvTasks);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(337, 156);
            this.panel2.TabIndex = 6;
            // 
            // lvApp
            // 
            this.lvApp.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chTime,
            this.chSubject,
            this.chLocation});
            this.lvApp.ContextMenuStrip = this.cmApp;
            this.lvApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvApp.FullRowSelect = true;
            listViewGroup1.Header = "ListViewGroup";
            listViewGroup1.Name = "listViewGroup1";
            this.lvApp.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1});
            this.lvApp.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvApp.Location = new System.Drawing.Point(0, 0);
            this.lvApp.MultiSelect = false;
            this.lvApp.Name = "lvApp";
            this.lvApp.Size = new System.Drawing.Size(337, 209);
            this.lvApp.TabIndex = 0;
            this.lvApp.UseCompatibleStateImageBehavior = false;
            this.lvApp.View = System.Windows.Forms.View.Details;
            this.lvApp.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.lvApp_ColumnWidthChanged);
            this.lvApp.DoubleClick += new System.EventHandler(this.lvApp_DoubleClick);
            // 
            // chTime
            // 
            this.chTime.Text = "Time";
            this.chTime.Width = 100;
            // 
            // chSubject
            // 
            this.chSubject.Text = "Subject";
            this.chSubject.Width = 107;
            // 
            // chLocation
            // 
            this.chLocation.Text = "Location";
            // 
            // cmApp
            // 
            this.cmApp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem1,
            this.toolStripMenuItem2,
            this.deleteToolStripMenuItem1});
            this.cmApp.Name = "cmApp";
            this.cmApp.Size = new System.Drawing.Size(193, 76);
            this.cmApp.Opening += new System.ComponentModel.CancelEventHandler(this.cmApp_Opening);
            // 
            // editToolStripMenuItem1
            // 
            this.editToolStripMenuItem1.Image = global::TalvoVik.Properties.Resources.edit;
            this.editToolStripMenuItem1.Name = "editToolStripMenuItem1";
            this.editToolStripMenuItem1.RightToLeftAutoMirrorImage = true;
            this.editToolStripMenuItem1.Size = new System.Drawing.Size(192, 22);
            this.editToolStripMenuItem1.Text = "&Edit Appointment...";
            this.editToolStripMenuItem1.Click += new System.EventHandler(this.editToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(189, 6);
            // 
            // deleteToolStripMenuItem1
            // 
            this.deleteToolStripMenuItem1.Image = global::TalvoVik.Properties.Resources.delete;
            this.deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
            this.deleteToolStripMenuItem1.Size = new System.Drawing.Size(192, 22);
            this.deleteToolStripMenuItem1.Text = "&Delete Appointment...";
            this.deleteToolStripMenuItem1.Click += new System.EventHandler(this.deleteToolStripMenuItem1_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip1.ToolTipTitle = "Agenda";
            // 
            // button1
            // 
            this.button1.AutoSize = true;
            this.button1.ContextMenuStrip = this.cmNew;
            this.button1.Location = new System.Drawing.Point(3, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(64, 23);
            this.button1.SplitMenuStrip = this.cmNew;
            this.button1.TabIndex = 0;
            this.button1.Text = " New";
            this.toolTip1.SetToolTip(this.button1, "Create new Task or Appointment");
            this.button1.UseVisualStyleBackColor = true;
            // 
            // Dayview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.splitContainer1);
            this.Name = "Dayview";
            this.Size = new System.Drawing.Size(337, 369);
            this.Load += new System.EventHandler(this.Dayview_Load);
            this.cmTasks.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.cmNew.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.cmApp.ResumeLayout(false);
            this.ResumeLayout(false);
            Logger.log.Trace("Leaving");
        }

        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ContextMenuStrip cmTasks;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ToolStripSeparator eToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ColumnHeader chTime;
        private System.Windows.Forms.ColumnHeader chSubject;
        private System.Windows.Forms.ColumnHeader chLocation;
        private System.Windows.Forms.ContextMenuStrip cmApp;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private SplitButton button1;
        private System.Windows.Forms.ContextMenuStrip cmNew;
        private System.Windows.Forms.ToolStripMenuItem taskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem appointmentToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ImageList imageList1;
        public System.Windows.Forms.ListView lvTasks;
        public System.Windows.Forms.ListView lvApp;
        public System.Windows.Forms.ComboBox tasksFolderComboBox;
        public System.Windows.Forms.TextBox tbNewTask;
        public System.Windows.Forms.Button btnAddTask;
    }
}
