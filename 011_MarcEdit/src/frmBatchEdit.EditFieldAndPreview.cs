/*
 * Batch-edit form handlers, mostly for the edit-field operation and for the preview and
 * copy-to-task links shared by every operation. cmdEditField_Process_Click reads the field, find,
 * replace, mode and position controls, then does one of three things. It can build a tab-separated
 * task line, run the edit on a temporary copy of the caller's records and push the result back, or
 * run it with logging redirected to a report that a preview grid then shows. The shared flags
 * bTask, bCopyTask and bPreviewAction choose that path. The copy links set bCopyTask, and
 * mnuPreviewAction_Click sets bPreviewAction, before they call the ordinary process handlers. The
 * remaining handlers keep related checkboxes consistent, switch panels and toggle opacity.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using meedit60;

namespace MarcEdit
{
    public partial class frmBatchEdit : Form
    {
        /// <summary>
        /// Validation failures return before anything is saved or shown. Task and copy mode also
        /// return before the records are touched.
        /// </summary>
        private void cmdEditField_Process_Click(object sender, EventArgs e)
        {

            // Only opened in preview mode, where it becomes the engine's log. It is closed further
            // down before the report is read.
            StreamWriter sFile = null;

            // Generated on every run but read only when bPreviewAction is set.
            string PreviewReportPath = cglobal.mglobal.GenerateTempFile("");
            string sTempFile = "";
            string sBackupFilename = "";
            string strFieldToEdit = "";
            // Filled by Edit_Field through its ref parameter. It drives the choice between
            // updating the editor, deleting the temporary files and showing the preview.
            int FieldReplacements = 0;
            // Mode passed to the engine and written into task lines: 0 when Match Case is checked,
            // 1 otherwise, 2 when regular expressions are on.
            int regex = 0;

            meedit60.meedit60 mdCommonFunctions = cglobal.mglobal.CreateMEditObject(null);

            if (cmdFieldEdit_Field.Text.Length == 0)
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/field_undefined", "Field cannot be left undefined.."));
                return;
            }

            // An empty position is allowed. A non-empty one only has to contain a colon, so "1:4"
            // passes and "14" is rejected.
            if (txt_FieldEditPosition.Text.Trim().Length > 0)
            {
                //Validate...
                if (txt_FieldEditPosition.Text.IndexOf(":") == -1)
                {
                    cglobal.mglobal.RaiseMessage("Position Format is incorrect.  Must be: startPosition:#ofBytes.  \nExample: 1:4");
                    return;
                }
            }

            // Match Case and regular expressions can't both be checked, because each
            // CheckedChanged handler clears the other. A later regex check can still overwrite
            // this value with 2.
            if (ck_editfield_match_case.Checked == true)
            {
                regex = 0;
            }
            else { regex = 1; }

            if (ck_UserRegularExpressions.Checked == true)
            {
                // The pattern is checked before any file work. Item1 of the returned pair says
                // whether it is valid and Item2 carries the message shown when it is not.
                var validationResponse = mdCommonFunctions.IsValidRegexPattern(txt_FieldEditFind.Text, "", 20);
                var isRegexValid = validationResponse.Item1;

                if (!isRegexValid)
                {
                    var errorMessage = validationResponse.Item2;
                    cglobal.mglobal.RaiseError(errorMessage);

                    return;
                }

                regex = 2;
            }
            strFieldToEdit = cmdFieldEdit_Field.Text;

            // In task mode nothing is edited. The settings are serialised as EDITFIELD, field,
            // find, mode, replace and position, separated by tabs. For example, field 008, find a,
            // mode 1, replace b and position 1:4 give "EDITFIELD\t008\ta\t1\tb\t1:4".
            if ((bTask == true) || (bCopyTask == true))
            {
                string strVal = "";
                strVal = "EDITFIELD" + "\t" + cmdFieldEdit_Field.Text + "\t" + txt_FieldEditFind.Text + "\t"
                    + regex.ToString() + "\t"
                    + txt_FieldEditReplace.Text + "\t" + txt_FieldEditPosition.Text;
                // bCopyTask is set by the copy links just before they call this handler. It is
                // reset here so the next normal click edits records again.
                if (bCopyTask == true)
                {
                    cglobal._TaskClipboard.CopyData(strVal);
                    bCopyTask = false;
                    cglobal.mglobal.RaiseMessage("Task as been copied to clipboard.  Select your task and paste into the task editor.");
                    return;   
                }
                else
                {
                    // Hands the line to the task editor and hides this form instead of closing it.
                    pTEdit.SetTask = strVal;
                    this.Hide();
                    return;
                }
            }
            
            string Find = txt_FieldEditFind.Text;
            string Replace = txt_FieldEditReplace.Text;

            // The status window is skipped when SuppressMessages is set. It is recreated if it was
            // never made or has been disposed, and DoEvents lets it paint before the long edit
            // starts.
            if (SuppressMessages == false)
            {
                if (pobjStatus == null || this.pobjStatus.IsDisposed == true)
                {
                    pobjStatus = new frmStatus();
                }
                this.pobjStatus.lbCaption.Text = "Processing file...please wait.";
                this.pobjStatus.Show();
                System.Windows.Forms.Application.DoEvents();
            }

            // The editor's current records are saved to a fresh temporary file, and Edit_Field
            // works on that copy. The engine's encoding is taken from the caller before the edit
            // runs.
            sTempFile = cglobal.mglobal.GenerateTempFile("");
            pCaller.SaveFile(sTempFile, false, false);
            mdCommonFunctions.FileEncoding = pCaller.pEncoding;

            //Updating FileSave Process so they performance characteristics are consistent between batch edit and the MarcEditor.
            if (this.bPreviewAction == false)
            {
                mdCommonFunctions.LogFileHandle = pCaller.logfilehandle;

            }
            else
            {
                sFile = new StreamWriter(PreviewReportPath, false, new UTF8Encoding(false));
                mdCommonFunctions.LogFileHandle = sFile;
            }

            // Only the leader ("ldr", in any case) or a numeric tag below 10 gets the position
            // appended after a pipe. "008" with "1:4" becomes "008|1:4", while "245" is passed
            // unchanged. The test matches cmdFieldEdit_Field_Leave, which shows the position box
            // for the same fields.
            if ((cglobal.mglobal.IsNumeric(strFieldToEdit, "") == true && System.Convert.ToInt32(strFieldToEdit) < 10) || strFieldToEdit.ToLower() == "ldr")
            {
                strFieldToEdit += "|" + txt_FieldEditPosition.Text;
                //Append the position
            }

            // The edit runs on the temporary file. The returned string is a backup filename that
            // may be empty, and the number of modifications comes back through FieldReplacements.
            sBackupFilename = mdCommonFunctions.Edit_Field(ref sTempFile, ref strFieldToEdit, ref Find, ref Replace, regex, ref FieldReplacements, true);

            if (SuppressMessages == false)
            {
                // Errors while closing the status window are ignored so they can't stop the
                // results from being applied.
                try
                {
                    pobjStatus.Close();
                }
                catch { };
            }

            if (this.bPreviewAction == false)
            {
                // Changes reach the editor only when something was modified and a backup exists.
                // In every other branch the temporary file, and the backup if there is one, are
                // deleted.
                if (FieldReplacements > 0 && sBackupFilename.Length > 0)
                {
                    cglobal.mglobal.UpdateEditor(pCaller, sTempFile, sBackupFilename, FieldReplacements, true, false);
                }
                else if (sBackupFilename.Length > 0)
                {
                    File.Delete(sBackupFilename);
                    File.Delete(sTempFile);
                }
                else
                {
                    File.Delete(sTempFile);
                }

                // With messages suppressed the results are appended to the caller's task status
                // text instead of being shown in a dialog.
                if (SuppressMessages == false)
                {
                    string sMessage = FieldReplacements.ToString() + " modifications were made.";
                    cglobal.mglobal.RaiseMessage(sMessage);
                }
                else
                {
                    pCaller.TaskStatusMessage += "Edit Field Results:" +
                                                 "\nField: " + cmdFieldEdit_Field.Text +
                                                 "\nFind: " + txt_FieldEditFind.Text +
                                                 "\nReplace: " + txt_FieldEditReplace.Text +
                                                 "\nResults: " + FieldReplacements.ToString() + " modifications were made.\n\n";
                }
            }
            else
            {
                // The report writer must be closed before LoadGrid reads PreviewReportPath, so
                // that the logged lines are flushed.
                if (sFile != null)
                {
                    sFile.Close();
                }

                if (FieldReplacements > 0)
                {
                    frmPreviewReport p = new frmPreviewReport();
                    p.Show();
                    Application.DoEvents();
                    // DoEvents lets the preview window appear before the grid is filled from the
                    // report.
                    p.LoadGrid(PreviewReportPath, FieldReplacements, 0);
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No changes were identified.");
                }
            }
        }

        private void cmdFieldEdit_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checking regular expressions clears Match Case, which keeps the mode chosen in the
        /// process handler unambiguous.
        /// </summary>
        private void ck_UserRegularExpressions_CheckedChanged(object sender, EventArgs e)
        {
            if (ck_UserRegularExpressions.Checked == true)
            {
                this.ck_editfield_match_case.Checked = false;
            }
        }

        /// <summary>
        /// The reverse of the handler above: checking Match Case clears regular expressions.
        /// </summary>
        private void ck_editfield_match_case_CheckedChanged(object sender, EventArgs e)
        {
            if (ck_editfield_match_case.Checked == true)
            {
                this.ck_UserRegularExpressions.Checked = false;
            }
        }

        /// <summary>
        /// The position box and its label are visible only for the leader or numeric tags below 10.
        /// Focus moves to the box so the position can be typed at once.
        /// </summary>
        private void cmdFieldEdit_Field_Leave(object sender, EventArgs e)
        {
            if (cmdFieldEdit_Field.Text.ToLower() == "ldr" || (cglobal.mglobal.IsNumeric(cmdFieldEdit_Field.Text, "") == true && System.Convert.ToInt32(cmdFieldEdit_Field.Text) < 10))
            {
                //The thing can be leader dependent
                this.txt_FieldEditPosition.Visible = true;
                this.label26.Visible = true;
                this.txt_FieldEditPosition.Focus();
            }
            else
            {
                this.txt_FieldEditPosition.Visible = false;
                this.label26.Visible = false;
            }
        }

        /// <summary>
        /// Same colon check as the process handler, but it only warns. The edit itself is blocked
        /// later, when the process handler runs.
        /// </summary>
        private void txt_FieldEditPosition_Leave(object sender, EventArgs e)
        {
            if (txt_FieldEditPosition.Text.Trim().Length > 0)
            {
                //Validate...
                if (txt_FieldEditPosition.Text.IndexOf(":") == -1)
                {
                    cglobal.mglobal.RaiseMessage("Position Format is incorrect.  Must be: startPosition:#ofBytes.  \nExample: 1:4");
                    return;
                }
            }
        }

        /// <summary>
        /// Deleting a subfield clears the three options the subfield panel can't combine with it.
        /// </summary>
        private void ck_edit_subfield_delete_subfield_Click(object sender, EventArgs e)
        {
            if (ck_edit_subfield_delete_subfield.Checked == true)
            {
                //Disable other options
                this.ck_Sub_NotPresent.Checked = false;
                this.ck_Sub_New.Checked = false;
                this.ckDeleteDuplicate.Checked = false;
            }
        }

        /// <summary>
        /// The subfield textbox and its label appear only while this box is checked.
        /// </summary>
        private void ck_copy_field_regex_CheckedChanged(object sender, EventArgs e)
        {
            if (ck_copy_field_regex.Checked == true)
            {
                this.label14.Visible = true;
                this.txt_copy_subfield.Visible = true;
            }
            else {
                this.label14.Visible = false;
                this.txt_copy_subfield.Visible = false;
            }
        }

        private void ck_A_addifnotduplicate_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each of these click handlers passes the clicked box and its new checked state to
        /// SetChecks.
        /// </summary>
        private void ck_A_Insert_Click(object sender, EventArgs e)
        {
            bool bLeaveChecked = ((CheckBox)sender).Checked;
            SetChecks(this.ck_A_Insert, bLeaveChecked);
        }

        private void ck_last_Click(object sender, EventArgs e)
        {
            bool bLeaveChecked = ((CheckBox)sender).Checked;
            SetChecks(this.ck_last, bLeaveChecked);

        }

        private void ck_A_not_present_Click(object sender, EventArgs e)
        {
            bool bLeaveChecked = ((CheckBox)sender).Checked;
            SetChecks(this.ck_A_not_present, bLeaveChecked);
        }

        private void ck_A_addifnotduplicate_Click(object sender, EventArgs e)
        {
            bool bLeaveChecked = ((CheckBox)sender).Checked;
            SetChecks(this.ck_A_addifnotduplicate, bLeaveChecked);
        }

        private void ck_AddIfPresent_Click(object sender, EventArgs e)
        {
            bool bLeaveChecked = ((CheckBox)sender).Checked;
            SetChecks(this.ck_AddIfPresent, bLeaveChecked);
        }

        /// <summary>
        /// Besides SetChecks, dedup enables the find box, relabels it "Keep What:" and shows the
        /// advanced options button, which only acts while dedup is checked.
        /// </summary>
        private void ck_dedup_Click(object sender, EventArgs e)
        {
            bool bLeaveChecked = ((CheckBox)sender).Checked;
            SetChecks(this.ck_dedup, bLeaveChecked);
            this.txt_Find_Add.Enabled = true;
            this.label1.Visible = true;
            this.label1.Text = "Keep What:";
            this.label1.Enabled = true;
            this.cmd_advanced_options.Visible = true;
        }

        private void ck_RemoveIfNot_Click(object sender, EventArgs e)
        {
            bool bLeaveChecked = ((CheckBox)sender).Checked;
            SetChecks(this.ck_RemoveIfNot, bLeaveChecked);
        }

        private void ck_edit_subfield_delete_subfield_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void ckDeleteDuplicate_CheckedChanged(object sender, EventArgs e)
        {
             
        }

        /// <summary>
        /// Deleting duplicate subfields clears the options that conflict with it in the subfield
        /// panel.
        /// </summary>
        private void ckDeleteDuplicate_Click(object sender, EventArgs e)
        {
            if (ckDeleteDuplicate.Checked == true)
            {
                this.ck_Sub_NotPresent.Checked = false;
                this.ck_Sub_New.Checked = false;
                this.ck_edit_subfield_delete_subfield.Checked = false;
            }
        }

        private void PAddDelete_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// When the transparency setting reads "1", the form drops to half opacity while inactive.
        /// Activated restores it, and any settings error is ignored.
        /// </summary>
        private void frmBatchEdit_Deactivate(object sender, EventArgs e)
        {
            try //Set Form trans on deactivate
            {
                string bTrans = "-1";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "transparency", "0", ref bTrans);
                
                if (bTrans == "1")
                {
                    this.Opacity = 0.5;
                }
                
            }
            catch { };
 }

        /// <summary>
        /// Restores full opacity when the form is activated, but only if the transparency setting
        /// is "1".
        /// </summary>
        private void frmBatchEdit_Activated(object sender, EventArgs e)
        {
            try //Set Form non-trans on Activate
            {
                string bTrans = "-1";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "transparency", "0", ref bTrans);

                if (bTrans == "1")
                {
                    this.Opacity = 1;
                }
            }
            catch { };
        }

        /// <summary>
        /// The copy/move textbox is shown only while Move Data is checked.
        /// </summary>
        private void ckMoveData_CheckedChanged(object sender, EventArgs e)
        {
            tb_copy_move.Visible = ckMoveData.Checked;
        }

        /// <summary>
        /// Moving a subfield can't be combined with deleting after the copy. The move box is
        /// cleared and disabled while delete is checked and re-enabled when it is cleared.
        /// </summary>
        private void ck_copy_delete_CheckedChanged(object sender, EventArgs e)
        {
            if (ck_copy_delete.Checked == true)
            {
                this.ck_move_subfield.Checked = false;
                this.ck_move_subfield.Enabled = false;
            }
            else
            {
                this.ck_move_subfield.Enabled = true;
            }
        }

        /// <summary>
        /// Removes the Deactivate handler so the opacity change no longer runs while the form is
        /// closing.
        /// </summary>
        private void frmBatchEdit_FormClosing(object sender, FormClosingEventArgs e)
        {           
            this.Deactivate -= new EventHandler(this.frmBatchEdit_Deactivate);
        }

        /// <summary>
        /// Each copy link sets bCopyTask and calls its operation's process handler, which then puts
        /// a task line on the task clipboard instead of editing records.
        /// </summary>
        private void Cp_TaskAddDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.bCopyTask = true;
            this.cmd_A_Add_Click(this, new EventArgs());
            
        }

        private void Cp_TaskDelete_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.bCopyTask = true;
            this.cmd_A_Delete_Click(this, new EventArgs());
        }

        private void Cp_Task_Swap_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.bCopyTask = true;
            this.cmd_Swap_Process_Click(this, new EventArgs());
        }

        private void Cp_Task_Copy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.bCopyTask = true;
            this.cmdCopy_Click(this, new EventArgs());
        }

        /// <summary>
        /// Copy link for the edit-field operation. It goes through the bCopyTask branch of
        /// cmdEditField_Process_Click.
        /// </summary>
        private void LinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.bCopyTask = true;
            this.cmdEditField_Process_Click(this, new EventArgs());
        }

        private void Cp_Task_Indicator_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.bCopyTask = true;
            this.cmd_I_Replace_Click(this, new EventArgs());
        }

        private void Cp_Task_EditSubfield_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.bCopyTask = true;
            cmd_Sub_Replace_Click(this, new EventArgs());
        }

        private void Cp_Task_EditSubfield_Remove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.bCopyTask = true;
            cmd_Sub_Remove_Click(this, new EventArgs());
        }

        /// <summary>
        /// Deleting invalid characters clears the subfield options that can't be combined with it.
        /// </summary>
        private void ck_Delete_invalid_chars_Click(object sender, EventArgs e)
        {
            if (ck_Delete_invalid_chars.Checked == true)
            {
                //Disable other options
                this.ck_Sub_NotPresent.Checked = false;
                this.ck_Sub_New.Checked = false;
                this.ck_edit_subfield_delete_subfield.Checked = false;
                this.ckDeleteDuplicate.Checked = false;
                this.ck_edit_subfield_delete_subfield.Checked = false;
            }
        }

        private void ck_delete_field_if_invalid_char_Click(object sender, EventArgs e)
        {
            bool bLeaveChecked = ((CheckBox)sender).Checked;
            SetChecks(this.ck_delete_field_if_invalid_char, bLeaveChecked);
         
        }

        /// <summary>
        /// Deleting a field because of invalid characters needs no text, so the add/delete textbox
        /// is emptied and disabled until this is unchecked.
        /// </summary>
        private void ck_delete_field_if_invalid_char_CheckStateChanged(object sender, EventArgs e)
        {
            if (ck_delete_field_if_invalid_char.Checked == true)
            {
                this.txt_AddDelete.Enabled = false;
                txt_AddDelete.Text = "";
            }
            else
            {
                this.txt_AddDelete.Enabled = true;
            }
        }

        private void ckRemoveByPostition_Click(object sender, EventArgs e)
        {
            bool bLeaveChecked = ((CheckBox)sender).Checked;
            SetChecks(this.ckRemoveByPostition, bLeaveChecked);
        }

        /// <summary>
        /// Every preview button opens the shared preview context menu. The menu item's Tag later
        /// tells mnuPreviewAction_Click which operation to run.
        /// </summary>
        private void cmdDeletePreview_Click(object sender, EventArgs e)
        {
            cglobal.mglobal.HandleButtonContextClickEvent((Button)sender, mnuContextPreview);
        }

        private void cmdAddPreview_Click(object sender, EventArgs e)
        {
            cglobal.mglobal.HandleButtonContextClickEvent((Button)sender, mnuContextPreview);
        }

        /// <summary>
        /// The preview flag is set around one operation's normal process handler so that handler
        /// logs to a report instead of changing the editor. The flag is cleared again on every
        /// path, including an exception, whose text is shown in a results window.
        /// </summary>
        private void mnuPreviewAction_Click(object sender, EventArgs e)
        {
            this.bPreviewAction = true;
            var mnuSender = (ToolStripMenuItem)sender;

            try
            {
                // The Tag values match the preview button names. An unknown tag runs nothing and
                // falls through to the final reset.
                switch ((string)mnuSender.Tag)
                {
                    case "cmdAddPreview":
                        cmd_A_Add_Click(this, new EventArgs());
                        this.bPreviewAction = false;
                        break;
                    case "cmdDeletePreview":
                        cmd_A_Delete_Click(this, new EventArgs());
                        this.bPreviewAction = false;
                        break;
                    case "cmdCopyPreview":
                        cmdCopy_Click(this, new EventArgs());
                        this.bPreviewAction = false;
                        break;
                    case "cmdEditPreview":
                        cmdEditField_Process_Click(this, new EventArgs());
                        this.bPreviewAction = false;
                        break;
                    case "cmdIndicatorPreview":
                        cmd_I_Replace_Click(this, new EventArgs());
                        this.bPreviewAction = false;
                        break;
                    case "cmdSwapPreview":
                        cmd_Swap_Process_Click(this, new EventArgs());
                        this.bPreviewAction = false;
                        break;
                    case "cmdEditSubfieldPreview":
                        cmd_Sub_Replace_Click(this, new EventArgs());
                        this.bPreviewAction = false;
                        break;
                    case "cmdRemoveSubfieldPreview":
                        cmd_Sub_Remove_Click(this, new EventArgs());
                        this.bPreviewAction = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                this.bPreviewAction = false;
                var p = new frmResults();
                p.LoadString(ex.ToString());
                p.Show();
            }

            this.bPreviewAction = false;
        }

        private void cmdCopyPreview_Click(object sender, EventArgs e)
        {
            cglobal.mglobal.HandleButtonContextClickEvent((Button)sender, mnuContextPreview);
        }

        private void cmdEditPreview_Click(object sender, EventArgs e)
        {
            cglobal.mglobal.HandleButtonContextClickEvent((Button)sender, mnuContextPreview);
        }

        private void cmdIndicatorPreview_Click(object sender, EventArgs e)
        {
            cglobal.mglobal.HandleButtonContextClickEvent((Button)sender, mnuContextPreview);
        }

        private void cmdSwapPreview_Click(object sender, EventArgs e)
        {
            cglobal.mglobal.HandleButtonContextClickEvent((Button)sender, mnuContextPreview);
        }

        private void cmdEditSubfieldPreview_Click(object sender, EventArgs e)
        {
            cglobal.mglobal.HandleButtonContextClickEvent((Button)sender, mnuContextPreview);
        }

        private void cmdRemoveSubfieldPreview_Click(object sender, EventArgs e)
        {
            cglobal.mglobal.HandleButtonContextClickEvent((Button)sender, mnuContextPreview);
        }

        /// <summary>
        /// The navigation links set the clicked link's background with SetLinkBackColor and show
        /// their panel with SetPanelVisible.
        /// </summary>
        private void lnkAddDelete_Click(object sender, EventArgs e)
        {
            SetLinkBackColor(sender);
            SetPanelVisible(PAddDelete);
        }

        private void lnkCopy_Click(object sender, EventArgs e)
        {
            SetLinkBackColor(sender);
            SetPanelVisible(pCopy);
        }

        private void lnk_Edit_Fields_Click(object sender, EventArgs e)
        {
            SetLinkBackColor(sender);
            SetPanelVisible(PFieldEdit);
        }

        private void lnkIndicators_Click(object sender, EventArgs e)
        {
            SetLinkBackColor(sender);
            SetPanelVisible(PIndicator);
        }

        private void lnkSubfield_Click(object sender, EventArgs e)
        {
            SetLinkBackColor(sender);
            SetPanelVisible(PSubfield);
        }

        /// <summary>
        /// Only shows the swap panel. This link does not call SetLinkBackColor.
        /// </summary>
        private void lnkSwapFields_Click(object sender, EventArgs e)
        {
            SetPanelVisible(P_I_Swap);
        }

        private void lnkAddDelete_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }

        /// <summary>
        /// The advanced options dialog opens only while dedup is checked. Saved settings are passed
        /// in, or "ignore_indicators=false" if none are stored.
        /// </summary>
        private void cmd_advanced_options_Click(object sender, EventArgs e)
        {
            if (ck_dedup.Checked == true)
            {
                frm_batch_advanced_options frmBAO = new frm_batch_advanced_options();

                if (string.IsNullOrEmpty(this.str_Advanced_User_Settings))
                {
                    frmBAO.User_Settings = "ignore_indicators=false";
                }
                else
                {
                    frmBAO.User_Settings = this.str_Advanced_User_Settings;
                }

                // The dialog gets this form as frmOwner and is shown modally.
                frmBAO.frmOwner = this;
                frmBAO.ShowDialog();
            }
        }

        /// <summary>
        /// Disposes the designer's component container before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
