/*
 * A Windows Forms dialog that guesses the character encoding of a MARC file, record by record. The
 * file path comes from the open icon, which also saves the chosen folder to settings, or from a
 * file dropped on the text box. Detect reads the file in chunks and cuts out each record ending in
 * a 0x1D character. It passes each record to the MARC engine, then writes either one line per
 * record or the distinct encoding names to the results box.
 */
namespace MarcEdit;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

public class frmCharacterDetection : Form {
  /// <summary>
  /// Number of chars read per Read call; a record can span chunks, so the builder keeps any partial
  /// record until its terminator arrives.
  /// </summary>
  private const int CHUNK_SIZE = 8256;
  private System.ComponentModel.IContainer components;
  private Label label1;
  private TextBox txtSource;
  private PictureBox pictureBox1;
  private Button cmdDetect;
  private Button cmdClose;
  private TextBox txtResults;
  private PictureBox pictureBox2;
  private Label label2;
  private CheckBox ckDetailed;

  public frmCharacterDetection() {
    //
    // Required for Windows Form Designer support
    //
    InitializeComponent();
  }

  private void pictureBox1_Click(object sender, EventArgs e) {
    string str = "";
    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref str);
    string fileTypes    = "MARC Files (*.mrc)|*.mrc|All Files (*.*)|*.*";
    string defaultExt   = ".mrc";
    string strDictValue = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global/tooltip", "open", "Open File:");
    this.txtSource.Text = cglobal.mglobal.OpenFile(str, fileTypes, defaultExt, strDictValue);
    if (this.txtSource.Text.Length > 0) {
      // Only the folder part, cut at the last path separator, is stored, and only when a path came
      // back from the dialog.
      cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", this.txtSource.Text.Substring(0, this.txtSource.Text.LastIndexOf(mglobal.gslash)));
    }
  }

  private void cmdDetect_Click(object sender, EventArgs e) {
    string sourceFile = this.txtSource.Text;
    // In non-verbose mode this maps each distinct encoding name to the confidence of the first
    // record that produced it; the confidence is stored but not printed.
    Hashtable keys = new Hashtable();
    string str3 = "";

    if (string.IsNullOrEmpty(sourceFile)) {
      cglobal.mglobal.RaiseError("Source file cannot be left blank.");
      return;
    }

    if (!File.Exists(sourceFile)) {
      cglobal.mglobal.RaiseError("Source file cannot be found.");
      return;
    }

    bool verbose = this.ckDetailed.Checked;
    mengine60.mengine60 engine = cglobal.mglobal.CreateMARCEngine();
    char[] buffer = new char[CHUNK_SIZE];
    int endRecord = 0;
    // The builder grows as needed, so one record plus a chunk of 8256 chars always fits.
    StringBuilder builder = new StringBuilder(3500);
    string record = "";
    int numRead;
    int iRecordPosition = 0;
    int iRecordIndex = 0;

    using StreamReader readerText = new StreamReader(sourceFile, Encoding.GetEncoding(1252));

    this.cmdDetect.Enabled = false;

    while (readerText.Peek() > -1) {
      numRead = readerText.Read(buffer, 0, CHUNK_SIZE);
      builder.Append(buffer, 0, numRead);
      endRecord = builder.ToString().IndexOf((char)0x1D);
      while (endRecord > -1) {
        record = builder.ToString().Substring(0, endRecord + 1);
        // Two chars become two spaces, so the record keeps length endRecord + 1; the Remove below
        // relies on this, e.g. a terminator at index 999 gives 1000 chars removed.
        record = record.Replace("\r\n", "  ");
        record = record.TrimEnd(new char[] { '\0', ' ', '\r', '\n' });
        txtResults.Text = "Processing Record #" + (iRecordPosition + 1);
        // Lets the progress text repaint during a long file; Detect stays disabled while the loop
        // is still going, and closing the window ends the loop.
        Application.DoEvents();
        if (this.IsDisposed) {
          return;
        }

        Hashtable t = engine.DetectCharacterEncoding(record);
        if (verbose == true) {
          // Verbose lines are numbered from 0, while the progress text shows the position plus
          // one.
          str3 = str3 +
            "Record # " + Convert.ToString(iRecordPosition++) + ": " +
            (string)t["encoding"] + ", Confidence: " + Convert.ToString(t["confidence"]) + Environment.NewLine;

        } else {
          if (!keys.ContainsKey((string)t["encoding"])) {
            keys.Add((string)t["encoding"], Convert.ToString(t["confidence"]));
          }
        }

        // Drops the handled record and its terminator from the front; chars after the last 0x1D
        // stay in the builder and are never examined.
        builder.Remove(0, record.Length);
        endRecord = builder.ToString().IndexOf((char)0x1D);
      }
    }

    // Not reached when the form is closed mid-loop, since that path returns early.
    this.cmdDetect.Enabled = true;

    // Now write the result out.
    this.txtResults.Text = "Detected Encodings:" + Environment.NewLine +
      "* Please note, MARC-8 is often identified as Windows-1252 because some values overlap.  Likewise, a file identified as USASCII means that the file has no values beyond the lower latin characters (charcter  value 127).  A file identified as USASCII could be encoded as UTF8 or MARC8 in the record and be valid. " +
      Environment.NewLine + "*****************************************************" + Environment.NewLine + Environment.NewLine;

    if (verbose == true) {
      this.txtResults.AppendText(str3);
    } else {
      // Keys are copied to a list before appending; Hashtable order is not defined, so the
      // encodings appear in no set order.
      foreach (string str2 in new ArrayList(keys.Keys)) {
        this.txtResults.AppendText(str2 + Environment.NewLine);
      }
    }
  }

  private void cmdClose_Click(object sender, EventArgs e) => this.Close();

  private void pictureBox2_Click(object sender, EventArgs e) {
  }

  private void txtSource_DragEnter(object sender, DragEventArgs e) => e.Effect = DragDropEffects.Copy;

  private void txtSource_DragDrop(object sender, DragEventArgs e) {
    // Only the first dropped file is used.
    string source = ((string[])e.Data.GetData("FileName"))[0];

    // On Windows a short path is expanded to its long form before display.
    if (cglobal.IsWindows) {
      source = cglobal.mglobal.ToLongName(source);
    }

    this.txtSource.Text = source;
  }

  /// <summary>
  /// Frees the designer container's components when disposing, then lets the base form clean up.
  /// </summary>
  protected override void Dispose(bool disposing) {
    if (disposing && this.components != null) {
      this.components.Dispose();
    }
    base.Dispose(disposing);
  }

  /// <summary>
  /// Designer-built layout; it also hooks the click and drag handlers that drive the dialog.
  /// </summary>
  private void InitializeComponent() {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCharacterDetection));
    this.label1 = new Label();
    this.txtSource = new TextBox();
    this.pictureBox1 = new PictureBox();
    this.cmdDetect = new Button();
    this.cmdClose = new Button();
    this.txtResults = new TextBox();
    this.pictureBox2 = new PictureBox();
    this.label2 = new Label();
    this.ckDetailed = new CheckBox();
    ((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
    ((System.ComponentModel.ISupportInitialize)this.pictureBox2).BeginInit();
    this.SuspendLayout();
    //
    // label1
    //
    this.label1.Location = new Point(0x12, 9);
    this.label1.Name = "label1";
    this.label1.Size = new Size(0x177, 0x59);
    this.label1.TabIndex = 0;
    this.label1.Text = "The Character Detection Tool uses a heuristical process to give a best guess related to a file's character encoding.  ";
    //
    // txtSource
    //
    this.txtSource.AllowDrop = true;
    this.txtSource.Location = new Point(0x16, 90);
    this.txtSource.Name = "txtSource";
    this.txtSource.Size = new Size(0x154, 0x1b);
    this.txtSource.TabIndex = 1;
    this.txtSource.DragDrop += new DragEventHandler(this.txtSource_DragDrop);
    this.txtSource.DragEnter += new DragEventHandler(this.txtSource_DragEnter);
    //
    // pictureBox1
    //
    this.pictureBox1.Cursor = Cursors.Hand;
    this.pictureBox1.Image = Properties.Resources.open;
    this.pictureBox1.Location = new Point(380, 90);
    this.pictureBox1.Name = "pictureBox1";
    this.pictureBox1.Size = new Size(0x1c, 0x1c);
    this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
    this.pictureBox1.TabIndex = 2;
    this.pictureBox1.TabStop = false;
    this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
    //
    // cmdDetect
    //
    this.cmdDetect.Location = new Point(0x1d0, 90);
    this.cmdDetect.Name = "cmdDetect";
    this.cmdDetect.Size = new Size(0x6b, 0x22);
    this.cmdDetect.TabIndex = 3;
    this.cmdDetect.Text = "Detect";
    this.cmdDetect.UseVisualStyleBackColor = true;
    this.cmdDetect.Click += new EventHandler(this.cmdDetect_Click);
    //
    // cmdClose
    //
    this.cmdClose.Location = new Point(0x1d0, 0x8e);
    this.cmdClose.Name = "cmdClose";
    this.cmdClose.Size = new Size(0x6b, 0x22);
    this.cmdClose.TabIndex = 4;
    this.cmdClose.Text = "Close";
    this.cmdClose.UseVisualStyleBackColor = true;
    this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
    //
    // txtResults
    //
    this.txtResults.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
    this.txtResults.Location = new Point(0x16, 0xc7);
    this.txtResults.Multiline = true;
    this.txtResults.Name = "txtResults";
    this.txtResults.ScrollBars = ScrollBars.Both;
    this.txtResults.Size = new Size(0x192, 0xc6);
    this.txtResults.TabIndex = 5;
    //
    // pictureBox2
    //
    this.pictureBox2.Cursor = Cursors.Hand;
    this.pictureBox2.Image = Properties.Resources.copy;
    this.pictureBox2.Location = new Point(0x5f, 172);
    this.pictureBox2.Name = "pictureBox2";
    this.pictureBox2.Size = new Size(0x12, 0x12);
    this.pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
    this.pictureBox2.TabIndex = 6;
    this.pictureBox2.TabStop = false;
    this.pictureBox2.Click += new EventHandler(this.pictureBox2_Click);
    //
    // label2
    //
    this.label2.AutoSize = true;
    this.label2.Location = new Point(0x12, 170);
    this.label2.Name = "label2";
    this.label2.Size = new Size(0x47, 20);
    this.label2.TabIndex = 7;
    this.label2.Text = "Results:";
    //
    // ckDetailed
    //
    this.ckDetailed.AutoSize = true;
    this.ckDetailed.Location = new Point(0x16, 0x7d);
    this.ckDetailed.Name = "ckDetailed";
    this.ckDetailed.Size = new Size(0x9b, 0x18);
    this.ckDetailed.TabIndex = 8;
    this.ckDetailed.Text = "Verbose Results";
    this.ckDetailed.UseVisualStyleBackColor = true;
    //
    // frmCharacterDetection
    //
    this.AutoScaleDimensions = new SizeF(10F, 20F);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.BackColor = Color.White;
    this.ClientSize = new Size(0x251, 0x199);
    this.Controls.Add(this.ckDetailed);
    this.Controls.Add(this.label2);
    this.Controls.Add(this.pictureBox2);
    this.Controls.Add(this.txtResults);
    this.Controls.Add(this.cmdClose);
    this.Controls.Add(this.cmdDetect);
    this.Controls.Add(this.pictureBox1);
    this.Controls.Add(this.txtSource);
    this.Controls.Add(this.label1);
    this.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
    this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
    this.Margin = new Padding(4);
    this.MaximizeBox = false;
    this.Name = "frmCharacterDetection";
    this.StartPosition = FormStartPosition.CenterScreen;
    this.Text = "Character Detection";
    ((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
    ((System.ComponentModel.ISupportInitialize)this.pictureBox2).EndInit();
    this.ResumeLayout(false);
    this.PerformLayout();
  }
}
