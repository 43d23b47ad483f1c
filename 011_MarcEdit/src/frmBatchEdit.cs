/*
 * A form that gathers the settings for one batch edit (adding or deleting a field, or changing
 * indicators) and then does one of two things. In task mode it encodes those settings as a
 * tab-separated task string. Otherwise it runs the edit through a meedit60 object against a
 * temporary copy of the calling editor's file. Each action handler follows the same path: it
 * validates its text boxes, turns the checkboxes into a function code, and then branches. If bTask
 * or bCopyTask is set, the string goes to the task editor or the task clipboard. Otherwise the
 * editor saves to a temp file, meedit60 processes it, and the result either goes back to the
 * editor or, when bPreviewAction is set, into a preview report. The handlers share bPreviewAction,
 * SuppressMessages and the reused status form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.IO;
namespace MarcEdit
{
	public partial class frmBatchEdit: Form
	{

		/// <summary>
		/// One-shot flag: the next action copies its task string to the task clipboard instead of
		/// running, then resets this to false.
		/// </summary>
		internal bool bCopyTask;
		/// <summary>
		/// Encoding copied from the calling editor, or UTF-8 without a byte-order mark when the
		/// form is built without a caller.
		/// </summary>
		System.Text.Encoding pEncoding;
		/// <summary>
		/// When true, the action handlers show no status form or message box and instead append a
		/// result summary to the caller's TaskStatusMessage.
		/// </summary>
		internal bool SuppressMessages {
			get { return bSuppress; }
			set { bSuppress = value; }
		}

		/// <summary>
		/// Holds the ForeColor the last highlighted link had before SetLinkBackColor painted it
		/// white; each highlight overwrites it.
		/// </summary>
		private Color oldColor = Color.White;

#region  Globals 
		/// <summary>
		/// Editor whose file is saved, processed and refreshed on the non-task path; set only by
		/// the meEditor constructor.
		/// </summary>
		private meEditor pCaller;
		/// <summary>
		/// Task editor that receives the finished task string through SetTask; set only by the
		/// frmTaskEditor constructor.
		/// </summary>
		private frmTaskEditor pTEdit;
		/// <summary>
		/// When true, the action buttons build a task string for pTEdit and close the form instead
		/// of editing any file.
		/// </summary>
		public bool bTask;
		private bool bSuppress;
		/// <summary>
		/// Selects the preview path: meedit60 logs to a temporary file, the editor is left
		/// unchanged, and the log is shown in a preview grid.
		/// </summary>
		private bool bPreviewAction;		
		/// <summary>
		/// Status window shared by all handlers; it is recreated only when it is null or has been
		/// disposed, and is otherwise reused between runs.
		/// </summary>
		frmStatus pobjStatus;

		/// <summary>
		/// Passed to meedit60 as User_Defined_Options, but only for the non-batch field delete.
		/// </summary>
		internal string str_Advanced_User_Settings = "";

		#endregion

#region  Controls 
		private System.Windows.Forms.Panel PIndex;
		internal System.Windows.Forms.LinkLabel lnkAddDelete;
		internal System.Windows.Forms.LinkLabel lnkSubfield;
		internal System.Windows.Forms.LinkLabel lnkIndicators;
		internal System.Windows.Forms.LinkLabel lnkSwapFields;
		internal System.Windows.Forms.Panel PAddDelete;
		internal System.Windows.Forms.TextBox cmd_A_Field;
		private System.Windows.Forms.TextBox txt_AddDelete;
		private System.Windows.Forms.CheckBox ck_A_Case;
		private System.Windows.Forms.CheckBox ck_A_Insert;
		private System.Windows.Forms.Button cmd_A_Delete;
		private System.Windows.Forms.Button cmd_A_Add;
		private System.Windows.Forms.Button cmd_A_Close;
		internal System.Windows.Forms.Panel PSubfield;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		internal System.Windows.Forms.TextBox cmd_Sub_Field;
		internal System.Windows.Forms.TextBox txt_Sub_Subfield;
		internal System.Windows.Forms.TextBox txt_Sub_Find;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox ck_Sub_NotPresent;
		private System.Windows.Forms.CheckBox ck_Sub_New;
		private System.Windows.Forms.CheckBox ck_Sub_Case;
		private System.Windows.Forms.Button cmd_Sub_Replace;
		private System.Windows.Forms.Button cmd_Sub_Remove;
		private System.Windows.Forms.Button cmd_Sub_Close;
		internal System.Windows.Forms.Panel PIndicator;
		private System.Windows.Forms.Label label10;
		internal System.Windows.Forms.TextBox cmd_Ind_Field;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txt_I_Ind;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txt_I_Find;
		private System.Windows.Forms.Button cmd_I_Replace;
		private System.Windows.Forms.Button cmd_I_Close;
		internal System.Windows.Forms.Panel P_I_Swap;
		private System.Windows.Forms.Label label15;
		internal System.Windows.Forms.TextBox cmd_Swap_Orig_Field;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox txt_Swap_Orig_Ind;
		private System.Windows.Forms.TextBox txt_Swap_Orig_Subfield;
		private System.Windows.Forms.TextBox txt_Swap_Orig_Find;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox txt_Swap_Mod_Subfield;
		private System.Windows.Forms.TextBox txt_Swap_Mod_Ind;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox cmd_Swap_Mod_Field;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox ck_Swap_Copy;
		private System.Windows.Forms.CheckBox ck_Swap_Add;
		private System.Windows.Forms.Button cmd_Swap_Process;
		private System.Windows.Forms.Button cmd_Swap_Close;
		private System.Windows.Forms.CheckBox ck_A_not_present;
		private System.Windows.Forms.TextBox txt_I_Replace;
		internal System.Windows.Forms.CheckBox ck_Reg_Express;
		internal System.Windows.Forms.TextBox txt_Sub_Replace;
		private System.Windows.Forms.PictureBox cmdLDRHelp;
		private System.Windows.Forms.CheckBox ck_Swap_Override;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lb_A_Field;
		private System.Windows.Forms.Label lb_A_Title;
		private System.Windows.Forms.Label lb_Sub_Title;
		private System.Windows.Forms.Label lb_Ind_Replace;
		private System.Windows.Forms.Label lb_Ind_Title;
		private System.Windows.Forms.Label lb_Swap_Title;
		private System.Windows.Forms.CheckBox ck_move_subfield;
		private System.Windows.Forms.CheckBox ck_A_regular_Expression;
		private System.Windows.Forms.CheckBox ck_dedup;
		private System.Windows.Forms.CheckBox ck_last;
		internal System.Windows.Forms.LinkLabel lnkCopy;
		internal System.Windows.Forms.Panel pCopy;
		private System.Windows.Forms.Button cmdCopyClose;
		private System.Windows.Forms.Button cmdCopy;
		internal System.Windows.Forms.TextBox cmd_copy_source;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label13;
		internal System.Windows.Forms.TextBox cmd_copy_dest;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.CheckBox ck_copy_delete;
		private System.Windows.Forms.CheckBox ck_RemoveIfNot;
		private System.Windows.Forms.CheckBox ck_swap_sort;
		private System.Windows.Forms.TextBox txt_copyfield_find;
		private System.Windows.Forms.Label lbFindInField;
		private System.Windows.Forms.CheckBox ck_AddIfPresent;
		internal System.Windows.Forms.TextBox txt_Find_Add;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txt_Swap_Mod_Find;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox ck_swap_expression;
		private System.Windows.Forms.CheckBox ck_swap_once_per;
		private System.Windows.Forms.PictureBox cmd_add_open;
		/// <summary>
		/// When checked, add and delete call the batch methods of meedit60, and delete skips the
		/// regex pattern check. The task-editor constructor disables it.
		/// </summary>
		private System.Windows.Forms.CheckBox ck_delete_batch;
		private System.Windows.Forms.TextBox txt_copy_subfield;
		private System.Windows.Forms.Label label14;
		internal System.Windows.Forms.LinkLabel lnk_Edit_Fields;
		internal System.Windows.Forms.Panel PFieldEdit;
		private System.Windows.Forms.TextBox txt_FieldEditReplace;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox txt_FieldEditFind;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.CheckBox ck_UserRegularExpressions;
		private System.Windows.Forms.Button cmdFieldEdit_Close;
		private System.Windows.Forms.Button cmdEditField_Process;
		internal System.Windows.Forms.TextBox cmdFieldEdit_Field;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.CheckBox ck_editfield_match_case;
		private System.Windows.Forms.TextBox txt_FieldEditPosition;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.CheckBox ck_edit_subfield_delete_subfield;
		private System.Windows.Forms.CheckBox ck_copy_field_regex;
		private System.Windows.Forms.CheckBox ck_A_addifnotduplicate;
		private System.Windows.Forms.CheckBox ck_Match_All_Subfields;
		private System.Windows.Forms.CheckBox ckDeleteDuplicate;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.CheckBox ckRemoveByPostition;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.TableLayoutPanel tb_copy_move;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.TextBox txt_copy_position;
		private System.Windows.Forms.CheckBox ckMoveData;
		private System.Windows.Forms.LinkLabel cp_TaskAdd;
		private System.Windows.Forms.LinkLabel cp_TaskDelete;
		private System.Windows.Forms.LinkLabel cp_Task_Swap;
		private System.Windows.Forms.LinkLabel cp_Task_Copy;
		private System.Windows.Forms.LinkLabel cp_Task_EditField;
		private System.Windows.Forms.LinkLabel cp_Task_Indicator;
		private System.Windows.Forms.LinkLabel cp_Task_EditSubfield;
		private System.Windows.Forms.LinkLabel cp_Task_EditSubfield_Remove;
		private System.Windows.Forms.CheckBox ck_Delete_invalid_chars;
		private System.Windows.Forms.CheckBox ck_delete_field_if_invalid_char;
		private System.Windows.Forms.Button cmdAddPreview;
		private System.Windows.Forms.Button cmdDeletePreview;
		private System.Windows.Forms.ContextMenuStrip mnuContextPreview;
		private System.Windows.Forms.ToolStripMenuItem mnuPreviewAction;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button cmdCopyPreview;
		private System.Windows.Forms.Button cmdEditPreview;
		private System.Windows.Forms.Button cmdIndicatorPreview;
		private System.Windows.Forms.Button cmdSwapPreview;
		private System.Windows.Forms.Button cmdEditSubfieldPreview;
		private System.Windows.Forms.Button cmdRemoveSubfieldPreview;
		private System.Windows.Forms.CheckBox ckEditSubfieldRemoveSubfieldCodeFromScope;
		private System.Windows.Forms.PictureBox cmd_advanced_options;
		private System.Windows.Forms.ToolTip toolTip1;
		#endregion

		// ==============================================================
		// Special constructors
		// ==============================================================

		public frmBatchEdit(frmTaskEditor me)
		{			
			// Make reference to main editor object
			pTEdit = me;

			// Form Control
			InitializeComponent();
			LoadForm();
			LoadDynamicLists();
			// For task editing the batch option is locked; pCaller stays unset here, so only the
			// task branches have somewhere to send their result.
			ck_delete_batch.Enabled = false;
		}

		public frmBatchEdit(meEditor me)
		{
			// Make reference to main editor object
			pCaller = me;

			// Form Control			
			InitializeComponent();
			LoadForm();
			LoadDynamicLists();
			// The editor's encoding is kept so that later processing matches the file the editor
			// writes.
			pEncoding = me.pEncoding;
		}

		public frmBatchEdit()
		{
			// Form Control			
			InitializeComponent();
			LoadForm();
			LoadDynamicLists();
			
			// The default is a UTF8Encoding built with false, so no byte-order mark is written.
			this.pEncoding = new System.Text.UTF8Encoding(false);
		}
		
		/// <summary>
		/// Called by each constructor right after InitializeComponent, so the activate and
		/// deactivate handlers are attached to the finished controls.
		/// </summary>
		internal void LoadForm()
		{
			// Event: Form_Activate()
			// *********************************************************
			this.Activated += new System.EventHandler(this.frmBatchEdit_Activated);

			// Event: Form_Deactivate()
			// *********************************************************
			this.Deactivate += new System.EventHandler(this.frmBatchEdit_Deactivate);
		}

		private void LoadDynamicLists()
		{

			return;
		}
		private void cmd_A_Close_Click(System.Object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void lnkSwapFields_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{

		}

		private void lnkIndicators_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{

		}

		private void lnkSubfield_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{

		}

		private void lnkAddDelete_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{

		}

		private void cmd_Swap_Close_Click(System.Object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cmd_I_Close_Click(System.Object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cmd_Sub_Close_Click(System.Object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Highlights the clicked link among the six panel links and returns every other link to
		/// its parent's background. The colour comes from the visual_theme setting: "0" (also the
		/// default when the setting is absent) selects LightSteelBlue. Any other value uses the
		/// theme's highlight_color, or a fixed hex colour when the theme lacks that key. In every
		/// case the sender's previous ForeColor is saved in oldColor and the text turns white.
		/// </summary>
		private void SetLinkBackColor(object sender)
		{
			string theme_value="";

			// theme_value starts as "" and is filled by reference; the "0" argument is the default
			// used when the setting is missing.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "visual_theme", "0", ref theme_value);

			LinkLabel[] links = new LinkLabel[6] { lnkAddDelete, lnkCopy, lnk_Edit_Fields, lnkIndicators, lnkSubfield, lnkSwapFields };

			foreach (LinkLabel link in links)
			{
				// Links are matched by Name, not by reference, so the sender itself keeps its
				// colour until it is repainted below.
				if (link.Name != ((LinkLabel)sender).Name)
				{
                    link.BackColor = link.Parent.BackColor;
				}
			}

			// Any value other than "0" counts as a themed display, so a non-numeric value also
			// takes the theme branch.
			if (theme_value != "0")
            {
				if (cglobal.Theme_Settings.global.ContainsKey("highlight_color"))
                {
					((LinkLabel)sender).BackColor = ColorTranslator.FromHtml(cglobal.Theme_Settings.global["highlight_color"].ToString());
					// ForeColor is saved before being set to white, so oldColor holds the colour
					// the link had just before this call.
					oldColor = ((LinkLabel)sender).ForeColor;
					((LinkLabel)sender).ForeColor = Color.White;
				}
				else
                {
					//Default color if theme is set and can't find value
					((LinkLabel)sender).BackColor = ColorTranslator.FromHtml("#0080FF");
					oldColor = ((LinkLabel)sender).ForeColor;
					((LinkLabel)sender).ForeColor = Color.White;
				}
			}
			else
            {
				((LinkLabel)sender).BackColor = Color.LightSteelBlue;
				oldColor = ((LinkLabel)sender).ForeColor;
				((LinkLabel)sender).ForeColor = Color.White;
            }
		}

		/// <summary>
		/// Add-field action. It requires both the field and the field data to be non-empty. A
		/// function code comes from the first checked option in a fixed order. In task mode the
		/// settings become an ADD task string. Otherwise meedit60 adds the field to a saved temp
		/// copy of the editor's file, and the result either replaces the editor content or, when
		/// previewing, is shown from a temporary log.
		/// </summary>
		private void cmd_A_Add_Click(System.Object sender, System.EventArgs e)
		{			
			StreamWriter swWriter = null;
			// Created before the mode is known, so a temp path is reserved even when the handler
			// only builds a task string.
			string tempPreviewLog = cglobal.mglobal.GenerateTempFile("");
			string FilePath = "";
			string strReturn = "";
			string strCommand = "";
			int intCount = 0;
			int intFunction = 0;
			
			// meedit60 worker for this one operation; its log handle, encoding and status event
			// are configured before any Add call.
			meedit60.meedit60 objMeedit60 = cglobal.mglobal.CreateMEditObject(null);

			// Both checks return before anything is written, so no temp file is saved for
			// incomplete input.
			if (cmd_A_Field.Text.Length == 0)
			{
				cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/field_undefined", "Field cannot be left undefined.."));
				return;
			}
			if (txt_AddDelete.Text.Length == 0)
			{
				cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/fielddata_undefined", "Field data cannot be left undefined.."));
				return;
			}
			
			//*********************************************
			//* get function                             *
			//*********************************************
			string strFindAdd = this.txt_Find_Add.Text;
			// Only the first checked option counts, in this order: Insert 100, not present 101,
			// last 105, add-if-present 106, add-if-not-duplicate 108. If none is checked the code
			// stays 0.
			if (ck_A_Insert.Checked)
			{
				intFunction = 100;
			}
			else if (ck_A_not_present.Checked)
			{
				intFunction = 101;
			}
			else if (ck_last.Checked)
			{
				intFunction = 105;
			} else if (this.ck_AddIfPresent.Checked)
            {
				intFunction = 106;

				// Only code 106 honours the regex checkbox; with the other codes the find text is
				// passed through unwrapped.
				if (this.ck_A_regular_Expression.Checked == true)
                {
					// A regular expression is sent as /pattern/. The wrapped text is kept in
					// strFindAdd, so the task string and AddField both see the slashes.
					strFindAdd = "/" + strFindAdd + "/";
				}
            } else if (this.ck_A_addifnotduplicate.Checked)
            {
				intFunction = 108;
            }
			//*********************************************
			//* Combine input + build string              *
			//*********************************************
			strCommand = "=" + this.cmd_A_Field.Text + "  " + txt_AddDelete.Text;


			//*********************************************
			//* Are we working on a task?                 *
			//*********************************************
			if (bTask || bCopyTask)
			{
				//* Build string and send it back to the calling Task Editor form.
				string strTaskString = "ADD\t" + this.cmd_A_Field.Text + "\t" + txt_AddDelete.Text + "\t" + intFunction.ToString() + "\t"+ strFindAdd;
					
				// For example, field 500 with data "$aNote", add-if-present and regex find abc
				// gives "ADD\t500\t$aNote\t106\t/abc/". The slashes are already part of strFindAdd
				// at this point.
				if (bCopyTask)
				{
					// The flag is cleared right after copying, so the next click in the same form
					// runs in normal task or file mode.
					cglobal._TaskClipboard.CopyData(strTaskString);
					bCopyTask = false;
					cglobal.mglobal.RaiseMessage("Task as been copied to clipboard.  Select your task and paste into the task editor.");
				} else
                {//* Save to calling form.
					// Handing the string to the task editor ends this form's job, so it closes
					// afterwards.
					pTEdit.SetTask = strTaskString;

					//* Close
					this.Close();
				}
			} 
			else
			{
				
				//*********************************************
				//* Get Valid Temp File                       *
				//*********************************************
				FilePath = cglobal.mglobal.GenerateTempFile("");
				// The editor's current content is written to the temp path first; every meedit60
				// call below reads and rewrites that copy, not the editor.
				pCaller.SaveFile(FilePath,false,  false);
				// A normal run logs through the editor's own log handle. A preview writes to a
				// private UTF-8 file that is later read into the report.
				if (!this.bPreviewAction)
				{
					objMeedit60.LogFileHandle = pCaller.logfilehandle;
				}
                else
                {
					swWriter = new StreamWriter(tempPreviewLog, false, new System.Text.UTF8Encoding(false));
					objMeedit60.LogFileHandle = swWriter;
                }
				// The file was saved by pCaller, so meedit60 is told to read it with the editor's
				// encoding.
				objMeedit60.FileEncoding = pCaller.pEncoding;

				//*********************************************
				//* Hook meedit to .net process event         *
				//*********************************************
				objMeedit60.UpdateStatus += new meedit60.ProcessedRecord(this.ObjMeedit60_UpdateStatus);


				//*********************************************
				//* Do processing                             *
				//*********************************************
				if (!this.SuppressMessages)
				{
					// The status form may have been closed or disposed by an earlier run, so it is
					// rebuilt only when it cannot be reused.
					if (this.pobjStatus == null || this.pobjStatus.IsDisposed)
					{
						pobjStatus = new frmStatus();
					}

					this.pobjStatus.lbCaption.Text = "Processing file...please wait.";
					this.pobjStatus.Show();
					// Lets the status form paint before the long synchronous meedit60 call blocks
					// the UI thread.
					Application.DoEvents();
				}

			    

				// The batch call receives the bare field text and the data separately, replacing
				// the "=field  data" command built above. For field 500 with data "$aNote" that
				// command is "=500  $aNote".
				if (this.ck_delete_batch.Checked == true)
                {
					strCommand = this.cmd_A_Field.Text;

					string field_text = this.txt_AddDelete.Text;

					// intCount is filled by reference with the number of changes, and strReturn is
					// the output the result handling below works with.
					strReturn = objMeedit60.AddFieldBatch(ref FilePath, ref strCommand, ref field_text, intFunction, ref intCount);
				} 
				else if (strFindAdd.Trim().Length > 0)
                {
					// A non-blank find value selects the overload that takes a find string.
					// Whitespace-only find text falls through to the plain add.
					strReturn = objMeedit60.AddField(ref FilePath, ref strCommand, intFunction, strFindAdd, ref intCount, true);
				} else
                {
					// No find text, so the add is driven only by the command and the function
					// code.
					strReturn = objMeedit60.AddField(ref FilePath, ref strCommand, intFunction, ref intCount);
				}

				// Only a real run touches the editor; a preview leaves pCaller's content and its
				// temp files as they are.
				if (!bPreviewAction)
				{


					//*********************************************
					//* Save results to editor                    *
					//*********************************************
					if (intCount > 0 && strReturn.Length > 0)
					{
						// Reached only when something changed and an output path exists; the
						// editor is refreshed from that result together with the count.
						cglobal.mglobal.UpdateEditor(pCaller, FilePath, strReturn, intCount, true, false);
					}
					else if (strReturn.Length > 0)
					{
						// With nothing changed, the returned output and the saved copy are both
						// removed so no temporary files are left behind.
						File.Delete(strReturn);
						File.Delete(FilePath);
					}
                    else
                    {
						// An empty strReturn means there is no output file, so only the saved copy
						// is removed.
						File.Delete(FilePath);
                    }

					//*********************************************
					//* return to the user...                     *
					//*********************************************
					if (!this.SuppressMessages)
					{
						// Any error while closing the status window is swallowed, so the result
						// message is still shown.
						try
						{
							pobjStatus.Close();
						}
						catch(Exception exr)
						{
						}

						// The localized text may hold a {record_number} placeholder; the count is
						// substituted in, so a count of 3 yields that text with "3".
						string Message_Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/fields_added", intCount.ToString() + " fields were added.");
						// The fallback text already contains the count, so this replace changes
						// only a dictionary string that uses the placeholder.
						Message_Text = Message_Text.Replace("{record_number}", intCount.ToString());

						cglobal.mglobal.RaiseMessage(Message_Text);
					}
                    else
                    {
						meEditor parent = pCaller;
						// In silent runs the outcome is collected on the editor as a readable
						// block instead of a pop-up, e.g. "Add Field Results:\nField: 500 ...".
						parent.TaskStatusMessage += "Add Field Results:\nField: " + cmd_A_Field.Text + "\nField Data: " + txt_AddDelete.Text + "\nResults: " + intCount.ToString() + " fields were added.\n\n";
                    }
                } else
                {
					// Closing the writer flushes the preview log, so LoadGrid reads the complete
					// file.
					if (swWriter != null) { swWriter.Close(); }

					if (!this.SuppressMessages && pobjStatus != null)
					{
						try
						{
							pobjStatus.Close();
						}
						catch(Exception exr)
						{
						}
					}

                    // The report opens only when meedit60 counted at least one change; otherwise a
                    // plain message is shown.
                    if (intCount > 0)
                    {
						frmPreviewReport preview = new frmPreviewReport();
						preview.Show();
						// The preview grid is filled from the closed log, with the change count
						// passed alongside.
						preview.LoadGrid(tempPreviewLog, intCount, 0);
					}
                    else
                    {
						cglobal.mglobal.RaiseMessage("No changes were identified.");
					}
                }
			}
		}

		/// <summary>
		/// Subscribed to meedit60's UpdateStatus in the add path; it returns at once, so progress
		/// events change nothing on screen.
		/// </summary>
		private void ObjMeedit60_UpdateStatus(object sender, System.EventArgs e)
		{
			return;				
		}

		/// <summary>
		/// Delete-field action. It requires a field and builds a comparison mode from the case and
		/// regex boxes. The data text is joined with the dedup text into one find string. In task
		/// mode it emits a DELETE task string; otherwise it runs meedit60's batch or single delete
		/// on a temp copy of the editor's file. The result is then applied, discarded or previewed
		/// in the same way as for add.
		/// </summary>
		private void cmd_A_Delete_Click(System.Object sender, System.EventArgs e)
		{
			StreamWriter swWriter = null;
			string tempPreviewLog = cglobal.mglobal.GenerateTempFile("");
			string strReturn = "";
			string FilePath = "";
			string strCommand = "";
			string strFind = "";
			int intCount = 0;
			int intFunction = 0;

			meedit60.meedit60 objm = cglobal.mglobal.CreateMEditObject(null);


			if (this.cmd_A_Field.Text.Length == 0)
			{
				cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/field_undefined", "Field cannot be left undefined."));
				return;
			}

			// Exact matching takes precedence, so a checked regex box is ignored whenever case
			// matching is also checked.
			if (ck_A_Case.Checked)
			{
				// The function code is the numeric value of meedit60's TextCompare enum member,
				// converted with Convert.ToInt32.
				intFunction = Convert.ToInt32(meedit60.meedit60.TextCompare.TEXTCOMPARE_EXACT);
			}
			else if (this.ck_A_regular_Expression.Checked)
			{
				intFunction = Convert.ToInt32(meedit60.meedit60.TextCompare.TEXTCOMPARE_REGULAREXP);

				// Before a regex run that is not a batch run, the field text itself is checked as
				// a pattern; a bad pattern raises an error and stops before any file is touched.
				if (this.ck_delete_batch.Checked == false)
                {
					(bool success, string ErrorMessage) = objm.IsValidRegexPattern(this.cmd_A_Field.Text, "", 20);

					// A failed check carries its own error text, which is shown as is.
					if (!success)
                    {
						cglobal.mglobal.RaiseError(ErrorMessage);
						return;
					}
                }
				
			}
			else
			{
				// With neither box checked, the code is TEXTCOMPARE_UPPER.
				intFunction = Convert.ToInt32(meedit60.meedit60.TextCompare.TEXTCOMPARE_UPPER);
			}


			// An empty data box leaves strFind as "", so the delete is driven by the field alone.
			if (this.txt_AddDelete.Text.Length != 0)
			{
				strFind = this.txt_AddDelete.Text;
			}


			// The dedup text is appended after a {me_dedup_option} marker even when the data box
			// is empty, e.g. "abc" and "xyz" give "abc{me_dedup_option}xyz".
			if (this.txt_Find_Add.Text.Length != 0)
            {
				// Only "=" and the field go into the command, and the match text travels
				// separately in strFind.
				strFind += "{me_dedup_option}" + this.txt_Find_Add.Text;
            }


			// The command is the field prefixed with "=", e.g. "=650" for field 650.
			strCommand = "=" + this.cmd_A_Field.Text;

			//*********************************************
			//* Are we working on a task?                 *
			//*********************************************
			if (bTask || this.bCopyTask)
			{

				//* Build string and send it back to the calling Task Editor form.
				string strTaskString = "DELETE\t" + this.cmd_A_Field.Text + "\t" + strFind + "\t" + intFunction.ToString() + "\t" + this.ck_dedup.Checked.ToString() + "\t" + this.ck_RemoveIfNot.Checked.ToString() + "\t" + this.ck_delete_batch.Checked.ToString() + "\t" + this.ckRemoveByPostition.Checked.ToString() + "\t" + this.ck_delete_field_if_invalid_char.Checked.ToString();
					
				// The DELETE string has nine tab-separated parts: tag, field, combined find, code,
				// and five checkbox states written by bool.ToString as "True" or "False". Task
				// mode returns without touching any file.
				if (this.bCopyTask)
				{
					cglobal._TaskClipboard.CopyData(strTaskString);
					this.bCopyTask = false;
					cglobal.mglobal.RaiseMessage("Task as been copied to clipboard.  Select your task and paste into the task editor.");
					return;
				}
				else
				{
					//* Save to calling form.
					this.pTEdit.SetTask = strTaskString;

					//* Close
					this.Close();
				}
			}
            else
            {
				//*********************************************
				//* Get Valid Temp File                       *
				//*********************************************
				FilePath = cglobal.mglobal.GenerateTempFile("");

				// The log target is chosen before the editor saves, so the preview writer exists
				// for the whole delete run.
				if (this.bPreviewAction)
				{
					swWriter = new StreamWriter(tempPreviewLog, false, new System.Text.UTF8Encoding(false));
					objm.LogFileHandle = swWriter;
				}
				else
                {
					objm.LogFileHandle = pCaller.logfilehandle;
				}

				// Unlike add, the status window is shown before the editor writes its temp copy,
				// so the save itself happens under the wait message.
				if (!this.SuppressMessages)
				{
					if (this.pobjStatus == null || this.pobjStatus.IsDisposed)
					{
						pobjStatus = new frmStatus();
					}

					this.pobjStatus.lbCaption.Text = "Processing file...please wait.";
					this.pobjStatus.Show();
					Application.DoEvents();
				}
				
				// Saving the editor's content gives meedit60 a file to rewrite; the editor keeps
				// its own copy until UpdateEditor replaces it.
				pCaller.SaveFile(FilePath, false, false);
				objm.FileEncoding = pCaller.pEncoding;


				// The batch delete takes only the command, the find string and the code; the
				// dedup, remove-if-not, position and invalid-character options apply only to the
				// single delete.
				if (this.ck_delete_batch.Checked)
                {
					// intCount and FilePath are passed by reference and may be updated by the
					// call.
					strReturn = objm.DeleteFieldBatch(ref FilePath, ref strCommand, ref strFind, intFunction, ref intCount);
				}
                else
                {
					// The advanced settings string is handed over just before the single delete,
					// the only call here that is given it.
					objm.User_Defined_Options = this.str_Advanced_User_Settings;
					// The four checkbox states go in the same order as in the task string: dedup,
					// remove-if-not, by position, then invalid characters.
					strReturn = objm.DeleteField(ref FilePath, ref strCommand, ref strFind, intFunction, this.ck_dedup.Checked, this.ck_RemoveIfNot.Checked, this.ckRemoveByPostition.Checked, this.ck_delete_field_if_invalid_char.Checked, ref intCount, true);
				}
				

				if (!this.SuppressMessages)
				{
					try
					{
						pobjStatus.Close();
					}
					catch(Exception exr)
					{
					}
				}
				// The status window was closed above for both outcomes, so neither branch needs to
				// close it again.
				if (!bPreviewAction)
                {
					//*********************************************
					//* Save results to editor                    *
					//*********************************************
					if (intCount > 0 && strReturn.Length > 0)
					{
						// A positive count with an output path replaces the editor content, just
						// as in the add handler.
						cglobal.mglobal.UpdateEditor(pCaller, FilePath, strReturn, intCount, true, false);
					}
					else if (strReturn.Length > 0)
					{
						// Nothing was deleted, so the returned file and the temp copy are both
						// removed.
						File.Delete(strReturn);
						File.Delete(FilePath);
					}
                    else
                    {
						File.Delete(FilePath);
					}

					//*********************************************
					//* return to the user...                     *
					//*********************************************
					if (!this.SuppressMessages)
					{
						// The localized text may use {record_number}, which is replaced with the
						// count of deleted fields.
						string Message_Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/fields_deleted", intCount.ToString() + " fields were deleted.");
						Message_Text = Message_Text.Replace("{record_number}", intCount.ToString());

						cglobal.mglobal.RaiseMessage(Message_Text);
					}
                    else
                    {
						meEditor parent = pCaller;
						// The silent summary records the raw field and data boxes, not the
						// combined find string that was actually sent.
						parent.TaskStatusMessage += "Delete Field Results:\nField: " + cmd_A_Field.Text + "\nField Data: " + txt_AddDelete.Text + "\nResults: " + intCount.ToString() + " fields were deleted.\n\n";
					}
                }
				else
                {
					// The writer is closed before LoadGrid, so the preview sees every logged line.
					if (swWriter != null) { swWriter.Close(); }

                    if (intCount > 0)
                    {
						frmPreviewReport preview = new frmPreviewReport();
						preview.Show();
						preview.LoadGrid(tempPreviewLog, intCount, 0);
					}
					else
					{
						cglobal.mglobal.RaiseMessage("No changes were identified.");
					}
				}

			}


		}

		/// <summary>
		/// Makes the given checkbox the only one of the nine options that is set, assigning it bval
		/// and clearing the other eight. A checked regex box also clears case matching, because
		/// delete lets case matching override regex.
		/// </summary>
		private void SetChecks(CheckBox ck, bool bval = true)
        {
			// The group mixes add options and delete options, so picking any one of them clears
			// the others on both sides.
			CheckBox[] checks = new CheckBox[9] { ck_A_addifnotduplicate, ck_A_Insert, ck_RemoveIfNot, ck_dedup, ck_last, ck_AddIfPresent, ck_A_not_present, this.ckRemoveByPostition, this.ck_delete_field_if_invalid_char };

			// Runs before the loop, whichever checkbox is passed in, including a checkbox outside
			// the group.
			if (ck_A_regular_Expression.Checked) { ck_A_Case.Checked = false; }

			// Checkboxes are compared by reference; if ck is not one of the nine, all nine end up
			// cleared and bval is not applied.
			for (int i = 0; i < checks.Length; i++)
            {
				if (ck != checks[i])
				{
					checks[i].Checked = false;
				} else if (checks[i] == ck)
                {
					ck.Checked = bval;
                }
            }
        }

		private void ck_A_not_present_CheckedChanged(System.Object sender, System.EventArgs e)
		{
		}

		private void ck_A_Insert_CheckedChanged(System.Object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Indicator-change action. It requires a field and packs the field command, indicator,
		/// find and replace text into a four-item array. In task mode that becomes an INDICATOR
		/// task string; otherwise meedit60 applies it to a temp copy of the editor's file. The
		/// result is then written back to the editor or shown in a preview.
		/// </summary>
		private void cmd_I_Replace_Click(System.Object sender, System.EventArgs e)
		{
			StreamWriter swWriter = null;
			string tempPreviewLog = cglobal.mglobal.GenerateTempFile("");

			meedit60.meedit60 objMeedit60 = cglobal.mglobal.CreateMEditObject(null);

			string FilePath = "";
			string strReturn = "";
			// Slots: 0 is the "=field" command, 1 the indicator box, 2 the find text and 3 the
			// replacement. Change_Indicators receives the array by reference.
			string[] strFind = new string[4];
			int intCount = 0;
			

			//*********************************************
			//* Hey - you have to give me something to    *
			//* find!                                     *
			//*********************************************
			if (this.cmd_Ind_Field.Text.Length == 0)
			{
				cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/field_undefined", "Field cannot be left undefined."));
				return;
			}




			//*********************************************
			//* What to or not to change for?             *
			//*********************************************
			strFind[0] = "=" + this.cmd_Ind_Field.Text;                
			// The indicator, find and replace boxes are copied as typed, empty or not; only the
			// field is checked.
			strFind[1] = this.txt_I_Ind.Text;
			strFind[2] = this.txt_I_Find.Text;
			strFind[3] = this.txt_I_Replace.Text;



			//*********************************************
			//* Are we working on a task                  *
			//*********************************************
			if (bTask || this.bCopyTask)
			{
				//* Build string
				string strTaskString = "INDICATOR\t" + this.cmd_Ind_Field.Text + "\t" + this.txt_I_Ind.Text + "\t" + this.txt_I_Find.Text + "\t" + this.txt_I_Replace.Text;

				// The INDICATOR string carries the raw field without the "=" prefix used in
				// strFind[0], e.g. "INDICATOR\t245\t1\t0\t1".
				if (this.bCopyTask)
				{
					//* copy to clipboard
					cglobal._TaskClipboard.CopyData(strTaskString);
					this.bCopyTask = false;
					cglobal.mglobal.RaiseMessage("Task as been copied to clipboard.  Select your task and paste into the task editor.");
					return;
				}
				else
				{
					//* Save to calling form.
					this.pTEdit.SetTask = strTaskString;

					//*Close
					this.Close();
				}

			}
			else
			{


				//*********************************************
				//* Get Valid Temp File                       *
				//*********************************************
				FilePath = cglobal.mglobal.GenerateTempFile("");


				//*********************************************
				//* Do processing                             *
				//*********************************************
				if (!this.bPreviewAction)
				{
					// A normal run logs to the editor's handle; a preview writes to its own UTF-8
					// file without a byte-order mark.
					objMeedit60.LogFileHandle = this.pCaller.logfilehandle;
				}
				else
				{
					swWriter = new StreamWriter(tempPreviewLog, false, new System.Text.UTF8Encoding(false));
					objMeedit60.LogFileHandle = swWriter;
				}

				if (!this.SuppressMessages)
				{
					if (this.pobjStatus == null || this.pobjStatus.IsDisposed)
					{
						pobjStatus = new frmStatus();
					}
                    

					this.pobjStatus.lbCaption.Text = "Processing file...please wait.";
					this.pobjStatus.Show();
					Application.DoEvents();
				}


				// The save comes after the status window and log are set up, and the encoding is
				// assigned before the indicator call reads the file.
				pCaller.SaveFile(FilePath, false, false);
				objMeedit60.FileEncoding = pCaller.pEncoding;
				// The final true matches the trailing argument given to the AddField and
				// DeleteField overloads; intCount is returned by reference.
				strReturn = objMeedit60.Change_Indicators(ref FilePath, ref strFind, ref intCount, true);

				if (!this.SuppressMessages)
				{
					try
					{
						pobjStatus.Close();
					}
					catch(Exception exr)
					{}
				}


				// Unlike add and delete, a real run sends the result to UpdateEditor whatever the
				// count, with no temp-file clean-up branch here.
				if (!this.bPreviewAction)
                {
					//*********************************************
					//* Save results to editor                    *
					//*********************************************
					cglobal.mglobal.UpdateEditor(pCaller, FilePath, strReturn, intCount, true, false);



					//*********************************************
					//* return to the user...                     *
					//*********************************************
					if (!this.SuppressMessages)
					{
						// The count is placed in the {record_number} placeholder of the localized
						// "changes_made" message when that placeholder is present.
						string Message_Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/changes_made", intCount.ToString() + " modifications were made.");
						Message_Text = Message_Text.Replace("{record_number}", intCount.ToString());

						cglobal.mglobal.RaiseMessage(Message_Text);
					}
                    else
                    {
						meEditor parent = pCaller;
						// Silent runs record only the count, not the field or indicator values.
						parent.TaskStatusMessage += "Edit Indicator Results: " + intCount.ToString() + " modifications were made.\n\n";
					}
                } else
                {
					// Closing the writer before LoadGrid ensures the preview log is fully flushed
					// when the grid reads it.
					if (swWriter != null) { swWriter.Close(); }

                    if (intCount > 0)
                    {
						frmPreviewReport preview = new frmPreviewReport();
						preview.Show();
						preview.LoadGrid(tempPreviewLog, intCount, 0);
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
