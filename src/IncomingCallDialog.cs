/*
 * Shows a topmost, fixed-size window with an incoming caller's name and number, and passes the
 * user's choice to the main window. Both buttons and a user close go through MainWin.Instance,
 * which decides what happens next. None of the shown code closes or hides the dialog itself.
 * Whoever shows it fills the public labels lbl_caller_name and lbl_phonenum.
 */
using System;
using System.Windows.Forms;

namespace TalvoVik
{
    public class IncomingCallDialog : System.Windows.Forms.Form
    {
        public IncomingCallDialog()
        {
            InitializeComponent();
        }

        private void Answer_btn_Click(object sender, EventArgs e)
        {
            // The dialog stays open here, and whether it closes is left to the main window's
            // answer handling.
            MainWin pMainForm = MainWin.Instance;
            pMainForm.ProcessOnAnswer();
        }

        private void Ignore_btn_Click(object sender, EventArgs e)
        {
            // As with Answer, the dialog does not close itself here.
            MainWin pMainForm = MainWin.Instance;
            pMainForm.ProcessOnIgnore();
        }

        /// <summary>
        /// A close by the user is cancelled, so the window stays up. Closing it counts as Ignore,
        /// and the main window decides what happens next. Other closes, such as the program's
        /// exit or a shutdown, go ahead.
        /// </summary>
        private void IncomingCallDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.UserClosing)
            {
                return;
            }
            e.Cancel = true;

            MainWin pMainForm = MainWin.Instance;
            pMainForm.ProcessOnIgnore();
        }

        #region Windows form designer generated
        private System.ComponentModel.IContainer components = null;
        private Button Answer_btn;
        private Button Ignore_btn;
        public Label lbl_phonenum;
        public Label lbl_caller_name;
        public Label label1;
        public Label label2;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IncomingCallDialog));
            this.Answer_btn = new System.Windows.Forms.Button();
            this.Ignore_btn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_phonenum = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbl_caller_name = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Answer_btn
            // 
            this.Answer_btn.BackgroundImage = global::TalvoVik.Properties.Resources.tbback;
            this.Answer_btn.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.Answer_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Answer_btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Answer_btn.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Answer_btn.Image = global::TalvoVik.Properties.Resources.ledgreen;
            this.Answer_btn.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Answer_btn.Location = new System.Drawing.Point(43, 62);
            this.Answer_btn.Name = "Answer_btn";
            this.Answer_btn.Size = new System.Drawing.Size(98, 25);
            this.Answer_btn.TabIndex = 0;
            this.Answer_btn.Text = "&Answer";
            this.Answer_btn.UseVisualStyleBackColor = true;
            this.Answer_btn.Click += new System.EventHandler(this.Answer_btn_Click);
            // 
            // Ignore_btn
            // 
            this.Ignore_btn.BackgroundImage = global::TalvoVik.Properties.Resources.tbback;
            this.Ignore_btn.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.Ignore_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Ignore_btn.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Ignore_btn.Image = global::TalvoVik.Properties.Resources.ledorange;
            this.Ignore_btn.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Ignore_btn.Location = new System.Drawing.Point(162, 62);
            this.Ignore_btn.Name = "Ignore_btn";
            this.Ignore_btn.Size = new System.Drawing.Size(98, 25);
            this.Ignore_btn.TabIndex = 1;
            this.Ignore_btn.Text = "&Ignore";
            this.Ignore_btn.UseVisualStyleBackColor = true;
            this.Ignore_btn.Click += new System.EventHandler(this.Ignore_btn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(18, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Number:";
            // 
            // lbl_phonenum
            // 
            this.lbl_phonenum.AutoSize = true;
            this.lbl_phonenum.BackColor = System.Drawing.Color.Transparent;
            this.lbl_phonenum.Location = new System.Drawing.Point(73, 34);
            this.lbl_phonenum.Name = "lbl_phonenum";
            this.lbl_phonenum.Size = new System.Drawing.Size(0, 13);
            this.lbl_phonenum.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(18, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Caller Name:";
            // 
            // lbl_caller_name
            // 
            this.lbl_caller_name.AutoSize = true;
            this.lbl_caller_name.BackColor = System.Drawing.Color.Transparent;
            this.lbl_caller_name.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lbl_caller_name.Location = new System.Drawing.Point(91, 11);
            this.lbl_caller_name.Name = "lbl_caller_name";
            this.lbl_caller_name.Size = new System.Drawing.Size(41, 13);
            this.lbl_caller_name.TabIndex = 5;
            this.lbl_caller_name.Text = "label3";
            // 
            // IncomingCallDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::TalvoVik.Properties.Resources.tbback1;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(294, 104);
            this.Controls.Add(this.lbl_caller_name);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbl_phonenum);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Ignore_btn);
            this.Controls.Add(this.Answer_btn);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "IncomingCallDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Incoming Call";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IncomingCallDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
