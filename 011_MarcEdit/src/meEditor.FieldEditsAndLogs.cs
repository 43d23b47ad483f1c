/*
 * Menu, toolbar and key handlers of the meEditor form for coordinate conversion, record checks,
 * ISBN pairing, character clean-up, encoding reloads, autosave, log files and debug packaging.
 * Many editing actions follow one path: save the editor text to a temp file from
 * cglobal.mglobal.GenerateTempFile, run a meedit60 or FormatHandler routine or a line-by-line pass
 * over that file, and pass the input and output files to cglobal.mglobal.UpdateEditor when
 * something changed. When bTask is set, several handlers store a tab-separated command string in
 * pTEditor.SetTask instead of running. The Process... methods take IsTask and bSilent flags that
 * limit their messages. The OpenRefine handlers share export_count and pObjStatus with
 * objF_UpdateStatus, and the log handlers share the logfilehandle writer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Control = System.Windows.Forms.Control;
using Keys = System.Windows.Forms.Keys;

namespace MarcEdit
{
    public partial class meEditor : Form, Interfaces.IHost
    {
        private void sanbornTable3CuttersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the cutter dialog set to the sanborn3 type, showing groupBox2 and hiding
            // groupBox1. ShowDialog blocks, so SetMenus(false) runs only after the dialog closes.
            var objForm = new frmGenerateCutters();
            objForm.gEditor = this;
            objForm.myCutter = frmGenerateCutters.Cutter_Type.sanborn3;
            objForm.groupBox2.Visible = true;
            objForm.groupBox1.Visible = false;
            objForm.ShowDialog();
            this.SetMenus(false);
        }

        // Import/Export
        private void openRefineExport_Click(object sender, EventArgs e)
        {
            // Exports the editor contents to OpenRefine JSON or TSV. The start folder comes from
            // the "save" setting, with UserDataPath as its default. An empty or blank file name
            // from the save dialog ends the handler before anything is written.
            string path = string.Empty;
            string fileName = string.Empty;
            string file_format = "JSON File (*.json)|*.json|Tabbed Delimited File (*.tsv)|*.tsv|All Files (*.*)|*.*";

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref path);
            fileName = cglobal.mglobal.SaveFile(path, file_format, "*.json", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Export OpenRefine Formatted JSON File"));

            if (fileName.Trim().Length == 0)
                return;

            // The export reads from a temp copy of the current editor text, not from the loaded
            // file, so unsaved edits are included.
            string temp_file = cglobal.mglobal.GenerateTempFile("");
            this.SaveFile(temp_file, false, false);

            // Reset before the export so objF_UpdateStatus starts counting from zero.
            this.export_count = 0;

            // Let's do this.
            try
            {
                var refine = new FormatHandler.OpenRefine();

                // Each ProcessedRecord event goes to objF_UpdateStatus, which updates the progress
                // caption and increments export_count.
                refine.UpdateStatus += new FormatHandler.OpenRefine.ProcessedRecord(objF_UpdateStatus);

                Exception myException = null;

                this.pObjStatus = new frmStatus();
                this.pObjStatus.Text = "Exporting Data...";
                this.pObjStatus.lbCaption.Text = "Prepping for Export";
                // The status window is modeless, so DoEvents lets it paint before the long
                // ExportData call blocks the UI thread.
                this.pObjStatus.Show();
                Application.DoEvents();

                var action = FormatHandler.OpenRefine.ExportFormats.JSON;

                // The format is chosen only by a case-sensitive ".tsv" ending: "data.tsv" gives
                // TSV, while "data.TSV" or any other name stays JSON.
                if (fileName.EndsWith(".tsv")){
                    action = FormatHandler.OpenRefine.ExportFormats.TSV;
                }

                // export without bom leftover
                refine.FileEncoding = new UTF8Encoding(encoderShouldEmitUTF8Identifier: false);
                // ExportData reports failure through myException rather than by throwing. Failures
                // from here go to the RaiseError branch below, and the status window closes first.
                refine.ExportData(temp_file, fileName, out myException, action);

                this.pObjStatus.Close();

                if (myException != null)
                {
                    cglobal.mglobal.RaiseError(myException.Message);
                    return;
                }

                MessageBox.Show("Export has completed.", "OpenRefine Export Has Completed");
            }
            catch (Exception ex)
            {
                // pObjStatus may still be open if the throw happened after Show, so it is closed
                // here before the error is raised.
                if (this.pObjStatus != null)
                    this.pObjStatus.Close();
                cglobal.mglobal.RaiseError(ex.Message);
            }
        }

        private void objF_UpdateStatus(object sender, EventArgs e)
        {
            // Shows the count before incrementing it, so the first event reads "Record Exported:
            // 0". It runs on whatever thread raises the event and pumps messages with DoEvents so
            // the label repaints during the export or import.
            this.pObjStatus.lbCaption.Text = "Record Exported: " + export_count.ToString();
            Application.DoEvents();
            export_count += 1;
        }

        private void openRefineImport_Click(object sender, EventArgs e)
        {
            // Imports an OpenRefine TSV or text file into a new temp file and passes the chosen
            // file and the converted output to UpdateEditor. The file name is taken from the open
            // dialog, and a blank name ends the handler.
            string path = string.Empty;
            string fileName = string.Empty;
            string file_format = "Tabbed Delimited File (*.tsv)|*.tsv|Text File (*.txt)|*.txt|All Files (*.*)|*.*";

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref path);
            fileName = cglobal.mglobal.OpenFile(path, file_format, "*.tsv", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Import OpenRefine Formatted JSON File"));
            if (fileName.Trim().Length == 0)
                return;

            string outputFile = cglobal.mglobal.GenerateTempFile("");
            // Import reuses export_count and objF_UpdateStatus, so the caption reads "Record
            // Exported" during an import as well.
            this.export_count = 0;

            // Let's do this.
            try
            {
                var refine = new FormatHandler.OpenRefine();

                refine.UpdateStatus += new FormatHandler.OpenRefine.ProcessedRecord(objF_UpdateStatus);

                Exception myException = null;

                this.pObjStatus = new frmStatus();
                this.pObjStatus.Text = "Importing Data...";
                this.pObjStatus.lbCaption.Text = "Prepping for Import";
                this.pObjStatus.Show();
                Application.DoEvents();

                refine.ImportData(fileName, outputFile, out myException);

                this.pObjStatus.Close();

                if (myException != null)
                {
                    cglobal.mglobal.RaiseError(myException.Message);
                    return;
                }

                MessageBox.Show("Records have been Imported.", "OpenRefine Import Has Completed");
                // UpdateEditor is called only after the success message and only when ImportData
                // left myException null.
                cglobal.mglobal.UpdateEditor(this, fileName, outputFile, 1 , true, false );
            }
            catch (Exception ex)
            {
                if (this.pObjStatus != null)
                    this.pObjStatus.Close();
                cglobal.mglobal.RaiseError(ex.Message);
            }
        }

        internal void convertToDecimalDegreesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The default names field 034 and subfields d, e, f and g, which the prompt lists in
            // the order east long, west long, north lat and south lat.
            string data = "034:d:e:f:g";


            if (InputBox.ShowInputBox("Format: field number:east long:west long:north lat:south lat: e.g. 034:d:e:f:g", "Degrees/Minutes/Seconds to Degree Conversion", out data, "034:d:e:f:g")
                == DialogResult.Cancel)
            {
                // Cancel while the task editor is open clears its pending task so no half-built
                // command remains.
                if (bTask)
                {
                    this.pTEditor.SetTask = "";
                }

                return;
            }

            if (!bTask)
            {
                ProcessConvertToDecimalDegrees(data);
            }
            else
            {
                // In task mode the command is stored as "CONVERTTODECIMAL", a tab and the raw
                // input, for example "CONVERTTODECIMAL\t034:d:e:f:g".
                string x = "CONVERTTODECIMAL\t" + data;
                this.pTEditor.SetTask = x;
            }

        }

        /// <summary>
        /// Converts degree/minute/second coordinates by passing the whole input string, unchanged,
        /// to meedit60.ConvertToDecimalDegrees. It returns false for empty input, for input with
        /// fewer than five colon-separated pieces, and for a reported error when not silent.
        /// Otherwise it returns true.
        /// </summary>
        internal bool ProcessConvertToDecimalDegrees(string sValue, bool IsTask = false, bool bSilent = false)
        {
            if (!String.IsNullOrEmpty(sValue))
            {
                var parts = new string[4];
                var main_parts = sValue.Split(":".ToCharArray());
                // Needs at least five pieces, the field and four subfield codes. "034:d:e:f:g"
                // splits into five and passes, while "034:d:e" has three and is rejected.
                if (main_parts.Length > 4)
                {
                    parts[0] = main_parts[1];
                    parts[1] = main_parts[2];
                    parts[2] = main_parts[3];
                    parts[3] = main_parts[4];
                }
                else
                {
                    if (!bSilent)
                    {
                        cglobal.mglobal.RaiseMessage("Function requires the definition of a field and four coordinates.");
                    }
                    return false;
                }


                int records = 0;
                string strDataFile = cglobal.mglobal.GenerateTempFile("");
                this.SaveFile(strDataFile);
                meedit60.meedit60 objEditor = cglobal.mglobal.CreateMEditObject(null);
                objEditor.FileEncoding = this.pEncoding;
                string strOutput = objEditor.ConvertToDecimalDegrees(strDataFile, sValue, ref records, true);


                // The editor is updated only when records is positive. Zero leaves the text
                // unchanged, and -1 signals an error described by LastError.
                if (records > 0)
                {
                    cglobal.mglobal.UpdateEditor(this, strDataFile, strOutput, records,  true, false);
                }

                // Messages are shown only when not silent. In silent mode an error with records
                // equal to -1 still returns true.
                if (!bSilent)
                {
                    if (records == -1 && objEditor.LastError.Length > 0)
                    {
                        cglobal.mglobal.RaiseError(objEditor.LastError);
                        return false;
                    }
                    else
                    {
                        cglobal.mglobal.RaiseMessage(records.ToString() + " records have been processed.");
                    }
                }

                return true;
            }

            return false;
        }

        private void toolStripMenuItem39_Click(object sender, EventArgs e)
        {
            // Lists records in which the named field, or field plus subfield, occurs more than
            // once, using the configured title field as the label for each hit. The input splits
            // on "$": "245$a" gives field "245" and subfield "a", and "245" gives an empty
            // subfield.
            var data = "";

            InputBox.ShowInputBox("Find records that contain duplicate field/field+subfield (evaluation is just of the field/field+subfield value, not the field/field+subfield data): e.g. 245 or 245$a", "Find Records Containing Duplicate fields", out data, "");

            if (data.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("Field data cannot be left blank");
                return;
            }

            var field = "";
            var subfield = "";

            var parts = data.Split("$".ToCharArray());

            if (parts.Length > 1)
            {
                field = parts[0];
                subfield = parts[1];
            }
            else
            {
                field = parts[0];
                subfield = "";
            }


            //Find the record title -- from preferences
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "title_tag", "245$a", ref data);
            // data is reused here to receive the title_tag setting, which defaults to "245$a".
            string record_title_field = data;

            //Hacktastic solution. If we have a subfield defined in the record title, strip it out.
            if (record_title_field.IndexOf("$") > -1)
            {
                // A title setting such as "245$a" is cut to its first three characters, "245".
                // Substring throws on a setting shorter than three characters, and that case falls
                // back to "245".
                try
                {
                    record_title_field = record_title_field.Substring(0, 3);
                }
                catch
                {
                    record_title_field = "245";
                }
            }

            string sDataFile = cglobal.mglobal.GenerateTempFile("");
            string sTempFile = cglobal.mglobal.GenerateTempFile("");

            this.SaveFile(sDataFile);
            // When UpdateModFile reports true, the document is repaged from the saved file before
            // it is scanned.
            if (cglobal.mglobal.UpdateModFile(this, sDataFile))
            {
                this.RePageDocument(sDataFile);
            }

            var objReader = new StreamReader(sDataFile, this.pEncoding, false);
            var objWriter = new StreamWriter(sTempFile, false, this.pEncoding);


            string sLine = ""; string sField = ""; string sLeader = "";
            int i = 0;
            bool alreadyFound = false;
            bool recordExist = false;
            bool addnew = false;
            var objResults = new frmFindAllResults(this);

            // Scans the mnemonic text one line at a time. sLeader, sField, alreadyFound and addnew
            // hold the state of the current record, and they are reset whenever a record closes.
            while (objReader.Peek() > -1)
            {
                sLine = objReader.ReadLine();
                // A record closes at a blank line, or when the line just read is the last one in
                // the file.
                if (sLine.Length == 0 | objReader.Peek() == -1)
                {
                    if (sLeader.Length > 0)
                    {
                        // A record with no title line is labeled by its leader line.
                        if (sField.Length == 0)
                            sField = sLeader;

                        if (alreadyFound)
                        {
                            // addnew is set only by a second matching line. A record with two
                            // "=245" lines is listed once, and a record with a single one is not
                            // listed.
                            if (addnew)
                            {
                                if (sField.Length == 0)
                                    sField = sLeader;

                                var x = new ListViewItem();
                                var y = new ListViewItem.ListViewSubItem();
                                x.Text = sField;
                                y.Text = "Jump to Record #: " + i.ToString();
                                // The subitem Name holds the record number i, which counts leader
                                // lines from 1.
                                y.Name = i.ToString();
                                x.SubItems.Add(y);
                                objResults.lstresults.Items.Add(x);
                                recordExist = true;
                            }
                        }

                        addnew = false;
                        sLeader = "";
                        alreadyFound = false;
                        sField = "";
                    }
                }
                else
                {
                    // Leader lines start with "=LDR" in any case or with "=000", and each one
                    // starts a new record number.
                    if (sLine.ToLower().StartsWith("=ldr") | sLine.StartsWith("=000"))
                    {
                        sLeader = sLine;
                        i += 1;
                    }

                    if (sLine.StartsWith("=" + record_title_field))
                    {
                        sField = sLine;
                    }

                    // This is a prefix test on the tag, so field "24" would also match "=245" and
                    // "=246" lines.
                    if (sLine.StartsWith("=" + field))
                    {
                        if (subfield != "")
                        {
                            // For a subfield search, a line counts only if it contains "$"
                            // followed by the subfield code anywhere in it.
                            if (sLine.IndexOf("$" + subfield) > -1)
                            {
                                if (alreadyFound)
                                    addnew = true;
                                alreadyFound = true;
                            }
                        }
                        else
                        {
                            if (alreadyFound)
                                addnew = true;
                            alreadyFound = true;
                        }
                    }
                }
            }

            objReader.Close();
            objWriter.Close();
            // The results label template has its {search_string} and {#} placeholders filled with
            // the field and the number of listed records.
            objResults.lb_result_num.Text = objResults.lb_result_num.Text.Replace("{search_string}", field).Replace("{#}", objResults.lstresults.Items.Count.ToString());
            if (recordExist)
                objResults.Show();
            else
                cglobal.mglobal.RaiseMessage("No items found.");
        }

        private void toolStripMenuItem40_Click(object sender, EventArgs e)
        {
        }

        private void toolStripEncoding_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the open file in the encoding chosen in the toolbar combo. Nothing happens
            // when no file is loaded.
            if (this.Loaded_File == "")
                return;

            DialogResult result = new DialogResult();
            EventArgs ex = new EventArgs();

            // Unsaved state is detected from txt_change, a non-empty gTempSpecial or a non-empty
            // Page_Table. Yes saves, No reloads without saving, and Cancel keeps the current text
            // and encoding.
            if (this.txt_change == true || this.gTempSpecial != "" || this.Page_Table.Count > 0)
            {
                result = MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/challenge_file_has_changed", "The file has changed.  Would you like to save the changes?"),
                cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header", "MarcEdit.NET"), MessageBoxButtons.YesNoCancel);

                switch (result)
                {
                    case DialogResult.No:
                        break;
                    case DialogResult.Yes:
                        // With no file name, Save As runs first, and SaveFile follows only if that
                        // produced a name.
                        if (this.Loaded_File.Length == 0)
                        {
                            this.mnuFileSaveAs_Click(sender, ex);
                            if (this.Loaded_File.Length != 0)
                                SaveFile(this.Loaded_File);
                        }
                        else
                            SaveFile(this.Loaded_File);
                        break;
                    case DialogResult.Cancel:
                        return;
                }
            }

            string s = this.toolStripEncoding.Text;
            int i = 0;

            // The ANSEL and UTF8 names are tested before code-page parsing. ANSEL, and an empty
            // selection, fall through to code page 1252 below.
            if (s != "" & s.ToLower() != "ansel" & s.ToLower() != "utf8")
            {
                try
                {
                    // Takes the text before " (" as the code page: "1252 (Western European)" has
                    // "(" at index 5, so Substring(0, 4) gives "1252". Text with no "(" makes
                    // Substring throw, and the catch selects UTF-8.
                    s = s.Substring(0, s.IndexOf("(") - 1).Trim();
                    i = System.Convert.ToInt32(s);

                    // The UTF-8 code page, and any parse or lookup failure, both give a
                    // UTF8Encoding that writes no byte-order mark.
                    if (i == CP_UTF8)
                    {
                        this.pEncoding = new UTF8Encoding(false);
                    }
                    else
                    {
                        this.pEncoding = System.Text.Encoding.GetEncoding(i);
                    }
                }
                catch
                {

                    this.pEncoding = new UTF8Encoding(false);
                }
            }
            else if (s.ToLower() == "utf8")
            {
                this.pEncoding = new UTF8Encoding(false);
            }
            else
                this.pEncoding = System.Text.Encoding.GetEncoding(1252);

            // The file is always reread from disk, so changes answered No are dropped.
            this.LoadFile(this.Loaded_File);
        }
        private void mnuToolsSortRecordOrderCustom_Click(object sender, EventArgs e)
        {
            // Sorts records by a user-given field through meedit60.SortByTitle. The input is
            // padded on the left to five characters, so "035$a" stays as is and "245" becomes "
            // 245".
            meedit60.meedit60 objEditor = cglobal.mglobal.CreateMEditObject(null);
            string strInputPath;
            string strOutput = "";
            string strInput = "";
            var _with1 = objEditor;
            _with1.FileEncoding = this.pEncoding;
            InputBox.ShowInputBox("Enter Custom Sort field (i.e. 035$a)", "Custom Record Order Sort", out strInput, "");
            strInput = strInput.PadLeft(5);
            strInputPath = cglobal.mglobal.GenerateTempFile("");
            this.SaveFile(strInputPath, false, false);
            // strInputPath is passed by ref, so SortByTitle may replace it, and UpdateEditor gets
            // whatever path it holds after the call.
            strOutput = _with1.SortByTitle(ref strInputPath, strInput);
            if (strOutput.Length > 0)
            {
                cglobal.mglobal.UpdateEditor(this, strInputPath, strOutput);
            }
        }
        private void fieldEditsToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void mnuEditShortCutsMissingWord_Click(object sender, EventArgs e)
        {
            // Builds a regular expression that finds lines of a field, or field and subfield, that
            // do not contain a given whole word, then runs Find All with it in the FindReplace
            // form. Cancel at either prompt ends the handler.
            string word = "";
            string fields = "";
            DialogResult result;
            result = InputBox.ShowInputBox("What is the word you are looking for?", "Enter String to Check", out word);

            if (result != DialogResult.Cancel)
            {
                result = InputBox.ShowInputBox("Enter the Field or Field/Subfield to query. (Example: 245 or 245$a)", "Field or Field/Subfield to Search", out fields);
                if (result == DialogResult.Cancel)
                    return;
            }
            else
                return;

            // Leading "=" signs are stripped so both "=245" and "245" work.
            fields = fields.Replace("=", "");

            string search_regex = "";

            // The word is escaped so characters such as "." or "+" are matched literally inside
            // the \b word boundaries.
            word = Regex.Escape(word);

            if (fields.IndexOf("$") > -1)
            {
                // Expects the form "245$a": the tag is at indexes 0 to 2 and the subfield code at
                // index 4. For word "cat" the pattern becomes (=245)(?!.*\$a.*\bcat\b)(.*), and
                // the negative lookahead rejects any 245 line where "cat" appears after $a.
                string sub = fields.Substring(4, 1);

                search_regex = "(=" + fields.Substring(0, 3) +")(?!.*\\$" + sub +".*\\b"+ word +"\\b)(.*)";
            }
            else
            {
                // Without a subfield the word is searched anywhere after the tag, as in
                // (=245)(?!.*\bcat\b)(.*).
                search_regex = "(=" + fields +")(?!.*\\b"+ word +"\\b)(.*)";
            }

            var frm = new FindReplace(this);
            frm.txt_F_Find.Text = search_regex;
            frm.ck_find_regex.Checked = true;

            frm.btn_findall_Click(this, new System.EventArgs());

        }
        private void timer_autosave_Tick(object sender, EventArgs e)
        {
            // The backup runs on a thread-pool thread, so a slow write does not block the UI
            // timer.
            Task.Run(() =>
            {
                Thread.CurrentThread.IsBackground = true;
                this.AutoBackUp();
            });
        }
        private void DeleteAutoBackUp()
        {
            // Removes the current autosave file if present. Delete failures are swallowed so a
            // locked file does not stop the autosave.
            if (File.Exists(pAutoSaveFile))
            {
                try
                {
                    if (File.Exists(pAutoSaveFile))
                    {
                        File.Delete(pAutoSaveFile);
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Ensures the autosave folder exists, removes the previous backup and writes a fresh one
        /// to pAutoSaveFile. The delete must come first because the same path is reused.
        /// </summary>
        private void AutoBackUp()
        {
            //Validate that the autosave directory exists; if not, create it
            if (!Directory.Exists(cglobal.mglobal.AutoSavePath()))
            {
                Directory.CreateDirectory(cglobal.mglobal.AutoSavePath());
            }

            DeleteAutoBackUp();

            //Save this as the new autosave file
            AutoSaveFile(pAutoSaveFile);
        }

        private void lnkLoadAutoSave_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the autosave browser modelessly with this editor as its caller.
            var load_dialog = new frmAutoSave() { pCaller = this };
            load_dialog.Show();
        }

        internal void removeBlankLinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //Check if the task editor is open --> if so, send this to the task veditor!
            if (!this.bTask)
                ProcessBlankLines();
            else
            {
                // In task mode only the bare command "REMOVEBLANKLINES" is stored, with no
                // arguments.
                string x = "REMOVEBLANKLINES";
                this.pTEditor.SetTask = x;
            }

        }

        /// <summary>
        /// Saves the text to a temp file and runs meedit60.RemoveBlankLines. The editor is updated
        /// only when lines were removed and an output path came back. In the other cases the temp
        /// files are deleted. It returns false only if something throws.
        /// </summary>
        internal bool ProcessBlankLines(bool IsTask = false, bool bSilent = false)
        {
            try
            {
                string sOutputPath = "";
                sOutputPath = cglobal.mglobal.GenerateTempFile("");
                this.SaveFile(sOutputPath, false, false);
                meedit60.meedit60 objEditor = cglobal.mglobal.CreateMEditObject(null);
                objEditor.FileEncoding = this.pEncoding;
                string sSuccess = "";
                int lCount = 0;


                sSuccess = objEditor.RemoveBlankLines(ref sOutputPath, ref lCount);
                if (lCount > 0 && sSuccess.Length > 0)
                {
                    cglobal.mglobal.UpdateEditor(this, sOutputPath, sSuccess);
                }
                else if (sSuccess.Length > 0)
                {
                    System.IO.File.Delete(sSuccess);
                    System.IO.File.Delete(sOutputPath);
                }
                else
                {
                    System.IO.File.Delete(sOutputPath);
                }

                // The completion message is shown whenever IsTask is false, even if nothing was
                // removed. bSilent is not consulted here.
                if (!IsTask)
                {
                    cglobal.mglobal.RaiseMessage("File has been processed and any blank lines have been removed.");

                }
                return true;
            }
            catch
            { return false; }
        }

        internal void mnuEditShortcutFieldEditCleanSmartChars_Click(object sender, EventArgs e)
        {

            // If smartlist.txt is missing from the config folder, a copy from the shadow config
            // folder is placed there. A copy failure is ignored, and the later existence check
            // catches it.
            if (!File.Exists(cglobal.mglobal.ConfigDataPath() + "smartlist.txt"))
            {
                //Check for the shadow file...
                if (File.Exists(cglobal.mglobal.ShadowConfigsDataPath() + "smartlist.txt"))
                {
                    try
                    {
                        File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "smartlist.txt", cglobal.mglobal.ConfigDataPath() + "smartlist.txt", true);
                    }
                    catch
                    { }
                }
            }

            DialogResult result = MessageBox.Show("Would you like to Update the Character List before Processing?", "Character Clean-up", MessageBoxButtons.YesNoCancel);
            if (result == DialogResult.Cancel)
                return;
            else
            if (result == DialogResult.Yes)
            {
                // Yes opens smartlist.txt in its associated program through the shell and waits
                // for that process to end, so any edits are saved before the list is read.
                var proc = new System.Diagnostics.Process();
                proc.StartInfo.FileName = cglobal.mglobal.ConfigDataPath() + "smartlist.txt";
                proc.StartInfo.UseShellExecute = true;
                proc.Start();
                proc.WaitForExit();
            }

            if (!File.Exists(cglobal.mglobal.ConfigDataPath() + "smartlist.txt"))
            {
                cglobal.mglobal.RaiseError("Config file: " + cglobal.mglobal.ConfigDataPath() + "smartlist.txt" + "\nwas not found...stopping");
                return;
            }

            //Check if the task editor is open --> if so, send this to the task veditor!
            if (!this.bTask)
                ProcessCleanSmartCharacters("smartlist.txt");
            else
            {
                // In task mode the command is "CLEANSMARTCHARACTERS", a tab and the list file name
                // relative to ConfigDataPath.
                string x = "CLEANSMARTCHARACTERS" + "\t" + "smartlist.txt";
                this.pTEditor.SetTask = x;
            }
        }

        /// <summary>
        /// Builds a replacement table from the tab-separated list file under ConfigDataPath, then
        /// runs meedit60.CleanSmartCharaters over a temp copy of the editor text.
        /// </summary>
        internal bool ProcessCleanSmartCharacters(string sValue, bool IsTask = false, bool bSilent = false)
        {
            Hashtable ht = new Hashtable();
            StreamReader objSReader = null;
            objSReader = new StreamReader(cglobal.mglobal.ConfigDataPath() + sValue, Encoding.UTF8, false);
            string sLine = "";
            string sType = "";
            while (objSReader.Peek() > -1)
            {
                sLine = objSReader.ReadLine();
                if (sLine.Trim().Length > 0)
                {
                    // A comment line mentioning "basic" ends the reading, so entries after it are
                    // not loaded.
                    if (sLine.StartsWith("#") && sLine.ToLower().IndexOf("basic") > -1)
                    {
                        break;
                    }

                    // After a comment line mentioning "regex", keys are stored with a "#regex_"
                    // prefix, which keeps those entries apart from literal ones with the same
                    // text.
                    if (sLine.StartsWith("#") && sLine.ToLower().IndexOf("regex") > -1)
                    {
                        sType = "#regex_";
                    }


                    if (sLine.IndexOf("\t") > -1)
                    {
                        var lsSplit = sLine.Split("\t".ToCharArray());
                        // The first entry for a key is kept, and later duplicates are ignored. The
                        // value is the text up to the second tab.
                        if (!ht.ContainsKey(sType + lsSplit[0]))
                        {
                            ht.Add(sType + lsSplit[0], lsSplit[1]);
                        }
                    }
                }
            }


            objSReader.Close();

            string sTempName = "";
            sTempName = cglobal.mglobal.GenerateTempFile("");
            this.SaveFile(sTempName, false, false);

            meedit60.meedit60 objEditor = cglobal.mglobal.CreateMEditObject(null);
            objEditor.FileEncoding = this.pEncoding;


            string sReturnFile = "";
            int lRecordsProcessed = 0;
            bool bChanged = false;
            sReturnFile = objEditor.CleanSmartCharaters(sTempName, ht, out bChanged, out lRecordsProcessed);

            // The editor is updated only when bChanged is true and an output file exists.
            // Otherwise the output and temp files are deleted.
            if (bChanged == true && sReturnFile.Length > 0)
            {
                cglobal.mglobal.UpdateEditor(this, sTempName, sReturnFile, 1, true);
            }
            else if (sReturnFile.Length > 0)
            {
                System.IO.File.Delete(sReturnFile);
                System.IO.File.Delete(sTempName);
            }
            else
            {
                 System.IO.File.Delete(sTempName);
            }

            // Messages are suppressed only when both bSilent and IsTask are true.
            if (bSilent == false || IsTask == false)
            {
                if (bChanged == true)
                {
                    cglobal.mglobal.RaiseMessage("Defined special characters have been cleaned.\nReported Changed Characters: " + (lRecordsProcessed).ToString());
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No special characters were identified in the file.");
                }
            }

            return true;
        }

        private void viewCurrentLogFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flush writes buffered log text to disk before the file is opened for viewing. The
            // file name comes from the FileStream under the writer.
            if (logfilehandle != null)
            {

                logfilehandle.Flush();
                var fle = ((FileStream)logfilehandle.BaseStream).Name;
                if (File.Exists(fle))
                {
                    var frm = new frmResults();
                    frm.LoadFile(fle);
                    frm.Text = "Log File: " + Path.GetFileName(fle);

                    frm.Show();
                }
                else
                {
                    cglobal.mglobal.RaiseError("Log file not located.");
                }
            }
        }

        private void deleteLogFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Every file in the log folder is tried. Files that cannot be deleted, such as the log
            // still held open by logfilehandle, are skipped silently.
            foreach (string file in System.IO.Directory.GetFiles(cglobal.mglobal.LogDataPath()))
            {
                if (System.IO.File.Exists(file))
                {
                    try
                    {
                        System.IO.File.Delete(file);
                    }
                    catch
                    {
                    }
                }
            }

            cglobal.mglobal.RaiseMessage("Log files not in use at: " + cglobal.mglobal.LogDataPath() + " have been deleted.");
        }

        private void viewAllLogFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mglobal.OpenFileOrFolder(cglobal.mglobal.LogDataPath());
        }

        private void advancedLogManagmentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The current log must be closed before the log manager opens it, and it is reopened
            // in append mode afterward. Nothing happens when no log writer exists.
            var oLog = new frmLogManager();
            string fle = "";

            if (logfilehandle != null)
            {
                fle = ((FileStream)logfilehandle.BaseStream).Name;

                //Need to close the filehandle and re-start it
                logfilehandle.Close();

                oLog.txtLogFile.Text = fle;
                oLog.txtRecords.Text = "[Current File]";
                string sTmpName = cglobal.mglobal.GenerateTempFile("");
                this.SaveFile(sTmpName, false, false);
                // The log manager works against a temp copy of the current editor text named by
                // masked_file, and the record field and open button are disabled.
                oLog.masked_file = sTmpName;
                oLog.txtRecords.Enabled = false;
                oLog.cmdOpen.Visible = false;


                oLog.ShowDialog();


               // The writer is recreated only after the modal dialog closes, using the editor
               // encoding.
               logfilehandle = new System.IO.StreamWriter(fle, true, this.pEncoding);
            }
        }

        private void serviceStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cglobal.mglobal.PingLinkedDataServers();
        }

        private void packageFilesForDebuggingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gathers the editor's temp, mod, special and autosave files into debugging.zip on the
            // desktop. A debug_data folder under the temp path is emptied and used as the staging
            // area.
            DialogResult result = MessageBox.Show("This function will package all application temporary files and save files.  If you are working with large data files, this could take a while.  Would you like to proceed?", "Generate Debug Package", MessageBoxButtons.YesNo);
            if (result == DialogResult.No)
                return;

            string path = cglobal.mglobal.GetTempPath() + "debug_data" + Path.DirectorySeparatorChar;

            //Delete the directory if it exists
            if (Directory.Exists(path))
            {
                try
                {
                    Directory.Delete(path, true);
                    Directory.CreateDirectory(path);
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
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    cglobal.mglobal.RaiseError("Unable to generate the debugging package");
                    return;
                }
            }

            try
            {
                //Load the files
                FastZip zFile = new FastZip();
                string target = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "debugging.zip");

                if (File.Exists(gModFile))
                {
                    Copy2DebugPackage(gModFile, path + new FileInfo(gModFile).Name);
                }

                if (File.Exists(gTempSpecial))
                {
                    Copy2DebugPackage(gTempSpecial, path + new FileInfo(gTempSpecial).Name);
                }

                // cglobal.TmpColl supplies the other temp files. Only files that still exist are
                // copied.
                foreach (string g in cglobal.TmpColl)
                {
                    if (File.Exists(g))
                    {
                        Copy2DebugPackage(g, path + new FileInfo(g).Name);
                    }
                }

                if (File.Exists(this.pAutoSaveFile))
                {
                    Copy2DebugPackage(this.pAutoSaveFile, path + new FileInfo(this.pAutoSaveFile).Name);
                }


                // An old debugging.zip is removed first. If that fails, CreateZip below still
                // attempts to write the target.
                if (File.Exists(target))
                {
                    try
                    {
                        File.Delete(target);
                    }
                    catch
                    {
                    }
                }

                // Zips the staging folder with recursion on and an empty file filter.
                zFile.CreateZip(target, path, true, "");

                //Cleanup
                try
                {
                    // The staging folder is emptied again once the zip is written, on success and
                    // after an error.
                    Directory.Delete(path, true);
                    Directory.CreateDirectory(path);
                }
                catch
                {
                }

                cglobal.mglobal.RaiseMessage("Debug file created at: " + target);
            }
            catch (Exception ex)
            {
                cglobal.mglobal.RaiseError("Unable to generate the debugging package" + "\n\n" + ex.ToString());
                try
                {
                    Directory.Delete(path, true);
                    Directory.CreateDirectory(path);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Copies file g to v without overwriting. When two sources share a file name, only the
        /// first one copied is packaged. Errors are swallowed so one unreadable file does not stop
        /// the package.
        /// </summary>
        private void Copy2DebugPackage(string g, string v)
        {
            try
            {
                if (File.Exists(g))
                {
                    if (!File.Exists(v))
                    {
                        File.Copy(g, v, false);
                     }
                 }
            }
            catch
            {
            }
        }

        private void mnuContextHelp_Click(object sender, EventArgs e)
        {
        }

        private void mnuContextHelp_KeyDown(object sender, KeyEventArgs e)
        {
            // Key handling for the help box is passed to cglobal.mglobal with the help hash, popup
            // strip and placeholder by ref, so that method can replace them.
            cglobal.mglobal.Help_KeyDownEvent(ref this.mnuContextHelp, ref this.pContext_Hash, ref this.tmp_strip, ref this.private_place_holder, e);
        }

        private void mnuContextHelp_TextChanged(object sender, EventArgs e)
        {
            cglobal.mglobal.Help_TextChanged(ref this.mnuContextHelp, ref this.pContextHelp_Collection);
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The context-menu Cut, Copy, Paste, Clear, Find and Replace handlers forward to the
            // main Edit menu handlers.
            mnuEditCut_Click(sender, e);
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mnuEditCopy_Click(sender, e);
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mnuEditPaste_Click(sender, e);
        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mnuEditClear_Click(sender, e);
        }

        private void findToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mnuEditFind_Click(sender, e);
        }

        private void replaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mnuEditReplace_Click(sender, e);
        }
        private void tmp_strip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            cglobal.mglobal.Help_Update_Parent(ref this.private_place_holder, ref this.tmp_strip);
        }

        private void meEditor_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+K moves focus to the help box. Ctrl+Alt+Right and Ctrl+Alt+Left page forward
            // and back, and SuppressKeyPress stops those keys from reaching the text control.
            if (e.Control && e.KeyCode == Keys.K)
            {
                this.mnuContextHelp.Focus();
            }
            else if (e.Control && e.Alt && e.KeyCode == Keys.Right)
            {
                this.btnNext_Click(this, new System.EventArgs());
                e.SuppressKeyPress = true;
                //Navigate next
            }
            else if (e.Control && e.Alt && e.KeyCode == Keys.Left)
            {
                this.btnPre_Click(this, new System.EventArgs());
                e.SuppressKeyPress = true;
                //Navigate previous
            }
        }

        private void mnuFileNew_Click(object sender, EventArgs e)
        {
        }

        private void toolStripSplitButton1_ButtonClick(object sender, EventArgs e)
        {
        }

        private void mnuToolsCluster_Click(object sender, EventArgs e)
        {
            // Opens the clustering tool modelessly with this editor as caller.
            var frm = new frmClustering() { pCaller = this };
            frm.Show();
        }

        private void processSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The settings form gets the default ILS profile held by this editor.
            var f = new frmILS_Processing_Settings() { _ils_profile = this._ils_default_profile };
            f.Show();
        }

        private void generatePairedISBN13ValuesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Adds an ISBN-13 field after each field whose chosen subfield holds an ISBN-10, for
            // example 020$a. recs counts the fields added, not the records.
            var data = "";
            InputBox.ShowInputBox("Creating Paired ISBN-13 for data in field:", "Paired ISBN", out data, "020$a");
            int recs = 0;

            if (data.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("Field/limit data cannot be left blank");
                return;
            }

            // "020$a" splits into field "020" and subfield "a". Input without "$" is refused
            // below.
            var parts = data.Split("$".ToCharArray());

            string field = "";
            string subfield = "";

            // The input must name a subfield after a "$", as in "020$a".
            if (parts.Length < 2)
            {
                cglobal.mglobal.RaiseMessage("Field/limit data must include a subfield, e.g. 020$a");
                return;
            }
            field = parts[0];
            subfield = parts[1];
            ////Save the document

            string dataFile = cglobal.mglobal.GenerateTempFile("");
            string tempFile = cglobal.mglobal.GenerateTempFile("");

            this.SaveFile(dataFile);
            var objReader = new StreamReader(dataFile, this.pEncoding, false);

            // Records are buffered in tHolding and written to tempFile whole when a blank line or
            // the end of the file closes them.
            var objWriter = new StreamWriter(tempFile, false, this.pEncoding);

            string tLine = "";
            string tHolding = "";


            while (objReader.Peek() > -1 || tHolding.Length > 0)
            {
                // Past the end of the file an empty line is read, so the last record closes even
                // when no blank line follows it, its last line kept like the others.
                tLine = objReader.Peek() > -1 ? objReader.ReadLine() : "";
                // A blank line closes the record buffer.
                if (tLine.Length == 0)
                {
                    if (tHolding.Length > 0)
                        objWriter.WriteLine(tHolding);
                    tHolding = "";
                }
                else
                {
                    // The tag test is a prefix test on "=" plus the field, so "02" would also
                    // match "=020" and "=024" lines.
                    if (tLine.StartsWith("=" + field))
                    {
                        //Passed field, now time to parse for subfield

                        var err = false;
                        var found = false;
                        // parts1[0] keeps the tag and indicators. Each later piece is one subfield
                        // that starts with its code.
                        var parts1 = tLine.Split("$".ToCharArray());
                        var newField = "";

                        for (int i = 1; i < parts1.Length; i++)
                        {
                            var newsub = "";

                            // Subfields that start with the chosen code are rebuilt, and all
                            // others are copied unchanged. A matching subfield with no ISBN-10
                            // shape is left out of the new line.
                            if (parts1[i].StartsWith(subfield))
                            {

                                // The regex grabs the first ten-character ISBN-10 shape (nine
                                // digits plus a digit or X) after the subfield code, not inside a
                                // longer digit run; only its
                                // first nine digits are kept, because the ISBN-10 check digit is
                                // replaced.
                                MatchCollection matches = Regex.Matches(parts1[i].Substring(1), @"(?<![0-9])[0-9]{9}[0-9xX](?![0-9])");

                                if (matches.Count > 0)
                                {
                                    found = true;
                                    try
                                    {
                                        var isbn = matches[0].Value;

                                        // The nine kept digits get the "978" prefix, giving twelve
                                        // digits. "0306406152" keeps "030640615", which gives
                                        // "978030640615".
                                        newsub = "978" + isbn.Substring(0, 9);

                                        int j = 0;
                                        // The ISBN-13 check sum weights even positions by 1 and
                                        // odd positions by 3. For 978030640615 that is 27 + 3 × 22
                                        // = 93. 93 mod 10 is 3, and 10 − 3 = 7, giving
                                        // 9780306406157.
                                        for (int z = 0; z < newsub.Length; z++)
                                        {

                                            if (z % 2 == 0)
                                                j = j + Convert.ToInt32(newsub[z].ToString());
                                            else
                                                j = j + (Convert.ToInt32(newsub[z].ToString()) * 3);
                                        }

                                        j %= 10;

                                        // A sum that is already a multiple of ten keeps check
                                        // digit 0 instead of producing 10.
                                        if (j != 0)
                                            j = 10 - j;

                                        // Only the ISBN-13 digits are kept in the rebuilt
                                        // subfield, and other text after the matched ISBN-10 is
                                        // dropped.
                                        newField = newField + "$" + subfield + newsub + j.ToString();
                                    }
                                    catch
                                    {
                                        err = true;
                                    }
                                }
                            }
                            else
                            {
                                newField = newField + "$" + parts1[i];
                            }
                        }

                        newField = parts1[0] + newField;

                        if (found && !err)
                        {
                            // The original field stays unchanged, and the new field is added on
                            // the next line within the same record.
                            tLine = tLine + Environment.NewLine + newField;
                            recs = recs + 1;
                        }
                    }


                    // Lines with only whitespace are dropped from the record but do not close it.
                    if (tLine.Trim().Length > 0)
                    {
                        tHolding = tHolding + tLine + Environment.NewLine;
                    }
                }
            }

            objReader.Close();
            objWriter.Close();

            // The editor is updated only when at least one field was added. The message appears in
            // every case, including a count of 0.
            if (recs > 0)
            {
                cglobal.mglobal.UpdateEditor(this, dataFile, tempFile, recs);
            }

            MessageBox.Show("ISBN-13 Fields Created: " + recs.ToString());
        }

        private void viewInAHexEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens a temp copy of the document in the hex viewer. Unsaved or unnamed text is
            // saved to the temp file, and an unchanged loaded file is copied byte for byte.
            string fle = "";
            if (this.pLoaded_File != "")
            {
                if (this.ptxt_change)
                {
                    fle = cglobal.mglobal.GenerateTempFile("");
                    this.SaveFile(fle, false, false, false, false);
                }
                else
                {
                    fle = cglobal.mglobal.GenerateTempFile("");
                    File.Copy(this.pLoaded_File, fle, true);
                }
            }
            else
            {
                fle = cglobal.mglobal.GenerateTempFile("");
                this.SaveFile(fle, false, false, false, false);
            }

            var frm = new HexView();
            frm.Show();
            // OpenFile is called after Show, so the viewer window is already open when the file
            // loads.
            frm.OpenFile(fle);
        }
    }
}
