/*
 * A two-page troubleshooting form. The start group box asks whether the user has an error number
 * or an error message and takes pasted text. The results group box offers a link that builds a
 * debug zip. Both boxes fill the same area, and pages switch by BringToFront. Next either opens a
 * support article and closes the form, or brings the results page forward. The debug link copies
 * the files in cglobal.TmpColl, plus any clipboard text, into a debug_data folder, zips that
 * folder to debugging.zip on the desktop, then empties the folder.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace MarcEdit
{
    public class frmTroubleShootingWizard: System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gpStart;
        private System.Windows.Forms.Button cmdPage1;
        private System.Windows.Forms.RadioButton rdErrorMessage;
        private System.Windows.Forms.RadioButton rdErrorNumber;
        private System.Windows.Forms.Label lbMessage;
        private System.Windows.Forms.GroupBox gpResults;
        private System.Windows.Forms.Button cmdClose;

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.LinkLabel lnkCreateDebugPackage;
        /// <summary>
        /// Typing here reveals the Next button, and cmdPage1_Click searches its text.
        /// </summary>
        private RichEdit80 txtUserData;

        public frmTroubleShootingWizard()
        {
            this.InitializeComponent();
        }

        private void label1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// CheckedChanged also fires on the button being unchecked, so the Checked test keeps only
        /// the newly selected option's prompt. Both radio handlers write the same lbMessage.
        /// </summary>
        private void rdErrorNumber_CheckedChanged(object sender, EventArgs e)
        {
            var button = (System.Windows.Forms.RadioButton)sender;
            if (button.Checked)
            {
                this.lbMessage.Text = "Enter Error Number";
                this.lbMessage.Visible = true;
            }
        }

        private void rdErrorMessage_CheckedChanged(object sender, EventArgs e)
        {
            var button = (System.Windows.Forms.RadioButton)sender;
            if (button.Checked)
            {
                this.lbMessage.Text = "Paste Error Message";
                this.lbMessage.Visible = true;
            }
        }

        /// <summary>
        /// Only shows the button. Clearing the text does not hide it again, so Next stays visible
        /// once anything has been typed.
        /// </summary>
        private void txtUserData_TextChanged(object sender, EventArgs e)
        {
            if (this.txtUserData.Text.Length > 0)
            {
                this.cmdPage1.Visible = true;
            }
        }

        /// <summary>
        /// The error-number path opens its article whatever the typed text is. If neither option is
        /// checked, which is the state when the form opens, the results page is shown.
        /// </summary>
        private void cmdPage1_Click(object sender, EventArgs e)
        {
            if (this.rdErrorNumber.Checked)
            {
                mglobal.OpenURL("https://support.example/what-does-this-error-message-mean");
                this.Close();
            }
            else if (this.rdErrorMessage.Checked)
            {
                // Case-insensitive substring test: a pasted message containing "odbc" opens the
                // delimited text translator article; any other message falls through to the
                // results page.
                if (this.txtUserData.Text.ToLower().IndexOf("odbc") > -1)
                {
                    mglobal.OpenURL("https://support.example/troubleshooting-the-delimited-text-translator");
                    this.Close();
                }
                else
                {
                    // No keyword matched, so the results page with the debug-package link is
                    // brought over the start page.
                    this.gpResults.BringToFront();
                }
            }
            else
            {
                this.gpResults.BringToFront();
            }
        }

        private void frmTroubleShootingWizard_Load(object sender, EventArgs e)
        {
            // The two group boxes overlap almost exactly, so bringing gpStart forward makes it the
            // first visible page whatever the designer's z-order.
            this.gpStart.BringToFront();
            cglobal.mglobal.SizeLabels(this, false);
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void lnkCreateDebugPackage_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Answering No leaves the form and all files untouched.
            var r = MessageBox.Show("This function will package all application temporary files and save files.  If you are working with large data files, this could take a while.  Would you like to proceed?",
                        "Generate Debug Package", MessageBoxButtons.YesNo);

            if (r == DialogResult.No)
            {
                return;
            }

            // The trailing separator lets file names be appended by plain concatenation to form
            // paths inside the folder.
            string tempPath = cglobal.mglobal.GetTempPath()
                            + "debug_data" + Path.DirectorySeparatorChar;

            // Deleting and recreating an existing folder removes leftovers from an earlier run, so
            // the zip holds only this run's files. Failure at this step aborts before anything is
            // copied.
            if (Directory.Exists(tempPath))
            {
                try
                {
                    Directory.Delete(tempPath, true);
                    Directory.CreateDirectory(tempPath);
                }
                catch
                {
                    cglobal.mglobal.RaiseError("Unable to generate the debugging package");
                    return;
                }
            }
            else
            {
                try
                {
                    Directory.CreateDirectory(tempPath);
                }
                catch
                {
                    cglobal.mglobal.RaiseError("Unable to generate the debugging package");
                    return;
                }
            }

            try
            {
                //Begin coping
                foreach (string item in cglobal.TmpColl)
                {
                    // Listed files that no longer exist are skipped. Each copy keeps only the file
                    // name, so two temp files with the same name in different folders yield only
                    // the first.
                    if (File.Exists(item))
                    {
                        Copy2DebugPackage(item, (tempPath + new FileInfo(item).Name));
                    }
                }

                // Clipboard text goes into a fresh temp file that is then copied in. Any failure
                // here is ignored so the package still builds.
                if (System.Windows.Forms.Clipboard.ContainsText())
                {
                    try
                    {
                        string ClipboardData = cglobal.mglobal.GenerateTempFile("");
                        File.WriteAllText(ClipboardData, System.Windows.Forms.Clipboard.GetText());
                        Copy2DebugPackage(ClipboardData, (tempPath + new FileInfo(ClipboardData).Name));
                    }
                    catch
                    { }
                }

                // An older debugging.zip on the desktop is removed first, and a failed delete is
                // ignored.
                if (System.IO.File.Exists(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "debugging.zip")))
                {
                    try
                    {
                        System.IO.File.Delete(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "debugging.zip"));
                    }
                    catch
                    { }
                }

                ICSharpCode.SharpZipLib.Zip.FastZip zip = new ICSharpCode.SharpZipLib.Zip.FastZip();
                // Zips tempPath recursively into the desktop file.
                zip.CreateZip(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "debugging.zip"), tempPath, true, "");

                // The staging folder is emptied after zipping, and errors are ignored since the
                // zip already exists.
                try
                {
                    Directory.Delete(tempPath, true);
                    Directory.CreateDirectory(tempPath);
                }
                catch
                {
                }

                cglobal.mglobal.RaiseMessage("Debug file created at: " + System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "debugging.zip"));
                this.Close();
            }
            catch (System.Exception ex)
            {
                // On any failure the exception text is shown, the staging folder is cleared, and
                // the form stays open.
                cglobal.mglobal.RaiseError("Unable to generate the debugging package\n\n" + ex.ToString());
                try
                {
                    Directory.Delete(tempPath, true);
                    Directory.CreateDirectory(tempPath);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Copies g to v without overwriting, only when the source exists and the destination does
        /// not. Exceptions are swallowed so one unreadable file does not stop the package.
        /// </summary>
        private void Copy2DebugPackage(string g, string v)
        {
            try
            {
                // The destination file cannot already exist.
                if (File.Exists(g) && !File.Exists(v))
                {
                    File.Copy(g, v, false);
                }
            }
            catch 
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not from a finalizer, and only
            // when the designer created it.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTroubleShootingWizard));
            this.label1 = new System.Windows.Forms.Label();
            this.gpStart = new System.Windows.Forms.GroupBox();
            this.txtUserData = new RichEdit80();
            this.rdErrorMessage = new System.Windows.Forms.RadioButton();
            this.rdErrorNumber = new System.Windows.Forms.RadioButton();
            this.lbMessage = new System.Windows.Forms.Label();
            this.cmdPage1 = new System.Windows.Forms.Button();
            this.gpResults = new System.Windows.Forms.GroupBox();
            this.cmdClose = new System.Windows.Forms.Button();
            this.lnkCreateDebugPackage = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.gpStart.SuspendLayout();
            this.gpResults.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(527, 97);
            this.label1.TabIndex = 0;
            this.label1.Text = "The MarcEdit Troubleshooting Wizard was designed to help users find the help that" +
    " they need solving problems that might come up when working with MarcEdit.";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // gpStart
            // 
            this.gpStart.BackColor = System.Drawing.Color.Ivory;
            this.gpStart.Controls.Add(this.txtUserData);
            this.gpStart.Controls.Add(this.rdErrorMessage);
            this.gpStart.Controls.Add(this.rdErrorNumber);
            this.gpStart.Controls.Add(this.lbMessage);
            this.gpStart.Controls.Add(this.cmdPage1);
            this.gpStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpStart.Location = new System.Drawing.Point(7, 122);
            this.gpStart.Name = "gpStart";
            this.gpStart.Size = new System.Drawing.Size(523, 324);
            this.gpStart.TabIndex = 1;
            this.gpStart.TabStop = false;
            this.gpStart.Text = "Options";
            // 
            // txtUserData
            // 
            this.txtUserData.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUserData.Location = new System.Drawing.Point(25, 132);
            this.txtUserData.Multiline = true;
            this.txtUserData.Name = "txtUserData";
            this.txtUserData.Size = new System.Drawing.Size(472, 125);
            this.txtUserData.TabIndex = 6;
            this.txtUserData.TextChanged += new System.EventHandler(this.txtUserData_TextChanged);
            // 
            // rdErrorMessage
            // 
            this.rdErrorMessage.AutoSize = true;
            this.rdErrorMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdErrorMessage.Location = new System.Drawing.Point(33, 60);
            this.rdErrorMessage.Name = "rdErrorMessage";
            this.rdErrorMessage.Size = new System.Drawing.Size(211, 24);
            this.rdErrorMessage.TabIndex = 5;
            this.rdErrorMessage.TabStop = true;
            this.rdErrorMessage.Text = "I have an error message";
            this.rdErrorMessage.UseVisualStyleBackColor = true;
            this.rdErrorMessage.CheckedChanged += new System.EventHandler(this.rdErrorMessage_CheckedChanged);
            // 
            // rdErrorNumber
            // 
            this.rdErrorNumber.AutoSize = true;
            this.rdErrorNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdErrorNumber.Location = new System.Drawing.Point(33, 30);
            this.rdErrorNumber.Name = "rdErrorNumber";
            this.rdErrorNumber.Size = new System.Drawing.Size(199, 24);
            this.rdErrorNumber.TabIndex = 4;
            this.rdErrorNumber.TabStop = true;
            this.rdErrorNumber.Text = "I have an error number";
            this.rdErrorNumber.UseVisualStyleBackColor = true;
            this.rdErrorNumber.CheckedChanged += new System.EventHandler(this.rdErrorNumber_CheckedChanged);
            // 
            // lbMessage
            // 
            this.lbMessage.AutoSize = true;
            this.lbMessage.Location = new System.Drawing.Point(14, 98);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(98, 20);
            this.lbMessage.TabIndex = 3;
            this.lbMessage.Text = "{message}";
            this.lbMessage.Visible = false;
            // 
            // cmdPage1
            // 

            this.cmdPage1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdPage1.Location = new System.Drawing.Point(425, 279);
            this.cmdPage1.Name = "cmdPage1";
            this.cmdPage1.Size = new System.Drawing.Size(89, 34);
            this.cmdPage1.TabIndex = 2;
            this.cmdPage1.Text = "Next";
            this.cmdPage1.UseVisualStyleBackColor = true;
            this.cmdPage1.Visible = false;
            this.cmdPage1.Click += new System.EventHandler(this.cmdPage1_Click);
            // 
            // gpResults
            // 
            this.gpResults.BackColor = System.Drawing.Color.Ivory;
            this.gpResults.Controls.Add(this.label2);
            this.gpResults.Controls.Add(this.lnkCreateDebugPackage);
            this.gpResults.Controls.Add(this.cmdClose);
            this.gpResults.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpResults.Location = new System.Drawing.Point(10, 121);
            this.gpResults.Name = "gpResults";
            this.gpResults.Size = new System.Drawing.Size(523, 324);
            this.gpResults.TabIndex = 7;
            this.gpResults.TabStop = false;
            this.gpResults.Text = "Results";
            // 
            // cmdClose
            // 

            this.cmdClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdClose.Location = new System.Drawing.Point(176, 270);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(98, 39);
            this.cmdClose.TabIndex = 1;
            this.cmdClose.Text = "&Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // lnkCreateDebugPackage
            // 
            this.lnkCreateDebugPackage.AutoSize = true;
            this.lnkCreateDebugPackage.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkCreateDebugPackage.Location = new System.Drawing.Point(25, 136);
            this.lnkCreateDebugPackage.Name = "lnkCreateDebugPackage";
            this.lnkCreateDebugPackage.Size = new System.Drawing.Size(380, 20);
            this.lnkCreateDebugPackage.TabIndex = 2;
            this.lnkCreateDebugPackage.TabStop = true;
            this.lnkCreateDebugPackage.Text = "Create a Debug Package To send for Debugging?";
            this.lnkCreateDebugPackage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCreateDebugPackage_LinkClicked);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(18, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(496, 92);
            this.label2.TabIndex = 3;
            this.label2.Text = "The Troubleshooting Wizard was unable to locate an article in the knowledge-base " +
    "for this error.  ";
            // 
            // frmTroubleShootingWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(542, 458);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gpResults);
            this.Controls.Add(this.gpStart);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmTroubleShootingWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MarcEdit Troubleshooting Wizard";
            this.Load += new System.EventHandler(this.frmTroubleShootingWizard_Load);
            this.gpStart.ResumeLayout(false);
            this.gpStart.PerformLayout();
            this.gpResults.ResumeLayout(false);
            this.gpResults.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
