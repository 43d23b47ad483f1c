/*
 * Lists the files in the autosave folder and lets the user reopen one in the calling editor or
 * delete it. The list holds bare file names, so each handler rebuilds the full path by prefixing
 * AutoSavePath(). Loading copies the file to a temporary file and hands that copy to pCaller. It
 * then removes the autosave file and closes the form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MarcEdit;

public class frmAutoSave : Form
{
#region "Form Items"
  /// <summary>
  /// Never assigned in this class; it has to be set before Load is clicked, since cmdLoad_Click
  /// calls LoadFile on it.
  /// </summary>
  internal meEditor pCaller;
  private System.ComponentModel.IContainer components;
  private ListBox lstFile;
  private Button cmdLoad;
  private Button cmdClose;
  private Button cmdDelete;
  
  public frmAutoSave() : base()
  {
    InitializeComponent();
  }
#endregion
#region "Form Events"
  private void frmAutoSave_Load(object? sender, EventArgs e)
  {
    cglobal.mglobal.SizeLabels(this, false);
    
    foreach (string objFile in System.IO.Directory.GetFiles(cglobal.mglobal.AutoSavePath()))
    {
      lstFile.Items.Add(System.IO.Path.GetFileName(objFile));
    }
  }
  
  private void cmdLoad_Click(object sender, EventArgs e)
  {
    if (lstFile.SelectedIndex > -1)
    {
      // The editor is given the temp copy because the autosave file itself is deleted once loading
      // succeeds.
      var tmpFile = cglobal.mglobal.GenerateTempFile("");
      try
      {
        var strFile = lstFile.SelectedItem.ToString();
        File.Copy(cglobal.mglobal.AutoSavePath() + strFile, tmpFile, true);
        
        pCaller.LoadFile(tmpFile, true, false);

        File.Delete(cglobal.mglobal.AutoSavePath() + strFile);
        Close();
      }
      catch
      {
        // Any exception from the copy, the load or the delete ends here with an error message and
        // leaves the form open.
        cglobal.mglobal.RaiseError("Autosave file: " + cglobal.mglobal.AutoSavePath() + lstFile.Items[lstFile.SelectedIndex].ToString() + " not available to load.  ");
      }
    }
  }
  
  private void cmdDelete_Click(object? sender, EventArgs e)
  {
    if (lstFile.SelectedIndex > -1)
    {
      try
      {
        string strFile = lstFile.SelectedItem.ToString();
        // The list entry is removed only when the file was found, so a missing file stays listed.
        // Any exception is swallowed, and the form closes once no entries remain.
        if (File.Exists(cglobal.mglobal.AutoSavePath() + strFile))
        {
          File.Delete(cglobal.mglobal.AutoSavePath() + strFile);
          lstFile.Items.RemoveAt(lstFile.SelectedIndex);
        }
        
        if (lstFile.Items.Count == 0)
        {
          base.Close();
        }
      }
      catch
      {
      }
    }
  }
  
  private void cmdClose_Click(object sender, EventArgs e)
  {
    base.Close();
  }
#endregion

  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    this.lstFile = new ListBox();
    this.cmdLoad = new Button();
    this.cmdClose = new Button();
    this.cmdDelete = new Button();
    this.SuspendLayout();
    // 
    // lstFile
    // 
    this.lstFile.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.lstFile.FormattingEnabled = true;
    this.lstFile.ItemHeight = 18;
    this.lstFile.Location = new Point(6, 6);
    this.lstFile.Name = "lstFile";
    this.lstFile.Size = new Size(454, 256);
    this.lstFile.TabIndex = 0;
    // 
    // cmdLoad
    // 
    this.cmdLoad.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
    this.cmdLoad.Location = new Point(39, 308);
    this.cmdLoad.Name = "cmdLoad";
    this.cmdLoad.Size = new Size(112, 37);
    this.cmdLoad.TabIndex = 1;
    this.cmdLoad.Text = "Load";
    this.cmdLoad.UseVisualStyleBackColor = true;
    this.cmdLoad.Click += new EventHandler(this.cmdLoad_Click);
    // 
    // cmdClose
    // 
    this.cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
    this.cmdClose.Location = new Point(296, 308);
    this.cmdClose.Name = "cmdClose";
    this.cmdClose.Size = new Size(112, 37);
    this.cmdClose.TabIndex = 2;
    this.cmdClose.Text = "Close";
    this.cmdClose.UseVisualStyleBackColor = true;
    this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
    // 
    // cmdDelete
    // 
    this.cmdDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
    this.cmdDelete.Location = new Point(166, 308);
    this.cmdDelete.Name = "cmdDelete";
    this.cmdDelete.Size = new Size(112, 37);
    this.cmdDelete.TabIndex = 3;
    this.cmdDelete.Text = "Delete";
    this.cmdDelete.UseVisualStyleBackColor = true;
    this.cmdDelete.Click += new EventHandler(this.cmdDelete_Click);
    // 
    // frmAutoSave
    // 
    this.AutoScaleDimensions = new SizeF(9F, 18F);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.BackColor = Color.White;
    this.ClientSize = new Size(466, 368);
    this.Controls.Add(this.cmdDelete);
    this.Controls.Add(this.cmdClose);
    this.Controls.Add(this.cmdLoad);
    this.Controls.Add(this.lstFile);
    this.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
    this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
    this.Margin = new Padding(3, 4, 3, 4);
    this.Name = "frmAutoSave";
    this.StartPosition = FormStartPosition.CenterScreen;
    this.Text = "AutoSave Files:";
    this.Load += new EventHandler(this.frmAutoSave_Load);
    this.ResumeLayout(false);
  }
}
