namespace TalvoVik
{
    partial class NewContactDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewContactDialog));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cancel_button1 = new System.Windows.Forms.Button();
            this.close_button = new System.Windows.Forms.Button();
            this.edit_contact_button = new System.Windows.Forms.Button();
            this.view_contact_webbrowser = new System.Windows.Forms.WebBrowser();
            this.delete_contact_button = new System.Windows.Forms.Button();
            this.ok_onedit_button = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.email1_textbox = new System.Windows.Forms.TextBox();
            this.email1_label = new System.Windows.Forms.Label();
            this.cancel_button = new System.Windows.Forms.Button();
            this.add_new_button = new System.Windows.Forms.Button();
            this.add_button = new System.Windows.Forms.Button();
            this.company_textbox = new System.Windows.Forms.TextBox();
            this.company_label = new System.Windows.Forms.Label();
            this.home_phone_textbox = new System.Windows.Forms.TextBox();
            this.home_phone_label = new System.Windows.Forms.Label();
            this.work_phone_textbox = new System.Windows.Forms.TextBox();
            this.work_phone_label = new System.Windows.Forms.Label();
            this.mobile_phone_textbox = new System.Windows.Forms.TextBox();
            this.mobile_label = new System.Windows.Forms.Label();
            this.last_name_label = new System.Windows.Forms.Label();
            this.first_name = new System.Windows.Forms.Label();
            this.last_name_textbox = new System.Windows.Forms.TextBox();
            this.first_name_textbox = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.delete_contact_button);
            this.panel1.Controls.Add(this.ok_onedit_button);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.email1_textbox);
            this.panel1.Controls.Add(this.email1_label);
            this.panel1.Controls.Add(this.cancel_button);
            this.panel1.Controls.Add(this.add_new_button);
            this.panel1.Controls.Add(this.add_button);
            this.panel1.Controls.Add(this.company_textbox);
            this.panel1.Controls.Add(this.company_label);
            this.panel1.Controls.Add(this.home_phone_textbox);
            this.panel1.Controls.Add(this.home_phone_label);
            this.panel1.Controls.Add(this.work_phone_textbox);
            this.panel1.Controls.Add(this.work_phone_label);
            this.panel1.Controls.Add(this.mobile_phone_textbox);
            this.panel1.Controls.Add(this.mobile_label);
            this.panel1.Controls.Add(this.last_name_label);
            this.panel1.Controls.Add(this.first_name);
            this.panel1.Controls.Add(this.last_name_textbox);
            this.panel1.Controls.Add(this.first_name_textbox);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(392, 274);
            this.panel1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.cancel_button1);
            this.panel2.Controls.Add(this.close_button);
            this.panel2.Controls.Add(this.edit_contact_button);
            this.panel2.Controls.Add(this.view_contact_webbrowser);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(392, 274);
            this.panel2.TabIndex = 1;
            // 
            // cancel_button1
            // 
            this.cancel_button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cancel_button1.Location = new System.Drawing.Point(9, 243);
            this.cancel_button1.Name = "cancel_button1";
            this.cancel_button1.Size = new System.Drawing.Size(75, 23);
            this.cancel_button1.TabIndex = 4;
            this.cancel_button1.Text = "&Cancel";
            this.cancel_button1.UseVisualStyleBackColor = true;
            this.cancel_button1.Visible = false;
            this.cancel_button1.Click += new System.EventHandler(this.close_button_Click);
            // 
            // close_button
            // 
            this.close_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.close_button.Location = new System.Drawing.Point(91, 243);
            this.close_button.Name = "close_button";
            this.close_button.Size = new System.Drawing.Size(75, 23);
            this.close_button.TabIndex = 2;
            this.close_button.Text = "&Close";
            this.close_button.UseVisualStyleBackColor = true;
            this.close_button.Click += new System.EventHandler(this.close_button_Click);
            // 
            // edit_contact_button
            // 
            this.edit_contact_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.edit_contact_button.Location = new System.Drawing.Point(10, 243);
            this.edit_contact_button.Name = "edit_contact_button";
            this.edit_contact_button.Size = new System.Drawing.Size(75, 23);
            this.edit_contact_button.TabIndex = 1;
            this.edit_contact_button.Text = "&Edit";
            this.edit_contact_button.UseVisualStyleBackColor = true;
            this.edit_contact_button.Click += new System.EventHandler(this.edit_contact_button_Click);
            // 
            // view_contact_webbrowser
            // 
            this.view_contact_webbrowser.AllowWebBrowserDrop = false;
            this.view_contact_webbrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.view_contact_webbrowser.Location = new System.Drawing.Point(0, 0);
            this.view_contact_webbrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.view_contact_webbrowser.Name = "view_contact_webbrowser";
            this.view_contact_webbrowser.ScriptErrorsSuppressed = true;
            this.view_contact_webbrowser.ScrollBarsEnabled = false;
            this.view_contact_webbrowser.Size = new System.Drawing.Size(392, 233);
            this.view_contact_webbrowser.TabIndex = 3;
            this.view_contact_webbrowser.WebBrowserShortcutsEnabled = false;
            this.view_contact_webbrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.view_contact_webbrowser_Navigating);
            // 
            // delete_contact_button
            // 
            this.delete_contact_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.delete_contact_button.Location = new System.Drawing.Point(91, 243);
            this.delete_contact_button.Name = "delete_contact_button";
            this.delete_contact_button.Size = new System.Drawing.Size(75, 23);
            this.delete_contact_button.TabIndex = 45;
            this.delete_contact_button.Text = "&Delete";
            this.delete_contact_button.UseVisualStyleBackColor = true;
            this.delete_contact_button.Click += new System.EventHandler(this.delete_contact_Click);
            // 
            // ok_onedit_button
            // 
            this.ok_onedit_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ok_onedit_button.Location = new System.Drawing.Point(10, 243);
            this.ok_onedit_button.Name = "ok_onedit_button";
            this.ok_onedit_button.Size = new System.Drawing.Size(75, 23);
            this.ok_onedit_button.TabIndex = 44;
            this.ok_onedit_button.Text = "&OK";
            this.ok_onedit_button.UseVisualStyleBackColor = true;
            this.ok_onedit_button.Click += new System.EventHandler(this.ok_edit_contact_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Location = new System.Drawing.Point(0, 202);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 3);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Location = new System.Drawing.Point(0, 142);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(400, 3);
            this.groupBox2.TabIndex = 43;
            this.groupBox2.TabStop = false;
            // 
            // email1_textbox
            // 
            this.email1_textbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.email1_textbox.Location = new System.Drawing.Point(90, 116);
            this.email1_textbox.Name = "email1_textbox";
            this.email1_textbox.Size = new System.Drawing.Size(290, 20);
            this.email1_textbox.TabIndex = 4;
            // 
            // email1_label
            // 
            this.email1_label.AutoSize = true;
            this.email1_label.Location = new System.Drawing.Point(10, 121);
            this.email1_label.Name = "email1_label";
            this.email1_label.Size = new System.Drawing.Size(35, 13);
            this.email1_label.TabIndex = 39;
            this.email1_label.Text = "E-mail";
            // 
            // cancel_button
            // 
            this.cancel_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cancel_button.FlatAppearance.BorderColor = System.Drawing.Color.Green;
            this.cancel_button.FlatAppearance.BorderSize = 5;
            this.cancel_button.Location = new System.Drawing.Point(172, 243);
            this.cancel_button.Name = "cancel_button";
            this.cancel_button.Size = new System.Drawing.Size(75, 23);
            this.cancel_button.TabIndex = 100;
            this.cancel_button.Text = "&Cancel";
            this.cancel_button.UseVisualStyleBackColor = true;
            this.cancel_button.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // add_new_button
            // 
            this.add_new_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.add_new_button.Location = new System.Drawing.Point(90, 243);
            this.add_new_button.Name = "add_new_button";
            this.add_new_button.Size = new System.Drawing.Size(75, 23);
            this.add_new_button.TabIndex = 9;
            this.add_new_button.Text = "Add + New";
            this.add_new_button.UseVisualStyleBackColor = true;
            this.add_new_button.Click += new System.EventHandler(this.add_and_new_Click);
            // 
            // add_button
            // 
            this.add_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.add_button.Location = new System.Drawing.Point(10, 243);
            this.add_button.Name = "add_button";
            this.add_button.Size = new System.Drawing.Size(75, 23);
            this.add_button.TabIndex = 8;
            this.add_button.Text = "&Add";
            this.add_button.UseVisualStyleBackColor = true;
            this.add_button.Click += new System.EventHandler(this.add_contact_button_Click);
            // 
            // company_textbox
            // 
            this.company_textbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.company_textbox.Location = new System.Drawing.Point(90, 64);
            this.company_textbox.Name = "company_textbox";
            this.company_textbox.Size = new System.Drawing.Size(290, 20);
            this.company_textbox.TabIndex = 2;
            // 
            // company_label
            // 
            this.company_label.AutoSize = true;
            this.company_label.Location = new System.Drawing.Point(10, 69);
            this.company_label.Name = "company_label";
            this.company_label.Size = new System.Drawing.Size(51, 13);
            this.company_label.TabIndex = 33;
            this.company_label.Text = "Company";
            // 
            // home_phone_textbox
            // 
            this.home_phone_textbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.home_phone_textbox.Location = new System.Drawing.Point(90, 176);
            this.home_phone_textbox.Name = "home_phone_textbox";
            this.home_phone_textbox.Size = new System.Drawing.Size(290, 20);
            this.home_phone_textbox.TabIndex = 6;
            // 
            // home_phone_label
            // 
            this.home_phone_label.AutoSize = true;
            this.home_phone_label.Location = new System.Drawing.Point(10, 181);
            this.home_phone_label.Name = "home_phone_label";
            this.home_phone_label.Size = new System.Drawing.Size(68, 13);
            this.home_phone_label.TabIndex = 28;
            this.home_phone_label.Text = "Home phone";
            // 
            // work_phone_textbox
            // 
            this.work_phone_textbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.work_phone_textbox.Location = new System.Drawing.Point(90, 150);
            this.work_phone_textbox.Name = "work_phone_textbox";
            this.work_phone_textbox.Size = new System.Drawing.Size(290, 20);
            this.work_phone_textbox.TabIndex = 5;
            // 
            // work_phone_label
            // 
            this.work_phone_label.AutoSize = true;
            this.work_phone_label.Location = new System.Drawing.Point(10, 155);
            this.work_phone_label.Name = "work_phone_label";
            this.work_phone_label.Size = new System.Drawing.Size(66, 13);
            this.work_phone_label.TabIndex = 26;
            this.work_phone_label.Text = "Work phone";
            // 
            // mobile_phone_textbox
            // 
            this.mobile_phone_textbox.Location = new System.Drawing.Point(90, 90);
            this.mobile_phone_textbox.Name = "mobile_phone_textbox";
            this.mobile_phone_textbox.Size = new System.Drawing.Size(290, 20);
            this.mobile_phone_textbox.TabIndex = 3;
            // 
            // mobile_label
            // 
            this.mobile_label.AutoSize = true;
            this.mobile_label.Location = new System.Drawing.Point(10, 95);
            this.mobile_label.Name = "mobile_label";
            this.mobile_label.Size = new System.Drawing.Size(71, 13);
            this.mobile_label.TabIndex = 24;
            this.mobile_label.Text = "Mobile phone";
            // 
            // last_name_label
            // 
            this.last_name_label.AutoSize = true;
            this.last_name_label.Location = new System.Drawing.Point(10, 43);
            this.last_name_label.Name = "last_name_label";
            this.last_name_label.Size = new System.Drawing.Size(56, 13);
            this.last_name_label.TabIndex = 21;
            this.last_name_label.Text = "Last name";
            // 
            // first_name
            // 
            this.first_name.AutoSize = true;
            this.first_name.Location = new System.Drawing.Point(10, 17);
            this.first_name.Name = "first_name";
            this.first_name.Size = new System.Drawing.Size(55, 13);
            this.first_name.TabIndex = 16;
            this.first_name.Text = "First name";
            // 
            // last_name_textbox
            // 
            this.last_name_textbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.last_name_textbox.Location = new System.Drawing.Point(90, 38);
            this.last_name_textbox.Name = "last_name_textbox";
            this.last_name_textbox.Size = new System.Drawing.Size(290, 20);
            this.last_name_textbox.TabIndex = 1;
            // 
            // first_name_textbox
            // 
            this.first_name_textbox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.first_name_textbox.Location = new System.Drawing.Point(90, 12);
            this.first_name_textbox.Name = "first_name_textbox";
            this.first_name_textbox.Size = new System.Drawing.Size(290, 20);
            this.first_name_textbox.TabIndex = 0;
            // 
            // NewContactDialog
            // 
            this.AcceptButton = this.add_button;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 274);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(270, 275);
            this.Name = "NewContactDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Contact";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button cancel_button;
        private System.Windows.Forms.Button add_new_button;
        private System.Windows.Forms.Button add_button;
        private System.Windows.Forms.TextBox company_textbox;
        private System.Windows.Forms.Label company_label;
        private System.Windows.Forms.TextBox home_phone_textbox;
        private System.Windows.Forms.Label home_phone_label;
        private System.Windows.Forms.TextBox work_phone_textbox;
        private System.Windows.Forms.Label work_phone_label;
        public System.Windows.Forms.TextBox mobile_phone_textbox;
        private System.Windows.Forms.Label mobile_label;
        private System.Windows.Forms.Label last_name_label;
        private System.Windows.Forms.Label first_name;
        private System.Windows.Forms.TextBox last_name_textbox;
        private System.Windows.Forms.TextBox first_name_textbox;
        private System.Windows.Forms.TextBox email1_textbox;
        private System.Windows.Forms.Label email1_label;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button edit_contact_button;
        private System.Windows.Forms.Button ok_onedit_button;
        private System.Windows.Forms.Button delete_contact_button;
        private System.Windows.Forms.Button close_button;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.WebBrowser view_contact_webbrowser;
        private System.Windows.Forms.Button cancel_button1;
    }
}
