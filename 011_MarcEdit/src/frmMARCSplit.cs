/*
 * Splits a MARC file into numbered output files by handing the user's choices to the engine's
 * Split_MARCFile. The user picks a source file and destination folder, then sets records per file
 * and an optional cap on the number of files. Process checks these inputs. When each file will
 * hold one record, it can ask for a field/subfield to name the files by. When earlier "msplit"
 * files should be kept, it also picks a starting number. The split runs on the UI thread while a
 * second thread animates a status window until the shared gShow flag is cleared.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace MarcEdit
{
    public class frmMARCSplit : Form
    {
        public frmMARCSplit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set true just before the status thread starts, and false once the split ends or throws;
        /// InProcess keeps its status window open only while this is true.
        /// </summary>
        bool gShow;
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void cmdSplitClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmdSplitOpen_Click(object sender, EventArgs e)
        {
            // Receives the last saved folder from settings, which becomes the open dialog's
            // starting location.
            string sRetVal = "";

            //Establishes the last opened path and returns the value
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref sRetVal);
            string sExt = "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*";
            string sExt2 = ".mrc";
            txtSplitSource.Text = cglobal.mglobal.OpenFile(sRetVal, sExt, sExt2, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"));

            // Only a non-empty selection is saved; the Substring keeps the path from its last
            // mglobal.gslash onward, separator included.
            if (txtSplitSource.Text.Length > 0)
            {
                //Saves the last opened location
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save",
                    txtSplitSource.Text.Substring(txtSplitSource.Text.LastIndexOf(mglobal.gslash)).ToString());
            }
        }

        private void cmdSplitSave_Click(object sender, EventArgs e)
        {
            // The folder dialog opens at the Desktop, and its result is written straight into the
            // destination box.
            BrowseForFolder oFolder = new BrowseForFolder();
            txtSplitDest.Text = oFolder.browseDialog(
                cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "frmUtilities", "lb_Split_Folder", "Destination Folder:"),
                Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop));
        }


        /// <summary>
        /// Enabled and Visible always change together, so a hidden limit box is also disabled and
        /// is then ignored by the Enabled check in cmdSplitProcess_Click.
        /// </summary>
        private void ck_limit_split_CheckedChanged(object sender, EventArgs e)
        {
            if (ck_limit_split.Checked == true)
            {
                txt_files_limit.Enabled = true;
                txt_files_limit.Visible = true;
            }
            else
            {
                txt_files_limit.Enabled = false;
                txt_files_limit.Visible = false;
            }
        }

        private void cmdSplitProcess_Click(object sender, EventArgs e)
        {
            string sRetVal = ""; string txtSource = txtSplitSource.Text;
            string txtDest = txtSplitDest.Text; int iRecords = 0;
            int iReturn = 0; int iGroups = 1000;

            txtSplitProgress.Text = "";
            // The engine is created before validation, so it also exists when an empty source or
            // destination makes the method return early.
            mengine60.mengine60 oEngine = cglobal.mglobal.CreateMARCEngine();

            if (txtSource.Length == 0)
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/source_undefined",
                                    "Source/Input file cannot be left undefined."));
                return;
            }
            if (txtDest.Length == 0)
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/output_undefined",
                                    "Destination/Output file cannot be left undefined."));
                return;
            }

            // Non-numeric text leaves iGroups at its default of 1000.
            if (cglobal.mglobal.IsNumeric(txtSplitNumber.Text, "") == true)
                iGroups = Convert.ToInt32(txtSplitNumber.Text);

            string prefix = "";
            // The naming prompt appears only for one record per file; declining it, or entering
            // nothing, leaves prefix empty.
            if (iGroups == 1)
            {
                if (System.Windows.Forms.MessageBox.Show("Would you like to use a control field in the file name?", "Save File Name", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    InputBox.ShowInputBox("Enter the Field/Subfield combination that you'd like to use for file naming (example: 001 or 994$b)", "File Naming Options", out prefix, "");
                }
            }
           
            // Stays 0 unless the destination already holds msplit files and the user chooses to
            // keep them.
            int start_number = 0;
            if (Directory.Exists(txtDest))
            {
                if (Directory.GetFiles(txtDest).Length > 0)
                {
                    // IncludesMSplit tests the full path without regard to case, so the match can
                    // also come from a folder name.
                    if (Array.FindIndex(Directory.GetFiles(txtDest), i => IncludesMSplit(i)) > -1)
                    {
                        if (System.Windows.Forms.MessageBox.Show("It appears that your destination directory includes previously split records.  These records may be overwritten if you continue.  Would you like to preserve these files?", "MARCSplit", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            string[] filestosort = Directory.GetFiles(txtDest);
                            // The sort is by string, so the last numbered match is the greatest
                            // name in string order. Stripping "msplit" and adding one gives the
                            // start, e.g. msplit7.mrc gives 8.
                            Array.Sort(filestosort);
                            int lastmatchedfile = Array.FindLastIndex(filestosort, i => IsNumberedMSplit(i));
                            if (lastmatchedfile > -1)
                                start_number = Convert.ToInt32(Path.GetFileNameWithoutExtension(filestosort[lastmatchedfile]).Replace("msplit", "")) + 1;
                        }
                    }
                }
            }
                      
            // -1 is passed when the limit box is unchecked or its text isn't numeric.
            int iLimit = -1;
            if (txt_files_limit.Enabled == true  && cglobal.mglobal.IsNumeric(txt_files_limit.Text, "") == true)
            {
                iLimit = Convert.ToInt32(txt_files_limit.Text);
            }

            // The status thread is started before the synchronous split call so the window can
            // animate while this thread is busy.
            System.Threading.Thread thrd = new System.Threading.Thread(this.InProcess);
            gShow = true;
            thrd.Start();

            try
            {
                if (prefix != "")
                {
                    // Normalises the naming field: "=001" becomes "001", and "994b" (more than
                    // three characters, no "$") becomes "994$b".
                    prefix = prefix.Replace("=", "");
                    if (prefix.Length > 3 && prefix.IndexOf("$") == -1)
                    {
                        prefix = prefix.Substring(0, 3) + "$" + prefix.Substring(3);
                    }                      
                    iRecords = oEngine.Split_MARCFile(ref txtSource, ref txtDest, iGroups, iLimit, prefix, start_number);
                }
                else
                {
                    iRecords = oEngine.Split_MARCFile(ref txtSource, ref txtDest, iGroups, iLimit, "", start_number);
                }
            }
            catch (Exception z)
            {
                // Clearing the flag ends the status loop, so its window closes before the error is
                // reported.
                gShow = false;
                cglobal.mglobal.RaiseError(z);
                return;
            }

            // A negative return skips the message. Otherwise the return plus one is shown as the
            // file count, e.g. a return of 4 reports 5 files.
            if (iRecords >= 0)
            {
                iRecords++;
                sRetVal = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                                "frmUtilities/txtSplitProgress_Success", iRecords.ToString() + " files have been generated.");

                // The localized message may carry a {record_number} placeholder, which is filled
                // with the same count.
                sRetVal = sRetVal.Replace("{record_number}", iRecords.ToString());
                txtSplitProgress.Text = sRetVal;
                txtSplitProgress.Visible = true;
                //Make sure the screen re-draws
                Application.DoEvents();
            }
            gShow = false;
        }

        /// <summary>
        /// Runs on its own thread, creating and showing a frmStatus there and moving its bar every
        /// 500 ms until gShow turns false.
        /// </summary>
        private void InProcess()
        {
            frmStatus oStatus = new frmStatus();
            oStatus.progressBar1.Visible = true;
            oStatus.lbCaption.Visible = false;
            oStatus.Show();

            Application.DoEvents();
            bool SetValue = false;

            while (gShow)
            {
                try
                {
                    Application.DoEvents();

                    //UPDATE Progress bar
                    if ((oStatus.progressBar1.Value < 100 && SetValue == false) ||
                                    oStatus.progressBar1.Value == 0)
                    {
                        // Traced from 0, the bar climbs by 10 to 100. At 100 it drops to 90 and
                        // SetValue becomes true, and it then falls by 10 each tick to 0. From then
                        // on it alternates between 0 and 10.
                        oStatus.progressBar1.Value += 10;
                    }
                    else if (oStatus.progressBar1.Value > 0 && SetValue != false)
                    {
                        oStatus.progressBar1.Value -= 10;
                    }
                    else if (oStatus.progressBar1.Value == 100)
                    {
                        oStatus.progressBar1.Value -= 10;
                        SetValue = true;
                    }

                    System.Threading.Thread.Sleep(500);
                }
                catch (System.Threading.ThreadAbortException)
                {
                    // An aborted thread closes the window here instead of leaving it open.
                    oStatus.Close();
                }
            }
            oStatus.Close();
        }

        /// <summary>
        /// Case-insensitive substring test, used only to decide whether to ask about preserving
        /// existing files.
        /// </summary>
        private bool IncludesMSplit(string s)
        {
            if (s.ToLower().IndexOf("msplit") > -1)
                return (true);
            
            return(false);
        }

        private bool IsNumberedMSplit(string s)
        {
            string name = Path.GetFileNameWithoutExtension(s);
            int n;
            // Case-sensitive prefix; Substring(6) skips the six letters of "msplit", so a bare
            // "msplit" or non-digit suffix fails TryParse.
            return name.StartsWith("msplit") && int.TryParse(name.Substring(6), out n);
        }


        /// <summary>
        /// Adds this form to the recent-programs list and adjusts label sizes when it loads.
        /// </summary>
        private void frmMARCSplit_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SaveRecentPrograms(new string[] { this.Name, this.Text});
            cglobal.mglobal.SizeLabels(this, false);
        }

        private void ck_limit_split_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any character key flips the box, which raises CheckedChanged and shows or hides the
            // limit box.
            var checkValue = ((CheckBox)sender).Checked;
            ((CheckBox)sender).Checked = !checkValue; 
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes designer components only on an explicit dispose, then defers to the base form.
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
        /// Builds the layout. The limit box starts disabled and hidden with "1", and the
        /// records-per-file box starts at "1000", matching iGroups' default.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMARCSplit));
            this.txtSplitProgress = new System.Windows.Forms.Label();
            this.txt_files_limit = new System.Windows.Forms.TextBox();
            this.ck_limit_split = new System.Windows.Forms.CheckBox();
            this.txtSplitNumber = new System.Windows.Forms.TextBox();
            this.lb_Split_Records = new System.Windows.Forms.Label();
            this.cmdSplitClose = new System.Windows.Forms.Button();
            this.cmdSplitProcess = new System.Windows.Forms.Button();
            this.cmdSplitSave = new System.Windows.Forms.PictureBox();
            this.cmdSplitOpen = new System.Windows.Forms.PictureBox();
            this.txtSplitDest = new System.Windows.Forms.TextBox();
            this.txtSplitSource = new System.Windows.Forms.TextBox();
            this.lb_Split_Folder = new System.Windows.Forms.Label();
            this.lb_Split_Source = new System.Windows.Forms.Label();
            this.lb_Split_Header = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSplitSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSplitOpen)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtSplitProgress
            // 
            this.txtSplitProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.txtSplitProgress.Location = new System.Drawing.Point(15, 302);
            this.txtSplitProgress.Name = "txtSplitProgress";
            this.txtSplitProgress.Size = new System.Drawing.Size(387, 54);
            this.txtSplitProgress.TabIndex = 46;
            this.txtSplitProgress.Text = " ";
            this.txtSplitProgress.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txt_files_limit
            // 
            this.txt_files_limit.Enabled = false;
            this.txt_files_limit.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.txt_files_limit.Location = new System.Drawing.Point(9, 107);
            this.txt_files_limit.Name = "txt_files_limit";
            this.txt_files_limit.Size = new System.Drawing.Size(46, 23);
            this.txt_files_limit.TabIndex = 5;
            this.txt_files_limit.Text = "1";
            this.txt_files_limit.Visible = false;
            // 
            // ck_limit_split
            // 
            this.ck_limit_split.AutoSize = true;
            this.ck_limit_split.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ck_limit_split.Location = new System.Drawing.Point(9, 82);
            this.ck_limit_split.Name = "ck_limit_split";
            this.ck_limit_split.Size = new System.Drawing.Size(84, 21);
            this.ck_limit_split.TabIndex = 4;
            this.ck_limit_split.Text = "# of files:";
            this.ck_limit_split.UseVisualStyleBackColor = true;
            this.ck_limit_split.CheckedChanged += new System.EventHandler(this.ck_limit_split_CheckedChanged);
            this.ck_limit_split.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ck_limit_split_KeyPress);
            // 
            // txtSplitNumber
            // 
            this.txtSplitNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSplitNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.txtSplitNumber.Location = new System.Drawing.Point(9, 42);
            this.txtSplitNumber.Name = "txtSplitNumber";
            this.txtSplitNumber.Size = new System.Drawing.Size(48, 23);
            this.txtSplitNumber.TabIndex = 3;
            this.txtSplitNumber.Text = "1000";
            // 
            // lb_Split_Records
            // 
            this.lb_Split_Records.AutoSize = true;
            this.lb_Split_Records.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lb_Split_Records.Location = new System.Drawing.Point(6, 22);
            this.lb_Split_Records.Name = "lb_Split_Records";
            this.lb_Split_Records.Size = new System.Drawing.Size(117, 17);
            this.lb_Split_Records.TabIndex = 44;
            this.lb_Split_Records.Text = "Records Per File:";
            // 
            // cmdSplitClose
            // 
            this.cmdSplitClose.BackColor = System.Drawing.SystemColors.Control;
            this.cmdSplitClose.Location = new System.Drawing.Point(442, 99);
            this.cmdSplitClose.Name = "cmdSplitClose";
            this.cmdSplitClose.Size = new System.Drawing.Size(88, 32);
            this.cmdSplitClose.TabIndex = 7;
            this.cmdSplitClose.Text = "&Close";
            this.cmdSplitClose.UseVisualStyleBackColor = false;
            this.cmdSplitClose.Click += new System.EventHandler(this.cmdSplitClose_Click);
            // 
            // cmdSplitProcess
            // 
            this.cmdSplitProcess.BackColor = System.Drawing.SystemColors.Control;
            this.cmdSplitProcess.Location = new System.Drawing.Point(442, 54);
            this.cmdSplitProcess.Name = "cmdSplitProcess";
            this.cmdSplitProcess.Size = new System.Drawing.Size(88, 32);
            this.cmdSplitProcess.TabIndex = 6;
            this.cmdSplitProcess.Text = "&Process";
            this.cmdSplitProcess.UseVisualStyleBackColor = false;
            this.cmdSplitProcess.Click += new System.EventHandler(this.cmdSplitProcess_Click);
            // 
            // cmdSplitSave
            // 
            this.cmdSplitSave.Image = ((System.Drawing.Image)(resources.GetObject("cmdSplitSave.Image")));
            this.cmdSplitSave.Location = new System.Drawing.Point(373, 109);
            this.cmdSplitSave.Name = "cmdSplitSave";
            this.cmdSplitSave.Size = new System.Drawing.Size(26, 26);
            this.cmdSplitSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdSplitSave.TabIndex = 41;
            this.cmdSplitSave.TabStop = false;
            this.cmdSplitSave.Click += new System.EventHandler(this.cmdSplitSave_Click);
            // 
            // cmdSplitOpen
            // 
            this.cmdSplitOpen.Image = ((System.Drawing.Image)(resources.GetObject("cmdSplitOpen.Image")));
            this.cmdSplitOpen.Location = new System.Drawing.Point(373, 57);
            this.cmdSplitOpen.Name = "cmdSplitOpen";
            this.cmdSplitOpen.Size = new System.Drawing.Size(26, 26);
            this.cmdSplitOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdSplitOpen.TabIndex = 40;
            this.cmdSplitOpen.TabStop = false;
            this.cmdSplitOpen.Click += new System.EventHandler(this.cmdSplitOpen_Click);
            // 
            // txtSplitDest
            // 
            this.txtSplitDest.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSplitDest.Location = new System.Drawing.Point(14, 111);
            this.txtSplitDest.Name = "txtSplitDest";
            this.txtSplitDest.Size = new System.Drawing.Size(348, 23);
            this.txtSplitDest.TabIndex = 2;
            // 
            // txtSplitSource
            // 
            this.txtSplitSource.AllowDrop = true;
            this.txtSplitSource.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSplitSource.Location = new System.Drawing.Point(10, 59);
            this.txtSplitSource.Name = "txtSplitSource";
            this.txtSplitSource.Size = new System.Drawing.Size(352, 23);
            this.txtSplitSource.TabIndex = 1;
            // 
            // lb_Split_Folder
            // 
            this.lb_Split_Folder.AutoSize = true;
            this.lb_Split_Folder.Location = new System.Drawing.Point(10, 90);
            this.lb_Split_Folder.Name = "lb_Split_Folder";
            this.lb_Split_Folder.Size = new System.Drawing.Size(127, 17);
            this.lb_Split_Folder.TabIndex = 37;
            this.lb_Split_Folder.Text = "Destination Folder:";
            // 
            // lb_Split_Source
            // 
            this.lb_Split_Source.AutoSize = true;
            this.lb_Split_Source.Location = new System.Drawing.Point(9, 39);
            this.lb_Split_Source.Name = "lb_Split_Source";
            this.lb_Split_Source.Size = new System.Drawing.Size(83, 17);
            this.lb_Split_Source.TabIndex = 36;
            this.lb_Split_Source.Text = "Source File:";
            // 
            // lb_Split_Header
            // 
            this.lb_Split_Header.AutoSize = true;
            this.lb_Split_Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point);
            this.lb_Split_Header.Location = new System.Drawing.Point(5, 7);
            this.lb_Split_Header.Name = "lb_Split_Header";
            this.lb_Split_Header.Size = new System.Drawing.Size(146, 20);
            this.lb_Split_Header.TabIndex = 35;
            this.lb_Split_Header.Text = "MARCSplit Utility";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Ivory;
            this.groupBox1.Controls.Add(this.lb_Split_Records);
            this.groupBox1.Controls.Add(this.txtSplitNumber);
            this.groupBox1.Controls.Add(this.txt_files_limit);
            this.groupBox1.Controls.Add(this.ck_limit_split);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.groupBox1.Location = new System.Drawing.Point(14, 146);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBox1.Size = new System.Drawing.Size(347, 148);
            this.groupBox1.TabIndex = 49;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // frmMARCSplit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(551, 380);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtSplitProgress);
            this.Controls.Add(this.cmdSplitClose);
            this.Controls.Add(this.cmdSplitProcess);
            this.Controls.Add(this.cmdSplitSave);
            this.Controls.Add(this.cmdSplitOpen);
            this.Controls.Add(this.txtSplitDest);
            this.Controls.Add(this.txtSplitSource);
            this.Controls.Add(this.lb_Split_Folder);
            this.Controls.Add(this.lb_Split_Source);
            this.Controls.Add(this.lb_Split_Header);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMARCSplit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MARCSplit";
            this.Load += new System.EventHandler(this.frmMARCSplit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmdSplitSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdSplitOpen)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Control fields assigned in InitializeComponent and read by the event handlers above.
        /// </summary>
        internal System.Windows.Forms.Label txtSplitProgress;
        private System.Windows.Forms.TextBox txt_files_limit;
        private System.Windows.Forms.CheckBox ck_limit_split;
        internal System.Windows.Forms.TextBox txtSplitNumber;
        internal System.Windows.Forms.Label lb_Split_Records;
        internal System.Windows.Forms.Button cmdSplitClose;
        internal System.Windows.Forms.Button cmdSplitProcess;
        internal System.Windows.Forms.PictureBox cmdSplitSave;
        internal System.Windows.Forms.PictureBox cmdSplitOpen;
        internal System.Windows.Forms.TextBox txtSplitDest;
        internal System.Windows.Forms.TextBox txtSplitSource;
        internal System.Windows.Forms.Label lb_Split_Folder;
        internal System.Windows.Forms.Label lb_Split_Source;
        internal System.Windows.Forms.Label lb_Split_Header;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
