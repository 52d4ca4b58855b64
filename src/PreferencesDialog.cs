/*
 * Edits the user preferences held in static fields of ApplicationState. The constructor loads them
 * and copies each one into its control. OK copies every control back, saves and closes, and Cancel
 * closes without copying anything. The reset button asks Yes/No first, then rebuilds the dashboard
 * panels and puts default values into ApplicationState and the controls. Within this dialog,
 * PreferencesSave is called only from OK. Flags are kept as ints and converted to and from
 * checkbox states.
 */
using System;
using System.Windows.Forms;

namespace TalvoVik
{
    public class PreferencesDialog : Form
    {
        public PreferencesDialog()
        {
            InitializeComponent();

            //load values
            ApplicationState.PreferencesLoad();

            //inherit colors
            smsColorDropDown1.Items = new KnownColorCollection(KnownColorFilter.All);
            // Items is null after InitializeComponent, so the color list is filled before the
            // stored color name is selected.
            smsColorDropDown1.SelectedText = ApplicationState.m_prefsMsgRecv;
            smsColorDropDown2.Items = new KnownColorCollection(KnownColorFilter.All);
            smsColorDropDown2.SelectedText = ApplicationState.m_prefsMsgSent;

            // Convert.ToBoolean maps a stored 0 to false and any nonzero int to true.
            autoUpdateCheckBox.Checked = Convert.ToBoolean(ApplicationState.m_prefsAutoUpdate);
            autoConnectCheckBox.Checked = Convert.ToBoolean(ApplicationState.m_prefsAutoConnect);
            // The index picks one of three alert choices: 0 detailed, 1 simple, 2 no alert. A
            // stored value outside -1..2 makes SelectedIndex throw ArgumentOutOfRangeException.
            callComboBox.SelectedIndex = ApplicationState.m_prefsPrivCall;
            smsComboBox.SelectedIndex = ApplicationState.m_prefsPrivSMS;
            // DropDownList stops typed text, so only a listed choice can be picked after the
            // stored index is applied.
            callComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            smsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            // Only exactly 1 counts as checked here, unlike the Convert.ToBoolean flags above,
            // where any nonzero value does.
            cbSystemPics.Checked = ApplicationState.m_UseExternalViewerForPictures == 1;
            dashboardCheckBox.Checked = ApplicationState.m_StartWithDashboard;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            //save values
            ApplicationState.m_prefsAutoUpdate = Convert.ToInt32(autoUpdateCheckBox.Checked);
            ApplicationState.m_prefsAutoConnect = Convert.ToInt32(autoConnectCheckBox.Checked);
            ApplicationState.m_prefsPrivCall = callComboBox.SelectedIndex;
            ApplicationState.m_prefsPrivSMS = smsComboBox.SelectedIndex;
            ApplicationState.m_prefsMsgRecv = smsColorDropDown1.SelectedText;
            ApplicationState.m_prefsMsgSent = smsColorDropDown2.SelectedText;
            ApplicationState.m_UseExternalViewerForPictures = cbSystemPics.Checked ? 1 : 0;
            ApplicationState.m_StartWithDashboard = dashboardCheckBox.Checked;
            // Save runs only after every field is copied, so storage receives the whole set in one
            // call.
            ApplicationState.PreferencesSave();
            Close();
        }

        /// <summary>
        /// Nothing is copied back, but changes the reset button already made to ApplicationState
        /// and the dashboard stay in memory.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void defaultButton_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes == MessageBox.Show("Would you like to restore default settings?", "mDesktop", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                //reset dashboard
                Dashboard.RemoveAllPanels();
                Dashboard.SetDefaultPanelsHelper();

                //reset selections
                ApplicationState.PreferencesDefault();
                smsColorDropDown1.SelectedText = ApplicationState.m_prefsMsgRecv;
                smsColorDropDown2.SelectedText = ApplicationState.m_prefsMsgSent;
                autoUpdateCheckBox.Checked = Convert.ToBoolean(ApplicationState.m_prefsAutoUpdate);
                autoConnectCheckBox.Checked = Convert.ToBoolean(ApplicationState.m_prefsAutoConnect);
                callComboBox.SelectedIndex = ApplicationState.m_prefsPrivCall;
                smsComboBox.SelectedIndex = ApplicationState.m_prefsPrivSMS;
                callComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                smsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                cbSystemPics.Checked = ApplicationState.m_UseExternalViewerForPictures == 1;
                dashboardCheckBox.Checked = ApplicationState.m_StartWithDashboard;
            }
        }

        #region Windows form designer generated
        private System.ComponentModel.IContainer components = null;
        private Button cancelButton;
        private Button okButton;
        private CheckBox autoUpdateCheckBox;
        private CheckBox autoConnectCheckBox;
        private ColorPicker smsColorDropDown1;
        private GroupBox privacyGroupBox;
        private Label callLabel;
        private ComboBox callComboBox;
        private ComboBox smsComboBox;
        private Label smsLabel;
        private GroupBox startupGroupBox;
        private GroupBox colorsGroupBox;
        private Label colorsSMS1;
        private Label colorsSMS2;
        private ColorPicker smsColorDropDown2;
        private GroupBox groupBox1;
        private CheckBox cbSystemPics;
        private CheckBox dashboardCheckBox;
        private Button defaultButton;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferencesDialog));
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.autoUpdateCheckBox = new System.Windows.Forms.CheckBox();
            this.autoConnectCheckBox = new System.Windows.Forms.CheckBox();
            this.privacyGroupBox = new System.Windows.Forms.GroupBox();
            this.smsComboBox = new System.Windows.Forms.ComboBox();
            this.smsLabel = new System.Windows.Forms.Label();
            this.callComboBox = new System.Windows.Forms.ComboBox();
            this.callLabel = new System.Windows.Forms.Label();
            this.startupGroupBox = new System.Windows.Forms.GroupBox();
            this.dashboardCheckBox = new System.Windows.Forms.CheckBox();
            this.colorsGroupBox = new System.Windows.Forms.GroupBox();
            this.smsColorDropDown2 = new TalvoVik.ColorPicker();
            this.colorsSMS2 = new System.Windows.Forms.Label();
            this.colorsSMS1 = new System.Windows.Forms.Label();
            this.smsColorDropDown1 = new TalvoVik.ColorPicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbSystemPics = new System.Windows.Forms.CheckBox();
            this.defaultButton = new System.Windows.Forms.Button();
            this.privacyGroupBox.SuspendLayout();
            this.startupGroupBox.SuspendLayout();
            this.colorsGroupBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(285, 372);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(204, 372);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "&OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // autoUpdateCheckBox
            // 
            this.autoUpdateCheckBox.AutoSize = true;
            this.autoUpdateCheckBox.Location = new System.Drawing.Point(9, 48);
            this.autoUpdateCheckBox.Name = "autoUpdateCheckBox";
            this.autoUpdateCheckBox.Size = new System.Drawing.Size(182, 17);
            this.autoUpdateCheckBox.TabIndex = 1;
            this.autoUpdateCheckBox.Text = "Check for updates every 15 days";
            this.autoUpdateCheckBox.UseVisualStyleBackColor = true;
            // 
            // autoConnectCheckBox
            // 
            this.autoConnectCheckBox.AutoSize = true;
            this.autoConnectCheckBox.Location = new System.Drawing.Point(9, 25);
            this.autoConnectCheckBox.Name = "autoConnectCheckBox";
            this.autoConnectCheckBox.Size = new System.Drawing.Size(175, 17);
            this.autoConnectCheckBox.TabIndex = 0;
            this.autoConnectCheckBox.Text = "Automatically connect to phone";
            this.autoConnectCheckBox.UseVisualStyleBackColor = true;
            // 
            // privacyGroupBox
            // 
            this.privacyGroupBox.Controls.Add(this.smsComboBox);
            this.privacyGroupBox.Controls.Add(this.smsLabel);
            this.privacyGroupBox.Controls.Add(this.callComboBox);
            this.privacyGroupBox.Controls.Add(this.callLabel);
            this.privacyGroupBox.Location = new System.Drawing.Point(12, 123);
            this.privacyGroupBox.Name = "privacyGroupBox";
            this.privacyGroupBox.Size = new System.Drawing.Size(348, 83);
            this.privacyGroupBox.TabIndex = 1;
            this.privacyGroupBox.TabStop = false;
            this.privacyGroupBox.Text = "Privacy mode";
            // 
            // smsComboBox
            // 
            this.smsComboBox.FormattingEnabled = true;
            this.smsComboBox.Items.AddRange(new object[] {
            "Show detailed alert",
            "Show simple alert",
            "Do not show alert"});
            this.smsComboBox.Location = new System.Drawing.Point(214, 49);
            this.smsComboBox.Name = "smsComboBox";
            this.smsComboBox.Size = new System.Drawing.Size(121, 21);
            this.smsComboBox.TabIndex = 1;
            this.smsComboBox.Text = "Show detailed alert";
            // 
            // smsLabel
            // 
            this.smsLabel.AutoSize = true;
            this.smsLabel.Location = new System.Drawing.Point(6, 53);
            this.smsLabel.Name = "smsLabel";
            this.smsLabel.Size = new System.Drawing.Size(203, 13);
            this.smsLabel.TabIndex = 2;
            this.smsLabel.Text = "When you receive a text message (SMS):";
            // 
            // callComboBox
            // 
            this.callComboBox.FormattingEnabled = true;
            this.callComboBox.Items.AddRange(new object[] {
            "Show detailed alert",
            "Show simple alert",
            "Do not show alert"});
            this.callComboBox.Location = new System.Drawing.Point(214, 22);
            this.callComboBox.Name = "callComboBox";
            this.callComboBox.Size = new System.Drawing.Size(121, 21);
            this.callComboBox.TabIndex = 0;
            this.callComboBox.Text = "Show detailed alert";
            // 
            // callLabel
            // 
            this.callLabel.AutoSize = true;
            this.callLabel.Location = new System.Drawing.Point(6, 27);
            this.callLabel.Name = "callLabel";
            this.callLabel.Size = new System.Drawing.Size(158, 13);
            this.callLabel.TabIndex = 0;
            this.callLabel.Text = "When you receive a phone call:";
            // 
            // startupGroupBox
            // 
            this.startupGroupBox.Controls.Add(this.dashboardCheckBox);
            this.startupGroupBox.Controls.Add(this.autoUpdateCheckBox);
            this.startupGroupBox.Controls.Add(this.autoConnectCheckBox);
            this.startupGroupBox.Location = new System.Drawing.Point(12, 12);
            this.startupGroupBox.Name = "startupGroupBox";
            this.startupGroupBox.Size = new System.Drawing.Size(348, 105);
            this.startupGroupBox.TabIndex = 0;
            this.startupGroupBox.TabStop = false;
            this.startupGroupBox.Text = "Startup";
            // 
            // dashboardCheckBox
            // 
            this.dashboardCheckBox.AutoSize = true;
            this.dashboardCheckBox.Location = new System.Drawing.Point(9, 71);
            this.dashboardCheckBox.Name = "dashboardCheckBox";
            this.dashboardCheckBox.Size = new System.Drawing.Size(172, 17);
            this.dashboardCheckBox.TabIndex = 2;
            this.dashboardCheckBox.Text = "Display Dashboard on connect";
            this.dashboardCheckBox.UseVisualStyleBackColor = true;
            // 
            // colorsGroupBox
            // 
            this.colorsGroupBox.Controls.Add(this.smsColorDropDown2);
            this.colorsGroupBox.Controls.Add(this.colorsSMS2);
            this.colorsGroupBox.Controls.Add(this.colorsSMS1);
            this.colorsGroupBox.Controls.Add(this.smsColorDropDown1);
            this.colorsGroupBox.Location = new System.Drawing.Point(12, 212);
            this.colorsGroupBox.Name = "colorsGroupBox";
            this.colorsGroupBox.Size = new System.Drawing.Size(348, 83);
            this.colorsGroupBox.TabIndex = 2;
            this.colorsGroupBox.TabStop = false;
            this.colorsGroupBox.Text = "SMS thread colors";
            // 
            // smsColorDropDown2
            // 
            this.smsColorDropDown2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.smsColorDropDown2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.smsColorDropDown2.Items = null;
            this.smsColorDropDown2.Location = new System.Drawing.Point(153, 50);
            this.smsColorDropDown2.Name = "smsColorDropDown2";
            this.smsColorDropDown2.Size = new System.Drawing.Size(182, 21);
            this.smsColorDropDown2.TabIndex = 1;
            // 
            // colorsSMS2
            // 
            this.colorsSMS2.AutoSize = true;
            this.colorsSMS2.Location = new System.Drawing.Point(6, 53);
            this.colorsSMS2.Name = "colorsSMS2";
            this.colorsSMS2.Size = new System.Drawing.Size(122, 13);
            this.colorsSMS2.TabIndex = 1;
            this.colorsSMS2.Text = "Color for sent messages:";
            // 
            // colorsSMS1
            // 
            this.colorsSMS1.AutoSize = true;
            this.colorsSMS1.Location = new System.Drawing.Point(6, 24);
            this.colorsSMS1.Name = "colorsSMS1";
            this.colorsSMS1.Size = new System.Drawing.Size(143, 13);
            this.colorsSMS1.TabIndex = 0;
            this.colorsSMS1.Text = "Color for received messages:";
            // 
            // smsColorDropDown1
            // 
            this.smsColorDropDown1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.smsColorDropDown1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.smsColorDropDown1.Items = null;
            this.smsColorDropDown1.Location = new System.Drawing.Point(153, 21);
            this.smsColorDropDown1.Name = "smsColorDropDown1";
            this.smsColorDropDown1.Size = new System.Drawing.Size(182, 21);
            this.smsColorDropDown1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbSystemPics);
            this.groupBox1.Location = new System.Drawing.Point(12, 301);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(348, 58);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Pictures";
            // 
            // cbSystemPics
            // 
            this.cbSystemPics.AutoSize = true;
            this.cbSystemPics.Location = new System.Drawing.Point(9, 26);
            this.cbSystemPics.Name = "cbSystemPics";
            this.cbSystemPics.Size = new System.Drawing.Size(230, 17);
            this.cbSystemPics.TabIndex = 0;
            this.cbSystemPics.Text = "View pictures with default photo application";
            this.cbSystemPics.UseVisualStyleBackColor = true;
            // 
            // defaultButton
            // 
            this.defaultButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.defaultButton.Location = new System.Drawing.Point(12, 372);
            this.defaultButton.Name = "defaultButton";
            this.defaultButton.Size = new System.Drawing.Size(128, 23);
            this.defaultButton.TabIndex = 6;
            this.defaultButton.Text = "Reset to Default Values";
            this.defaultButton.UseVisualStyleBackColor = true;
            this.defaultButton.Click += new System.EventHandler(this.defaultButton_Click);
            // 
            // PreferencesDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(371, 407);
            this.Controls.Add(this.defaultButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.colorsGroupBox);
            this.Controls.Add(this.startupGroupBox);
            this.Controls.Add(this.privacyGroupBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreferencesDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Preferences";
            this.privacyGroupBox.ResumeLayout(false);
            this.privacyGroupBox.PerformLayout();
            this.startupGroupBox.ResumeLayout(false);
            this.startupGroupBox.PerformLayout();
            this.colorsGroupBox.ResumeLayout(false);
            this.colorsGroupBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
