using System.Windows.Forms;
namespace TalvoVik
{
  partial class PictureShowDialog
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

        #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PictureShowDialog));
      this.pictureBox = new System.Windows.Forms.PictureBox();
      this.ButtonBar = new System.Windows.Forms.ToolStrip();
      this.previousBtn = new System.Windows.Forms.ToolStripButton();
      this.nextBtn = new System.Windows.Forms.ToolStripButton();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
      this.ButtonBar.SuspendLayout();
      this.SuspendLayout();
      // 
      // pictureBox
      // 
      this.pictureBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right);
      this.pictureBox.BackColor = System.Drawing.Color.DarkGray;
      this.pictureBox.Location = new System.Drawing.Point(0, 0);
      this.pictureBox.Name = "pictureBox";
      this.pictureBox.Size = new System.Drawing.Size(320, 240);
      this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pictureBox.TabIndex = 0;
      this.pictureBox.TabStop = false;
      this.pictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Paint);
      // 
      // ButtonBar
      // 
      this.ButtonBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
      this.ButtonBar.Dock = System.Windows.Forms.DockStyle.None;
      this.ButtonBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.ButtonBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.previousBtn,
            this.nextBtn});
      this.ButtonBar.Location = new System.Drawing.Point(146, 242);
      this.ButtonBar.Name = "ButtonBar";
      this.ButtonBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.ButtonBar.Size = new System.Drawing.Size(49, 25);
      this.ButtonBar.TabIndex = 1;
      this.ButtonBar.Text = "toolStrip1";
      // 
      // previousBtn
      // 
      this.previousBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.previousBtn.Image = global::TalvoVik.Properties.Resources.arrowleft;
      this.previousBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.previousBtn.Name = "previousBtn";
      this.previousBtn.Size = new System.Drawing.Size(23, 22);
      this.previousBtn.Click += new System.EventHandler(this.previousBtn_Click);
      // 
      // nextBtn
      // 
      this.nextBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.nextBtn.Image = global::TalvoVik.Properties.Resources.arrowright;
      this.nextBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.nextBtn.Name = "nextBtn";
      this.nextBtn.Size = new System.Drawing.Size(23, 22);
      this.nextBtn.Click += new System.EventHandler(this.nextBtn_Click);
      // 
      // PictureShowDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
      this.ClientSize = new System.Drawing.Size(319, 266);
      this.Controls.Add(this.ButtonBar);
      this.Controls.Add(this.pictureBox);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimumSize = new System.Drawing.Size(100, 100);
      this.Name = "PictureShowDialog";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Pictures";
      this.Load += new System.EventHandler(this.PictureShowDialog_Load);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PictureShowDialog_FormClosed);
      this.Resize += new System.EventHandler(this.PictureShowDialog_Resize);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
      this.ButtonBar.ResumeLayout(false);
      this.ButtonBar.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.PictureBox pictureBox;
    private System.Windows.Forms.ToolStrip ButtonBar;
    private System.Windows.Forms.ToolStripButton previousBtn;
    private System.Windows.Forms.ToolStripButton nextBtn;
  }
}
