/*
 * Saves, compiles and edits the content of the MARC editor form. SaveAsLogic passes the editor
 * content to SaveFile, or rebuilds a paged file with Consolidate_TempFiles, and then runs the MARC
 * engine for .mrc, .xml and .rdf targets to turn the staged mnemonic text into the chosen file.
 * mnuFileCompile_Click compiles the content into a user-chosen .mrc file, with
 * SetLastKnownPosition before the work and RestorePosition after it so the caret can return to its
 * page and line. txt_change, bool_manual_edit, Page_Table, the page counters and gModFile are
 * shared editor state; a save resets them so the next load rebuilds them. The other handlers drive
 * the text box's clipboard, undo, word wrap and template loading.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using MarcEdit;
using MarcEdit.Properties;


namespace MarcEdit
{
	public partial class meEditor : Form, Interfaces.IHost {

        #region "Variables"

        /// <summary>
        /// Set by Undo and cleared by Redo, so Redo runs at most once after each Undo.
        /// </summary>
        bool pRedo;
        /// <summary>
        /// Windows code page number for UTF-8. The compile handler compares pEncoding.CodePage
        /// against it to choose the engine call.
        /// </summary>
        const int CP_UTF8 = 65001;

        private ToolStripStatusLabel sbar1_label;
        internal RichEdit80 rtxt_Edit;
        private ToolStripMenuItem mnuEditWrap;
        // special global variables for this editor

        internal System.Text.Encoding pEncoding;

        internal ArrayList array_Extract;
        /// <summary>
        /// When this equals marc21xml, the save dialog's .xml filter loses the MODS wording.
        /// </summary>
        internal mglobal.XMLTYPES g_enumXML;
        /// <summary>
        /// Together with txt_change, this marks unsaved edits. If either is true, SaveAsLogic calls
        /// CheckChanges before consolidating pages, and every save path resets it to false.
        /// </summary>
        internal bool bool_manual_edit;
        /// <summary>
        /// These three backup counters are zeroed together with the live page counters after each
        /// save and in ClearFilePointersHelper.
        /// </summary>
        private long pback_currentpage;
        private long pback_maxpage;
        private long pback_totalrecords;


        #endregion

        #region "Properties"






        #endregion

        #region "SAVE ROUTINES"

        /// <summary>
        /// Saves to user_filename, or to a path picked in a dialog when user_filename is null or
        /// empty. Returns false only when a MARC engine conversion reports a nonzero error code. A
        /// cancelled dialog yields an empty path and returns true without writing anything.
        /// Example: choosing out.mrc first stages the text in a temp file, then compiles that temp
        /// file into out.mrc.
        /// </summary>
        bool SaveAsLogic(string user_filename = null) {
			string tmp1 = "";
			string fileName = "";
			string return_file = "";

            string filterlist = "MARC Text File (*.mrk)|*.mrk|" +
                "MARC UTF-8 Text File (*.mrk8)|*.mrk8|" +
                "MARC Files (*.mrc)|*.mrc|" +
                "Text Files (*.txt)|*.txt|" +
                "MARC21XML, MODS (*.xml)|*.xml|" +
                "MARC21XML (*.mrcx)|*.mrcx|" +
                "BIBFRAME 2.0 (*.rdf)|*.rdf|" +
                "All Files (*.*)|*.*";

            // Null is turned into empty, so a single test below decides whether to prompt.
            if (user_filename == null) {
                user_filename = "";
            }

            array_Extract = null;

            // In plain MARC21XML mode the filter label "MARC21XML, MODS (*.xml)" becomes
            // "MARC21XML (*.xml)".
            if (g_enumXML == mglobal.XMLTYPES.marc21xml) {
                filterlist = filterlist.Replace("MARC21XML, MODS ", "MARC21XML ");
            }

            if (user_filename != "") {
                fileName = user_filename;
            } else {
                // The stored save folder, which defaults to the user data path, becomes the
                // dialog's starting point. A successful save writes the folder back at the end of
                // this method.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref tmp1);
                fileName = cglobal.mglobal.SaveFile(tmp1, filterlist, "*.mrk", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"));

                // The chosen path is kept in user_filename because the same-file branch below
                // copies its result there.
                user_filename = fileName;
            }

            //CHECK FINAL SAVE LOCATION
            return_file = fileName;

            // From here return_file keeps the user's target, while fileName may be swapped for a
            // staging temp file. An empty fileName means the dialog was cancelled, and everything
            // below is skipped.
            if (fileName.Length != 0) {
				// The status window is shown, and DoEvents lets it paint before the blocking save
				// work starts.
				frmStatus frm = new frmStatus();
				frm.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/save_loading", "MarcEdit: Loading file");
				frm.lbCaption.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/save_window", "Saving file....Please wait.");
				frm.Show();
				Application.DoEvents();


                //Determine if we need a staging file and create it if we do....
                if (fileName.ToLower().EndsWith("xml")
                    || fileName.ToLower().EndsWith("mrc")) {
                    // .xml and .mrc targets get a temp file for the mnemonic text; the engine
                    // calls further down convert it into the real target. Other names are written
                    // directly to the chosen path. For example, "out.mrcx" ends with neither "xml"
                    // nor "mrc", and .rdf is not staged either.
                    fileName = cglobal.mglobal.GenerateTempFile("");
                }

                // When File_Positions has entries, Consolidate_TempFiles rebuilds the output from
                // the source file instead of SaveFile writing it. CheckChanges runs first so
                // pending edits in the text box are captured before consolidation.
                if (File_Positions.Count > 0){
                    if (txt_change || bool_manual_edit){
                        CheckChanges();
                    }

					string str_maxrecs = "";
					// The recordsperpage setting (default "100") is passed to the consolidation.
					// Convert.ToInt32 throws if the stored value is not numeric.
					cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", "100", ref str_maxrecs);
                    string temp_original = Loaded_File;

                    // An existing gModFile takes precedence over Loaded_File as the consolidation
                    // source.
                    if (gModFile != "" && File.Exists(gModFile)) {
                        temp_original = gModFile;
                    }

                    // Saving over the source file goes through a fresh temp file, which is then
                    // copied onto the target. This way the consolidation never writes to the same
                    // path it reads from.
                    if (temp_original == fileName) {
                        fileName = cglobal.mglobal.GenerateTempFile("");
                        Consolidate_TempFiles(temp_original, fileName, Convert.ToInt32(str_maxrecs), false);
                        // The copy overwrites the target. fileName then points back at the user's
                        // path, so the steps below work on the real file.
                        File.Copy(fileName, user_filename, true);
                        fileName = user_filename; //Need to load this file since the user_filename is not equal to the current
                    } else {
                        Consolidate_TempFiles(temp_original, fileName, Convert.ToInt32(str_maxrecs), false);
                    }

                    // Once consolidated, the modification file is no longer needed, so it is
                    // deleted and its path cleared.
                    if (gModFile != "" && File.Exists(gModFile)) {
                        File.Delete(gModFile);
                        gModFile = "";
                    }

                    // Page_Table and the page and record counters are emptied, so the next load
                    // rebuilds the paging from the saved file.
                    txt_change = false;
                    bool_manual_edit = false;
                    Page_Table.Clear();
                    MaxPage = 0;
                    TotalRecords = 0;
                    CurrentPage = 0;
                    gTempSpecial = "";

                    pback_totalrecords = 0;
                    pback_maxpage = 0;
                    pback_currentpage = 0;

                } else {
                    // When no paging is active, the editor content is written in one pass.
                    SaveFile(fileName, false, false);

					if (!fileName.ToLower().EndsWith("xml")
                        || !fileName.ToLower().EndsWith("mrc")) {
                        // Refreshes the recent files list and shows the saved file name in the
                        // title and the full path in the status bar.
                        LoadRecentList();
                        this.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "meEditor", "title", "MarcEditor", true) + ": " + Path.GetFileName(Path.GetFileName(fileName));
                        this.sbar1_label.Text = fileName;
                    }

                    // Unlike the paged branch, this one leaves MaxPage, TotalRecords and
                    // CurrentPage as they were.
                    Page_Table.Clear();
                    gTempSpecial = "";
                    txt_change = false;
                    bool_manual_edit = false;

                    pback_totalrecords = 0;
                    pback_maxpage = 0;
                    pback_currentpage = 0;

                    if (gModFile != "" && File.Exists(gModFile)) {
                        File.Delete(gModFile);
                        gModFile = "";
                    }
                }

                // The branch is chosen by the user's target rather than by fileName, which may now
                // be the staging file. For .mrc, the engine compiles the staged mnemonic file
                // straight into the target. A nonzero code shows the localized error text with
                // {error_number} filled in and returns false.
                if (return_file.ToLower().EndsWith("mrc")) {
					mengine60.mengine60 mEngine = cglobal.mglobal.CreateMARCEngine();
					int tmp = 0;
					mEngine.ReadMnemonic(ref fileName, ref return_file, ref tmp);

					if (tmp != 0) {
						string err_msg = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + tmp);
						err_msg = err_msg.Replace("{error_number}", tmp.ToString());
						cglobal.mglobal.RaiseMessage(err_msg);
						return false;
					}
				} else if (return_file.ToLower().EndsWith("rdf")) {
					// For .rdf, the mnemonic text saved at the .rdf path is copied to a temp file
					// and goes through three stages. First mnemonic to MARC, as in the .mrc
					// branch. Then MARC to MARCXML, using the UseMARC_Namespace flag. Last,
					// MARCXML through the BIBFRAME 2.0 stylesheet into return_file, which replaces
					// the mnemonic text at that path.
					string tmp = "", extract_xslt = "";
					string intFileName = cglobal.mglobal.GenerateTempFile("");
					File.Copy(fileName, intFileName, true);

					string mnem_fileName = cglobal.mglobal.GenerateTempFile("");
					string marcxml_fileName = cglobal.mglobal.GenerateTempFile("");
					string xslt_setting = "";

					int int1 = 0;
					mengine60.mengine60 mEngine = cglobal.mglobal.CreateMARCEngine();

					DateTime StartTime = DateTime.Now;
					mEngine.ReadMnemonic(ref intFileName, ref mnem_fileName, ref int1);

					if (int1 != 0) {
						tmp = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + int1);
						tmp = tmp.Replace("{error_number}", int1.ToString());
						cglobal.mglobal.RaiseMessage(tmp);
						return false;
					}

					// The error code is reset before it is reused for the next engine call.
					int1 = 0;

					cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref xslt_setting);
					mEngine.ReadMARCXML(ref mnem_fileName, ref marcxml_fileName, (bool)cglobal.UseMARC_Namespace, ref int1);

					if (int1 != 0) {
						tmp = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + int1);
						tmp = tmp.Replace("{error_number}", int1.ToString());
						cglobal.mglobal.RaiseMessage(tmp);
						return false;
					}


					Hashtable htItems = new Hashtable();

					// The default stylesheet path is the bibframe2 subfolder of the XSLT folder.
					// The settings below may replace it.
					extract_xslt = cglobal.mglobal.XSLTPath() + "bibframe2" + System.IO.Path.DirectorySeparatorChar + "marc2bibframe2.xsl";
	
					string htItem = "rdfxml";
					string Idfield = "001";
					string MBaseURI = "http://www.example.com/";
					string strXSLT = "";

					// Each GetSettings call passes the current value as its default, so unset keys
					// keep the defaults assigned above.
					cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "bibframe_xslt", extract_xslt, ref extract_xslt);
					cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "bibframe_baseuri", MBaseURI, ref MBaseURI);
					cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "bibframe_idfield", Idfield, ref Idfield);

					// Parameters handed to the transform are the base URI, the serialization
					// "rdfxml" and the record id field, which defaults to "001".
					htItems["baseuri"] = MBaseURI;
					htItems["serialization"] = htItem;
					htItems["idfield"] = Idfield;

					Application.DoEvents();

					int tmpint = 0;
					// The final transform writes directly to the user's .rdf path.
					mEngine.ReadXMLtoXML(ref marcxml_fileName, ref return_file, ref extract_xslt, false, ref tmpint, htItems, null);



                } else if (return_file.ToLower().EndsWith("xml")) {
					// For .xml, the staged file is copied and compiled to MARC in a temp file.
					// That file is then converted to MARCXML straight into return_file. An error
					// from either engine call returns false.
					string tmp = "";
					string intFileName = cglobal.mglobal.GenerateTempFile("");
					File.Copy(fileName, intFileName, true);

					string mnem_fileName = cglobal.mglobal.GenerateTempFile("");
					string marcxml_fileName = cglobal.mglobal.GenerateTempFile("");
					string xslt_setting = "";

					int int1 = 0;
					mengine60.mengine60 mEngine = cglobal.mglobal.CreateMARCEngine();
					
					DateTime StartTime = DateTime.Now;
					mEngine.ReadMnemonic(ref intFileName, ref mnem_fileName, ref int1);

					if (int1 != 0) {
						tmp = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + int1);
						tmp = tmp.Replace("{error_number}", int1.ToString());
						cglobal.mglobal.RaiseMessage(tmp);

						return false;
					}

					int1 = 0;

					cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref xslt_setting);
					mEngine.ReadMARCXML(ref mnem_fileName, ref return_file, (bool)cglobal.UseMARC_Namespace, ref int1);

					if (int1 != 0) {
						tmp = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + int1);
						tmp = tmp.Replace("{error_number}", int1.ToString());
						cglobal.mglobal.RaiseMessage(tmp);
						return false;
					}
				}else{
					// Other targets, such as .mrk, .mrk8, .txt and .mrcx, hold the saved text
					// itself, so the file is reloaded into the editor.
					LoadFile(fileName);
				}


				// Reached only after a successful conversion or reload: the status window closes
				// and the editor is marked unchanged.
				frm.Close();
				txt_change = false;
				bool_manual_edit = false;

				// The directory part of fileName, taken up to its last separator, is stored as the
				// "save" setting that the dialog reads as its starting folder.
				cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", fileName.Substring(0, fileName.LastIndexOf(mglobal.gslash)));
				return true;
			}

			// The dialog was cancelled: nothing was saved, but this is not reported as a failure.
			return true;
		}

        /// <summary>
        /// Resets the same paging and dirty state as a consolidating save and also clears
        /// Loaded_File. Later code, such as the compile handler, then treats the editor as holding
        /// no file.
        /// </summary>
        void ClearFilePointersHelper() {
            txt_change = false;
            bool_manual_edit = false;
            Page_Table.Clear();
            MaxPage = 0;
            TotalRecords = 0;
            CurrentPage = 0;
            gTempSpecial = "";

            this.pback_totalrecords = 0;
            this.pback_maxpage = 0;
            this.pback_currentpage = 0;
            Loaded_File = "";
        }



        #endregion

        #region "EDIT ROUTINES"

        // ********************************************
        // Edit top tool bar functions
        // ********************************************

#pragma warning disable IDE1006 // Naming Styles
        private void mnuEditPaste_Click(object sender, System.EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
            // Pastes only plain text. Unicode text is preferred, ANSI text is the fallback, and
            // any other clipboard content pastes nothing. On Windows the box's formatting is then
            // reset to its font, the undo history is cleared and SetMenus refreshes the menus. Any
            // exception is swallowed.
            try {
                IDataObject iData = Clipboard.GetDataObject();

                if (iData != null) {
                    DataFormats.Format df;

                    if (iData.GetDataPresent(DataFormats.UnicodeText)) {
                        df = DataFormats.GetFormat(DataFormats.UnicodeText);
                        rtxt_Edit.Paste(df);
                    } else if (iData.GetDataPresent(DataFormats.Text)) {
                        df = DataFormats.GetFormat(DataFormats.Text);
                        rtxt_Edit.Paste(df);
                    }
                }

                if (cglobal.IsWindows) {
                    RichTextExtensions.ClearAllFormatting(this.rtxt_Edit, this.rtxt_Edit.Font);
                    rtxt_Edit.ClearUndo();
                    SetMenus();
                }
            } catch {
            }
        }

#pragma warning disable IDE1006 // Naming Styles
        /// <summary>
        /// Flips the checkmark, stores "yes" or "no" under wordwrap, and relays out the current
        /// page. CurrentPage is zero-based, so adding 1 gives the one-based page number WrapText
        /// expects. Afterwards the caret is placed at the start.
        /// </summary>
        private void mnuEditWrap_Click(object sender, System.EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
            if (mnuEditWrap.Checked) {
                mnuEditWrap.Checked = false;
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "wordwrap", "no");
                WrapText(false, (int)(CurrentPage + 1));
            } else {
                mnuEditWrap.Checked = true;
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "wordwrap", "yes");
                WrapText(true, (int)(CurrentPage + 1));
            }
            (rtxt_Edit).Select(0, 0);
        }

        /// <summary>
        /// Changing WordWrap is followed by reloading the page or file so the text is laid out
        /// again. CheckChanges runs first so current edits are stored before the text is replaced.
        /// The dirty flags are saved, cleared during the reload and put back, so the reload neither
        /// marks nor clears edits. Example: page 3 sets CurrentPage to 2 and loads Page_Table["2"]
        /// if it exists.
        /// </summary>
        private void WrapText(bool bWrap, int page) {
            bool mtxt_change = txt_change;
            bool mbool_manual_edit = bool_manual_edit;

            CheckChanges();

            string load_filename = Loaded_File;

            // The modification file holds edits beyond Loaded_File, so it is reloaded in
            // preference when present.
            if (gModFile != "" && File.Exists(gModFile)) {
                load_filename = gModFile;
            }

            if (File_Positions.Count > 0) {
                CurrentPage = page - 1;
                // Page_Table is keyed by the zero-based page number as a string. A missing entry
                // falls back to reloading the whole file.
                if (Page_Table[CurrentPage.ToString()] != null) {
                    txt_change = false;
                    bool_manual_edit = false;
                    rtxt_Edit.WordWrap = bWrap;
                    LoadPage((string)Page_Table[CurrentPage.ToString()]);
                    txt_change = mtxt_change;
                    bool_manual_edit = mbool_manual_edit;
                } else {
                    txt_change = false;
                    bool_manual_edit = false;

                    rtxt_Edit.WordWrap = bWrap;
                    // The saved dirty flag is passed to LoadFile as well as restored after it.
                    LoadFile(load_filename, false, true, mtxt_change);
                    txt_change = mtxt_change;
                    bool_manual_edit = mbool_manual_edit;
                }

            } else {
                txt_change = false;
                bool_manual_edit = false;

                rtxt_Edit.WordWrap = bWrap;
                LoadFile(load_filename, false, true, mtxt_change);
                txt_change = mtxt_change;
                bool_manual_edit = mbool_manual_edit;
            }
        }

#pragma warning disable IDE1006 // Naming Styles
        private void mnuEditUndo_Click(object sender, System.EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
            (rtxt_Edit).Undo();
            // Enables a single Redo of the step just undone.
            pRedo = true;
        }

#pragma warning disable IDE1006 // Naming Styles
        private void mnuEditRedo_Click(object sender, System.EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
            // Redo is ignored unless an Undo happened since the last Redo.
            if (pRedo) {
                (rtxt_Edit).Redo();
                pRedo = false;
            }
        }

#pragma warning disable IDE1006 // Naming Styles
        private void mnuEditCut_Click(object sender, System.EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
            (rtxt_Edit).Cut();
        }

#pragma warning disable IDE1006 // Naming Styles
        private void mnuEditCopy_Click(object sender, System.EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
            (rtxt_Edit).Copy();
        }

#pragma warning disable IDE1006 // Naming Styles
        private void mnuEditClear_Click(object sender, System.EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
            // Assigning an empty string deletes the selected text. Errors are ignored.
            try {
                (rtxt_Edit).SelectedText = "";
            } catch {
            }
            ;
        }

#pragma warning disable IDE1006 // Naming Styles
        private void mnuEditSelectAll_Click(object sender, System.EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
            (rtxt_Edit).SelectAll();
        }

        // ********************************************
        // Editor functions
        // ********************************************

#pragma warning disable IDE1006 // Naming Styles
        private void mnuFileCompile_Click(object sender, System.EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
			string tmp1 = "", tmp2 = "", fileName = "", output_text = "";
			fileName = "";
			output_text = "";

            // The caret's page and line are captured first because the save below may reload the
            // editor. RestorePosition at the end uses this capture.
            SetLastKnownPosition();

			// With no file loaded, the content is first written to a temp file and compiled from
			// there.
			if (Loaded_File.Length == 0) {
				cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref tmp1);
				tmp2 = cglobal.mglobal.GenerateTempFile("");

				if (tmp2.Length != 0) {
					SaveFile(tmp2, false, false);
					// The editor stays marked as changed after the temp save.
					txt_change = true;

					int enc = 0;
					string mrkenc = "";

					// The UTF-8 setting takes precedence over the MARC-8 one: a UTF-8 value gives
					// enc 3, otherwise MARC-8 gives 2, otherwise enc stays 0. The value is passed
					// to SaveFile, and its out parameter replaces it with the dialog's result.
					cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssaveutf8", "0", ref mrkenc);
					if (mrkenc == "1") {
						enc = 3;
					}else{
						cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssavemarc8", "0", ref mrkenc);
						if(mrkenc == "1"){
							enc = 2;
						}
					}

					fileName = cglobal.mglobal.SaveFile(tmp1, "MARC Files (*.mrc)|*.mrc|MARC-8 MARC File (*.mrc)|*.mrc|UTF-8 MARC File (*.mrc)|*.mrc|All Files (*.*)|*.*", "*.mrc", enc, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"), "", out enc);

					// An empty path means the dialog was cancelled. The method returns without
					// compiling and without deleting the temp file.
					if (fileName.Length == 0) {
						return;
					}

					mengine60.mengine60 mEngine = cglobal.mglobal.CreateMARCEngine();
					int retval = 0, tmp1n = 0;
					DateTime StartTime, EndTime;
					StartTime = gBatStart;
					EndTime = gBatEnd;
					TimeSpan elapsedTime;
					StartTime = DateTime.Now;

					// enc 0, enc 1 and unexpected values call ReadMnemonic with no extra argument,
					// and enc 2 passes 3. For enc 3, a UTF-8 pEncoding (code page 65001) passes 2.
					// Any other code page is first converted by ConvertCustomEncodingEx, whose
					// returned path replaces tmp2, and then 5 is passed.
					switch (enc) {
						case 0:
						case 1:
							retval = mEngine.ReadMnemonic(ref tmp2, ref fileName, ref tmp1n);
							break;
						case 2:
							retval = mEngine.ReadMnemonic(ref tmp2, ref fileName, ref tmp1n, 3);
							break;
						case 3:
							if (pEncoding.CodePage != CP_UTF8) {
								tmp2 = mEngine.ConvertCustomEncodingEx(ref tmp2, pEncoding.CodePage, 1);
								retval = mEngine.ReadMnemonic(ref tmp2, ref fileName, ref tmp1n, 5);
							} else {
								retval = mEngine.ReadMnemonic(ref tmp2, ref fileName, ref tmp1n, 2);
							}
							break;
						default:
							retval = mEngine.ReadMnemonic(ref tmp2, ref fileName, ref tmp1n);
							break;
					}

					// A positive error code shows the number and the engine's last error text in a
					// results window, then returns before the status update and RestorePosition.
					if (tmp1n > 0) {
                        frmResults frm = new frmResults();
                        frm.LoadString("Error Number: " + tmp1n.ToString() + System.Environment.NewLine + System.Environment.NewLine + mEngine.MARCEngine_LastError);
						frm.Show();
						return;
					}
					EndTime = DateTime.Now;
					elapsedTime = EndTime.Subtract(StartTime);

					// The localized message has {recs_processed} and {nnn} replaced. Example: 250
					// records in 1.5 seconds gives "250 records processed in 1.500000 seconds."
					// when the default text is used.
					output_text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Success", retval.ToString() + " records processed in " +
					elapsedTime.TotalSeconds.ToString("0.000000") + " seconds.");
					output_text = output_text.Replace("{recs_processed}", retval.ToString()).Replace("{nnn}", elapsedTime.TotalSeconds.ToString("0.000000"));
					this.sbar1_label.Text = output_text;
				}

				// The staging temp file is removed only on this successful path.
				if (File.Exists(tmp2)) {
					File.Delete(tmp2);
				}

			} else {

				// With a file loaded, the five-argument SaveFile writes the content to a temp
				// file. The same encoding choice and engine switch as in the other branch follow.
				string tmp3 = cglobal.mglobal.GenerateTempFile("");

				if (Loaded_File.ToLower().EndsWith("xml")) {
					tmp3 = cglobal.mglobal.GenerateTempFile("");
				}


				SaveFile(tmp3, false, false, true, false);

                int enc = 0;
                string mrkenc = "";

                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssaveutf8", "0", ref mrkenc);
                if (mrkenc == "1") {
                    enc = 3;
                }else{
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssavemarc8", "0", ref mrkenc);
                    if(mrkenc == "1"){
                        enc = 2;
                    }
                }

				fileName = cglobal.mglobal.SaveFile(tmp1, "MARC Files (*.mrc)|*.mrc|MARC-8 MARC File (*.mrc)|*.mrc|UTF-8 MARC File (*.mrc)|*.mrc|All Files (*.*)|*.*", "*.mrc", enc, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"), "", out enc);

				if (fileName.Length == 0) {
					return;
				}

				mengine60.mengine60 mEngine = cglobal.mglobal.CreateMARCEngine();
				int retval = 0, tmp1n = 0;
				DateTime StartTime, EndTime;
				StartTime = gBatStart;
				EndTime = gBatEnd;
				TimeSpan elapsedTime;
				StartTime = DateTime.Now;

                switch (enc) {
                    case 0:
                    case 1:
                        retval = mEngine.ReadMnemonic(ref tmp3, ref fileName, ref tmp1n);
                        break;
                    case 2:
                        retval = mEngine.ReadMnemonic(ref tmp3, ref fileName, ref tmp1n, 3);
                        break;
                    case 3:
						if (pEncoding.CodePage != CP_UTF8) {
                            tmp3 = mEngine.ConvertCustomEncodingEx(ref tmp3, pEncoding.CodePage, 1);
                            retval = mEngine.ReadMnemonic(ref tmp3, ref fileName, ref tmp1n, 5);
                        } else {
							retval = mEngine.ReadMnemonic(ref tmp3, ref fileName, ref tmp1n, 2);
						}
                        break;
                    default:
                        retval = mEngine.ReadMnemonic(ref tmp3, ref fileName, ref tmp1n);
                        break;
                }

				// Unlike the other branch, the error number here uses the localized message with
				// {error_number} replaced.
				if (tmp1n > 0) {
					output_text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + tmp1n.ToString());
					output_text = output_text.Replace("{error_number}", tmp1n.ToString());
                    frmResults frm = new frmResults();
                    frm.LoadString(output_text + System.Environment.NewLine + System.Environment.NewLine + mEngine.MARCEngine_LastError);
					frm.Show();
					return;
				}
				EndTime = DateTime.Now;
				elapsedTime = EndTime.Subtract(StartTime);

				output_text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Success", retval.ToString() + " records processed in " +
				elapsedTime.TotalSeconds.ToString("0.000000") + " seconds.");
				output_text = output_text.Replace("{recs_processed}", retval.ToString()).Replace("{nnn}", elapsedTime.TotalSeconds.ToString("0.000000"));
				this.sbar1_label.Text = output_text;
			}


			// Reached only when no early return occurred. Cancelling or an engine error leaves
			// pLastKnown as it was captured.
			RestorePosition();
		}


        /// <summary>
        /// Records the caret's page, zero-based line and line text in pLastKnown. It skips this
        /// when enable_position_restore is "0"; the default is "1", and a failing settings read is
        /// ignored so the capture goes ahead. If the line's text cannot be read, for example when
        /// Lines is empty, pLastKnown becomes the (-1, -1, "") marker.
        /// </summary>
        private void SetLastKnownPosition() {

            try {
                string tmpstr = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "enable_position_restore", "1", ref tmpstr);
                if (tmpstr == "0") {
                    return;
                }
            } catch {
                //pass
            } 

			//general to the edit box
            int line_number = rtxt_Edit.GetLineFromCharIndex(rtxt_Edit.SelectionStart);
            
            long page_number;
            //page number
            page_number = this.CurrentPage;

            //line number
            //line content
            try {
                this.pLastKnown = new LastKnownPosition(page_number, line_number, rtxt_Edit.Lines[line_number]);
            } catch (Exception) {
                this.pLastKnown = new LastKnownPosition(-1, -1, "");
            }
        }

        /// <summary>
        /// Applies the same setting check, then jumps to the stored page and line. The page is
        /// stored zero-based and passed plus 1. pLastKnown is then reset to the marker so a
        /// position is restored only once. A -1 line restores nothing, and any exception resets the
        /// marker.
        /// </summary>
        private void RestorePosition() {

            try {
                string tmpstr = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "enable_position_restore", "1", ref tmpstr);
                if (tmpstr == "0") {
                    return;
                }
            } catch {
                //pass
            } 


            try {
				if (this.pLastKnown.line_number != -1)
				{
					JumpToPage((int)this.pLastKnown.page_number + 1);
					if (this.pLastKnown.line_number != -1)
					{
						GotoLine(this.pLastKnown.line_number);
						this.pLastKnown = new LastKnownPosition(-1, -1, "");
					}
				}
			} catch {
                this.pLastKnown = new LastKnownPosition(-1, -1, "");
            }
        }

        /// <summary>
        /// Go to a specific line
        /// </summary>
        /// <param name="wantedLine_zero_based">The wanted line number (in a Zero-based system)</param>
        void GotoLine(int wantedLine_zero_based) {
            // Setting the selection start
            int charIndex = rtxt_Edit.GetFirstCharIndexFromLine(wantedLine_zero_based);
            rtxt_Edit.Select(charIndex, 0);
            // Making sure you are seeing the given line
            rtxt_Edit.ScrollToCaret();
        }

#pragma warning disable IDE1006 // Naming Styles
        /// <summary>
        /// The configured template is used if the file exists. Otherwise the default normal.mot in
        /// the user data template folder is loaded.
        /// </summary>
        private void mnuFileNewDefault_Click(object sender, EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
			string template_file = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "normal.mot";
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "template", template_file, ref template_file);


			if (!(File.Exists(template_file))) {
				template_file = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "normal.mot";
			}

			LoadTemplate(template_file);
		}

#pragma warning disable IDE1006 // Naming Styles
        /// <summary>
        /// This and each following New handler loads a fixed .mot file from the template folder
        /// under the user data path, without checking that it exists.
        /// </summary>
        private void mnuFileNewBook_Click(object sender, EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
			string template_file = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "books.mot";
			LoadTemplate(template_file);
		}

#pragma warning disable IDE1006 // Naming Styles
        private void mnuFileNewSerial_Click(object sender, EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
			string template_file = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "serials.mot";
			LoadTemplate(template_file);
		}

#pragma warning disable IDE1006 // Naming Styles
        private void mnuFileVisualMat_Click(object sender, EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
			string template_file = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "visual_mat.mot";
            LoadTemplate(template_file);
		}

#pragma warning disable IDE1006 // Naming Styles
        private void mnuFileNewMap_Click(object sender, EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
			string template_file = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "maps.mot";
			LoadTemplate(template_file);
		}

#pragma warning disable IDE1006 // Naming Styles
        private void mnuFileNewSound_Click(object sender, EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
			string template_file = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "sound_rec.mot";
			LoadTemplate(template_file);
		}

#pragma warning disable IDE1006 // Naming Styles
        private void mnuFileNewScore_Click(object sender, EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
			string template_file = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "scores.mot";
			LoadTemplate(template_file);
		}

#pragma warning disable IDE1006 // Naming Styles
        private void mnuFileNewER_Click(object sender, EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
			string template_file;
			template_file = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "electronic_resources.mot";
			LoadTemplate(template_file);
		}

#pragma warning disable IDE1006 // Naming Styles
        private void mnuFileNewMix_Click(object sender, EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
			string template_file;
			template_file = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "mixed_mat.mot";

			LoadTemplate(template_file);
		}

#pragma warning disable IDE1006 // Naming Styles
        /// <summary>
        /// This and the other c-prefixed handlers forward to the matching menu handler with the
        /// same arguments, so both sets of controls load the same templates.
        /// </summary>
        private void cBook_Click(object sender, EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
            this.mnuFileNewBook_Click(sender, e);
		}

#pragma warning disable IDE1006 // Naming Styles
        private void cSerial_Click(object sender, EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
            this.mnuFileNewSerial_Click(sender, e);
		}

#pragma warning disable IDE1006 // Naming Styles
        private void cVisualMat_Click(object sender, EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
            this.mnuFileVisualMat_Click(sender, e);
		}

#pragma warning disable IDE1006 // Naming Styles
        private void cMaps_Click(object sender, EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
            this.mnuFileNewMap_Click(sender, e);
		}

#pragma warning disable IDE1006 // Naming Styles
        private void cSoundRec_Click(object sender, EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
            this.mnuFileNewSound_Click(sender, e);
		}

#pragma warning disable IDE1006 // Naming Styles
        private void cScore_Click(object sender, EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
            this.mnuFileNewScore_Click(sender, e);
		}

#pragma warning disable IDE1006 // Naming Styles
        private void cElectMat_Click(object sender, EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
            this.mnuFileNewER_Click(sender, e);
		}

#pragma warning disable IDE1006 // Naming Styles
        private void cMixedMat_Click(object sender, EventArgs e)
#pragma warning restore IDE1006 // Naming Styles
        {
            this.mnuFileNewMix_Click(sender, e);
		}
        #endregion
    }

}
