/*
 * Runs the batch editor's copy-field action and fills the form's controls from stored task
 * parameters, optionally running the matching action straight away. Each group of Populate
 * overloads passes defaults down to its fullest overload, which writes values into the controls
 * and, when brun is true, calls that panel's click handler and then closes the form. cmdCopy_Click
 * has two paths. In task mode (bTask or bCopyTask) it only builds a tab-delimited task line.
 * Otherwise it saves the caller's records to a temp file, runs Copy_Fields on it, and then either
 * reloads the editor or shows a preview grid. SuppressMessages, bPreviewAction, pCaller and
 * pobjStatus are shared with the handlers these methods call, so a populated run reports its
 * results quietly instead of through message boxes.
 */
using System;
using System.CodeDom;
using System.IO;
using System.Text;
using System.Windows.Forms;
using meedit60;

namespace MarcEdit
{
    public partial class frmBatchEdit : Form
	{
		/// <summary>
		/// When bTask is set, the form only collects settings for a task, so the cp_Task* controls
		/// are hidden before the labels are sized.
		/// </summary>
		private void frmBatchEdit_Load(System.Object sender, System.EventArgs e)
		{
			if (bTask)
			{
				cp_TaskAdd.Visible = false;
				cp_TaskDelete.Visible = false;
				cp_Task_Copy.Visible = false;
				cp_Task_EditField.Visible = false;
				cp_Task_EditSubfield.Visible = false;
				cp_Task_EditSubfield_Remove.Visible = false;
				cp_Task_Indicator.Visible = false;
				cp_Task_Swap.Visible = false;
			}
			cglobal.mglobal.SizeLabels(this);

		}

		private void cmdCopyClose_Click(System.Object sender, System.EventArgs e)
		{
			Close();
		}
		private void cmdCopy_Click(System.Object sender, System.EventArgs e)
		{
            // This path is used only in preview mode, where it becomes the log file that the
            // preview grid reads after the copy has run.
            string select_file = cglobal.mglobal.GenerateTempFile("");
			StreamWriter ostreamwriter = null;
			string sTmp = "";
			meedit60.meedit60 oMe = cglobal.mglobal.CreateMEditObject();
			string outLine = "";
			string sTemp;
			// Param slots: [0] source tag, [1] destination tag, [2] delete flag, [3] regex flag,
			// [4] subfield text, [5] move spec ("true:<pos>" or empty).
			string[] Param = new string[6];
			int Count = 0;

			// Both tags are required, and the method returns before any task string is built or
			// any file is touched.
			if (cmd_copy_dest.Text == "" || cmd_copy_source.Text == "")
			{
				cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/field_undefined", "Field cannot be left undefined."));
				return;
			}

			
			// Each tag gets a leading "=", so source "245" is passed as "=245".
			Param[0] = "=" + cmd_copy_source.Text;
			Param[1] = "=" + cmd_copy_dest.Text;
			if (ck_copy_delete.Checked)
			{
				Param[2] = "true";
			}
			else
			{
				Param[2] = "false";
			}

			// The pattern is checked before any task string or file work, so an invalid regex
			// aborts the whole action, including task mode.
			if (ck_copy_field_regex.Checked)
			{
                (bool isValid, string error_message) = oMe.IsValidRegexPattern(txt_copyfield_find.Text, "", meedit60.meedit60.RegexCacheType.COPY);

				if (!isValid)
				{
					cglobal.mglobal.RaiseError(error_message);
					return;
				}

				Param[3] = "true";
				// Subfield text is passed on only when regex mode is on; otherwise slot 4 is
				// empty.
				Param[4] = txt_copy_subfield.Text;
			}
			else
			{
				Param[3] = "false";
				Param[4] = "";
			}

			if (ckMoveData.Checked)
			{
				// Position "2" gives "true:2". PopulateCopy reads this back by splitting on ":"
				// and taking the second part.
				Param[5] = "true:" + txt_copy_position.Text;
			}
			else
			{
				Param[5] = "";
			}

			// The find text is passed by ref to Copy_Fields.
			sTemp = txt_copyfield_find.Text;


			// In task mode nothing is processed; the settings are turned into a task line instead.
			if (bTask || bCopyTask)
			{
				// The field order differs from Param: the find text comes before the subfield
				// text, and the regex flag comes after both. For example, copying 245 to 500 with
				// nothing else set gives "COPY\t245\t500\tfalse\t\t\tfalse\t", with a trailing tab
				// because Param[5] is empty.
				string outString = "COPY\t" + cmd_copy_source.Text + "\t" + cmd_copy_dest.Text + "\t" + ck_copy_delete.Checked.ToString().ToLower() +
					"\t" + txt_copyfield_find.Text + "\t" + txt_copy_subfield.Text + "\t" + ck_copy_field_regex.Checked.ToString().ToLower() +
					"\t" + Param[5];

				if (bCopyTask)
				{
					cglobal._TaskClipboard.CopyData(outString);
					// The flag is cleared after one use, so the next click goes back to the normal
					// task or processing path.
					bCopyTask = false;
					cglobal.mglobal.RaiseMessage("Task as been copied to clipboard.  Select your task and paste into the task editor.");
				}
				else
				{
					// The line goes to the task editor and the form closes, so no records are
					// changed here.
					pTEdit.SetTask = outString;
					Close();
				}

				return;
			}

			// This second temp file holds the caller's current records. It is passed by ref to
			// Copy_Fields and then handed to UpdateEditor.
			sTmp = cglobal.mglobal.GenerateTempFile("");

			// The normal run logs to the caller's log handle. A preview instead writes its log to
			// select_file as UTF-8 with no byte order mark.
			if (!bPreviewAction)
			{
				oMe.LogFileHandle = pCaller.logfilehandle;
			}
			else
			{
				ostreamwriter = new StreamWriter(select_file, false, new UTF8Encoding(false));
				oMe.LogFileHandle = ostreamwriter;
			}

			if (!SuppressMessages)
			{
				// An existing status window is reused unless it has been disposed. DoEvents lets
				// it paint before the long copy blocks the UI thread.
				if (pobjStatus == null || pobjStatus.IsDisposed)
				{
					pobjStatus = new frmStatus();
				}
				pobjStatus.lbCaption.Text = "Processing file...please wait.";
				pobjStatus.Show();
				Application.DoEvents();
			}

			// The records must be saved, and the encoding copied from the caller, before
			// Copy_Fields reads the temp file.
			pCaller.SaveFile(sTmp, false, false);

			oMe.FileEncoding = pCaller.pEncoding;

			// Copy_Fields returns the result line and sets Count through ref, which decides both
			// the message and whether a preview is shown.
			outLine = oMe.Copy_Fields(ref sTmp, ref Param, ref sTemp, ref Count, true);

			if (!SuppressMessages)
			{
				// Any error while closing the status window is swallowed so that the results are
				// still applied.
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
				cglobal.mglobal.UpdateEditor(pCaller, sTmp, outLine, Count);
				string SingleDictionary = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/changes_made", Count + " modifications were made.");
				// The dictionary text may contain a {record_number} placeholder, which is filled
				// with the count. For example, Count 12 turns "{record_number} changes" into "12
				// changes".
				SingleDictionary = SingleDictionary.Replace("{record_number}", Count.ToString());
				if (!SuppressMessages)
				{
					cglobal.mglobal.RaiseMessage(SingleDictionary);
				}
				else
				{
                    // With messages suppressed, results build up in TaskStatusMessage so that a
                    // task run can report all its steps together.
                    pCaller.TaskStatusMessage += "Copy Field Results:\n" + Count + " modifications were made.\n\n";
				}
				
				
			}
			else
			{
				// The log writer is closed first so the preview grid reads a complete file.
				if (ostreamwriter != null)
				{
					ostreamwriter.Close();
				}

				// The grid opens only when at least one change was counted.
				if (Count > 0)
				{
					frmPreviewReport opreview = new frmPreviewReport();
					opreview.Show();
					opreview.LoadGrid(select_file, Count, 0);
				}
				else
				{
					cglobal.mglobal.RaiseMessage("No changes were identified.");
				}
			}

		}

		private void lnkCopy_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
		}

		/// <summary>
		/// pPanels and lLink are parallel arrays: idx pairs each panel with its link, so their
		/// orders must match. Only the link of the matching panel gets the highlight colour. A
		/// panel not in the list leaves every listed panel hidden, and it is still brought to the
		/// front.
		/// </summary>
		public void SetPanelVisible(Panel p)
		{
			Panel[] pPanels = {
				P_I_Swap,
				PAddDelete,
				pCopy,
				PSubfield,
				PIndicator,
				PFieldEdit
			};

			LinkLabel[] lLink = new LinkLabel[6];
			lLink[0] = lnkSwapFields;
			lLink[1] = lnkAddDelete;
			lLink[2] = lnkCopy;
			lLink[3] = lnkSubfield;
			lLink[4] = lnkIndicators;
			lLink[5] = lnk_Edit_Fields;

			int idx = 0;

			foreach (Panel P in pPanels)
			{
				if (P == p)
				{
					SetLinkBackColor(lLink[idx]);
					P.Visible = true;
				}
				else
				{
					P.Visible = false;
				}
				idx += 1;
			}

			p.BringToFront();
		}

		/// <summary>
		/// Without brun, the action runs at once and the form closes.
		/// </summary>
		internal void PopulateSubfieldRemove(string sField, string sSubfield, string sFind, int lOption)
		{
			PopulateSubfieldRemove(sField, sSubfield, sFind, lOption, true);
		}

		internal void PopulateSubfieldRemove(string sField, string sSubfield, string sFind, int lOption, bool brun)
		{
			// Special code 0 matches none of the cases below, so the option checkboxes keep their
			// current state.
			PopulateSubfieldRemove(sField, sSubfield, sFind, 0, lOption, brun);
		}

		internal void PopulateSubfieldRemove(string sField, string sSubfield, string sFind, int iSpecial, int lOption, bool brun)
		{
			cmd_Sub_Field.Text = sField;
			txt_Sub_Subfield.Text = sSubfield;
			txt_Sub_Find.Text = sFind;
			SuppressMessages = true;

			// Codes 107, 9 and 109 each turn on exactly one option (delete subfield, delete
			// duplicate, delete invalid characters) and clear the others. Any other code changes
			// none of them.
			if (Convert.ToInt32("107") == iSpecial)
			{
				ck_Sub_New.Checked = false;
				ck_Sub_NotPresent.Checked = false;
				ck_move_subfield.Checked = false;
				ck_edit_subfield_delete_subfield.Checked = true;
				ck_Delete_invalid_chars.Checked = false;
                ckDeleteDuplicate.Checked = false;
			}
			else if (iSpecial == 9)
			{
				ck_Sub_New.Checked = false;
				ck_Sub_NotPresent.Checked = false;
				ck_move_subfield.Checked = false;
				ck_edit_subfield_delete_subfield.Checked = false;
				ck_Delete_invalid_chars.Checked = false;
				ckDeleteDuplicate.Checked = true;
			}
			else if (Convert.ToInt32("109") == iSpecial)
			{
				ck_Sub_New.Checked = false;
				ck_Sub_NotPresent.Checked = false;
				ck_move_subfield.Checked = false;
				ck_edit_subfield_delete_subfield.Checked = false;
				ckDeleteDuplicate.Checked = false;
				ck_Delete_invalid_chars.Checked = true;
			}

			// lOption is compared with TextCompare values: Regexp turns on regex, Binary turns on
			// case-sensitive matching, and any other value turns both off.
			if (Convert.ToInt32(meedit60.meedit60.TextCompare.Regexp) == lOption)
			{
				ck_Reg_Express.Checked = true;
				ck_Sub_Case.Checked = false;
			}
			else if (Convert.ToInt32(meedit60.meedit60.TextCompare.Binary) == lOption)
			{
				ck_Sub_Case.Checked = true;
				ck_Reg_Express.Checked = false;
			}
			else
			{
				ck_Sub_Case.Checked = false;
				ck_Reg_Express.Checked = false;
			}

			// Clicking in code reuses the panel's own validation and processing, then the form
			// closes.
			if (brun)
			{
				cmd_Sub_Remove_Click(new object(), new EventArgs());
				Close();
			}
		}

		internal void PopulateSubfieldReplace(string sField, string sSubfield, string sFind, string sReplace, int iSpecial, int lOption)
		{
			PopulateSubfieldReplace(sField, sSubfield, sFind, sReplace, iSpecial, lOption, true);
		}

		internal void PopulateSubfieldReplace(string sField, string sSubfield, string sFind, string sReplace, int iSpecial, int lOption, bool brun)
		{
			cmd_Sub_Field.Text = sField;
			txt_Sub_Subfield.Text = sSubfield;
			txt_Sub_Find.Text = sFind;
			txt_Sub_Replace.Text = sReplace;

			SuppressMessages = true;

			if (Convert.ToInt32(meedit60.meedit60.TextCompare.Regexp) == lOption)
			{
				ck_Reg_Express.Checked = true;
				ck_Sub_Case.Checked = false;
			}
			else if (Convert.ToInt32(meedit60.meedit60.TextCompare.Binary) == lOption)
			{
				ck_Sub_Case.Checked = true;
				ck_Reg_Express.Checked = false;
			}
			else
			{
				ck_Sub_Case.Checked = false;
				ck_Reg_Express.Checked = false;
			}


			// 102 selects the new-subfield option, 101 the not-present option, and 103 the move
			// option. Other codes leave these three boxes as they are.
			if (Convert.ToInt32("102") == iSpecial)
			{
				ck_Sub_New.Checked = true;
				ck_Sub_NotPresent.Checked = false;
				ck_move_subfield.Checked = false;
			}
			else if (Convert.ToInt32("101") == iSpecial)
			{
				ck_Sub_New.Checked = false;
				ck_Sub_NotPresent.Checked = true;
				ck_move_subfield.Checked = false;
			}
			else if (Convert.ToInt32("103") == iSpecial)
			{
				ck_Sub_New.Checked = false;
				ck_Sub_NotPresent.Checked = false;
				ck_move_subfield.Checked = true;
			}

			if (brun)
			{
				cmd_Sub_Replace_Click(new object(), new EventArgs());
				Close();
			}
		}

		internal void PopulateSwapField(string sOField, string sOInd, string sOSubfield, string sOFind, string sMField, string sMInd, string sMSubfield, int Opt1, int Opt2)
		{
			// This shorter overload passes Opt3 = 1, so the sort option is turned on.
			PopulateSwapField(sOField, sOInd, sOSubfield, sOFind, sMField, sMInd, sMSubfield, Opt1, Opt2, 1, true);
		}

		internal void PopulateSwapField(string sOField, string sOInd, string sOSubfield, string sOFind, string sMField, string sMInd, string sMSubfield, int Opt1, int Opt2, int Opt3)
		{
			PopulateSwapField(sOField, sOInd, sOSubfield, sOFind, sMField, sMInd, sMSubfield, Opt1, Opt2, Opt3, true);
		}

		internal void PopulateSwapField(string sOField, string sOInd, string sOSubfield, string sOFind, string sMField, string sMInd, string sMSubfield, int Opt1, int Opt2, int Opt3, bool brun)
		{
			PopulateSwapField(sOField, sOInd, sOSubfield, sOFind, sMField, sMInd, sMSubfield, "", Opt1, Opt2, Opt3, brun);
		}

		internal void PopulateSwapField(string sOField, string sOInd, string sOSubfield, string sOFind, string sMField, string sMInd, string sMSubfield, string sMFind, int Opt1, int Opt2, int Opt3, bool brun)
		{
			// Opt4, the expression flag and match-all default to 0, which unchecks their boxes.
			PopulateSwapField(sOField, sOInd, sOSubfield, sOFind, sMField, sMInd, sMSubfield, sMFind, Opt1, Opt2, Opt3, 0, 0, brun, 0);
		}

		internal void PopulateSwapField(string sOField, string sOInd, string sOSubfield, string sOFind, string sMField, string sMInd, string sMSubfield, string sMFind, int Opt1, int Opt2, int Opt3, int Opt4, int ck_m_expression, bool brun, int ck_match_all = 0)
		{
			try
			{
				SuppressMessages = true;
				cmd_Swap_Orig_Field.Text = sOField;
				txt_Swap_Orig_Ind.Text = sOInd;
				txt_Swap_Orig_Subfield.Text = sOSubfield;
				txt_Swap_Orig_Find.Text = sOFind;
				// Any nonzero value checks the box.
				this.ck_Match_All_Subfields.Checked = Convert.ToBoolean(ck_match_all);
				cmd_Swap_Mod_Field.Text = sMField;
				txt_Swap_Mod_Ind.Text = sMInd;
				txt_Swap_Mod_Subfield.Text = sMSubfield;
				txt_Swap_Mod_Find.Text = sMFind;

				if (Opt1 == 0)
				{
					ck_Swap_Copy.Checked = false;
				}
				else
				{
					ck_Swap_Copy.Checked = true;
				}

				// Opt2 0 clears both boxes, 1 selects add, and 2 selects override. Other values
				// leave both untouched.
				if (Opt2 == 0)
				{
					ck_Swap_Add.Checked = false;
					ck_Swap_Override.Checked = false;
				}
				else if (Opt2 == 1)
				{
					ck_Swap_Add.Checked = true;
					ck_Swap_Override.Checked = false;
				}
				else if (Opt2 == 2)
				{
					ck_Swap_Override.Checked = true;
					ck_Swap_Add.Checked = false;
				}

				if (Opt3 == 0)
				{
					ck_swap_sort.Checked = false;
				}
				else
				{
					ck_swap_sort.Checked = true;
				}

				if (Opt4 == 0)
				{
					ck_swap_once_per.Checked = false;
				}
				else
				{
					ck_swap_once_per.Checked = true;
				}

				if (ck_m_expression == 0)
				{
					ck_swap_expression.Checked = false;
				}
				else
				{
					ck_swap_expression.Checked = true;
				}

				if (brun)
				{
					cmd_Swap_Process_Click(new object(), new EventArgs());
					Close();
				}

			}
			catch (Exception ex)
			{
				// Errors are reported here instead of being passed back to the caller.
				cglobal.mglobal.RaiseError(ex);
			}
		}

		internal void PopulateCopy(string sField, string sDest, string ck_delete)
		{
			PopulateCopy(sField, sDest, ck_delete, "", true);
		}

		internal void PopulateCopy(string sField, string sDest, string ck_delete, string sFind)
		{
			PopulateCopy(sField, sDest, ck_delete, sFind, true);
		}

		internal void PopulateCopy(string sField, string sDest, string ck_delete, string sFind, bool brun)
		{
			// Defaults: no regex match text, regex off, move off ("false").
			PopulateCopy(sField, sDest, ck_delete, sFind, "", "false", brun);
		}

		internal void PopulateCopy(string sField, string sDest, string ck_delete, string sFind, string reg_match, string ck_regex, bool brun)
		{
			PopulateCopy(sField, sDest, ck_delete, sFind, reg_match, ck_regex, "false", brun);
		}

		internal void PopulateCopy(string sField, string sDest, string ck_delete, string sFind, string reg_match, string ck_regex, string ck_move, bool brun)
		{
			try
			{
				SuppressMessages = true;
				cmd_copy_source.Text = sField;

				// A destination such as "500$a" is split, putting "a" in the subfield box and
				// "500" in the destination box, and the subfield controls are shown.
				if (sDest.IndexOf("$") > -1)
				{
					txt_copy_subfield.Text = sDest.Split("$".ToCharArray())[1];
					sDest = sDest.Split("$".ToCharArray())[0];
					label14.Visible = true;
					txt_copy_subfield.Visible = true;
				}
				
				cmd_copy_dest.Text = sDest;

				// Flags are compared with "true" case-insensitively; any other text unchecks the
				// box.
				if (ck_delete.ToLower() == "true")
				{
					ck_copy_delete.Checked = true;
				}
				else
				{
					ck_copy_delete.Checked = false;
				}

				if (ck_regex.ToLower() == "true")
				{
					ck_copy_field_regex.Checked = true;
				}
				else
				{
					ck_copy_field_regex.Checked = false;
				}

				// ck_move uses the "true:<pos>" form built in cmdCopy_Click. Only the exact text
				// "false" skips this step, and in that case ckMoveData keeps its current state.
				if (ck_move != "false")
				{
					ckMoveData.Checked = true;
					txt_copy_position.Text = ck_move.Split(":".ToCharArray())[1];
				}

				txt_copy_subfield.Text = reg_match;
				txt_copyfield_find.Text = sFind;

				if (brun)
				{
					cmdCopy_Click(new object(), new EventArgs());
					Close();
				}
			}
			catch (Exception ex)
			{
				cglobal.mglobal.RaiseError(ex);
			}


		}

		internal void PopulateIndicator(string sField, string Ind1, string sFind, string Ind2)
		{
			PopulateIndicator(sField, Ind1, sFind, Ind2, true);
		}

		internal void PopulateIndicator(string sField, string Ind1, string sFind, string Ind2, bool brun)
		{
			try
			{
				SuppressMessages = true;
				cmd_Ind_Field.Text = sField;
				// Ind1 is the indicator to match and Ind2 is written into the replace box.
				txt_I_Ind.Text = Ind1;
				txt_I_Find.Text = sFind;
				txt_I_Replace.Text = Ind2;

				if (brun)
				{
					cmd_I_Replace_Click(new object(), new EventArgs());
					Close();
				}

			}
			catch (Exception ex)
			{
				cglobal.mglobal.RaiseError(ex);
			}


		}

		internal void PopulateEditField(string sField, string sFind, string sReplace, int lOption, bool brun)
		{
			PopulateEditField(sField, sFind, sReplace, "", lOption, brun);
		}


		internal void PopulateEditField(string sField, string sFind, string sReplace, string sPosition, int lOption, bool brun)
		{
			cmdFieldEdit_Field.Text = sField;
			txt_FieldEditFind.Text = sFind;
			txt_FieldEditPosition.Text = sPosition;
			txt_FieldEditReplace.Text = sReplace;
			bool isLeader = sField.ToLower() == "ldr";

			// The position box is shown for "ldr" in any case, or for a numeric tag below 10. For
			// example, "008" becomes 8, so the box is shown.
			if (isLeader || (cglobal.mglobal.IsNumeric(sField) && Convert.ToInt32(sField) < 10))
			{
				txt_FieldEditPosition.Visible = true;
				txt_FieldEditPosition.Enabled = true;
			}

			// 0 means plain case-sensitive matching, 1 case-insensitive, and 2 regex. Other values
			// leave both boxes unchanged.
			if (lOption == 0)
			{
				ck_UserRegularExpressions.Checked = false;
				ck_editfield_match_case.Checked = true;
			}
			else if (lOption == 1)
			{
				ck_UserRegularExpressions.Checked = false;
				ck_editfield_match_case.Checked = false;
			}
			else if (lOption == 2)
			{
				ck_UserRegularExpressions.Checked = true;
				ck_editfield_match_case.Checked = false;
			}

			if (brun)
			{
				// In this method SuppressMessages is set only when the action is going to run.
				SuppressMessages = true;
				cmdEditField_Process_Click(new object(), new EventArgs());
				Close();
			}
		}

		internal void PopulateAddDelete(string sField, string sField_Data, int lOption, string type)
		{
			// Defaults down the chain: bDup, bRemove and bBatch are empty, and byPosition and
			// byInvalidChar are "false".
			PopulateAddDelete(sField, sField_Data, lOption, "", type, true);
		}

		internal void PopulateAddDelete(string sField, string sField_Data, int lOption, string type, bool brun)
		{
			PopulateAddDelete(sField, sField_Data, lOption, "", type, brun);
		}

		internal void PopulateAddDelete(string sField, string sField_Data, int lOption, string bDup, string type)
		{
			PopulateAddDelete(sField, sField_Data, lOption, bDup, "", type, true);
		}

		internal void PopulateAddDelete(string sField, string sField_Data, int lOption, string bDup, string type, bool brun)
		{
			PopulateAddDelete(sField, sField_Data, lOption, bDup, "", type, brun);
		}

		internal void PopulateAddDelete(string sField, string sField_Data, int lOption, string bDup, string bRemove, string type, bool brun)
		{
			PopulateAddDelete(sField, sField_Data, lOption, bDup, bRemove, "", type, brun);
		}

		internal void PopulateAddDelete(string sField, string sField_Data, int lOption, string bDup, string bRemove, string bBatch, string type, bool brun)
		{
			PopulateAddDelete(sField, sField_Data, lOption, bDup, bRemove, bBatch, type, "false", brun);
		}

		internal void PopulateAddDelete(string sField, string sField_Data, int lOption, string bDup, string bRemove, string bBatch, string type, string byPosition, bool brun)
		{
			PopulateAddDelete(sField, sField_Data, lOption, bDup, bRemove, bBatch, type, byPosition, "false", brun);
		}

		internal void PopulateAddDelete(string sField, string sField_Data, int lOption, string bDup, string bRemove, string bBatch, string type, string byPosition, string byInvalidChar, bool brun)
		{
			try
			{
				SuppressMessages = true;

				// "add" is matched case-insensitively but "delete" must match exactly. Any other
				// type only sets SuppressMessages.
				if (type.ToLower() == "add")
				{
					cmd_A_Field.Text = sField;
					txt_AddDelete.Text = sField_Data;

					// Add codes: 100 insert, 101 add only when not present, 105 add last, 106 add
					// if present, 108 add if not duplicate. Any other code falls back to insert.
					if (Convert.ToInt32("100") == lOption)
					{
						ck_A_Insert.Checked = true;
						ck_A_not_present.Checked = false;
						ck_last.Checked = false;
					}
					else if (Convert.ToInt32("101") == lOption)
					{
						ck_A_Insert.Checked = false;
						ck_A_not_present.Checked = true;
						ck_last.Checked = false;
					}
					else if (Convert.ToInt32("105") == lOption)
					{
						ck_A_Insert.Checked = false;
						ck_A_not_present.Checked = false;
						ck_last.Checked = true;
					}
					else if (Convert.ToInt32("106") == lOption)
					{
						// The box is checked before the find text is written. Its CheckedChanged
						// handler clears the text only when the box is unchecked, so the text
						// survives.
						ck_AddIfPresent.Checked = true;
						ck_A_Insert.Checked = false;
						ck_A_not_present.Checked = false;
						ck_last.Checked = false;
						// In mode 106, a bDup wrapped in slashes, such as "/^a/", is treated as a
						// regular expression. The box gets the bare pattern, as the Add click
						// wraps it again.
						if (bDup.Length > 1 && bDup.StartsWith("/") && bDup.EndsWith("/"))
						{
							ck_A_regular_Expression.Checked = true;
							bDup = bDup.Substring(1, bDup.Length - 2);
						}

						txt_Find_Add.Text = bDup;
					}
					else if (Convert.ToInt32("108") == lOption)
					{
						SetChecks(ck_A_addifnotduplicate, true);
					}
					else
					{
						ck_A_Insert.Checked = true;
						ck_A_not_present.Checked = false;
						ck_last.Checked = false;
					}

					if (brun)
					{
						cmd_A_Add_Click(new object(), new EventArgs());
						Close();
					}

				}
				else if (type == "delete")
				{

					// A field value such as "500{me_dedup_option}x" keeps only "500"; the text
					// after the marker is dropped here.
					if (sField.IndexOf("{me_dedup_option}") > -1)
					{
						var s = sField.Split("{me_dedup_option}");
						sField = s[0];
					}

					cmd_A_Field.Text = sField;
					txt_AddDelete.Text = sField_Data;

					// This uses the same TextCompare mapping as the subfield panel: Binary means
					// case-sensitive and Regexp means regex.
					if (Convert.ToInt32(meedit60.meedit60.TextCompare.Binary) == Convert.ToInt32(lOption))
					{
						ck_A_Case.Checked = true;
						ck_A_regular_Expression.Checked = false;
					}
					else if (Convert.ToInt32(meedit60.meedit60.TextCompare.Regexp) == Convert.ToInt32(lOption))
					{
						ck_A_Case.Checked = false;
						ck_A_regular_Expression.Checked = true;
					}
					else
					{
						ck_A_Case.Checked = false;
						ck_A_regular_Expression.Checked = false;
					}

					// Each flag is compared with "true" case-insensitively. Any other value leaves
					// its box as it was, so these flags never uncheck anything.
					if (bDup.ToLower() == "true")
					{
						ck_dedup.Checked = true;
						label1.Enabled = true;
						label1.Text = "Keep What:";
						label1.Visible = true;
					}

					if (bRemove.ToLower() == "true")
					{
						ck_RemoveIfNot.Checked = true;
					}
						

					if (bBatch.ToLower() == "true")
					{
						ck_delete_batch.Checked = true;
					}

					if (byPosition.ToLower() == "true")
					{
						ckRemoveByPostition.Checked = true;
					}

					if (byInvalidChar.ToLower() == "true")
					{
						ck_delete_field_if_invalid_char.Checked = true;
					}
						

					if (brun)
					{
						cmd_A_Delete_Click(new object(), new EventArgs());
						Close();
					}
				}
			}
			catch (Exception Err)
			{
				// Unlike the other Populate methods, errors here are shown as the full exception
				// text in a message box.
				MessageBox.Show(Err.ToString());
			}

		}

		private void cmdLDRHelp_Click(System.Object sender, System.EventArgs e)
		{
            cglobal.mglobal.OpenHelp("edit_menu.html");
		}

		private void ck_RemoveIfNot_CheckedChanged(System.Object sender, System.EventArgs e)
		{

		}

		private void ck_Swap_Override_CheckedChanged(System.Object sender, System.EventArgs e)
		{

		}

		private void ck_Swap_Add_CheckedChanged(System.Object sender, System.EventArgs e)
		{

		}

		private void ck_Swap_Copy_CheckedChanged(System.Object sender, System.EventArgs e)
		{

		}

		private void ck_Swap_Copy_Click(System.Object sender, System.EventArgs e)
		{
		}

		private void ck_AddIfPresent_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			// Unchecking disables the find box and clears its text, so old find text is not
			// carried into the next add.
			if (ck_AddIfPresent.Checked)
			{
				label1.Enabled = true;
				label1.Text = "Find What:";
				txt_Find_Add.Enabled = true;
			}
			else
			{
				label1.Enabled = false;
				txt_Find_Add.Enabled = false;
				txt_Find_Add.Text = "";
			}
		}

	
		private void ck_delete_batch_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			// In batch mode txt_AddDelete holds a file path chosen through cmd_add_open. Switching
			// batch mode off clears it so the path is not taken as field data.
			if (ck_delete_batch.Checked)
			{
				cmd_add_open.Visible = true;
				label3.Text = "File Path:";
			}
			else
			{
				cmd_add_open.Visible = false;
				label3.Text = "Field Data:";
				txt_AddDelete.Text = "";
			}

		}

		private void cmd_add_open_Click(System.Object sender, System.EventArgs e)
		{
			string tDir = "";
			string sTemp = "";

			// The dialog starts in the saved "open" directory, falling back to the user data path,
			// and the chosen path goes into the field data box.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref tDir);

			sTemp = cglobal.mglobal.OpenFile(tDir, "Text File (*.txt)|*.txt|All Files (*.*)|*.*", "txt", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"), false, true);

			txt_AddDelete.Text = sTemp;
		}

		private void cmd_copy_dest_Leave(System.Object sender, System.EventArgs e)
		{

		}

		private void lnk_Edit_Fields_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{

		}
	}
}
