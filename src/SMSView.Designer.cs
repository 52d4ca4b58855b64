namespace TalvoVik
{
    partial class SMSView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.inputBox = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chatBrowser = new System.Windows.Forms.WebBrowser();
            this.botPanel = new System.Windows.Forms.Panel();
            this.lblCharNum = new System.Windows.Forms.Label();
            this.btnReply = new System.Windows.Forms.Button();
            this.SMSListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.msOptions = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showEntireChatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.copyChatToClipboardplainTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.plainTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.formattedHTMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.toolPanel = new System.Windows.Forms.Panel();
            this.btnOptions = new TalvoVik.SplitButton();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.FolderCombo = new System.Windows.Forms.ComboBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.madialMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.botPanel.SuspendLayout();
            this.msOptions.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolPanel.SuspendLayout();
            this.panel4.SuspendLayout();
            this.madialMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.botPanel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(473, 216);
            this.panel1.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.inputBox);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 149);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(397, 67);
            this.panel3.TabIndex = 18;
            // 
            // inputBox
            // 
            this.inputBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.inputBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inputBox.Location = new System.Drawing.Point(0, 0);
            this.inputBox.MaxLength = 459;
            this.inputBox.Multiline = true;
            this.inputBox.Name = "inputBox";
            this.inputBox.Size = new System.Drawing.Size(393, 63);
            this.inputBox.TabIndex = 1;
            this.inputBox.TextChanged += new System.EventHandler(this.inputBox_TextChanged);
            this.inputBox.Click += new System.EventHandler(this.inputBox_Click);
            this.inputBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.inputBox_KeyDown);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.chatBrowser);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(473, 144);
            this.panel2.TabIndex = 17;
            // 
            // chatBrowser
            // 
            this.chatBrowser.AllowWebBrowserDrop = false;
            this.chatBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chatBrowser.Location = new System.Drawing.Point(0, 0);
            this.chatBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.chatBrowser.Name = "chatBrowser";
            this.chatBrowser.ScriptErrorsSuppressed = true;
            this.chatBrowser.Size = new System.Drawing.Size(469, 140);
            this.chatBrowser.TabIndex = 16;
            this.chatBrowser.WebBrowserShortcutsEnabled = false;
            this.chatBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.chatBrowser_Navigating);
            // 
            // botPanel
            // 
            this.botPanel.Controls.Add(this.lblCharNum);
            this.botPanel.Controls.Add(this.btnReply);
            this.botPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.botPanel.Location = new System.Drawing.Point(397, 0);
            this.botPanel.Name = "botPanel";
            this.botPanel.Size = new System.Drawing.Size(76, 216);
            this.botPanel.TabIndex = 2;
            // 
            // lblCharNum
            // 
            this.lblCharNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCharNum.BackColor = System.Drawing.SystemColors.Window;
            this.lblCharNum.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblCharNum.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCharNum.Location = new System.Drawing.Point(3, 170);
            this.lblCharNum.Name = "lblCharNum";
            this.lblCharNum.Size = new System.Drawing.Size(70, 18);
            this.lblCharNum.TabIndex = 12;
            this.lblCharNum.Text = "0";
            this.lblCharNum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnReply
            // 
            this.btnReply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReply.Enabled = false;
            this.btnReply.Location = new System.Drawing.Point(3, 190);
            this.btnReply.Name = "btnReply";
            this.btnReply.Size = new System.Drawing.Size(70, 23);
            this.btnReply.TabIndex = 2;
            this.btnReply.Text = "Send";
            this.toolTip1.SetToolTip(this.btnReply, "Send message");
            this.btnReply.UseVisualStyleBackColor = true;
            this.btnReply.Click += new System.EventHandler(this.btnReply_Click);
            // 
            // SMSListView
            // 
            this.SMSListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.SMSListView.ContextMenuStrip = this.msOptions;
            this.SMSListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SMSListView.FullRowSelect = true;
            this.SMSListView.HideSelection = false;
            this.SMSListView.Location = new System.Drawing.Point(0, 0);
            this.SMSListView.MinimumSize = new System.Drawing.Size(4, 70);
            this.SMSListView.MultiSelect = false;
            this.SMSListView.Name = "SMSListView";
            this.SMSListView.Size = new System.Drawing.Size(473, 119);
            this.SMSListView.TabIndex = 0;
            this.SMSListView.UseCompatibleStateImageBehavior = false;
            this.SMSListView.View = System.Windows.Forms.View.Details;
            this.SMSListView.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.SMSListView_ColumnWidthChanged);
            this.SMSListView.SelectedIndexChanged += new System.EventHandler(this.SMSListView_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "From";
            this.columnHeader1.Width = 80;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Text";
            this.columnHeader2.Width = 120;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Time";
            this.columnHeader3.Width = 70;
            // 
            // msOptions
            // 
            this.msOptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showEntireChatToolStripMenuItem,
            this.toolStripMenuItem1,
            this.copyChatToClipboardplainTextToolStripMenuItem,
            this.toolStripMenuItem2,
            this.printToolStripMenuItem});
            this.msOptions.Name = "msOptions";
            this.msOptions.ShowImageMargin = false;
            this.msOptions.Size = new System.Drawing.Size(169, 82);
            this.msOptions.Opening += new System.ComponentModel.CancelEventHandler(this.msOptions_Opening);
            // 
            // showEntireChatToolStripMenuItem
            // 
            this.showEntireChatToolStripMenuItem.BackColor = System.Drawing.SystemColors.Menu;
            this.showEntireChatToolStripMenuItem.CheckOnClick = true;
            this.showEntireChatToolStripMenuItem.Name = "showEntireChatToolStripMenuItem";
            this.showEntireChatToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.showEntireChatToolStripMenuItem.Text = "Show entire chat";
            this.showEntireChatToolStripMenuItem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.showEntireChatToolStripMenuItem.CheckedChanged += new System.EventHandler(this.showEntireChatToolStripMenuItem_CheckedChanged);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(165, 6);
            // 
            // copyChatToClipboardplainTextToolStripMenuItem
            // 
            this.copyChatToClipboardplainTextToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.plainTextToolStripMenuItem,
            this.formattedHTMLToolStripMenuItem});
            this.copyChatToClipboardplainTextToolStripMenuItem.Name = "copyChatToClipboardplainTextToolStripMenuItem";
            this.copyChatToClipboardplainTextToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.copyChatToClipboardplainTextToolStripMenuItem.Text = "Copy chat to clipboard";
            // 
            // plainTextToolStripMenuItem
            // 
            this.plainTextToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
            this.plainTextToolStripMenuItem.Name = "plainTextToolStripMenuItem";
            this.plainTextToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.plainTextToolStripMenuItem.Text = "Plain text";
            this.plainTextToolStripMenuItem.Click += new System.EventHandler(this.plainTextToolStripMenuItem_Click);
            // 
            // formattedHTMLToolStripMenuItem
            // 
            this.formattedHTMLToolStripMenuItem.Name = "formattedHTMLToolStripMenuItem";
            this.formattedHTMLToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.formattedHTMLToolStripMenuItem.Text = "Formatted (HTML)";
            this.formattedHTMLToolStripMenuItem.Click += new System.EventHandler(this.formattedHTMLToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(165, 6);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.printToolStripMenuItem.Text = "Print...";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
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
            this.splitContainer1.Panel1.Controls.Add(this.SMSListView);
            this.splitContainer1.Panel1MinSize = 60;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Panel2MinSize = 90;
            this.splitContainer1.Size = new System.Drawing.Size(473, 339);
            this.splitContainer1.SplitterDistance = 119;
            this.splitContainer1.TabIndex = 9;
            // 
            // toolPanel
            // 
            this.toolPanel.BackColor = System.Drawing.Color.White;
            this.toolPanel.Controls.Add(this.btnOptions);
            this.toolPanel.Controls.Add(this.button2);
            this.toolPanel.Controls.Add(this.button1);
            this.toolPanel.Controls.Add(this.groupBox2);
            this.toolPanel.Controls.Add(this.groupBox1);
            this.toolPanel.Controls.Add(this.FolderCombo);
            this.toolPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolPanel.Location = new System.Drawing.Point(0, 0);
            this.toolPanel.Name = "toolPanel";
            this.toolPanel.Size = new System.Drawing.Size(473, 30);
            this.toolPanel.TabIndex = 10;
            this.toolPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.toolPanel_Paint);
            // 
            // btnOptions
            // 
            this.btnOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOptions.AutoSize = true;
            this.btnOptions.ContextMenuStrip = this.msOptions;
            this.btnOptions.Location = new System.Drawing.Point(397, 4);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Size = new System.Drawing.Size(75, 23);
            this.btnOptions.SplitMenuStrip = this.msOptions;
            this.btnOptions.TabIndex = 9;
            this.btnOptions.Text = "Options";
            this.btnOptions.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Image = global::TalvoVik.Properties.Resources.refresh;
            this.button2.Location = new System.Drawing.Point(185, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(39, 23);
            this.button2.TabIndex = 8;
            this.toolTip1.SetToolTip(this.button2, "Refresh thread content");
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.btn_RefreshMsgs_Click);
            // 
            // button1
            // 
            this.button1.Image = global::TalvoVik.Properties.Resources.newsms;
            this.button1.Location = new System.Drawing.Point(6, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(39, 23);
            this.button1.TabIndex = 7;
            this.toolTip1.SetToolTip(this.button1, "Create new SMS message");
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btnNewSms_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Location = new System.Drawing.Point(232, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(2, 28);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "groupBox2";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Location = new System.Drawing.Point(48, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(2, 28);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // FolderCombo
            // 
            this.FolderCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FolderCombo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.FolderCombo.FormattingEnabled = true;
            this.FolderCombo.Items.AddRange(new object[] {
            "Deleted Items",
            "Drafts",
            "Inbox",
            "Outbox",
            "Sent Items"});
            this.FolderCombo.Location = new System.Drawing.Point(55, 4);
            this.FolderCombo.Name = "FolderCombo";
            this.FolderCombo.Size = new System.Drawing.Size(121, 21);
            this.FolderCombo.TabIndex = 0;
            this.toolTip1.SetToolTip(this.FolderCombo, "Select folder");
            this.FolderCombo.SelectedIndexChanged += new System.EventHandler(this.FolderCombo_SelectedIndexChanged);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.splitContainer1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 30);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(473, 339);
            this.panel4.TabIndex = 11;
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip1.ToolTipTitle = "SMS";
            // 
            // madialMenuStrip
            // 
            this.madialMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1ToolStripMenuItem,
            this.toolSToolStripMenuItem});
            this.madialMenuStrip.Name = "madialMenuStrip";
            this.madialMenuStrip.Size = new System.Drawing.Size(180, 48);
            // 
            // toolStripMenuItem1ToolStripMenuItem
            // 
            this.toolStripMenuItem1ToolStripMenuItem.Name = "toolStripMenuItem1ToolStripMenuItem";
            this.toolStripMenuItem1ToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.toolStripMenuItem1ToolStripMenuItem.Text = "toolStripMenuItem1";
            // 
            // toolSToolStripMenuItem
            // 
            this.toolSToolStripMenuItem.Name = "toolSToolStripMenuItem";
            this.toolSToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.toolSToolStripMenuItem.Text = "toolStripMenuItem2";
            // 
            // SMSView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.toolPanel);
            this.Name = "SMSView";
            this.Size = new System.Drawing.Size(473, 369);
            this.Load += new System.EventHandler(this.SMSView_Load);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.botPanel.ResumeLayout(false);
            this.msOptions.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.toolPanel.ResumeLayout(false);
            this.toolPanel.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.madialMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        public System.Windows.Forms.TextBox inputBox;
        public System.Windows.Forms.ListView SMSListView;
        private System.Windows.Forms.Button btnReply;
        private System.Windows.Forms.WebBrowser chatBrowser;
        private System.Windows.Forms.Panel botPanel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel3;

        private System.Windows.Forms.Panel toolPanel;
        public System.Windows.Forms.ComboBox FolderCombo;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button2;
        private SplitButton btnOptions;
        private System.Windows.Forms.ContextMenuStrip msOptions;
        private System.Windows.Forms.ToolStripMenuItem showEntireChatToolStripMenuItem;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip madialMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolSToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem copyChatToClipboardplainTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem plainTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem formattedHTMLToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        public System.Windows.Forms.Label lblCharNum;

    }
}
