namespace TalvoVik
{
    partial class TalkingDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TalkingDialog));
            this.End_Call_btn = new System.Windows.Forms.Button();
            this.btn_Speaker = new System.Windows.Forms.CheckBox();
            this.btn_Mute = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_callername = new System.Windows.Forms.Label();
            this.lbl_phonenumber = new System.Windows.Forms.Label();
            this.timer_duration = new System.Windows.Forms.Timer(this.components);
            this.btn_Hold = new System.Windows.Forms.CheckBox();
            this.lbl_handle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // End_Call_btn
            // 
            this.End_Call_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.End_Call_btn.BackColor = System.Drawing.Color.WhiteSmoke;
            this.End_Call_btn.BackgroundImage = global::TalvoVik.Properties.Resources.tbback;
            this.End_Call_btn.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.End_Call_btn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.End_Call_btn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.End_Call_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.End_Call_btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.End_Call_btn.ForeColor = System.Drawing.Color.White;
            this.End_Call_btn.Image = global::TalvoVik.Properties.Resources.ledorange;
            this.End_Call_btn.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.End_Call_btn.Location = new System.Drawing.Point(99, 59);
            this.End_Call_btn.Name = "End_Call_btn";
            this.End_Call_btn.Size = new System.Drawing.Size(94, 25);
            this.End_Call_btn.TabIndex = 0;
            this.End_Call_btn.Text = "&End Call";
            this.End_Call_btn.UseVisualStyleBackColor = false;
            this.End_Call_btn.Click += new System.EventHandler(this.End_Call_btn_Click);
            // 
            // btn_Speaker
            // 
            this.btn_Speaker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Speaker.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_Speaker.BackColor = System.Drawing.Color.White;
            this.btn_Speaker.BackgroundImage = global::TalvoVik.Properties.Resources.tbback1;
            this.btn_Speaker.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Speaker.Location = new System.Drawing.Point(99, 142);
            this.btn_Speaker.Name = "btn_Speaker";
            this.btn_Speaker.Size = new System.Drawing.Size(94, 25);
            this.btn_Speaker.TabIndex = 1;
            this.btn_Speaker.Text = "&Speaker";
            this.btn_Speaker.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Speaker.UseVisualStyleBackColor = true;
            this.btn_Speaker.CheckedChanged += new System.EventHandler(this.btn_Speaker_CheckedChanged);
            // 
            // btn_Mute
            // 
            this.btn_Mute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Mute.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_Mute.BackgroundImage = global::TalvoVik.Properties.Resources.tbback1;
            this.btn_Mute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Mute.Location = new System.Drawing.Point(99, 115);
            this.btn_Mute.Name = "btn_Mute";
            this.btn_Mute.Size = new System.Drawing.Size(94, 25);
            this.btn_Mute.TabIndex = 2;
            this.btn_Mute.Text = "&Mute";
            this.btn_Mute.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Mute.UseVisualStyleBackColor = true;
            this.btn_Mute.CheckedChanged += new System.EventHandler(this.Mute_btn_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(3, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Number:";
            // 
            // lbl_callername
            // 
            this.lbl_callername.AutoSize = true;
            this.lbl_callername.BackColor = System.Drawing.Color.Transparent;
            this.lbl_callername.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbl_callername.Location = new System.Drawing.Point(47, 9);
            this.lbl_callername.Name = "lbl_callername";
            this.lbl_callername.Size = new System.Drawing.Size(41, 13);
            this.lbl_callername.TabIndex = 6;
            this.lbl_callername.Text = "label3";
            // 
            // lbl_phonenumber
            // 
            this.lbl_phonenumber.AutoSize = true;
            this.lbl_phonenumber.BackColor = System.Drawing.Color.Transparent;
            this.lbl_phonenumber.Location = new System.Drawing.Point(47, 39);
            this.lbl_phonenumber.Name = "lbl_phonenumber";
            this.lbl_phonenumber.Size = new System.Drawing.Size(35, 13);
            this.lbl_phonenumber.TabIndex = 7;
            this.lbl_phonenumber.Text = "label4";
            // 
            // timer_duration
            // 
            this.timer_duration.Interval = 1000;
            this.timer_duration.Tick += new System.EventHandler(this.timer_duration_Tick);
            // 
            // btn_Hold
            // 
            this.btn_Hold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Hold.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_Hold.BackColor = System.Drawing.Color.Transparent;
            this.btn_Hold.BackgroundImage = global::TalvoVik.Properties.Resources.tbback1;
            this.btn_Hold.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btn_Hold.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btn_Hold.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btn_Hold.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Hold.Location = new System.Drawing.Point(99, 88);
            this.btn_Hold.Name = "btn_Hold";
            this.btn_Hold.Size = new System.Drawing.Size(94, 25);
            this.btn_Hold.TabIndex = 8;
            this.btn_Hold.Text = "&Hold";
            this.btn_Hold.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn_Hold.UseVisualStyleBackColor = true;
            this.btn_Hold.Click += new System.EventHandler(this.btn_Hold_OnClick);
            // 
            // lbl_handle
            // 
            this.lbl_handle.AutoSize = true;
            this.lbl_handle.BackColor = System.Drawing.Color.Transparent;
            this.lbl_handle.Location = new System.Drawing.Point(6, 71);
            this.lbl_handle.Name = "lbl_handle";
            this.lbl_handle.Size = new System.Drawing.Size(35, 13);
            this.lbl_handle.TabIndex = 9;
            this.lbl_handle.Text = "label3";
            this.lbl_handle.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BackgroundImage = global::TalvoVik.Properties.Resources.tbback1;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lbl_handle);
            this.panel1.Controls.Add(this.End_Call_btn);
            this.panel1.Controls.Add(this.btn_Hold);
            this.panel1.Controls.Add(this.btn_Speaker);
            this.panel1.Controls.Add(this.lbl_phonenumber);
            this.panel1.Controls.Add(this.btn_Mute);
            this.panel1.Controls.Add(this.lbl_callername);
            this.panel1.Controls.Add(this.label2);
            this.panel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel1.Location = new System.Drawing.Point(-1, -1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(201, 180);
            this.panel1.TabIndex = 10;
            // 
            // TalkingDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(193, 178);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "TalkingDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Talking";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Timer timer_duration;
        public System.Windows.Forms.Button End_Call_btn;
        public System.Windows.Forms.CheckBox btn_Speaker;
        public System.Windows.Forms.CheckBox btn_Mute;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label lbl_callername;
        public System.Windows.Forms.Label lbl_phonenumber;
        public System.Windows.Forms.CheckBox btn_Hold;
        public System.Windows.Forms.Label lbl_handle;
        public System.Windows.Forms.Panel panel1;
    }
}
