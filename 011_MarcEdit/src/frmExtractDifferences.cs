/*
 * Compares an existing and an updated MARC file by a user-chosen identifier field and writes new,
 * modified and deleted records into a save folder. The picture-box handlers fill in the path text
 * boxes, and cmd_process_Click does all the work from their contents. Binary .mrc inputs are first
 * converted to mnemonic text in temp files. IDs from the existing file are collected first. The
 * updated file is then split into blank-line-separated records, each routed by the status byte of
 * its leader. Finally, existing IDs that never appear in the updated file are appended to the
 * deleted list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using MarcEdit.Properties;

namespace MarcEdit
{
    public class frmExtractDifferences : Form
    {
        public struct RecordData
        {
            public string id;
            public string ldr;
            public string record;
        }

        private System.ComponentModel.IContainer components;
        private Label label1;
        private Label label2;
        private TextBox txt_orig_file;
        private TextBox txt_updated_file;
        private Label label3;
        private GroupBox groupBox1;
        private TextBox txt_id;
        private Label label4;
        private CheckBox ck_mod;
        private CheckBox ck_new;
        private CheckBox ck_delete;
        private TextBox txt_save_path;
        private Label label5;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private Button cmd_process;
        private Button cmdClose;

        public frmExtractDifferences()
        {
            InitializeComponent();
        }

        private void frmExtractDifferences_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this, false);
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            txt_orig_file.Text = cglobal.mglobal.OpenFile("", "MARC Binary (*.mrc)|*.mrc|MARC Mnemonic File (*.mrk)|*.mrk", "*.mrk", "Existing Records");
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            txt_updated_file.Text = cglobal.mglobal.OpenFile("", "MARC Binary (*.mrc)|*.mrc|MARC Mnemonic File (*.mrk)|*.mrk", "*.mrk", "Updated Records");
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {
            // The dialog's result is ignored; a cancelled dialog leaves SelectedPath empty, and
            // that empty value is still written to the text box.
            FolderBrowserDialog objFolder = new FolderBrowserDialog();
            objFolder.ShowDialog();
            string strFolderPath = objFolder.SelectedPath;
            if (!string.IsNullOrEmpty(strFolderPath))
            {
                // A trailing separator lets file names be appended directly; cmd_process_Click
                // appends one again if it is missing.
                if (!strFolderPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    strFolderPath = strFolderPath + Path.DirectorySeparatorChar;
            }
            txt_save_path.Text = strFolderPath;
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmd_process_Click(object sender, EventArgs e)
        {
            string strExistingRecords = txt_orig_file.Text;
            string strUpdatedRecords = txt_updated_file.Text;
            string strSavePath = txt_save_path.Text;
            string strLookup = txt_id.Text;
            string strSubtag = "";
            // An ID written as tag$subfield is split at the first '$', e.g. "035$a" gives
            // strLookup "035" and strSubtag "a"; "001" leaves strSubtag empty.
            if (strLookup.IndexOf("$") > -1)
            {
                strSubtag = strLookup.Substring(strLookup.IndexOf("$") + 1);
                strLookup = strLookup.Substring(0, strLookup.IndexOf("$"));
            }
            // Validation runs before any conversion or output, so a bad input returns without
            // creating files or folders.
            if (File.Exists(strExistingRecords) == false)
            {
                cglobal.mglobal.RaiseError("Existing Records Path is invalid");
                return;
            }
            if (File.Exists(strUpdatedRecords) == false)
            {
                cglobal.mglobal.RaiseError("Compare Records Path is invalid");
                return;
            }
            if (string.IsNullOrEmpty(strSavePath))
            {
                cglobal.mglobal.RaiseError("Save Path cannot be left blank.");
                return;
            }
            if (string.IsNullOrEmpty(strLookup))
            {
                cglobal.mglobal.RaiseError("ID field cannot be left blank.");
                return;
            }

            mengine60.mengine60 objMeng = new mengine60.mengine60();
            int intUseSystemDefault = 0;
            
            // The extension check ignores case; a ReadMarc result above zero counts as success and
            // swaps the path to the temp file, so both passes below read mnemonic lines whatever
            // the input format was.
            if (strExistingRecords.ToLower().EndsWith(".mrc"))
            {
                string strTempFile = cglobal.mglobal.GenerateTempFile("");
                if (objMeng.ReadMarc(ref strExistingRecords, ref strTempFile, ref intUseSystemDefault) > 0)
                    strExistingRecords = strTempFile;
                else
                {
                    cglobal.mglobal.RaiseError("Issue occurred when trying to process the MARC file\n" + strExistingRecords);
                    return;
                }
            }
            if (strUpdatedRecords.ToLower().EndsWith(".mrc"))
            {
                string strTempFile = cglobal.mglobal.GenerateTempFile("");
                if (objMeng.ReadMarc(ref strUpdatedRecords, ref strTempFile, ref intUseSystemDefault) > 0)
                    strUpdatedRecords = strTempFile;
                else
                {
                    cglobal.mglobal.RaiseError("Issue occurred when trying to process the MARC file\n" + strUpdatedRecords);
                    return;
                }
            }

            if (Directory.Exists(strSavePath) == false)
            { Directory.CreateDirectory(strSavePath); }
            if (!strSavePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                strSavePath += Path.DirectorySeparatorChar;
            List<string> objExisting = new List<string>();

            // Both inputs are read as code page 1252 with byte-order-mark detection turned off.
            StreamReader sr = new StreamReader(strExistingRecords, Encoding.GetEncoding(1252), false);
            string strData = "";
            string strID = "";
            while (sr.Peek() != -1)
            {
                strID = "";
                strData = sr.ReadLine();
                if (strData.Trim().Length > 0)
                {
                    // Mnemonic field lines look like "=001  value", so Substring(6) skips the tag
                    // and its two following characters: "=001  ocm123" yields "ocm123".
                    if (strData.StartsWith("=" + strLookup))
                    {
                        if (!string.IsNullOrEmpty(strSubtag))
                        {
                            // Each '$' piece starting with the subfield code supplies the ID minus
                            // its one-letter code: "=035  \\$a(OCoLC)12" yields "(OCoLC)12". The
                            // loop stops only after adding a new ID; a duplicate keeps it scanning
                            // later pieces.
                            string[] arrSubfield = strData.Split('$');
                            foreach (string v in arrSubfield)
                            {
                                if (v.StartsWith(strSubtag))
                                {
                                    strID = v.Substring(1);
                                    if (!objExisting.Contains(strID))
                                    {
                                        objExisting.Add(strID);
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            strID = strData.Substring(6);
                            // Duplicate IDs are kept once; Contains is a linear search, so the
                            // cost grows with the square of the record count.
                            if (!objExisting.Contains(strID))
                            {
                                objExisting.Add(strID);
                            }
                        }
                    }
                }
            }
            sr.Close();

            List<string> objUpdated = new List<string>();

            sr = new StreamReader(strUpdatedRecords, Encoding.GetEncoding(1252), false);
            strData = "";
            strID = "";
            string _new = strSavePath + "new_records.mrk";
            string _mod = strSavePath + "modified_records.mrk";
            string _delete = strSavePath + "deleted.txt";

            // All three output files are created or truncated even when their checkbox is cleared,
            // so an unchecked category yields an empty file.
            StreamWriter nsr = new StreamWriter(_new, false, Encoding.GetEncoding(1252));
            StreamWriter msr = new StreamWriter(_mod, false, Encoding.GetEncoding(1252));
            StreamWriter dsr = new StreamWriter(_delete, false, Encoding.GetEncoding(1252));

            // strChunk, id and the three flags describe the current record only and are reset at
            // every record boundary.
            string strChunk = "";
            string id = "";

            bool bolNew = false;
            bool bolMod = false;
            bool bolDelete = false;

            while (sr.Peek() != -1)
            {
                strID = "";
                strData = sr.ReadLine();
                if (strData.Trim().Length > 0)
                {
                    if (strData.StartsWith("=" + strLookup))
                    {
                        if (!string.IsNullOrEmpty(strSubtag))
                        {
                            string[] arrSubfield = strData.Split('$');
                            foreach (string v in arrSubfield)
                            {
                                if (v.StartsWith(strSubtag))
                                {
                                    id = v.Substring(1);
                                    if (!objUpdated.Contains(id))
                                    {
                                        objUpdated.Add(id);
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            id = strData.Substring(6);
                            if (!objUpdated.Contains(id))
                            {
                                objUpdated.Add(id);
                            }
                        }
                    }
                    else if (strData.ToLower().StartsWith("=ldr") || strData.StartsWith("=000"))
                    {
                        // The leader starts after "=LDR  ", and its character 5 is the record
                        // status: "=LDR  01234cam" gives "01234cam", whose 'c' marks the record
                        // modified; 'n' marks new and 'd' deleted. Any other status sets no flag,
                        // so that record is not written.
                        strID = strData.Substring(6);
                        strID = strID.Substring(5, 1);
                        if (strID.ToLower() == "n")
                            bolNew = true;
                        else if (strID.ToLower() == "c")
                            bolMod = true;
                        else if (strID.ToLower() == "d")
                            bolDelete = true;
                    }
                    // Every non-blank line, including the ID and leader lines, joins the current
                    // record's text.
                    strChunk += strData + Environment.NewLine;
                }

                // A record ends at a blank line or at end of file, so the last record is flushed
                // even without a trailing blank line.
                if (strData.Trim().Length == 0 || sr.Peek() == -1)
                {
                    if (strChunk.Length > 0)
                    {
                        // The checks run in the order new, modified, deleted, and a record goes to
                        // one file at most. A record marked deleted writes only its ID. WriteLine
                        // after a chunk that already ends in a newline leaves a blank line between
                        // records.
                        if (bolNew && ck_new.Checked)
                            nsr.WriteLine(strChunk);
                        else if (bolMod && ck_mod.Checked)
                            msr.WriteLine(strChunk);
                        else if (bolDelete && ck_delete.Checked)
                            dsr.WriteLine(id);
                    }
                    id = "";
                    bolDelete = false;
                    bolMod = false;
                    bolNew = false;
                    strChunk = "";
                }
            }

            // The deleted-records writer stays open so the pass below can append to it.
            sr.Close();
            nsr.Close();
            msr.Close();

            // IDs found in the existing file but missing from the updated one are added after any
            // records the updated file itself marked deleted. An ID can appear twice if the
            // updated file marks a record deleted without carrying its ID field.
            foreach (string v in objExisting)
            {
                if (!objUpdated.Contains(v) && ck_delete.Checked)
                {
                    dsr.WriteLine(v);
                }
            }
            dsr.Close();
            cglobal.mglobal.RaiseMessage("Process has completed.");
        }

        /// <summary>
        /// Designer-style disposal: the component container is released only on an explicit
        /// dispose, then the base Form cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed dialog layout and wires the Load and Click handlers. It defaults the ID
        /// field to "001" and starts all three output checkboxes checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.txt_orig_file = new TextBox();
            this.txt_updated_file = new TextBox();
            this.label3 = new Label();
            this.groupBox1 = new GroupBox();
            this.txt_id = new TextBox();
            this.label4 = new Label();
            this.ck_mod = new CheckBox();
            this.ck_new = new CheckBox();
            this.ck_delete = new CheckBox();
            this.txt_save_path = new TextBox();
            this.label5 = new Label();
            this.pictureBox1 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.pictureBox3 = new PictureBox();
            this.cmd_process = new Button();
            this.cmdClose = new Button();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(595, 50);
            this.label1.TabIndex = 0;
            this.label1.Text = "Find Changed Records compares two files utilizing a unique identifier and the leader to determine if a file is new, changed, or deleted. ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 59);
            this.label2.Name = "label2";
            this.label2.Size = new Size(96, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "Existing Records:";
            // 
            // txt_orig_file
            // 
            this.txt_orig_file.Location = new Point(12, 77);
            this.txt_orig_file.Name = "txt_orig_file";
            this.txt_orig_file.Size = new Size(443, 23);
            this.txt_orig_file.TabIndex = 2;
            // 
            // txt_updated_file
            // 
            this.txt_updated_file.Location = new Point(12, 130);
            this.txt_updated_file.Name = "txt_updated_file";
            this.txt_updated_file.Size = new Size(443, 23);
            this.txt_updated_file.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 112);
            this.label3.Name = "label3";
            this.label3.Size = new Size(116, 15);
            this.label3.TabIndex = 3;
            this.label3.Text = "Updated Record File:";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = Color.Ivory;
            this.groupBox1.Controls.Add(this.txt_id);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.ck_mod);
            this.groupBox1.Controls.Add(this.ck_new);
            this.groupBox1.Controls.Add(this.ck_delete);
            this.groupBox1.Location = new Point(14, 229);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(567, 144);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // txt_id
            // 
            this.txt_id.Location = new Point(104, 29);
            this.txt_id.Name = "txt_id";
            this.txt_id.Size = new Size(64, 23);
            this.txt_id.TabIndex = 4;
            this.txt_id.Text = "001";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(20, 32);
            this.label4.Name = "label4";
            this.label4.Size = new Size(65, 15);
            this.label4.TabIndex = 3;
            this.label4.Text = "Unique ID: ";
            // 
            // ck_mod
            // 
            this.ck_mod.AutoSize = true;
            this.ck_mod.Checked = true;
            this.ck_mod.CheckState = CheckState.Checked;
            this.ck_mod.Location = new Point(20, 90);
            this.ck_mod.Name = "ck_mod";
            this.ck_mod.Size = new Size(157, 19);
            this.ck_mod.TabIndex = 2;
            this.ck_mod.Text = "Output modified records";
            this.ck_mod.UseVisualStyleBackColor = true;
            // 
            // ck_new
            // 
            this.ck_new.AutoSize = true;
            this.ck_new.Checked = true;
            this.ck_new.CheckState = CheckState.Checked;
            this.ck_new.Location = new Point(20, 115);
            this.ck_new.Name = "ck_new";
            this.ck_new.Size = new Size(131, 19);
            this.ck_new.TabIndex = 1;
            this.ck_new.Text = "Output new records";
            this.ck_new.UseVisualStyleBackColor = true;
            // 
            // ck_delete
            // 
            this.ck_delete.AutoSize = true;
            this.ck_delete.Checked = true;
            this.ck_delete.CheckState = CheckState.Checked;
            this.ck_delete.Location = new Point(20, 65);
            this.ck_delete.Name = "ck_delete";
            this.ck_delete.Size = new Size(148, 19);
            this.ck_delete.TabIndex = 0;
            this.ck_delete.Text = "Output deleted records";
            this.ck_delete.UseVisualStyleBackColor = true;
            // 
            // txt_save_path
            // 
            this.txt_save_path.Location = new Point(14, 188);
            this.txt_save_path.Name = "txt_save_path";
            this.txt_save_path.Size = new Size(443, 23);
            this.txt_save_path.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(14, 170);
            this.label5.Name = "label5";
            this.label5.Size = new Size(70, 15);
            this.label5.TabIndex = 6;
            this.label5.Text = "Save Folder:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = Cursors.Hand;
            this.pictureBox1.Image = Properties.Resources.open_32_t;
            this.pictureBox1.Location = new Point(470, 77);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(24, 24);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Cursor = Cursors.Hand;
            this.pictureBox2.Image = Properties.Resources.open_32_t;
            this.pictureBox2.Location = new Point(470, 129);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(24, 24);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 9;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new EventHandler(this.pictureBox2_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Cursor = Cursors.Hand;
            this.pictureBox3.Image = Properties.Resources.save_32_t;
            this.pictureBox3.Location = new Point(470, 188);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(24, 24);
            this.pictureBox3.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 10;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new EventHandler(this.pictureBox3_Click);
            // 
            // cmd_process
            // 
            this.cmd_process.Location = new Point(419, 383);
            this.cmd_process.Name = "cmd_process";
            this.cmd_process.Size = new Size(75, 23);
            this.cmd_process.TabIndex = 11;
            this.cmd_process.Text = "Process";
            this.cmd_process.UseVisualStyleBackColor = true;
            this.cmd_process.Click += new EventHandler(this.cmd_process_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new Point(510, 383);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new Size(75, 23);
            this.cmdClose.TabIndex = 12;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            // 
            // frmExtractDifferences
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(606, 414);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmd_process);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.txt_save_path);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txt_updated_file);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_orig_file);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmExtractDifferences";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Find Changed Records";
            this.Load += new EventHandler(this.frmExtractDifferences_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            ((ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
