/*
 * Runs the subfield-delete, subfield-edit and field-swap actions of the batch edit dialog. It also
 * holds the checkbox handlers that keep those actions' options from clashing. Each action checks
 * its inputs and packs the form values into string and int arrays. When bTask or bCopyTask is set,
 * it writes those values as a tab-separated task line, sends it to the task clipboard or to
 * pTEdit, and runs nothing. Otherwise it saves pCaller's content to a temp file, sends meedit60's
 * log to pCaller's log or to a preview log, and runs the edit on that file. It then either reloads
 * the editor through UpdateEditor or opens a preview report. SuppressMessages skips the prompt and
 * the status form, and adds the results to pCaller.TaskStatusMessage instead of showing a message.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Batch edit dialog.
    /// </summary>
    public partial class frmBatchEdit : Form
    {
        #region Methods

        /// <summary>
        /// Deletes subfields or subfield text. The field and subfield boxes must both be filled
        /// before anything else happens. Unless a copy-to-clipboard is pending or messages are
        /// suppressed, the user must answer Yes to a Yes/No/Cancel prompt. No and Cancel both end
        /// the method without changes.
        /// </summary>
        private void cmd_Sub_Remove_Click(object sender, EventArgs e)
        {
            StreamWriter streamWriter = null;
            // A preview log path is generated on every call, but a writer is opened on it only
            // when bPreviewAction is set.
            var sPreviewLog = cglobal.mglobal.GenerateTempFile();
            var meedit60 = cglobal.mglobal.CreateMEditObject();
            string s = "";
            var sWorkFile = "";
            // sArgs holds "=" plus the field tag, the subfield, the find text and a two-space pad.
            // iOptions holds the mode code, the TextCompare value and the duplicate flag.
            var sArgs = new string[4];
            var iOptions = new int[3];
            // Starts as No, so the work below is skipped unless one of the branches sets Yes.
            var dialogResult = DialogResult.No;
            var iChanges = 0;
            if (cmd_Sub_Field.Text.Length == 0)
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/field_undefined", "Field cannot be left undefined."));
            }
            else if (txt_Sub_Subfield.Text.Length == 0)
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/subfield_undefined", "Subfield cannot be left undefined."));
            }
            else
            {
                // A pending copy to the task clipboard skips the prompt, because nothing is
                // changed in that case.
                if (!bCopyTask)
                {
                    if (!SuppressMessages)
                    {
                        dialogResult = MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/challenge_continue", "Are you sure you want to continue?"), cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header", "MarcEdit.NET"), MessageBoxButtons.YesNoCancel);
                    }
                    else
                    {
                        dialogResult = DialogResult.Yes;
                    }
                }
                else
                {
                    dialogResult = DialogResult.Yes;
                }

                // Only Yes continues. An empty field or subfield never reaches this point.
                if (dialogResult == DialogResult.Yes)
                {
                    // sArgs[3] keeps these two spaces when passed to meedit60. The padding of
                    // sArgs[1] is replaced on the next lines.
                    sArgs[1] = "".PadRight(2);
                    sArgs[3] = "".PadRight(2);
                    // For example, a field of 245 becomes "=245".
                    sArgs[0] = "=" + cmd_Sub_Field.Text;
                    sArgs[1] = txt_Sub_Subfield.Text;
                    sArgs[2] = txt_Sub_Find.Text;
                    // The delete-subfield checkbox is tested first, so if both it and the
                    // invalid-characters checkbox are checked, the mode is 107.
                    if (ck_edit_subfield_delete_subfield.Checked)
                    {
                        iOptions[0] = 107;
                    }
                    else if (ck_Delete_invalid_chars.Checked)
                    {
                        iOptions[0] = 109;
                    }
                    else
                    {
                        iOptions[0] = 0;
                    }

                    // iTaskMode records the mode before the duplicate option can change it. The task
                    // line stores iTaskMode, so a saved task keeps 9 for duplicate deletion, while an
                    // immediate run uses 107 plus the flag in iOptions[2].
                    var iTaskMode = iOptions[0];
                    if (ckDeleteDuplicate.Checked)
                    {
                        // Duplicate deletion wins over both checkboxes above. It forces the
                        // whole-subfield path (107) and marks the run with iOptions[2] = 1.
                        iOptions[2] = 1;
                        iOptions[0] = 107;
                        iTaskMode = 9;
                    }
                    else
                    {
                        iOptions[2] = 0;
                    }

                    // Case-sensitive is tested before regex here, so it wins if both are checked.
                    // The two click handlers below normally keep them exclusive.
                    if (ck_Sub_Case.Checked)
                    {
                        iOptions[1] = Convert.ToInt32(global::meedit60.meedit60.TextCompare.CaseSensitive);
                    }
                    else if (ck_Reg_Express.Checked)
                    {
                        iOptions[1] = Convert.ToInt32(global::meedit60.meedit60.TextCompare.RegularExpression);

                        (bool isValid, string message) = meedit60.IsValidRegexPattern(sArgs[2]);
                        // An invalid pattern is reported as an error, and the method returns
                        // before any task line or temp work file is made.
                        if (isValid == false)
                        {
                            cglobal.mglobal.RaiseError(message);
                            return;
                        }

                        // The preserve-subfield-code compare replaces the plain regex compare only
                        // inside the regex branch. With other compare modes this checkbox has no
                        // effect.
                        if (ckEditSubfieldRemoveSubfieldCodeFromScope.Checked)
                        {
                            iOptions[1] = Convert.ToInt32(global::meedit60.meedit60.TextCompare.RegularExpressionPreserveSubfieldCode);
                        }
                    }
                    else
                    {
                        iOptions[1] = Convert.ToInt32(global::meedit60.meedit60.TextCompare.CaseInsensitive);
                    }

                    // Either flag means the settings are recorded as a task instead of being run
                    // against the file.
                    if (bTask | bCopyTask)
                    {
                        // The line ends with mode and compare joined by "|". For example, field
                        // 500, subfield a, find "x", no checkboxes and duplicate deletion gives
                        // "SUBFIELD_REMOVE\t500\ta\tx\t9|" followed by the CaseInsensitive
                        // integer.
                        var sTask = "SUBFIELD_REMOVE\t" + cmd_Sub_Field.Text + "\t" + txt_Sub_Subfield.Text + "\t" + txt_Sub_Find.Text + "\t" + iTaskMode + "|" + iOptions[1];
                        if (bCopyTask)
                        {
                            cglobal._TaskClipboard.CopyData(sTask);
                            // The flag is cleared after one copy, so the dialog stays open and the
                            // next click is not copied again.
                            bCopyTask = false;
                            cglobal.mglobal.RaiseMessage("Task as been copied to clipboard.  Select your task and paste into the task editor.");
                        }
                        else
                        {
                            // Hands the task line to the task editor and closes the dialog. The
                            // file is not touched.
                            pTEdit.SetTask = sTask;
                            Close();
                        }
                    }
                    else
                    {
                        sWorkFile = cglobal.mglobal.GenerateTempFile();
                        if (!SuppressMessages)
                        {
                            // A new status form is created when there was none or when an earlier
                            // run closed it.
                            if (pobjStatus == null || pobjStatus.IsDisposed)
                            {
                                pobjStatus = new frmStatus();
                            }
                            pobjStatus.lbCaption.Text = "Processing file...please wait.";
                            pobjStatus.Show();
                            // DoEvents lets the status form paint before the processing call below
                            // takes over the UI thread.
                            Application.DoEvents();
                        }

                        // The editor content is saved to the work file first, because the
                        // processing call reads and rewrites that file, not the editor.
                        pCaller.SaveFile(sWorkFile);
                        meedit60.FileEncoding = pCaller.pEncoding;
                        // Normal runs log into the caller's log. A preview writes to its own log
                        // file, which is overwritten and UTF-8 without a byte-order mark, so the
                        // report reads only this run's entries.
                        if (!bPreviewAction)
                        {
                            meedit60.LogFileHandle = pCaller.logfilehandle;
                        }
                        else
                        {
                            streamWriter = new StreamWriter(sPreviewLog, false, new System.Text.UTF8Encoding(false));
                            meedit60.LogFileHandle = streamWriter;
                        }

                        // Modes 107 and 109, including the forced 107 from duplicate deletion, use
                        // Remove_Subfield. Mode 0 uses Remove_Subfield_Text.
                        if (iOptions[0] == 107 | iOptions[0] == 109)
                        {
                            // iChanges is passed by reference and comes back as the modification count
                            // that drives the messages below.
                            s = meedit60.Remove_Subfield(ref sWorkFile, ref sArgs, ref iOptions, ref iChanges);
                        }
                        else
                        {
                            s = meedit60.Remove_Subfield_Text(ref sWorkFile, ref sArgs, ref iOptions, ref iChanges);
                        }

                        if (!SuppressMessages)
                        {

                            // Any exception from closing the status form is ignored, so the
                            // results below are still applied.
                            try
                            {
                                pobjStatus.Close();
                            }
                            catch
                            {
                            }
                        }

                        // A preview never updates the editor. Only the normal branch loads the
                        // work file back through UpdateEditor.
                        if (!bPreviewAction)
                        {
                            cglobal.mglobal.UpdateEditor(pCaller, sWorkFile, s, iChanges, true);
                            if (!SuppressMessages)
                            {
                                // The message text comes from the dictionary, with a built-in
                                // fallback. A {record_number} placeholder is replaced by the
                                // count, so 3 changes give "3 modifications were made." in the
                                // fallback.
                                var sMessage = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/changes_made", iChanges + " modifications were made.");
                                sMessage = sMessage.Replace("{record_number}", iChanges.ToString());
                                cglobal.mglobal.RaiseMessage(sMessage);
                            }
                            else
                            {
                                // With messages suppressed, the result is added to the caller's
                                // task status text, and each entry is followed by a blank line.
                                pCaller.TaskStatusMessage = pCaller.TaskStatusMessage + "Subfield Deletion Results: " + iChanges + " modifications were made." + "\n\n";
                            }
                        }
                        else
                        {
                            // The preview writer is closed before the report loads the log, so its
                            // buffered lines reach the file.
                            if (streamWriter != null)
                            {
                                streamWriter.Close();
                            }

                            // The report opens only when at least one change was counted. Zero
                            // gives a plain message.
                            if (iChanges > 0)
                            {
                                var frmPreviewReport = new frmPreviewReport();
                                frmPreviewReport.Show();
                                frmPreviewReport.LoadGrid(sPreviewLog, iChanges, 0);
                            }
                            else
                            {
                                cglobal.mglobal.RaiseMessage("No changes were identified.");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When New is checked, it clears Not-present and Delete-subfield. Unchecking it changes
        /// nothing else.
        /// </summary>
        private void ck_Sub_New_Click(object sender, EventArgs e)
        {
            if (ck_Sub_New.Checked)
            {
                ck_Sub_NotPresent.Checked = false;
                ck_edit_subfield_delete_subfield.Checked = false;
            }
        }

        /// <summary>
        /// When Not-present is checked, it clears New and Delete-subfield, which mirrors the New
        /// handler.
        /// </summary>
        private void ck_Sub_NotPresent_Click(object sender, EventArgs e)
        {
            if (ck_Sub_NotPresent.Checked)
            {
                ck_Sub_New.Checked = false;
                ck_edit_subfield_delete_subfield.Checked = false;
            }
        }

        /// <summary>
        /// Regex and case-sensitive are kept exclusive. The preserve-subfield-code option is
        /// enabled only while regex is checked, and unchecking regex also clears that option so it
        /// cannot stay on.
        /// </summary>
        private void ck_Reg_Express_Click(object sender, EventArgs e)
        {
            if (ck_Reg_Express.Checked)
            {
                ck_Sub_Case.Checked = false;
                ckEditSubfieldRemoveSubfieldCodeFromScope.Enabled = true;
            }
            else
            {
                ckEditSubfieldRemoveSubfieldCodeFromScope.Enabled = false;
                ckEditSubfieldRemoveSubfieldCodeFromScope.Checked = false;
            }
        }

        /// <summary>
        /// This works one way only: checking case-sensitive clears regex, but unchecking it leaves
        /// regex as it is.
        /// </summary>
        private void ck_Sub_Case_Click(object sender, EventArgs e)
        {
            if (ck_Sub_Case.Checked)
            {
                ck_Reg_Express.Checked = false;

            }
        }

        /// <summary>
        /// Relabels the second input when the field box loses focus. LDR in any case, or a numeric
        /// tag under 10, shows "Position:" and the LDR help button. Other tags show "Subfield:".
        /// For example, "008" becomes 8, which is under 10, so it gets Position, while "245" gets
        /// Subfield. An empty box leaves the label unchanged.
        /// </summary>
        private void cmd_Sub_Field_LostFocus(object sender, EventArgs e)
        {
            if (cmd_Sub_Field.Text.Length != 0)
            {
                if (cmd_Sub_Field.Text.ToUpper() == "LDR")
                {
                    cmdLDRHelp.Visible = true;
                    label6.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "frmBatchEdit", "globals/lb_Position", "Position:");
                }
                else if (!cglobal.mglobal.IsNumeric(cmd_Sub_Field.Text))
                {
                    cmdLDRHelp.Visible = false;
                    label6.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "frmBatchEdit", "globals/lb_Subfield", "Subfield:");
                }
                else if (Convert.ToInt32(cmd_Sub_Field.Text) < 10)
                {
                    cmdLDRHelp.Visible = true;
                    label6.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "frmBatchEdit", "globals/lb_Position", "Position:");
                }
                else
                {
                    cmdLDRHelp.Visible = false;
                    label6.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "frmBatchEdit", "globals/lb_Subfield", "Subfield:");

                }
            }
        }

        /// <summary>
        /// Edits subfield or control-field text. The compare mode is chosen first, and then the
        /// action is either recorded as a task or run. When run, LDR and tags under 10 go through
        /// Edit_ControlField or Advanced_Edit. Other numeric tags and non-numeric tags go through
        /// Edit_Subfield or Advanced_Edit.
        /// </summary>
        internal void cmd_Sub_Replace_Click(object sender, EventArgs e)
        {

            StreamWriter streamWriter = null;
            var sPreviewLog = cglobal.mglobal.GenerateTempFile();
            var meedit60 = cglobal.mglobal.CreateMEditObject();
            var iChanges = 0;
            // iOptions holds the mode code and the TextCompare value.
            var iOptions = new int[2];
            // Unlike the remove handler, regex is tested before case-sensitive here, so regex wins
            // if both are checked.
            if (ck_Reg_Express.Checked)
            {
                meedit60.fixRegEx(txt_Sub_Replace.Text);
                iOptions[1] = Convert.ToInt32(global::meedit60.meedit60.TextCompare.RegularExpression);

                (bool isValid, string message) = meedit60.IsValidRegexPattern(txt_Sub_Find.Text);
                if (isValid == false)
                {
                    cglobal.mglobal.RaiseError(message);
                    return;
                }

                if (ckEditSubfieldRemoveSubfieldCodeFromScope.Checked)
                {
                    iOptions[1] = Convert.ToInt32(global::meedit60.meedit60.TextCompare.RegularExpressionPreserveSubfieldCode);
                }
            }
            else if (ck_Sub_Case.Checked)
            {
                iOptions[1] = Convert.ToInt32(global::meedit60.meedit60.TextCompare.CaseSensitive);
            }
            else
            {
                iOptions[1] = Convert.ToInt32(global::meedit60.meedit60.TextCompare.CaseInsensitive);
            }

            // The task mode is taken straight from the checkboxes in the order New, Not-present,
            // Move, and 0 if none is checked. The "^c" find-text rule used in the run path is not
            // applied here.
            if (bTask | bCopyTask)
            {
                var iTaskMode = 0;
                if (ck_Sub_New.Checked)
                {
                    iTaskMode = 102;
                }
                else if (ck_Sub_NotPresent.Checked)
                {
                    iTaskMode = 101;
                }
                else if (ck_move_subfield.Checked)
                {
                    iTaskMode = 103;
                }

                // The line holds field, subfield, find and replace, then mode and compare joined
                // by "|". For example, 245, a, x, y with New checked gives
                // "SUBFIELD_EDIT\t245\ta\tx\ty\t102|" followed by the compare integer.
                var sTask = "SUBFIELD_EDIT\t" + cmd_Sub_Field.Text + "\t" + txt_Sub_Subfield.Text + "\t" + txt_Sub_Find.Text + "\t" + txt_Sub_Replace.Text + "\t" + iTaskMode + "|" + iOptions[1];
                if (bCopyTask)
                {
                    cglobal._TaskClipboard.CopyData(sTask);
                    bCopyTask = false;
                    cglobal.mglobal.RaiseMessage("Task as been copied to clipboard.  Select your task and paste into the task editor.");
                }
                else
                {
                    pTEdit.SetTask = sTask;
                    Close();
                }
            }
            else
            {
                // The encoding and the log target are set before the field checks below, so a
                // preview log writer is already open if those checks return.
                meedit60.FileEncoding = pCaller.pEncoding;
                if (!bPreviewAction)
                {
                    meedit60.LogFileHandle = pCaller.logfilehandle;
                }
                else
                {
                    streamWriter = new StreamWriter(sPreviewLog, false, new System.Text.UTF8Encoding(false));
                    meedit60.LogFileHandle = streamWriter;
                }

                // An empty field tag stops the edit with a message.
                if (cmd_Sub_Field.Text.Length == 0)
                {
                    cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/field_undefined", "Field cannot be left undefined."));
                    return;
                }

                // A blank subfield is allowed only for LDR or tags under 10, and then only if find
                // text is given. For example, "008" with a blank subfield and find "x" passes,
                // while "245" with a blank subfield is rejected.
                if (txt_Sub_Subfield.Text.Length == 0)
                {
                    if (cmd_Sub_Field.Text.ToLower() == "ldr" || Convert.ToInt32(cmd_Sub_Field.Text) < 10)
                    {
                        if (txt_Sub_Find.Text.Length == 0)
                        {
                            cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/subfield_undefined", "Subfield cannot be left undefined."));
                            return;
                        }
                    }
                    else
                    {
                        cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/subfield_undefined", "Subfield cannot be left undefined."));
                        return;
                    }
                }

                if (!SuppressMessages)
                {
                    if (pobjStatus == null || pobjStatus.IsDisposed)
                    {
                        pobjStatus = new frmStatus();
                    }
                    pobjStatus.lbCaption.Text = "Processing file...please wait.";
                    pobjStatus.Show();
                    Application.DoEvents();
                }

                // Numeric tags and LDR are handled in this block and return from it. Any other tag
                // falls through to the code after it.
                if (cglobal.mglobal.IsNumeric(cmd_Sub_Field.Text) || cmd_Sub_Field.Text.ToLower() == "ldr")
                {
                    // LDR and tags under 10 take this path. Here the second box holds what the
                    // label calls Position.
                    if (cmd_Sub_Field.Text.ToLower() == "ldr" || Convert.ToInt32(cmd_Sub_Field.Text) < 10)
                    {
                        var sWorkFile = cglobal.mglobal.GenerateTempFile();
                        var sResult = "";
                        var sArgs = new string[4];
                        pCaller.SaveFile(sWorkFile);
                        sArgs[0] = "=" + cmd_Sub_Field.Text;
                        sArgs[1] = txt_Sub_Subfield.Text;
                        sArgs[2] = txt_Sub_Find.Text;
                        sArgs[3] = txt_Sub_Replace.Text;
                        if (ck_Reg_Express.Checked)
                        {
                            // With regex on, the replacement text passes through fixRegEx before
                            // it is handed to the editing call.
                            sArgs[3] = meedit60.fixRegEx(sArgs[3]);
                        }

                        // Move uses Advanced_Edit with mode 103. Otherwise Edit_ControlField is
                        // called, which takes no options array, so the compare mode is not passed.
                        if (ck_move_subfield.Checked)
                        {
                            iOptions[0] = 103;
                            sResult = meedit60.Advanced_Edit(ref sWorkFile, ref sArgs, ref iOptions, ref iChanges);
                        }
                        else
                        {
                            sResult = meedit60.Edit_ControlField(ref sWorkFile, ref sArgs, ref iChanges);
                        }

                        if (!SuppressMessages)
                        {

                            try
                            {
                                pobjStatus.Close();
                            }
                            catch
                            {
                            }
                        }

                        // A normal run reloads the editor, reports the count and returns. The
                        // preview handling below runs only when bPreviewAction is set.
                        if (!bPreviewAction)
                        {
                            cglobal.mglobal.UpdateEditor(pCaller, sWorkFile, sResult, iChanges, true);
                            if (!SuppressMessages)
                            {
                                var sMessage = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/changes_made", iChanges + " modifications were made.");
                                sMessage = sMessage.Replace("{record_number}", iChanges.ToString());
                                cglobal.mglobal.RaiseMessage(sMessage);
                            }
                            else
                            {
                                pCaller.TaskStatusMessage = pCaller.TaskStatusMessage + "Subfield Edit Results: " + iChanges + " modifications were made." + "\n\n";
                            }

                            return;
                        }

                        // The preview writer is closed before the report reads the log.
                        if (streamWriter != null)
                        {
                            streamWriter.Close();
                        }

                        if (iChanges > 0)
                        {
                            var frmPreviewReport2 = new frmPreviewReport();
                            frmPreviewReport2.Show();
                            frmPreviewReport2.LoadGrid(sPreviewLog, iChanges, 0);
                            return;
                        }

                        cglobal.mglobal.RaiseMessage("No changes were identified.");
                        return;
                    }
                    else
                    {
                        // With find text present, New and Not-present count only when the find
                        // text does not start with "^c" in any case. For example, find "^Cabc"
                        // with New checked gives mode 0. With no find text, the checkboxes apply
                        // directly. New wins over Not-present.
                        if (txt_Sub_Find.Text.Length > 0)
                        {
                            if (ck_Sub_New.Checked && !txt_Sub_Find.Text.ToLower().StartsWith("^c", StringComparison.Ordinal))
                            {
                                iOptions[0] = 102;
                            }
                            else if (ck_Sub_NotPresent.Checked && !txt_Sub_Find.Text.ToLower().StartsWith("^c", StringComparison.Ordinal))
                            {
                                iOptions[0] = 101;
                            }
                            else
                            {
                                iOptions[0] = 0;
                            }
                        }
                        else if (ck_Sub_New.Checked)
                        {
                            iOptions[0] = 102;
                        }
                        else if (ck_Sub_NotPresent.Checked)
                        {
                            iOptions[0] = 101;
                        }
                        else
                        {
                            iOptions[0] = 0;
                        }

                        if (txt_Sub_Subfield.Text.Length == 0 && Convert.ToInt32(cmd_Sub_Field.Text) >= 10)
                        {
                            cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/subfield_undefined", "Subfield cannot be left undefined."));
                            return;
                        }

                        // Every "$" is removed from the subfield and written back to the text box,
                        // so "$a" becomes "a" both on screen and in sArgs.
                        if (txt_Sub_Subfield.Text.IndexOf("$") != -1)
                        {
                            txt_Sub_Subfield.Text = txt_Sub_Subfield.Text.Replace("$", "");
                        }

                        var sArgs = new string[4];
                        sArgs[0] = "=" + cmd_Sub_Field.Text;
                        sArgs[1] = txt_Sub_Subfield.Text;
                        sArgs[2] = txt_Sub_Find.Text;
                        sArgs[3] = txt_Sub_Replace.Text;
                        if (ck_Reg_Express.Checked)
                        {
                            sArgs[3] = meedit60.fixRegEx(sArgs[3]);
                        }

                        // The wait cursor and the status-bar text are set here and cleared after
                        // UpdateEditor in the normal-run branch.
                        Cursor = Cursors.WaitCursor;
                        var sWorkFile = "";
                        var sResult = "";
                        sWorkFile = cglobal.mglobal.GenerateTempFile();
                        pCaller.SaveFile(sWorkFile);
                        pCaller.SBar1.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "messages/status_bar", "Processing file...please wait.");
                        // Move overrides the mode chosen above with 103 and uses Advanced_Edit.
                        // Otherwise Edit_Subfield receives the mode and the compare value.
                        if (ck_move_subfield.Checked)
                        {
                            iOptions[0] = 103;
                            sResult = meedit60.Advanced_Edit(ref sWorkFile, ref sArgs, ref iOptions, ref iChanges);
                        }
                        else
                        {
                            sResult = meedit60.Edit_Subfield(ref sWorkFile, ref sArgs, ref iOptions, ref iChanges);
                        }

                        if (!SuppressMessages)
                        {

                            try
                            {
                                pobjStatus.Close();
                            }
                            catch
                            {
                            }
                        }

                        // The normal run reloads the editor from the work file and reports the
                        // count, or adds it to TaskStatusMessage when messages are suppressed.
                        if (!bPreviewAction)
                        {
                            cglobal.mglobal.UpdateEditor(pCaller, sWorkFile, sResult, iChanges, true);
                            Cursor = Cursors.Default;
                            pCaller.SBar1.Text = "";
                            if (!SuppressMessages)
                            {
                                var sMessage = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/changes_made", iChanges + " modifications were made.");
                                sMessage = sMessage.Replace("{record_number}", iChanges.ToString());
                                cglobal.mglobal.RaiseMessage(sMessage);
                            }
                            else
                            {
                                pCaller.TaskStatusMessage = pCaller.TaskStatusMessage + "Subfield Edit Results: " + iChanges + " modifications were made." + "\n\n";
                            }
                        }
                        else
                        {
                            // The preview writer is closed before the report reads the log.
                            if (streamWriter != null)
                            {
                                streamWriter.Close();
                            }

                            if (iChanges > 0)
                            {
                                var frmPreviewReport3 = new frmPreviewReport();
                                frmPreviewReport3.Show();
                                frmPreviewReport3.LoadGrid(sPreviewLog, iChanges, 0);
                            }
                            else
                            {
                                cglobal.mglobal.RaiseMessage("No changes were identified.");
                            }
                        }

                        // Returning here keeps the non-numeric code below from running a second
                        // time for the same click.
                        return;
                    }
                }

                // Reached only for non-numeric tags other than LDR. The mode rules match the
                // numeric data-field path, including the "^c" rule.
                if (txt_Sub_Find.Text.Length > 0)
                {
                    if (ck_Sub_New.Checked && !txt_Sub_Find.Text.ToLower().StartsWith("^c", StringComparison.Ordinal))
                    {
                        iOptions[0] = 102;
                    }
                    else if (ck_Sub_NotPresent.Checked && !txt_Sub_Find.Text.ToLower().StartsWith("^c", StringComparison.Ordinal))
                    {
                        iOptions[0] = 101;
                    }
                    else
                    {
                        iOptions[0] = 0;
                    }
                }
                else if (ck_Sub_New.Checked)
                {
                    iOptions[0] = 102;
                }
                else if (ck_Sub_NotPresent.Checked)
                {
                    iOptions[0] = 101;
                }
                else
                {
                    iOptions[0] = 0;
                }

                if (txt_Sub_Subfield.Text.Length == 0 && Convert.ToInt32(cmd_Sub_Field.Text) >= 10)
                {
                    cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/subfield_undefined", "Subfield cannot be left undefined."));
                }
                else
                {
                    // As in the numeric path, every "$" is removed from the subfield text box
                    // before it is used.
                    if (txt_Sub_Subfield.Text.IndexOf("$") != -1)
                    {
                        txt_Sub_Subfield.Text = txt_Sub_Subfield.Text.Replace("$", "");
                    }

                    // The args follow the same layout as the other paths: "=" plus the tag,
                    // subfield, find and replace.
                    var sArgs = new string[4];
                    sArgs[0] = "=" + cmd_Sub_Field.Text;
                    sArgs[1] = txt_Sub_Subfield.Text;
                    sArgs[2] = txt_Sub_Find.Text;
                    sArgs[3] = txt_Sub_Replace.Text;
                    Cursor = Cursors.WaitCursor;
                    var sWorkFile = "";
                    var sResult = "";
                    sWorkFile = cglobal.mglobal.GenerateTempFile();
                    pCaller.SaveFile(sWorkFile);
                    pCaller.SBar1.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "messages/status_bar", "Processing file...please wait.");
                    // Move again overrides the mode with 103 and uses Advanced_Edit. Otherwise
                    // Edit_Subfield receives the chosen mode and compare value.
                    if (ck_move_subfield.Checked)
                    {
                        iOptions[0] = 103;
                        sResult = meedit60.Advanced_Edit(ref sWorkFile, ref sArgs, ref iOptions, ref iChanges);
                    }
                    else
                    {
                        sResult = meedit60.Edit_Subfield(ref sWorkFile, ref sArgs, ref iOptions, ref iChanges);
                    }

                    if (!SuppressMessages)
                    {

                        try
                        {
                            pobjStatus.Close();
                        }
                        catch
                        {
                        }
                    }

                    // The normal run reloads the editor and restores the cursor and status bar. A
                    // preview closes its log and shows the report only when the count is above
                    // zero.
                    if (!bPreviewAction)
                    {
                        cglobal.mglobal.UpdateEditor(pCaller, sWorkFile, sResult, iChanges, true);
                        Cursor = Cursors.Default;
                        pCaller.SBar1.Text = "";
                        if (!SuppressMessages)
                        {
                            var sMessage = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/changes_made", iChanges + " modifications were made.");
                            sMessage = sMessage.Replace("{record_number}", iChanges.ToString());
                            cglobal.mglobal.RaiseMessage(sMessage);
                        }
                        else
                        {
                            pCaller.TaskStatusMessage = pCaller.TaskStatusMessage + "Subfield Edit Results: " + iChanges + " modifications were made." + "\n\n";
                        }
                    }
                    else
                    {
                        if (streamWriter != null)
                        {
                            streamWriter.Close();
                        }

                        if (iChanges > 0)
                        {
                            var frmPreviewReport4 = new frmPreviewReport();
                            frmPreviewReport4.Show();
                            frmPreviewReport4.LoadGrid(sPreviewLog, iChanges, 0);
                        }
                        else
                        {
                            cglobal.mglobal.RaiseMessage("No changes were identified.");
                        }
                    }
                }
            }
        }

        private void ck_Sub_NotPresent_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Moves or copies data from a source field to a target field. Both field tags are
        /// required. sSource and sTarget each hold field, indicators, subfield, find text and a
        /// flag. Blank source indicators become "**", and blank target indicators and subfield are
        /// taken from the source.
        /// </summary>
        private void cmd_Swap_Process_Click(object sender, EventArgs e)
        {

            StreamWriter streamWriter = null;
            var sPreviewLog = cglobal.mglobal.GenerateTempFile();
            var meedit60 = cglobal.mglobal.CreateMEditObject();
            // The work file path is generated up front but is written only when the swap is run,
            // not when it is recorded as a task.
            var sWorkFile = cglobal.mglobal.GenerateTempFile();
            var sResult = "";
            var sSource = new string[5];
            var sTarget = new string[5];
            var iOptions = new int[4];
            var iChanges = 0;
            if (cmd_Swap_Orig_Field.Text.Length == 0 || cmd_Swap_Mod_Field.Text.Length == 0)
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/field_undefined", "Field cannot be left undefined."));
            }
            else
            {
                sSource[0] = cmd_Swap_Orig_Field.Text;
                sSource[1] = txt_Swap_Orig_Ind.Text;
                sSource[2] = txt_Swap_Orig_Subfield.Text;
                sSource[3] = txt_Swap_Orig_Find.Text;
                // The match-all flag is passed as "1"/"0", while sTarget[4] below holds
                // "True"/"False". Each receiver expects its own form.
                sSource[4] = Convert.ToInt32(ck_Match_All_Subfields.Checked).ToString();
                // Blank source indicators become "**", so they are never empty when compared
                // below.
                if (sSource[1].Length == 0)
                {
                    sSource[1] = "**";
                }

                sTarget[0] = cmd_Swap_Mod_Field.Text;
                sTarget[1] = txt_Swap_Mod_Ind.Text;
                sTarget[2] = txt_Swap_Mod_Subfield.Text;
                sTarget[3] = txt_Swap_Mod_Find.Text;
                sTarget[4] = ck_swap_expression.Checked.ToString();
                // A blank target inherits the source value. For example, source indicators "10"
                // with a blank target give "10" for both.
                if (sTarget[1].Length == 0)
                {
                    sTarget[1] = sSource[1];
                }

                if (sTarget[2].Length == 0)
                {
                    sTarget[2] = sSource[2];
                }

                // The trimmed indicator strings must be the same length. For example, source "1"
                // and target "10" are rejected, while both blank gives "**" and "**" and passes.
                if (sSource[1].Trim().Length != sTarget[1].Trim().Length | (string.IsNullOrEmpty(sSource[1]) && string.IsNullOrEmpty(sTarget[1])))
                {
                    cglobal.mglobal.RaiseError("Definited indicators cannot be left blank and must be the same length...stopping");
                    return;
                }

                // iOptions: [0] copy instead of move, [1] 0 none, 1 add, 2 override, [2] sort, [3]
                // once per record.
                iOptions[0] = 0;
                iOptions[1] = 0;
                iOptions[2] = 0;
                iOptions[3] = 0;
                // Swap-copy sets the copy option. Otherwise the data is moved.
                if (ck_Swap_Copy.Checked)
                {
                    iOptions[0] = 1;
                }
                else
                {
                    iOptions[0] = 0;
                }

                // Add is tested before Override, so it wins if both are checked. The click
                // handlers below keep them exclusive.
                if (ck_Swap_Add.Checked)
                {
                    iOptions[1] = 1;
                }
                else if (ck_Swap_Override.Checked)
                {
                    iOptions[1] = 2;
                }
                else
                {
                    iOptions[1] = 0;
                }

                if (ck_swap_sort.Checked)
                {
                    iOptions[2] = 1;
                }
                else
                {
                    iOptions[2] = 0;
                }

                if (ck_swap_once_per.Checked)
                {
                    iOptions[3] = 1;
                }
                else
                {
                    iOptions[3] = 0;
                }

                // The expression checkbox is written to the task line as 1 or 0, while sTarget[4]
                // carries it as "True" or "False" for the run.
                var iExpression = 0;
                iExpression = ck_swap_expression.Checked ? 1 : 0;
                if (bTask | bCopyTask)
                {
                    // The task line uses the raw text box values, not the "**" or inherited values
                    // above, so blank indicators and subfields stay blank in it. Its order is:
                    // source field, indicators, subfield, find; target field, indicators,
                    // subfield; options 0 to 2; target find; option 3; expression; match-all.
                    var sTask = "SWAP\t" + cmd_Swap_Orig_Field.Text + "\t" + txt_Swap_Orig_Ind.Text + "\t" + txt_Swap_Orig_Subfield.Text + "\t" + txt_Swap_Orig_Find.Text + "\t" + cmd_Swap_Mod_Field.Text + "\t" + txt_Swap_Mod_Ind.Text + "\t" + txt_Swap_Mod_Subfield.Text + "\t" + iOptions[0] + "\t" + iOptions[1] + "\t" + iOptions[2] + "\t" + txt_Swap_Mod_Find.Text + "\t" + iOptions[3] + "\t" + iExpression + "\t" + Convert.ToInt32(ck_Match_All_Subfields.Checked);
                    if (bCopyTask)
                    {
                        // The task is copied to the task clipboard and the flag is cleared, so the
                        // dialog stays open for the next action.
                        cglobal._TaskClipboard.CopyData(sTask);
                        bCopyTask = false;
                        cglobal.mglobal.RaiseMessage("Task as been copied to clipboard.  Select your task and paste into the task editor.");
                    }
                    else
                    {
                        pTEdit.SetTask = sTask;
                        Close();
                    }
                }
                else
                {
                    if (!SuppressMessages)
                    {
                        // The status form is recreated when it is missing or was closed by an
                        // earlier run.
                        if (pobjStatus == null || pobjStatus.IsDisposed)
                        {
                            pobjStatus = new frmStatus();
                        }
                        pobjStatus.lbCaption.Text = "Processing file...please wait.";
                        pobjStatus.Show();
                        Application.DoEvents();
                    }

                    meedit60.FileEncoding = pCaller.pEncoding;
                    // The editor content is saved to the work file before Swap_Fields reads it.
                    pCaller.SaveFile(sWorkFile);
                    if (!bPreviewAction)
                    {
                        meedit60.LogFileHandle = pCaller.logfilehandle;
                    }
                    else
                    {
                        // A preview logs to its own UTF-8 file without a byte-order mark, which
                        // the report reads later.
                        streamWriter = new StreamWriter(sPreviewLog, false, new System.Text.UTF8Encoding(false));
                        meedit60.LogFileHandle = streamWriter;
                    }

                    // sWorkFile and iChanges come back by reference. iChanges is the modification count used
                    // below.
                    sResult = meedit60.Swap_Fields(ref sWorkFile, ref sSource, ref sTarget, ref iOptions, ref iChanges);
                    if (!SuppressMessages)
                    {

                        // Any exception from closing the status form is ignored, so the results
                        // are still applied.
                        try
                        {
                            pobjStatus.Close();
                        }
                        catch
                        {
                        }
                    }

                    if (!bPreviewAction)
                    {
                        // The normal run reloads the editor from the work file with the result
                        // string and the change count.
                        cglobal.mglobal.UpdateEditor(pCaller, sWorkFile, sResult, iChanges, true);
                        if (!SuppressMessages)
                        {
                            var sMessage = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/changes_made", iChanges + " modifications were made.");
                            sMessage = sMessage.Replace("{record_number}", iChanges.ToString());
                            cglobal.mglobal.RaiseMessage(sMessage);
                        }
                        else
                        {
                            // With messages suppressed, the result is added to the caller's task
                            // status text with a blank line after it.
                            pCaller.TaskStatusMessage = pCaller.TaskStatusMessage + "Swap Field Results: " + iChanges + " modifications were made." + "\n\n";
                        }
                    }
                    else
                    {
                        // The preview writer is closed before the report reads the log. The report
                        // opens only when at least one change was counted.
                        if (streamWriter != null)
                        {
                            streamWriter.Close();
                        }

                        if (iChanges > 0)
                        {
                            var frmPreviewReport = new frmPreviewReport();
                            frmPreviewReport.Show();
                            frmPreviewReport.LoadGrid(sPreviewLog, iChanges, 0);
                        }
                        else
                        {
                            cglobal.mglobal.RaiseMessage("No changes were identified.");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checking Add clears Override. Unchecking Add changes nothing.
        /// </summary>
        private void ck_Swap_Add_Click(object sender, EventArgs e)
        {
            if (ck_Swap_Add.Checked)
            {
                ck_Swap_Override.Checked = false;

            }
        }

        /// <summary>
        /// Checking Override clears Add, which mirrors the Add handler.
        /// </summary>
        private void ck_Swap_Override_Click(object sender, EventArgs e)
        {
            if (ck_Swap_Override.Checked)
            {
                ck_Swap_Add.Checked = false;
            }
        }

        /// <summary>
        /// CheckedChanged also fires when code unchecks regex, as ck_Sub_Case_Click does, and the
        /// Click handler does not. This keeps the preserve-subfield-code option disabled and
        /// cleared in that case too.
        /// </summary>
        private void ck_Reg_Express_CheckedChanged(object sender, EventArgs e)
        {
            if (!ck_Reg_Express.Checked)
            {
                ckEditSubfieldRemoveSubfieldCodeFromScope.Enabled = false;
                ckEditSubfieldRemoveSubfieldCodeFromScope.Checked = false;
            }
        }

        /// <summary>
        /// Clears case-sensitive whenever the regex checkbox changes, whether it was checked or
        /// unchecked.
        /// </summary>
        private void ck_A_regular_Expression_CheckedChanged(object sender, EventArgs e)
        {
            ck_A_Case.Checked = false;
        }

        private void ck_A_Case_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Any change to the dedup checkbox hides the advanced options button. No code here shows
        /// it again.
        /// </summary>
        private void ck_dedup_CheckedChanged(object sender, EventArgs e)
        {
            if (cmd_advanced_options.Visible)
            {
                cmd_advanced_options.Visible = false;
            }
        }

        /// <summary>
        /// Escape closes the dialog without running any action.
        /// </summary>
        private void frmBatchEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        private void ck_last_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void P_I_Swap_Paint(object sender, PaintEventArgs e)
        {
        }
        #endregion
    }
}
