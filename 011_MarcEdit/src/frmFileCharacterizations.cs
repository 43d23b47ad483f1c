/*
 * Builds a tab-separated report that lists, for a single file or for each file directly inside a
 * folder, the name, record count, size in bytes and last write time. The user picks a source with
 * cmdOpen_Click and an output path with cmdSave_Click. The Process checkbox decides whether the
 * source is a file or a folder. cmdProcess_Click then validates both text boxes, writes a header
 * row, and counts the records in each MARC or mnemonic file by converting it into a temporary file
 * through the MARC engine.
 */
using System;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace MarcEdit
{
    public class frmFileCharacterizations : Form
    {
        private System.ComponentModel.IContainer components;

        public frmFileCharacterizations()
        {
            InitializeComponent();
        }


        private void cmdClose_Click(System.Object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void cmdOpen_Click(object sender, System.EventArgs e)
        {
            string strPath = "";
            string strLastPath;
            // When the box is unchecked the source is one file chosen through a file dialog;
            // otherwise it is a folder picked with BrowseForFolder. Both dialogs start from the
            // stored "open" setting, which falls back to UserDataPath.
            if (ckAllFiles.Checked == false)
            {
                strLastPath = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref strLastPath);
                strPath = cglobal.mglobal.OpenFile(strLastPath, "MARC Files (*.mrc)|*.mrc|MARC-8 MARC File (*.mrc)|*.mrc|UTF-8 MARC File (*.mrc)|*.mrc|All Files (*.*)|*.*", "*.mrc", "Select File for Report");

                this.txtSource.Text = strPath;
            }
            else
            {

                strLastPath = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref strLastPath);
                BrowseForFolder Dia = new BrowseForFolder();
                strPath = Dia.browseDialog("Select Folder to Process", strLastPath);

                if (!String.IsNullOrEmpty(strPath) && strPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    strPath = strPath + Path.DirectorySeparatorChar;

                this.txtSource.Text = strPath;
            }
        }

        private void cmdProcess_Click(System.Object sender, System.EventArgs e)
        {
            // Defaults to the single path in the source box; folder mode replaces this array with
            // the folder's contents.
            string[] Files = new string[] { txtSource.Text };
            string strOutput = this.txtOutput.Text;

            // Validation
            if (string.IsNullOrEmpty(strOutput))
            {
                cglobal.mglobal.RaiseError("Output file cannot be left blank.");
                return;
            }

            if (string.IsNullOrEmpty(txtSource.Text))
            {
                cglobal.mglobal.RaiseError("Source data cannot be left blank.");
                return;
            }

            this.lbStatus.Text = "Starting Report Generation....";
            // Lets the status label repaint, because the report runs on the UI thread.
            Application.DoEvents();

            UTF8Encoding UTF8NoBOM = new UTF8Encoding(false);

            if (ckAllFiles.Checked)
            {
                //get the file in a folder
                Files = Directory.GetFiles(this.txtSource.Text);
            }

            // Passing false for append overwrites any existing report, and the UTF8Encoding(false)
            // writer emits no byte order mark.
            StreamWriter sw = new StreamWriter(strOutput, false, UTF8NoBOM);
            string strLine = "Filename" + "\t" + "Total Records" + "\t" + "File Size (bytes)" + "\t" + "Last Update Date";
            sw.WriteLine(strLine);

            string strFilename = "";
            string strTotal = "";
            string strFileSize = "";
            string strUpdated = "";

            foreach (string strFile in Files)
            {
                System.IO.FileInfo f = new System.IO.FileInfo(strFile);

                this.lbStatus.Text = "Generating Report for file: " + f.Name;
                Application.DoEvents();

                strFilename = f.Name;
                strFileSize = f.Length.ToString();
                // The "f" format gives the full long date with a short time, using the current
                // culture.
                strUpdated = f.LastWriteTime.ToString("f");

                // Each file gets its own temporary target, because the engine reads by writing a
                // converted copy rather than only counting.
                string strTempFile = cglobal.mglobal.GenerateTempFile("");
                string strTestFile = strFile;
                int intError = 0;

                if (cglobal.mglobal.IsMARC(strFile))
                {
                    mengine60.mengine60 mengine = cglobal.mglobal.CreateMARCEngine();
                    int intRecCount = mengine.ReadMarc(ref strTestFile, ref strTempFile, ref intError);
                    // A negative count from the engine marks a file it could not parse. That row
                    // is still written, with an error text in place of the number.
                    if (intRecCount < 0)
                    {
                        strTotal = "File format is in error";
                    }
                    else
                    {
                        strTotal = intRecCount.ToString();
                    }
                }
                else if (cglobal.mglobal.IsMnemonicFile(strFile))
                {
                    mengine60.mengine60 mengine = cglobal.mglobal.CreateMARCEngine();
                    int intRecCount = mengine.ReadMnemonic(ref strTestFile, ref strTempFile, ref intError);
                    if (intRecCount < 0)
                    {
                        strTotal = "File format is in error";
                    }
                    else
                    {
                        strTotal = intRecCount.ToString();
                    }
                }
                else continue;
                strLine = strFilename + "\t" + strTotal + "\t" + strFileSize + "\t" + strUpdated;
                sw.WriteLine(strLine);

                // Failures while deleting the temporary file are ignored, so cleanup trouble never
                // stops the report.
                if (File.Exists(strTempFile))
                {

                    try { File.Delete(strTempFile); }
                    catch { }
                }
            }
            sw.Close();

            this.lbStatus.Text = "Finished Processing";
            Application.DoEvents();
            // Resets the label only after the message call, so "Finished Processing" is visible
            // while the message is up.
            cglobal.mglobal.RaiseMessage("Your report has been generated");
            this.lbStatus.Text = "Status:";
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            System.String strLastPath;
            System.String strFilter;
            System.String strDefaultExt;
            System.String strFilename;

            strLastPath = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref strLastPath);

            strFilter = "Tabbed Delimited File (*.txt)|*.txt|All Files (*.*)|*.*";
            strDefaultExt = "*.txt";
            strFilename = cglobal.mglobal.SaveFile(strLastPath, strFilter, strDefaultExt, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"));

            // A zero-length name means the dialog returned nothing, and the output box is left as
            // it was. Otherwise the text before the last mglobal.gslash is stored as the next
            // "save" starting folder.
            if (strFilename.Length != 0)
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", strFilename.Substring(0, strFilename.LastIndexOf(mglobal.gslash)));
            else
                return;
            txtOutput.Text = strFilename;
            return;
        }

        #region Designer
        /// <summary>
        /// Designer layout. cmdOpen and cmdSave are clickable PictureBoxes rather than buttons, and
        /// this method wires the Click and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdOpen = new System.Windows.Forms.PictureBox();
            this.cmdSave = new System.Windows.Forms.PictureBox();
            this.ckAllFiles = new System.Windows.Forms.CheckBox();
            this.cmdProcess = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.lbStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSave)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Source";
            // 
            // txtSource
            // 
            this.txtSource.Location = new System.Drawing.Point(16, 46);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(482, 27);
            this.txtSource.TabIndex = 1;
            // 
            // txtOutput
            // 
            this.txtOutput.Location = new System.Drawing.Point(16, 131);
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.Size = new System.Drawing.Size(482, 27);
            this.txtOutput.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 108);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "Output";
            // 
            // cmdOpen
            // 
            this.cmdOpen.Image = global::MarcEdit.Properties.Resources.open_32_t;
            this.cmdOpen.Location = new System.Drawing.Point(513, 43);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(32, 32);
            this.cmdOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdOpen.TabIndex = 4;
            this.cmdOpen.TabStop = false;
            this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Image = global::MarcEdit.Properties.Resources.save_32_t;
            this.cmdSave.Location = new System.Drawing.Point(513, 128);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(32, 32);
            this.cmdSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdSave.TabIndex = 5;
            this.cmdSave.TabStop = false;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // ckAllFiles
            // 
            this.ckAllFiles.AutoSize = true;
            this.ckAllFiles.Location = new System.Drawing.Point(18, 78);
            this.ckAllFiles.Name = "ckAllFiles";
            this.ckAllFiles.Size = new System.Drawing.Size(145, 24);
            this.ckAllFiles.TabIndex = 6;
            this.ckAllFiles.Text = "Process Folder";
            this.ckAllFiles.UseVisualStyleBackColor = true;
            // 
            // cmdProcess
            // 
            this.cmdProcess.Location = new System.Drawing.Point(159, 230);
            this.cmdProcess.Name = "cmdProcess";
            this.cmdProcess.Size = new System.Drawing.Size(120, 35);
            this.cmdProcess.TabIndex = 7;
            this.cmdProcess.Text = "Process";
            this.cmdProcess.UseVisualStyleBackColor = true;
            this.cmdProcess.Click += new System.EventHandler(this.cmdProcess_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(313, 230);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(120, 35);
            this.cmdClose.TabIndex = 8;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // lbStatus
            // 
            this.lbStatus.Location = new System.Drawing.Point(14, 172);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(484, 51);
            this.lbStatus.TabIndex = 9;
            this.lbStatus.Text = "Status:";
            this.lbStatus.Click += new System.EventHandler(this.lbStatus_Click);
            // 
            // frmFileCharacterizations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(593, 279);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdProcess);
            this.Controls.Add(this.ckAllFiles);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdOpen);
            this.Controls.Add(this.txtOutput);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "frmFileCharacterizations";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "File Characterizations";
            this.Load += new System.EventHandler(this.frmFileCharacterizations_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSave)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSource;
        private System.Windows.Forms.TextBox txtOutput;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox cmdOpen;
        private System.Windows.Forms.PictureBox cmdSave;
        private System.Windows.Forms.CheckBox ckAllFiles;
        private System.Windows.Forms.Button cmdProcess;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Label lbStatus;
        #endregion

        private void lbStatus_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs when the form loads and passes the whole form to SizeLabels, with false as the
        /// flag.
        /// </summary>
        private void frmFileCharacterizations_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this, false);
        }

        /// <summary>
        /// Disposes the components container only when it exists and disposal was explicitly
        /// requested, then defers to Form for the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
