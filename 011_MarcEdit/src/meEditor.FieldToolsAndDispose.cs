/*
 * Menu handlers here run record tools on the editor's current text. The 005 and diacritics tools
 * follow a shared path: save the editor contents to a temp file, pass it to a meedit60 processor
 * that returns an output file path, then either reload the editor from that result through
 * UpdateEditor or delete the temp files, and report through RaiseMessage. When bTask is set, the
 * 005 request is stored on pTEditor as a task string instead of being run. The transfer-fields
 * handler copies the record around the cursor into a separate form.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace MarcEdit
{
    public partial class meEditor : Form, Interfaces.IHost
    {
        /// <summary>
        /// A Yes answer requires criteria; an empty entry stops the command. A No answer continues
        /// with empty criteria. In task mode, criteria "abc" becomes the task string "SET005\tabc".
        /// </summary>
        internal void set005ToCurrentTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string criteria = "";
            DialogResult r = MessageBox.Show("Do you want to a changed record criteria", "Update the 005", MessageBoxButtons.YesNo);
            if (r == DialogResult.Yes)
            InputBox.ShowInputBox("Enter the changed record criteria", "Changed Record Criteria", out criteria, "");

            if ((string.IsNullOrEmpty(criteria) && r == DialogResult.Yes))
            {
            cglobal.mglobal.RaiseMessage("No criteria was provided.  Stopping.");
            return;
            }
            if (!bTask)
            { Process005Data(criteria); }
            else
            {
            string sTask = "SET005" + "\t" + criteria;
            pTEditor.SetTask = sTask;
            }
        }

        private void Process005Data(string tmp_FindData)
        {
            string sTempOutFile = "";
            sTempOutFile = cglobal.mglobal.GenerateTempFile("");

            SaveFile(sTempOutFile, false, false);

            // The processor is created without an encoding, so the editor's pEncoding is assigned
            // to FileEncoding before the update runs.
            meedit60.meedit60 med = cglobal.mglobal.CreateMEditObject(null);

            med.FileEncoding = this.pEncoding;
            string tmpFile = "";
            bool modified = false;
            // Update005 returns the output file path and reports through the ref flag whether
            // anything changed.
            tmpFile = med.Update005(sTempOutFile, ref modified, tmp_FindData);
            // The editor reloads only when the flag is set and a path came back. Otherwise the
            // saved copy, and any returned file, are deleted so no temp files are left behind.
            if (modified && tmpFile.Length > 0)
            {
                cglobal.mglobal.UpdateEditor(this, sTempOutFile, tmpFile);
            }
            else
            {
                if (tmpFile.Length > 0)
                {
                    File.Delete(tmpFile);
                    File.Delete(sTempOutFile);
                }
                else
                    File.Delete(sTempOutFile);
            }
            // The message depends only on the modified flag, not on whether a file path was
            // returned.
            if (modified == true)
            {
                cglobal.mglobal.RaiseMessage("The 005 field has been updated to the current date/time for the selected records.");
            }
            else
            {
                cglobal.mglobal.RaiseMessage("No 005 fields were found in the records so no updates were made.");
            }
        }

        private void mnEditStripDiacritics_Click(object sender, EventArgs e)
        {
            string output = "";
            DialogResult result = InputBox.ShowInputBox("Select field or field/subfield combo to remove diacritics.  Format: field$subfield", "Strip Diacritics", out output, "");
            // The command continues only on OK with a non-empty spec in the field$subfield form.
            if (result == DialogResult.OK && output != "")
            {
                if (string.IsNullOrEmpty(output))
                {
                    cglobal.mglobal.RaiseMessage("Operation has been cancelled");
                    return;
                }
                else
                {
                    string tempInFile;
                    tempInFile = cglobal.mglobal.GenerateTempFile("");
                    
                    SaveFile(tempInFile, false, false);
                    // Both arguments are passed by ref, so the processor may change the spec and
                    // the input path before they are used below.
                    string tempOutFile = cglobal.mglobal.CreateMEditObject(this.pEncoding).RemoveTargetedDiacritics(ref output, ref tempInFile);

                    // A non-empty returned path means there is a result to load. Otherwise only
                    // the saved input copy is deleted.
                    if (tempOutFile.Length > 0)
                        cglobal.mglobal.UpdateEditor(this, tempInFile, tempOutFile);
                    else {
                        if (tempOutFile.Length > 0)
                        {
                          File.Delete(tempInFile);
                            File.Delete(tempOutFile);
                        }
                        else
                            File.Delete(tempInFile);
                    }

                    cglobal.mglobal.RaiseMessage("Process has completed.");
                }
            }
        }

        private void mnucEditMenuTransferFields_Click(object sender, EventArgs e)
        {
            int idx = -1;
            string source_record = "";
            string source_001 = "";
            // With a selection active, the upward search is skipped, and the form opens with an
            // empty record and an empty 001.
            if (rtxt_Edit.TextLength > 0)
            {
                if (rtxt_Edit.SelectionLength == 0)
                {
                    // A recorded right-click position is used in preference to the caret.
                    if (this.rightclickPoint != null)
                    {
                        idx = rtxt_Edit.GetCharIndexFromPosition(this.rightclickPoint.Value);
                        // This turns a character index into a line number by counting newlines
                        // before it. An index on the third line leaves two '\n' in the prefix, so
                        // Split yields 3 parts and idx becomes 2.
                        idx = rtxt_Edit.Text.Substring(0, idx).Split('\n').Length - 1;
                    }
                    else
                        idx = rtxt_Edit.Text.Substring(0, rtxt_Edit.SelectionStart).Split('\n').Length - 1;
                    //If a blank line is encountered - stop.
                    int i = idx + 1;
                    // Walks upward from the cursor line to the nearest "=ldr" line, which starts
                    // the record. The index starts one past the cursor line because it is
                    // decremented before each check.
                    do
                    {
                        // The index stops decreasing at 0, so the first line is checked once
                        // before the loop ends.
                        if (i != 0)
                            i--;
                        if (rtxt_Edit.Lines[i].ToLower().StartsWith("=ldr"))
                        {
                            string work_line = "";
                            bool keep_reading = true;
                            

                            // Lines are collected forward from the leader until a blank line or
                            // the end of the text, each followed by Environment.NewLine.
                            do
                            {
                                work_line = rtxt_Edit.Lines[i];

                                if (work_line.Trim().Length == 0)
                                    break;
                                else
                                {
                                    if (work_line.ToLower().StartsWith("=001"))
                                    {
                                        source_001 = work_line;
                                        // This drops the six-character "=001  " prefix, so "=001
                                        // 12345" gives "12345".
                                        source_001 = source_001.Substring("=001  ".Length);
                                    }
                                }
                                source_record += work_line + Environment.NewLine;
                                i = i + 1;
                                keep_reading = i < rtxt_Edit.Lines.Length;
                            } while (keep_reading);

                            // The search ends at the first leader found above the cursor.
                            break;
                        }
                    } while (i > 0);
                }

                // The form receives a reference to this editor along with the record text and the
                // 001 value. The text boxes are filled with the same strings.
                frmtransferfields trs = new frmtransferfields();
                trs.gEditor = this;
                trs.str_source_record = source_record;
                trs.str_source_001 = source_001;

                trs.txt_001.Text = source_001;
                trs.txt_record.Text = source_record;

                trs.Show();

            }

        }

        private void userDefinedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string output = "";
            DialogResult result = InputBox.ShowInputBox("User Defined Material Type Selection", 
                                "Enter the material type code from the 008 that you wish to extract.  Multiple codes can be separated by a comma", 
                                    out output, "[example to extract microfilm and microform: a,b]");
            // A blank entry is rejected, but the untrimmed text is passed on as the custom code
            // list.
            if (result == DialogResult.OK && output.Trim().Length > 0)
                FindMaterial("Custom", output);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
