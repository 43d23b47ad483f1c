/*
 * Converts a MARC file, or each MARC file in a folder, from one character encoding to another in a
 * fixed dialog. The user picks the paths through picker icons or drag and drop, chooses the
 * original and final encodings in two combo boxes, and presses Process. cmdOK_Click sends each
 * file to ConvertCharacterFile, which turns the combo text into an integer code (0 for MARC8, 1
 * for UTF8, otherwise a code page number) and calls pMARC82UTF8. That method drives an engine from
 * cglobal.mglobal, passing the data through a chain of temp files with ReadMnemonic, ReadMarc and
 * the ConvertCustomEncoding calls. A frmResults window then reports the outcome.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    public class frmCharacterConversions : Form
    {
        /// <summary>
        /// Shows the full chosen source or destination path as a hover hint; cmdOpen_Click and
        /// cmdSave_Click set it after each pick.
        /// </summary>
        ToolTip objTip = new ToolTip();
        internal int charEncoding;

        #region windows winform designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox ck_batch_character_process;
        internal System.Windows.Forms.ComboBox cmbfinal;
        private System.Windows.Forms.Label lb_final;
        private System.Windows.Forms.Label lbCaption;
        internal System.Windows.Forms.ComboBox cmd_encoding;
        private System.Windows.Forms.Label lb_encoding;
        internal System.Windows.Forms.Label lb_UTF8_Header;
        internal System.Windows.Forms.Button cmdCancel;
        internal System.Windows.Forms.Button cmdOK;
        internal System.Windows.Forms.PictureBox cmdSave;
        internal System.Windows.Forms.PictureBox cmdOpen;
        internal System.Windows.Forms.TextBox txtDest;
        internal System.Windows.Forms.TextBox txtSource;
        internal System.Windows.Forms.Label lb_UTF8_Dest;
        internal System.Windows.Forms.Label lb_UTF8_Source;
        private System.Windows.Forms.GroupBox groupBox1;

        public frmCharacterConversions()
        {
            InitializeComponent();
        }

        private void frmCharacterConversions_Load(System.Object sender, System.EventArgs e)
        {
            // Adds the form's name and caption to the recent-programs list, then passes the form
            // to SizeLabels before it is shown.
            cglobal.mglobal.SaveRecentPrograms(new string[] { Name, Text });
            cglobal.mglobal.SizeLabels(this, false);
        }

        private void cmdOpen_Click(System.Object sender, System.EventArgs e)
        {
            // The batch checkbox decides whether the source picker is a file dialog or a folder
            // browser.
            if ((!ck_batch_character_process.Checked))
            {
                // Open file
                string strFilter = "";
                // Sets the initial filter choice: 2 when the destination already ends in "mrk",
                // else 1. For example, a destination of "out.mrk" gives 2, which is the position
                // of the .mrk entry in the filter string passed below.
                int saveAs = 1;
                if ((txtDest.Text.Length > 0) && txtDest.Text.EndsWith("mrk"))
                {
                    saveAs = 2;
                }
                // Set the filter
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref strFilter);
                txtSource.Text = cglobal.mglobal.OpenFile(strFilter, "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", ".mrc", saveAs, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"));
                // Only a non-empty pick is stored, so cancelling the dialog leaves the remembered
                // location as it was.
                if ((txtSource.Text.Length > 0))
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", txtSource.Text);
                }

                objTip.SetToolTip(txtSource, txtSource.Text);
            }
            else
            {
                // open directory
                string strFilter = "";
                // Folder mode reads and writes the same "open" setting that file mode uses.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref strFilter);
                BrowseForFolder objBrowse = new BrowseForFolder();
                txtSource.Text = objBrowse.browseDialog("Source Directory", strFilter);
                if ((txtSource.Text.Length > 0))
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", txtSource.Text);
                }

                objTip.SetToolTip(txtSource, txtSource.Text);
            }
        }

        private void cmdCancel_Click(System.Object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only the captions change; paths already typed in the text boxes stay as they are.
        /// </summary>
        private void ck_batch_character_process_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if ((ck_batch_character_process.Checked))
            {
                lb_UTF8_Source.Text = "Source Directory:";
                lb_UTF8_Dest.Text = "Destination Directory:";
            }
            else
            {
                lb_UTF8_Source.Text = "Source File:";
                lb_UTF8_Dest.Text = "Destination File:";
            }
        }

        private void cmdOK_Click(System.Object sender, System.EventArgs e)
        {
            // Despite their names, strSourcePath collects the batch files that succeeded and
            // strDestPath collects the ones that did not, one name per line.
            string strSourcePath = "";
            string strDestPath = "";

            if (!ck_batch_character_process.Checked)
            {
                // Single-file mode goes straight to the conversion, and the results window below
                // opens whatever it returns.
                ConvertCharacterFile(txtSource.Text, txtDest.Text);
            }
            else
            {
                //do batch process
                // check source and destination
                if (!Directory.Exists(txtSource.Text))
                {
                    cglobal.mglobal.RaiseMessage("Source Directory does not appear to exist.");
                    return;
                }
                // A missing destination folder is created. If that fails, the handler returns
                // without a message or a results window.
                if (!Directory.Exists(txtDest.Text))
                {
                    try
                    {
                        Directory.CreateDirectory(txtDest.Text);
                    }
                    catch
                    {
                        return;
                    }
                }
                string destPath = txtDest.Text;
                // Adds a trailing separator so the folder string ends the same way whether it was
                // typed or picked.
                if (!destPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    destPath = destPath + Path.DirectorySeparatorChar;
                // GetFiles lists only the folder's top level. Files that IsMARC rejects appear in
                // neither the success list nor the failure list.
                foreach (string file in Directory.GetFiles(txtSource.Text))
                {
                    if (File.Exists(file))
                    {
                        if (cglobal.mglobal.IsMARC(file))
                        {
                            // ConvertCharacterFile returns false only when a path check fails.
                            // Engine errors inside pMARC82UTF8 are not passed back, so such files
                            // still count as processed.
                            if (this.ConvertCharacterFile(file, Path.Combine(destPath, Path.GetFileName(file))))
                                strSourcePath = strSourcePath + Path.GetFileName(file) + "\n";
                            else
                                strDestPath = strDestPath + Path.GetFileName(file) + "\n";

                        }
                    }
                }
            }

            frmResults objResults = new frmResults();

            // LoadDictionary supplies a localized template, with the English sentence as its
            // fallback. The {file_path} and {dest_path} placeholders in it are then filled from
            // the two text boxes.
            string strResult = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmUtilities/uft8_status_success", txtSource.Text + " has been converted to the " + cmbfinal.Text + " characterset and saved to " + txtDest.Text + ".");
            strResult = strResult.Replace("{file_path}", txtSource.Text).Replace("{dest_path}", txtDest.Text);

            if ((ck_batch_character_process.Checked))
            {
                strResult = strResult + "\nBatch Files Processed Successfully:\n" + strSourcePath + "\n\n";
                strResult = strResult + "Batch Files Not Processed:\n" + strDestPath + "\n";
            }

            objResults.rEdit.Text = strResult;
            objResults.Show();
        }

        /// <summary>
        /// Checks the two paths, turns both combo texts into integer codes, and runs the
        /// conversion. Returns false only when a check fails and shows a message for it.
        /// </summary>
        private Boolean ConvertCharacterFile(string sSource, string sDest)
        {
            int codePage = 0;
            int destcodePage = 0;

            // The comparison ignores case and runs before the empty checks, so two empty paths
            // give the equal-filenames message and not the undefined one.
            if (sSource.ToLower() == sDest.ToLower())
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/equal_filenames", "Source/Input file cannot be equal to the Destination/Output file"));
                return false;
            }
            if ((sSource == ""))
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/source_undefined", "Source/Input file cannot be left undefined."));
                return false;
            }

            if ((sDest == ""))
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/output_undefined", "Destination/Output file cannot be left undefined."));
                return false;
            }

            string strFinal = cmbfinal.Text;

            // Plain numeric text is used as it is. Other text is cut before " (": for "1251
            // (Cyrillic)", IndexOf("(") is 5, Substring(0, 4) gives "1251", and so the code is
            // 1251. Text with neither digits alone nor a "(" makes Substring throw
            // ArgumentOutOfRangeException.
            if (strFinal != "" && strFinal.ToLower() != "marc8" && strFinal.ToLower() != "utf8")
            {
                // <> marc8 & utf8
                if ((cglobal.mglobal.IsNumeric(strFinal, "")))
                {
                    destcodePage = System.Convert.ToInt32(cmbfinal.Text);
                }
                else
                {
                    strFinal = strFinal.Substring(0, (strFinal.IndexOf("(") - 1)).Trim();
                    destcodePage = System.Convert.ToInt32(strFinal);
                }
            }
            else
            {

                // "utf8" maps to 1. "marc8", an empty box and anything else that reaches this
                // switch map to 0.
                switch (strFinal.ToLower())
                {
                    case "utf8":
                        destcodePage = 1;
                        break;
                    case "marc8":
                    default:
                        destcodePage = 0;
                        break;
                }
            }

            // The source combo is parsed the same way. Only this list has "5426 (ISO-5426)", which
            // yields 5426.
            string strBase = cmd_encoding.Text;

            if (strBase != "" && strBase.ToLower() != "marc8" && strBase.ToLower() != "utf8")
            {
                // <> marc8 & utf8
                if ((cglobal.mglobal.IsNumeric(strBase, "")))
                {
                    codePage = System.Convert.ToInt32(cmd_encoding.Text);
                }
                else
                {
                    strBase = strBase.Substring(0, (strBase.IndexOf("(") - 1)).Trim();
                    codePage = System.Convert.ToInt32(strBase);
                }
            }
            else
            {
                switch (strBase.ToLower())
                {
                    case "utf8":
                        codePage = 1;
                        break;
                    case "marc8":
                    default:
                        codePage = 0;
                        break;
                }
            }

            // The conversion reports no result, so reaching this line always returns true.
            pMARC82UTF8(sSource, sDest, codePage, destcodePage);

            return true;
        }

        // PMARC82UTF8
        private void pMARC82UTF8(string s, string d)
        {
            pMARC82UTF8(s, d, 0, 1);
        }
        /// <summary>
        /// Takes the source path, the destination path and the integer codes from
        /// ConvertCharacterFile. Each step writes into a new temp file so that no later step
        /// overwrites its own input. Temp files are deleted only if every step succeeds.
        /// </summary>
        private void pMARC82UTF8(string s, string d, int codepage, int destcodepage)
        {

            string strSource = s;
            string strDest = d;
            string strPreTemp = "";
            // strInputTemp and strTemp are fresh temp paths. strPreTemp stays empty unless a
            // ConvertCustomEncoding call sets it.
            string strInputTemp = cglobal.mglobal.GenerateTempFile("");
            string strTemp = cglobal.mglobal.GenerateTempFile("");
            bool isTextFile = false;
            Int32 lErrorNumber = 0;
            string lorigSource = s;

            var engine = cglobal.mglobal.CreateMARCEngine();

            //check to see if s is a marc file!
            if (cglobal.mglobal.IsMARC(strSource) == false)
            {
                // isTextFile marks that the final output must be passed through ReadMarc again at
                // the end. A destination ending in "mrc" clears it; the test reads txtDest.Text
                // and not d.
                isTextFile = true;
                if (txtDest.Text.ToLower().EndsWith("mrc") == true)
                {
                    isTextFile = false;
                }

                engine.ReadMnemonic(ref strSource, ref strInputTemp, ref lErrorNumber);
                strSource = strInputTemp;
                strInputTemp = cglobal.mglobal.GenerateTempFile("");
            }
            else
            {
                strSource = lorigSource;
            }

            // Now true for a binary source and for a compiled mnemonic source. The ReadMarc
            // overload depends on the source code: the extra argument is 4 for 0, there is none
            // for 1, and it is 2 for any code page.
            if (cglobal.mglobal.IsMARC(strSource))
            {
                if (codepage == 0)
                {
                    engine.ReadMarc(ref strSource, ref strInputTemp, ref lErrorNumber, 4);
                }
                else if (codepage == 1)
                {
                    engine.ReadMarc(ref strSource, ref strInputTemp, ref lErrorNumber);
                }
                else
                {
                    engine.ReadMarc(ref strSource, ref strInputTemp, ref lErrorNumber, 2);
                }

                strSource = strInputTemp;
                strInputTemp = cglobal.mglobal.GenerateTempFile("");

                // On error the method returns before writing the destination, and the temp files
                // are left on disk.
                if ((lErrorNumber != 0))
                {
                    MessageBox.Show("An Error occurred while attempting to process the records.  Generally, these kinds of errors are related to data formatting issues.  Please use the MarcValidator to Identify Record Structure Errors to determine if the problem is format related.");
                    return;
                }
            }

            // The error code is reset so the branch below starts clean.
            lErrorNumber = 0;
            //Convert all of the fields in the original order
            if (codepage == 0 & destcodepage == 1)
            {
                engine.ReadMnemonic(ref strSource, ref strDest, ref lErrorNumber);
            }
            else if (codepage == 0 & destcodepage != 1)
            {
                engine.ReadMnemonic(ref strSource, ref strInputTemp, ref lErrorNumber, 2);
                engine.ReadMarc(ref strInputTemp, ref strTemp, ref lErrorNumber);

                strPreTemp = engine.ConvertCustomEncoding(ref strTemp, destcodepage);
                engine.ReadMnemonic(ref strPreTemp, ref strDest, ref lErrorNumber);
            }
            else if (codepage != 0 & codepage != 1 & destcodepage == 0)
            {
                strPreTemp = engine.ConvertCustomEncodingEx(ref strSource, codepage, 1);
                engine.ReadMnemonic(ref strPreTemp, ref strDest, ref lErrorNumber, 3);
            }
            else if (codepage != 0 & codepage != 1 & destcodepage == 1)
            {
                strPreTemp = engine.ConvertCustomEncodingEx(ref strSource, codepage, destcodepage);
                engine.ReadMnemonic(ref strPreTemp, ref strDest, ref lErrorNumber);
            }
            else if (codepage == 1 & destcodepage == 0)
            {
                engine.ReadMnemonic(ref strSource, ref strDest, ref lErrorNumber, 3);
            }
            else if (codepage == 1 & destcodepage != 0)
            {
                strPreTemp = engine.ConvertCustomEncodingEx(ref strSource, codepage, destcodepage);
                engine.ReadMnemonic(ref strPreTemp, ref strDest, ref lErrorNumber);
            }
            else
            {
                strPreTemp = engine.ConvertCustomEncodingEx(ref strSource, codepage, destcodepage);
                engine.ReadMnemonic(ref strPreTemp, ref strDest, ref lErrorNumber);
            }

            // For text output, ReadMarc reprocesses the destination into strDest2, which replaces
            // strDest only when lErrorNumber is still 0. Any failure in deleting or moving is
            // swallowed, which keeps the earlier file.
            if (isTextFile == true)
            {
                string strDest2 = cglobal.mglobal.GenerateTempFile("");
                engine.ReadMarc(ref strDest, ref strDest2, ref lErrorNumber);
                if (lErrorNumber == 0)
                {
                    try
                    {
                        File.Delete(strDest);
                        File.Move(strDest2, strDest);
                    }
                    catch { }
                }
            }

            // Cleanup runs only without an error. File.Exists returns false for the empty
            // strPreTemp, so no delete is tried for it.
            if ((lErrorNumber == 0))
            {
                try
                {
                    if (File.Exists(strInputTemp) == true)
                    {
                        File.Delete(strInputTemp);
                    }

                    if (File.Exists(strTemp) == true)
                    {
                        File.Delete(strTemp);
                    }

                    if (File.Exists(strPreTemp) == true)
                    {
                        File.Delete(strPreTemp);
                    }
                }
                catch { }
            }

            return;
        }

        /// <summary>
        /// Mirrors cmdOpen_Click for the destination. In folder mode it reads the "open" setting
        /// but saves under "save".
        /// </summary>
        private void cmdSave_Click(System.Object sender, System.EventArgs e)
        {

            if ((!ck_batch_character_process.Checked))
            {
                // Save a file
                string strFilter = "";
                int saveAs = 1;
                // The filter choice follows the source this time: a source ending in "mrk" gives
                // 2.
                if ((txtSource.Text.Length > 0) && txtSource.Text.EndsWith("mrk"))
                {
                    saveAs = 2;
                }
                // Set the filter
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref strFilter);
                txtDest.Text = cglobal.mglobal.SaveFile(strFilter, "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", ".mrc", saveAs, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"));
                if ((txtDest.Text.Length > 0))
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", txtDest.Text);
                }

                objTip.SetToolTip(txtDest, txtDest.Text);
            }
            else
            {
                // Save directory
                string strFilter = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref strFilter);
                BrowseForFolder objBrowse = new BrowseForFolder();
                txtDest.Text = objBrowse.browseDialog("Destination Directory", strFilter);
                if ((txtDest.Text.Length > 0))
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", txtDest.Text);
                }

                objTip.SetToolTip(txtDest, txtDest.Text);
            }
        }

        /// <summary>
        /// Accepts any drag as a copy. Whether the data is a file is only found out on drop.
        /// </summary>
        private void txtSource_DragEnter(System.Object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void txtSource_DragDrop(System.Object sender, DragEventArgs e)
        {
            // Only the first dropped path is used. If the data has no "FileName" format, GetData
            // returns null and indexing it throws.
            string[] filename = (string[])e.Data.GetData("FileName");
            string strFile = filename[0];
            // On Windows the dropped path goes through ToLongName before it is shown.
            if (cglobal.IsWindows)
            {
                strFile = cglobal.mglobal.ToLongName(strFile);
            }
            txtSource.Text = strFile;
        }

        private void txtDest_DragEnter(System.Object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void txtDest_DragDrop(System.Object sender, DragEventArgs e)
        {
            // The same handling as the source drop, applied to the destination box.
            string[] filename = (string[])e.Data.GetData("FileName");
            string strFile = filename[0];
            if (cglobal.IsWindows)
            {
                strFile = cglobal.mglobal.ToLongName(strFile);
            }
            txtDest.Text = strFile;
        }

        /// <summary>
        /// Releases designer components as well as the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing))
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires their events. Both encoding combos start at
        /// "MARC8", and only the original-encoding list has the 5426 entry.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCharacterConversions));
            this.ck_batch_character_process = new System.Windows.Forms.CheckBox();
            this.cmbfinal = new System.Windows.Forms.ComboBox();
            this.lb_final = new System.Windows.Forms.Label();
            this.lbCaption = new System.Windows.Forms.Label();
            this.cmd_encoding = new System.Windows.Forms.ComboBox();
            this.lb_encoding = new System.Windows.Forms.Label();
            this.lb_UTF8_Header = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.PictureBox();
            this.cmdOpen = new System.Windows.Forms.PictureBox();
            this.txtDest = new System.Windows.Forms.TextBox();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.lb_UTF8_Dest = new System.Windows.Forms.Label();
            this.lb_UTF8_Source = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)this.cmdSave).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.cmdOpen).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ck_batch_character_process
            // 
            this.ck_batch_character_process.AutoSize = true;
            this.ck_batch_character_process.Location = new System.Drawing.Point(17, 192);
            this.ck_batch_character_process.Name = "ck_batch_character_process";
            this.ck_batch_character_process.Size = new System.Drawing.Size(142, 24);
            this.ck_batch_character_process.TabIndex = 41;
            this.ck_batch_character_process.Text = "Batch Process";
            this.ck_batch_character_process.UseVisualStyleBackColor = true;
            this.ck_batch_character_process.CheckedChanged += new System.EventHandler(this.ck_batch_character_process_CheckedChanged);
            // 
            // cmbfinal
            // 
            this.cmbfinal.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbfinal.Items.AddRange(new object[] {
            "MARC8",
            "UTF8",
            "1250 (Central Europe)",
            "1251 (Cyrillic)",
            "1252 (US/Western European)",
            "28591 (ISO-8859-1)",
            "1253 (Greek)",
            "1254 (Turkish)",
            "1255 (Hebrew)",
            "1256 (Arabic)",
            "1257 (Baltic)",
            "1258 (Vietnam)",
            "874 (Thai)",
            "932 (Japanese Shift-JIS)",
            "936 (Simplified Chinese GBK)",
            "949 (Korean)",
            "950 (Traditional Chinese Big5)"});
            this.cmbfinal.Location = new System.Drawing.Point(266, 71);
            this.cmbfinal.Margin = new System.Windows.Forms.Padding(4);
            this.cmbfinal.Name = "cmbfinal";
            this.cmbfinal.Size = new System.Drawing.Size(189, 28);
            this.cmbfinal.TabIndex = 40;
            this.cmbfinal.Text = "MARC8";
            // 
            // lb_final
            // 
            this.lb_final.AutoSize = true;
            this.lb_final.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_final.Location = new System.Drawing.Point(254, 46);
            this.lb_final.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_final.Name = "lb_final";
            this.lb_final.Size = new System.Drawing.Size(124, 20);
            this.lb_final.TabIndex = 39;
            this.lb_final.Text = "Final Encoding:";
            // 
            // lbCaption
            // 
            this.lbCaption.Location = new System.Drawing.Point(20, 408);
            this.lbCaption.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbCaption.Name = "lbCaption";
            this.lbCaption.Size = new System.Drawing.Size(502, 81);
            this.lbCaption.TabIndex = 38;
            // 
            // cmd_encoding
            // 
            this.cmd_encoding.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmd_encoding.Items.AddRange(new object[] {
            "MARC8",
            "UTF8",
            "1250 (Central Europe)",
            "1251 (Cyrillic)",
            "1252 (US/Western European)",
            "28591 (ISO-8859-1)",
            "1253 (Greek)",
            "1254 (Turkish)",
            "1255 (Hebrew)",
            "1256 (Arabic)",
            "1257 (Baltic)",
            "1258 (Vietnam)",
            "874 (Thai)",
            "932 (Japanese Shift-JIS)",
            "936 (Simplified Chinese GBK)",
            "949 (Korean)",
            "950 (Traditional Chinese Big5)",
            "5426 (ISO-5426)"});
            this.cmd_encoding.Location = new System.Drawing.Point(21, 73);
            this.cmd_encoding.Margin = new System.Windows.Forms.Padding(4);
            this.cmd_encoding.Name = "cmd_encoding";
            this.cmd_encoding.Size = new System.Drawing.Size(189, 28);
            this.cmd_encoding.TabIndex = 37;
            this.cmd_encoding.Text = "MARC8";
            // 
            // lb_encoding
            // 
            this.lb_encoding.AutoSize = true;
            this.lb_encoding.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_encoding.Location = new System.Drawing.Point(7, 46);
            this.lb_encoding.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_encoding.Name = "lb_encoding";
            this.lb_encoding.Size = new System.Drawing.Size(146, 20);
            this.lb_encoding.TabIndex = 36;
            this.lb_encoding.Text = "Original Encoding:";
            // 
            // lb_UTF8_Header
            // 
            this.lb_UTF8_Header.AutoSize = true;
            this.lb_UTF8_Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_UTF8_Header.Location = new System.Drawing.Point(13, 25);
            this.lb_UTF8_Header.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_UTF8_Header.Name = "lb_UTF8_Header";
            this.lb_UTF8_Header.Size = new System.Drawing.Size(234, 25);
            this.lb_UTF8_Header.TabIndex = 35;
            this.lb_UTF8_Header.Text = "Character Conversions";
            // 
            // cmdCancel
            // 
            this.cmdCancel.BackColor = System.Drawing.SystemColors.Control;
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmdCancel.Location = new System.Drawing.Point(569, 148);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(110, 40);
            this.cmdCancel.TabIndex = 34;
            this.cmdCancel.Text = "&Close";
            this.cmdCancel.UseVisualStyleBackColor = false;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.BackColor = System.Drawing.SystemColors.Control;
            this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmdOK.Location = new System.Drawing.Point(569, 94);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(4);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(110, 40);
            this.cmdOK.TabIndex = 33;
            this.cmdOK.Text = "&Process";
            this.cmdOK.UseVisualStyleBackColor = false;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdSave.Image = ((System.Drawing.Image)(resources.GetObject("cmdSave.Image")));
            this.cmdSave.Location = new System.Drawing.Point(490, 157);
            this.cmdSave.Margin = new System.Windows.Forms.Padding(4);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(32, 32);
            this.cmdSave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdSave.TabIndex = 32;
            this.cmdSave.TabStop = false;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdOpen
            // 
            this.cmdOpen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdOpen.Image = ((System.Drawing.Image)(resources.GetObject("cmdOpen.Image")));
            this.cmdOpen.Location = new System.Drawing.Point(490, 94);
            this.cmdOpen.Margin = new System.Windows.Forms.Padding(4);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(32, 32);
            this.cmdOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdOpen.TabIndex = 31;
            this.cmdOpen.TabStop = false;
            this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
            // 
            // txtDest
            // 
            this.txtDest.AllowDrop = true;
            this.txtDest.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDest.Location = new System.Drawing.Point(16, 160);
            this.txtDest.Margin = new System.Windows.Forms.Padding(4);
            this.txtDest.Name = "txtDest";
            this.txtDest.Size = new System.Drawing.Size(462, 27);
            this.txtDest.TabIndex = 30;
            this.txtDest.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtDest_DragDrop);
            this.txtDest.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtDest_DragEnter);
            // 
            // txtSource
            // 
            this.txtSource.AllowDrop = true;
            this.txtSource.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSource.Location = new System.Drawing.Point(17, 97);
            this.txtSource.Margin = new System.Windows.Forms.Padding(4);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(462, 27);
            this.txtSource.TabIndex = 29;
            this.txtSource.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtSource_DragDrop);
            this.txtSource.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtSource_DragEnter);
            // 
            // lb_UTF8_Dest
            // 
            this.lb_UTF8_Dest.AutoSize = true;
            this.lb_UTF8_Dest.Location = new System.Drawing.Point(14, 135);
            this.lb_UTF8_Dest.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_UTF8_Dest.Name = "lb_UTF8_Dest";
            this.lb_UTF8_Dest.Size = new System.Drawing.Size(131, 20);
            this.lb_UTF8_Dest.TabIndex = 28;
            this.lb_UTF8_Dest.Text = "Destination File:";
            // 
            // lb_UTF8_Source
            // 
            this.lb_UTF8_Source.AutoSize = true;
            this.lb_UTF8_Source.Location = new System.Drawing.Point(14, 73);
            this.lb_UTF8_Source.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lb_UTF8_Source.Name = "lb_UTF8_Source";
            this.lb_UTF8_Source.Size = new System.Drawing.Size(99, 20);
            this.lb_UTF8_Source.TabIndex = 27;
            this.lb_UTF8_Source.Text = "Source File:";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Ivory;
            this.groupBox1.Controls.Add(this.lb_encoding);
            this.groupBox1.Controls.Add(this.cmd_encoding);
            this.groupBox1.Controls.Add(this.cmbfinal);
            this.groupBox1.Controls.Add(this.lb_final);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(24, 239);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(498, 148);
            this.groupBox1.TabIndex = 42;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Encoding Settings";
            // 
            // frmCharacterConversions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(704, 444);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ck_batch_character_process);
            this.Controls.Add(this.lbCaption);
            this.Controls.Add(this.lb_UTF8_Header);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdOpen);
            this.Controls.Add(this.txtDest);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.lb_UTF8_Dest);
            this.Controls.Add(this.lb_UTF8_Source);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCharacterConversions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Characterset Conversions";
            this.Load += new System.EventHandler(this.frmCharacterConversions_Load);
            ((System.ComponentModel.ISupportInitialize)this.cmdSave).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.cmdOpen).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion windows winform designer generated code


    }

}
