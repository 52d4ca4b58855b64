/*
 * Shows pictures copied from a device into the temp folder, one at a time, with previous and next
 * buttons for stepping through a list of names. Load and each button click start a copy through
 * ce_copy. When the copy ends, the OnDataCopying handler runs UpdateImage through Invoke.
 * UpdateImage then either hands the file to the shell and closes the dialog, or loads it into the
 * picture box. The loadingImage flag makes the buttons ignore clicks and makes Paint show loading
 * text until an image arrives. Load reads _filename and _pic_file_name, and the buttons read
 * pic_names_array and current_pic_index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace TalvoVik
{
  public partial class PictureShowDialog : Form
  {
    private CeCopy ce_copy = new CeCopy();
    public string _filename;
    public string _pic_file_name;
    public int current_pic_index;
    public List<string> pic_names_array;
    public bool useExternalViewer;
    /// <summary>
    /// Starts true, so the first paint shows the loading text and both buttons do nothing until the
    /// first copy completes.
    /// </summary>
    private bool loadingImage = true;
    /// <summary>
    /// Set when the form closes, so a copy that ends afterwards does not touch the closed form.
    /// </summary>
    public bool cancelImageDisplaying;

    public delegate void UpdateCopiedImage(String copied_image_path);



    public PictureShowDialog()
    {
      InitializeComponent();
      ce_copy.OnDataCopying += ce_copy_OnDataCopying;
      this.useExternalViewer = false;
    }

    /// <summary>
    /// Only CopyEnd acts. Invoke runs UpdateImage on the form's thread, and any exception from it,
    /// including one from Image.FromFile, is discarded and leaves the picture box empty.
    /// </summary>
    private void ce_copy_OnDataCopying(object o, CeFileCopyArg e)
    {
      switch (e.copy_event)
      {
        case CeCopyEvent.CopyStart:
          break;
        case CeCopyEvent.CopyInProgress:
          break;
        case CeCopyEvent.CopyEnd:
          if (cancelImageDisplaying)
          {
            return;
          }
          // GetTempPath ends in a separator, so appending the name gives the path of the copied
          // file in the temp folder.
          String pic_temp_filename = Path.GetTempPath() + this._pic_file_name;
          UpdateCopiedImage UploadImage = UpdateImage;
          try
          {
            this.Invoke(UploadImage, new object[]{pic_temp_filename});
          }
          catch (Exception)
          {
           
          }
          break;
      }
    }

    /// <summary>
    /// External-viewer mode applies once: the flag is cleared, the file is opened by the shell, and
    /// the dialog closes.
    /// </summary>
    private void UpdateImage(string pic_temp_filename)
    {
      if (this.useExternalViewer)
      {
        this.useExternalViewer = false;
        loadingImage = true;
        this.pictureBox.Image = null;
        try
        {
          Process.Start(pic_temp_filename);
        }
        catch
        {
          MessageBoxEx.Show("Unable to open requested picture.", "View picture", MessageBoxButtons.OK, MessageBoxIcon.Hand,MessageBoxDefaultButton.Button1);
        }
        this.Close();
      }
      else
      {
        loadingImage = false;
        // Image.FromFile keeps the file locked until the image is disposed, which is why every
        // deletion of the temp file first disposes the image.
        this.pictureBox.Image = Image.FromFile(pic_temp_filename);
       }
    }

    private void PictureShowDialog_Load(object sender, EventArgs e)
    {
      this.Text = _pic_file_name + " - " + "mDesktop";
      string[] operand = new string[1];
      operand[0] = this._filename;

      string temppath = Path.GetTempPath();
      // Drops the trailing separator before passing the folder to CopyFromDevice, e.g. "C:\Temp\"
      // becomes "C:\Temp".
      temppath = temppath.Remove(temppath.Length - 1);

      this.ce_copy.CopyFromDevice(operand, temppath, false);
      // Centres the toolbar on the bottom edge, e.g. width 335 and toolbar 49 give x = (335 - 49)
      // / 2 = 143.
      int x = (this.Width - ButtonBar.Width) / 2;
      ButtonBar.Location = new Point(x, this.ClientSize.Height - ButtonBar.Height);
      this.ButtonBar.Renderer = new MyCustomRenderer();
    }

    private void PictureShowDialog_FormClosed(object sender, FormClosedEventArgs e)
    {
      this.ce_copy.CopyingCanceled = true;
      this.cancelImageDisplaying = true;
      // The temp file is deleted only when an image was loaded, after disposing the image that
      // locks it.
      if (this.pictureBox.Image != null)
      {
        this.pictureBox.Image.Dispose();
        File.Delete(Path.GetTempPath() + this._pic_file_name);
      }
    }

    private void pictureBox_Paint(object sender, PaintEventArgs e)
    {
      base.OnPaint(e);
      if (this.loadingImage)
      {
          String tempString = "Loading image...";
          SolidBrush drawBrush = new SolidBrush(SystemColors.ControlText);
          StringFormat drawFormat = new StringFormat();
          drawFormat.Alignment = StringAlignment.Center;
          Rectangle rect = e.ClipRectangle;
          // Moves the text down by half the leftover height, e.g. clip height 240 and text height
          // 13 give an offset of 113. The clip rectangle is used, so a partial repaint centres the
          // text within that region.
          rect.Offset(0, (int)(e.ClipRectangle.Height - e.Graphics.MeasureString(tempString, this.Font).Height) / 2);
          e.Graphics.DrawString(tempString, this.Font, drawBrush, rect, drawFormat);
          drawBrush.Dispose();
          drawFormat.Dispose();
      }
    }

    private void PictureShowDialog_Resize(object sender, EventArgs e)
    {
        try
        {
            int x = (this.Width - ButtonBar.Width) / 2;
            ButtonBar.Location = new Point(x, this.ClientSize.Height - ButtonBar.Height);
        }
        catch (Exception)
        {
            
        }
    }

    private void previousBtn_Click(object sender, EventArgs e)
    {
      // A click during a pending copy is ignored. If there is no previous image, the flag is reset
      // and nothing changes.
      if (this.loadingImage)
      {
        return;
      }
      this.loadingImage = true;
      int prev_index = GetPreviousImageFromThumbListview(current_pic_index);
      if (prev_index == -1)
      {
        loadingImage = false;
        return;
      }
      // The previous image must be disposed before the next copy to release its lock on the temp
      // file, which is then deleted. After a failed load there is no image.
      if (this.pictureBox.Image != null)
      {
        this.pictureBox.Image.Dispose();
        File.Delete(Path.GetTempPath() + this._pic_file_name);
      }
      this.pictureBox.Image = null;
      // Repaints at once, so the loading text shows while the copy runs.
      this.pictureBox.Refresh();
      _pic_file_name = pic_names_array[prev_index];
      this.current_pic_index = prev_index;
      this.Text = _pic_file_name + " - " + "mDesktop";
      string[] operand = new string[1];
      // Replaces everything after the last backslash with the new name, e.g. "\Pics\a.jpg" becomes
      // "\Pics\b.jpg". With no backslash, idx is -1 and the whole path becomes the name.
      int idx = this._filename.LastIndexOf("\\");
      this._filename = this._filename.Remove(idx + 1, this._filename.Length - idx - 1);
      this._filename += this._pic_file_name;
      operand[0] = this._filename;

      string temppath = Path.GetTempPath();
      temppath = temppath.Remove(temppath.Length - 1);

      this.ce_copy.CopyFromDevice(operand, temppath, false);
    }

    /// <summary>
    /// Same steps as previousBtn_Click, moving forward in pic_names_array.
    /// </summary>
    private void nextBtn_Click(object sender, EventArgs e)
    {
      if (this.loadingImage)
      {
        return;
      }
      this.loadingImage = true;
      int next_index = GetNextImageFromThumbListview(this.current_pic_index);
      if (next_index == -1)
      {
        loadingImage = false;
        return;
      }
      if (this.pictureBox.Image != null)
      {
        this.pictureBox.Image.Dispose();
        File.Delete(Path.GetTempPath() + this._pic_file_name);
      }
      this.pictureBox.Image = null;
      this.pictureBox.Refresh();
      _pic_file_name = pic_names_array[next_index];
      this.current_pic_index = next_index;
      this.Text = _pic_file_name + " - " + "mDesktop";
      string[] operand = new string[1];
      int idx = this._filename.LastIndexOf("\\");
      this._filename = this._filename.Remove(idx + 1, this._filename.Length - idx - 1);
      this._filename += this._pic_file_name;
      operand[0] = this._filename;

      string temppath = Path.GetTempPath();
      temppath = temppath.Remove(temppath.Length - 1);

      this.ce_copy.CopyFromDevice(operand, temppath, false);
    }

    /// <summary>
    /// No wrap-around: stepping past either end returns -1.
    /// </summary>
    private int GetNextImageFromThumbListview(int current_index)
    {
      if (current_index + 1 < pic_names_array.Count)
      {
        return current_index + 1;
      }
      return -1;
    }

    private int GetPreviousImageFromThumbListview(int current_index)
    {
      if (current_index - 1 >= 0)
      {
        return current_index - 1;
      }
      return -1;
    }
  }
}
