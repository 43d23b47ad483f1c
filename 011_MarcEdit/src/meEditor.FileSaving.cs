/*
 * Writes the editor's MARC data back to disk and wires the File menu's Save, Save As, Exit and
 * recovery actions to it, along with the editor's text-change and link-highlighting helpers.
 * SaveFile picks its output path by the target's extension. Mnemonic and plain text are written
 * either straight from rtxt_Edit or, when the document is paged (File_Positions has entries), by
 * Consolidate_TempFiles. XML targets go through the MARC engine by way of temporary files.
 * mnuFileSave_Click chooses between overwriting a previewed binary file, Save As and an in-place
 * save; it first backs up the loaded file into a recovery list, and after an extract session it
 * merges edited records back with SaveExtracted. The flags txt_change and bool_manual_edit, the
 * paging fields and gModFile are shared across these methods and are reset once a save completes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Interfaces;

namespace MarcEdit
{
	public partial class meEditor : System.Windows.Forms.Form, IHost
	{
		#region SaveFile
		/// <summary>
		/// Saves to sfilename, choosing the path by a case-sensitive suffix test, so a name ending
		/// .MRK falls through to the last branch and is written as text. showstatus puts the timing
		/// message in the status bar, and setFileName makes sfilename the new Loaded_File.
		/// bSetPages only matters in the last branch, where true keeps the paging fields. AutoSave
		/// skips resetting paging state, the manual-edit reload and clearing txt_change, so after
		/// an autosave the document still counts as changed.
		/// </summary>
		public  void SaveFile(string sfilename, bool showstatus, bool setFileName, bool bSetPages, bool AutoSave = false)
		{
			string strMSG = "";
			string m_recordsperpage = "";
			// The page size comes back as text, and Convert.ToInt32 below throws a FormatException
			// if the stored value is not a whole number.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", "100", ref m_recordsperpage);
			if (sfilename.EndsWith(".mrk") || sfilename.EndsWith(".mrk8"))
			{
                DateTime startTime = new DateTime();
                DateTime endtime = new DateTime();
                TimeSpan durationTime = new TimeSpan();
				// startTime is taken before the paging checks, so the reported time includes
				// CheckChanges and consolidation.
				startTime = DateTime.Now;
				// A paged document is not held whole in rtxt_Edit, so it is rebuilt by
				// Consolidate_TempFiles. The source is gModFile when that names an existing file,
				// otherwise Loaded_File, and the result goes to sfilename.
				if (File_Positions.Count > 0)
				{
					string source_file = sfilename;
					if (gModFile != "" && File.Exists(gModFile))
						source_file = gModFile;
					else
						source_file = Loaded_File;
        
					// CheckChanges runs only when the text or a manual edit is flagged, and it
					// runs before the consolidation that reads the page data.
					if (txt_change || bool_manual_edit)
					{
						CheckChanges();
					}
					Consolidate_TempFiles(source_file, sfilename, Convert.ToInt32(m_recordsperpage), AutoSave);
					// The old page count, current page and record total are copied into the pback_
					// fields before the live values and Page_Table are cleared.
					if (!AutoSave)
					{
						pback_maxpage = MaxPage;
						pback_currentpage = CurrentPage;
						pback_totalrecords = TotalRecords;
						MaxPage = 0;
						TotalRecords = 0;
						Page_Table.Clear();
					}
				}
				else
				{
					
				   // An unpaged document is written directly from the editor control.
				   WriteRichTextStream(rtxt_Edit, sfilename);
				}
				endtime = DateTime.Now;
				durationTime = endtime.Subtract(startTime);
				if (showstatus)
				{
					// The dictionary entry is a template whose {file_path} and {nnn} placeholders
					// are filled next; for example, 1.5 seconds is shown as 1.500000.
					strMSG = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_bar_save", sfilename + " saved in " + durationTime.TotalSeconds.ToString("0.000000") + " seconds.");
					strMSG = strMSG.Replace("{file_path}", sfilename).Replace("{nnn}", durationTime.TotalSeconds.ToString("0.000000"));
					sbar1_label.Text = strMSG;
				}
				// Marks the editor as holding mnemonic data; the last branch sets txt instead, and
				// the XML branch leaves edit_stream unchanged.
				edit_stream = file_types.mrk;
			}
			else if (sfilename.EndsWith(".xml") || sfilename.EndsWith(".mrcx"))
			{
				// Three temporary files carry the data between engine steps: the editor text, then
				// the output of ReadMnemonic, then, for MODS only, the output of ReadMARCXML.
				var tempFile1 = cglobal.mglobal.GenerateTempFile("");
                var tempFile2 = cglobal.mglobal.GenerateTempFile("");
                var tempFile3 = cglobal.mglobal.GenerateTempFile("");
                string m_parameterPath = "";
				int int_error = 0;

				mengine60.mengine60 engineHandle = cglobal.mglobal.CreateMARCEngine();
				DateTime startTime = new DateTime();
				DateTime endtime = new DateTime();
				TimeSpan durationTime = new TimeSpan();

				// GetXMLTypes classifies the target, and g_enumXML keeps the result on the form.
				g_enumXML = GetXMLTypes(sfilename);

				// MARCXML: the editor text goes to tempFile1, ReadMnemonic turns it into
				// tempFile2, and ReadMARCXML writes tempFile2 straight to sfilename.
				if (g_enumXML == MarcEdit.mglobal.XMLTYPES.marc21xml)
				{
					startTime = DateTime.Now;
                    WriteRichTextStream(rtxt_Edit, tempFile1);
					engineHandle.ReadMnemonic(ref tempFile1, ref tempFile2, ref int_error);
					// A nonzero int_error ends the save here, before Loaded_File or txt_change are
					// updated, so the document still counts as changed.
					if (int_error != 0)
					{
						//Incorrect syntax. Process Abended
						strMSG = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + int_error.ToString());
						strMSG = strMSG.Replace("{error_number}", int_error.ToString());
                        cglobal.mglobal.RaiseMessage(strMSG);
                        return;
					}
					int_error = 0;
					cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref m_parameterPath);

					engineHandle.ReadMARCXML(ref tempFile2, ref sfilename, 
                        cglobal.UseMARC_Namespace, ref int_error);
					if (int_error != 0)
					{
						//Incorrect syntax. Process Abended
						strMSG = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + int_error.ToString());
						strMSG = strMSG.Replace("{error_number}", int_error.ToString());
                        cglobal.mglobal.RaiseMessage(strMSG);
                        return;
					}
				}
				else if (g_enumXML == MarcEdit.mglobal.XMLTYPES.mods3)
				{
					// MODS adds a third step: ReadMARCXML writes to tempFile3, and ReadXMLtoXML
					// then applies the stylesheet path stored under translations/mods/toxml to
					// produce sfilename.
					startTime = DateTime.Now;
					WriteRichTextStream(rtxt_Edit, tempFile1);
					engineHandle.ReadMnemonic(ref tempFile1, ref tempFile2, ref int_error);
					if (int_error != 0)
					{
						strMSG = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + int_error.ToString());
						strMSG = strMSG.Replace("{error_number}", int_error.ToString());
                        cglobal.mglobal.RaiseMessage(strMSG);
                        return;
					}    
					int_error = 0;
					cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref m_parameterPath);

					engineHandle.ReadMARCXML(ref tempFile2, ref tempFile3, 
                        cglobal.UseMARC_Namespace, ref int_error);
					if (int_error != 0)
					{
						strMSG = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + int_error.ToString());
						strMSG = strMSG.Replace("{error_number}", int_error.ToString());
                        cglobal.mglobal.RaiseMessage(strMSG);
                        return;
					}

					m_parameterPath = "";
					cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "translations/mods/toxml", "", ref m_parameterPath);
					
					engineHandle.ReadXMLtoXML(ref tempFile3, ref sfilename, ref m_parameterPath, ref int_error);
					if (int_error != 0)
					{
						strMSG = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Error", "Error Number: " + int_error.ToString());
						strMSG = strMSG.Replace("{error_number}", int_error.ToString());
                        cglobal.mglobal.RaiseMessage(strMSG);
                        return;
					}
				}
				else if (g_enumXML == MarcEdit.mglobal.XMLTYPES.other)
				{
                    // Any other XML is written unchanged from the editor text, with no engine
                    // step.
                    startTime = DateTime.Now;
                    WriteRichTextStream(rtxt_Edit, sfilename);
				}
				// On reaching this point the temporary files are removed; a path that was never
				// written is skipped by the Exists test.
				if (File.Exists(tempFile1))
					File.Delete(tempFile1);
				if (File.Exists(tempFile2))
					File.Delete(tempFile2);
				if (File.Exists(tempFile3))
					File.Delete(tempFile3);
				endtime = DateTime.Now;
				durationTime = endtime.Subtract(startTime);
				if (showstatus)
				{
					strMSG = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_bar_save", sfilename + " saved in " + durationTime.TotalSeconds.ToString("0.000000") + " seconds.");
					strMSG = strMSG.Replace("{file_path}", sfilename).Replace("{nnn}", durationTime.TotalSeconds.ToString("0.000000"));
					sbar1_label.Text = strMSG;
				}
			}
			else
			{
				DateTime startTime = new DateTime();
				DateTime endtime = new DateTime();
				TimeSpan durationTime = new TimeSpan();
				

				startTime = DateTime.Now;
				// Any other extension follows the mnemonic branch's paging logic and marks the
				// stream as text.
				if (File_Positions.Count > 0)
				{
					string source_file = sfilename;
					if (gModFile != "" && File.Exists(gModFile))
						source_file = gModFile;
					else
						source_file = Loaded_File;

					if (txt_change || bool_manual_edit)
					{
						CheckChanges();
					}
					Consolidate_TempFiles(source_file, sfilename, Convert.ToInt32(m_recordsperpage), AutoSave);
					// Unlike the mnemonic branch, bSetPages true keeps MaxPage, TotalRecords and
					// Page_Table for the caller.
					if (!bSetPages && !AutoSave)
					{
						pback_maxpage = MaxPage;
						pback_currentpage = CurrentPage;
						pback_totalrecords = TotalRecords;
						MaxPage = 0;
						TotalRecords = 0;
						Page_Table.Clear();
					}
				}
				else
				{
					WriteRichTextStream(rtxt_Edit, sfilename);
				}
				endtime = DateTime.Now;
				durationTime = endtime.Subtract(startTime);
				if (showstatus)
				{
					strMSG = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/status_bar_save", sfilename + " saved in " + durationTime.TotalSeconds.ToString("0.000000") + " seconds.");
					strMSG = strMSG.Replace("{file_path}", sfilename).Replace("{nnn}", durationTime.TotalSeconds.ToString("0.000000"));
					sbar1_label.Text = strMSG;
				}
				edit_stream = file_types.txt;
			}
			// setFileName false lets a caller write a copy, such as a temp file, without changing
			// which file the editor treats as loaded.
			if (setFileName)
				Loaded_File = sfilename;
			// After a manual edit the saved file is copied to a fresh temp file, registered
			// through UpdateModFile and re-paged from there, so later paging reads the copy rather
			// than sfilename itself.
			if (bool_manual_edit && !AutoSave)
			{
				cglobal.mglobal.LogString(logfilehandle, "-99", "", "", "Save for Manual Edit");
				string tempFile = cglobal.mglobal.GenerateTempFile("");
				File.Copy(sfilename, tempFile, true);
				//Create the modfile for the new data
				cglobal.mglobal.UpdateModFile(this, tempFile, "");
				RePageDocument(tempFile);
				bool_manual_edit = false;
			}
			if(!AutoSave)
				txt_change = false;
		}
		#endregion
		#region Menu Items
		private void mnuFileExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void mnuFileSave_Click(object sender, System.EventArgs e)
		{
            // The position stored here is put back by RestorePosition after the save paths below
            // finish.
            SetLastKnownPosition();
			cglobal.mglobal.LogString(logfilehandle, "-99", "", "", "Save File Clicked");
            // Because && binds tighter than ||, this reads as: an empty Loaded_File, or (a name
            // ending in tmp, or ending in .tmp.mrk with a previewed binary name set) while no
            // extract is active. For example, x.tmp.mrk with no previewed file goes to the normal
            // save below.
            if (Loaded_File.Length == 0 || (Loaded_File.ToLower().EndsWith("tmp")
				|| (Loaded_File.ToLower().EndsWith(".tmp.mrk")
				&& !String.IsNullOrEmpty(previewed_mrc_file_name)))
				&& array_Extract == null)
			{
				// A previewed binary file can be overwritten in place, but only when it exists and
				// does not have the ReadOnly attribute. The ReadOnly flag is tested on its own, so
				// other attributes do not affect the result.
				if(!String.IsNullOrEmpty(previewed_mrc_file_name) && File.Exists(previewed_mrc_file_name)
					&& (new FileInfo(previewed_mrc_file_name).Attributes & FileAttributes.ReadOnly) == 0)
				{
					// The user must confirm; answering No falls back to Save As.
					if (MessageBox.Show("Are you sure you want to overwrite " + Path.GetFileName(previewed_mrc_file_name), "Save MARC File", 
                        MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						//Save the tempfile back to sourcedoc
						string temp_file = cglobal.mglobal.GenerateTempFile("");
						// This overload writes the editor content to a temp mnemonic file without
						// touching Loaded_File, and the engine then converts that file into the
						// previewed file.
						SaveFile(temp_file, false, false);
						//Convert to mnemonic
						int int_flag = 0;
						string m_parameterPath = "";
                        // The UTF-8 setting is read first and wins when both are 1: UTF-8 gives
                        // flag 3, MARC-8 gives flag 2, and neither leaves 0. m_parameterPath is
                        // reused for both reads.
                        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssaveutf8", "0", ref m_parameterPath);
                        if (m_parameterPath == "1")
                            int_flag = 3;
                        else
                        {
                            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssavemarc8", "0", ref m_parameterPath);
                            if (m_parameterPath == "1")
                            {
                                int_flag = 2;
                            }
                        }


						mengine60.mengine60 engineHandle = cglobal.mglobal.CreateMARCEngine();
						int int_records = 0;
						int int_error = 0;
						DateTime startTime = new DateTime();
						DateTime endtime = new DateTime();
						TimeSpan durationTime = new TimeSpan();

						startTime = DateTime.Now;
                        // The flag picks the extra ReadMnemonic argument: 2 passes 3, 3 passes 2,
                        // and 0 uses the call without one. The return value is the record count
                        // shown in the status bar.
                        switch (int_flag)
                        {
                            case 0:
                            case 1:
                                int_records = engineHandle.ReadMnemonic(ref temp_file, ref previewed_mrc_file_name, ref int_error);
                                break;
                                
                            case 2:
                                int_records = engineHandle.ReadMnemonic(ref temp_file, ref previewed_mrc_file_name, ref int_error, 3);
                                break;

                            case 3:
                                int_records = engineHandle.ReadMnemonic(ref temp_file, ref previewed_mrc_file_name, ref int_error, 2);
                                break;
                                
                            default:
                                int_records = engineHandle.ReadMnemonic(ref temp_file, ref previewed_mrc_file_name, ref int_error);
                                break;
                        }

						
						
						
						// An engine error is raised and the save stops before the success message.
						if (int_error > 0)
						{
							cglobal.mglobal.RaiseError("Error Number: " + int_error.ToString());
							return;
						}
						//Delete the temp file we just wrote to disk
						try
						{
							// A failure to delete the temp file is ignored, because the conversion
							// has already finished.
							if (File.Exists(temp_file))
								File.Delete(temp_file);
						}
						catch
						{
						}
						//Inform the user of the save sucess
						string strMsg = "";
						endtime = DateTime.Now;
						durationTime = endtime.Subtract(startTime);
						// The template's {recs_processed} and {nnn} are filled in; for example,
						// 250 records in 0.75 s shows 250 and 0.750000.
						strMsg = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmTools/txt_Results_Success", int_records.ToString() + " records processed in " + durationTime.TotalSeconds.ToString("0.000000") + " seconds.");
						strMsg = strMsg.Replace("{recs_processed}", int_records.ToString()).Replace("{nnn}", durationTime.TotalSeconds.ToString("0.000000"));
                        sbar1_label.Text = strMsg;
					}
					else
					{
						mnuFileSaveAs_Click(sender, e);
					}
				}
				else
				{
					mnuFileSaveAs_Click(sender, e);
				}
			}
			else
			{
                //Backup the original load file
                
                try
                {
                    //We backup files that could have changes and files that likely don't so we end up with a pretty stable backup system
                    if (Loaded_File.Length > 0 && File.Exists(Loaded_File))
                    {
                        // The backup name is RecoveryDataPath, a 32-hex-digit GUID without dashes,
                        // an underscore, a 12-hour timestamp with AM/PM, and .mrk; the GUID keeps
                        // names distinct even when two backups share a second. The surrounding
                        // catch swallows every error, so a failed backup does not stop the save.
                        string fileLocation = cglobal.mglobal.RecoveryDataPath() + Guid.NewGuid().ToString("N") + "_" + String.Format("{0:yyyy-MM-dd_hh-mm-ss-tt}", System.DateTime.Now) + ".mrk";
                        File.Copy(Loaded_File, fileLocation, true);
                        // Each save appends another path, and LoadRecoveryList rebuilds the menu
                        // from the full list.
                        RecoveryFiles.Add(fileLocation);
                        LoadRecoveryList();
                    }
                } catch { }

				// Only a document with edits, a manual edit, gTempSpecial set or loaded pages is
				// rewritten; otherwise SaveAsLogic receives the current name.
				if (txt_change || bool_manual_edit || gTempSpecial != "" || Page_Table.Count > 0)
				{
					// A missing name or a read-only file both divert to Save As.
					if (Loaded_File.Length == 0)
					{
						mnuFileSaveAs_Click(sender, e);
					}
					else if ((new FileInfo(Loaded_File).Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					{
						mnuFileSaveAs_Click(sender, e);
					}
					else
					{
						// The status window is shown, and DoEvents lets it paint before the
						// blocking save begins.
						frmStatus status = new frmStatus();
						status.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/save_loading", "MarcEdit: Loading file");
						status.lbCaption.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "meEditor/save_window", "Saving file....Please wait.");
						status.Show();
						Application.DoEvents();
						// Paged case: the document is consolidated into Loaded_File itself,
						// reading from gModFile when that exists, and then every paging counter is
						// reset, including the pback_ copies.
						if (File_Positions.Count > 0)
						{
							//Save pages by using the consolidate function - this is much mroe stable for modifications to 
							//individual parts of the file
							if (txt_change || bool_manual_edit)
							{
								CheckChanges();
							}

							string m_recordsperpage = "";
							cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", "100", ref m_recordsperpage);
							string source_file = Loaded_File;
							if (gModFile != "" && File.Exists(gModFile))
							{
								source_file = gModFile;
							}	
							Consolidate_TempFiles(source_file, Loaded_File, Convert.ToInt32(m_recordsperpage),false);

							// The mod file is deleted only after consolidation has read it.
							if (gModFile != "" && File.Exists(gModFile))
							{
								File.Delete(gModFile);
								gModFile = "";
							}
							
							Page_Table.Clear();
							gTempSpecial = "";
							MaxPage = 0;
							TotalRecords = 0;
							CurrentPage = 0;
							pback_totalrecords = 0;
							pback_maxpage = 0;
							pback_currentpage = 0;
							txt_change = false;
							bool_manual_edit = false;
							// After an extract session, SaveExtracted merges the saved records
							// back into array_DestFile. If a previewed binary file is set,
							// array_DestFile is then converted into it using the same encoding
							// flags as above, and the form closes either way.
							if (array_Extract != null)
							{
								SaveExtracted(Loaded_File, array_DestFile);
								status.Close();
								txt_change = false;
								bool_manual_edit = false;
								gModFile = "";                        
								gTempSpecial = "";
								Page_Table.Clear();
                                int int_flag = 0;
								string m_parameterPath = "";
							
								if (!String.IsNullOrEmpty(previewed_mrc_file_name))
								{
									cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssaveutf8", "0", ref m_parameterPath);
                                    if (m_parameterPath == "1")
                                        int_flag = 3;
                                    else
                                    {
                                        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssavemarc8", "0", ref m_parameterPath);
                                        if (m_parameterPath == "1")
                                        {
                                            int_flag = 2;
                                        }
                                    }


									mengine60.mengine60 engineHandle = cglobal.mglobal.CreateMARCEngine();
									int int_error = 0;

                                    switch (int_flag)
                                    {
                                        case 0:
                                        case 1:
                                            engineHandle.ReadMnemonic(ref array_DestFile,
                                                ref previewed_mrc_file_name, ref int_error);
                                            break;
                                            
                                        case 2:
                                            engineHandle.ReadMnemonic(ref array_DestFile,
                                                ref previewed_mrc_file_name, ref int_error, 3);
                                            break;

                                        case 3:
                                            engineHandle.ReadMnemonic(ref array_DestFile,
                                                ref previewed_mrc_file_name, ref int_error, 2);
                                            break;

                                        default:
                                            engineHandle.ReadMnemonic(ref array_DestFile,
                                                ref previewed_mrc_file_name, ref int_error);
                                            break;
                                    }

									if (int_error != 0)
									{
										cglobal.mglobal.RaiseError("Error Number: " + int_error.ToString());
										return;
									}
									cglobal.mglobal.RaiseMessage("Extracted data saved back to: " + previewed_mrc_file_name);
								}
								else
								{
									cglobal.mglobal.RaiseMessage("Extracted data saved back to: " + array_DestFile);
								}
								// The return skips the final status.Close and resets, which were
								// already done above.
								this.Close();
								return;
							}
							else
							{
								// Reloading rebuilds the paging from the consolidated file.
								LoadFile(Loaded_File);
								txt_change = false;
								bool_manual_edit = false;
							}
						}
						else
						{
							if(array_Extract != null)
							{
								// Unpaged extract: the editor text is saved to Loaded_File first,
								// so SaveExtracted merges the current edits.
								SaveFile(Loaded_File);
								SaveExtracted(Loaded_File, array_DestFile);
								status.Close();
								txt_change = false;
								bool_manual_edit = false;
								gTempSpecial = "";
								if (gModFile != "" && File.Exists(gModFile))
								{
									File.Delete(gModFile);
									gModFile = "";
								}
								gModFile = "";
								Page_Table.Clear();
								MaxPage = 0;
								TotalRecords = 0;
								CurrentPage = 0;
								pback_totalrecords = 0;
								pback_maxpage = 0;
								pback_currentpage = 0;
                                int int_flag = 0;
								string m_parameterPath = "";
							
								if (!String.IsNullOrEmpty(previewed_mrc_file_name))
								{
									cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssaveutf8", "0", ref m_parameterPath);
                                    if (m_parameterPath == "1")
                                        int_flag = 3;
                                    else
                                    {
                                        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditoralwayssavemarc8", "0", ref m_parameterPath);
                                        if (m_parameterPath == "1")
                                        {
                                            int_flag = 2;
                                        }
                                    }



									mengine60.mengine60 engineHandle = cglobal.mglobal.CreateMARCEngine();
									int int_error = 0;

                                    switch (int_flag)
                                    {
                                        case 0:
                                        case 1:
                                            engineHandle.ReadMnemonic(ref array_DestFile,
                                                ref previewed_mrc_file_name, ref int_error);
                                            break;
                                            
                                        case 2:
                                            engineHandle.ReadMnemonic(ref array_DestFile,
                                                ref previewed_mrc_file_name, ref int_error, 3);
                                            break;

                                        case 3:
                                            engineHandle.ReadMnemonic(ref array_DestFile,
                                                ref previewed_mrc_file_name, ref int_error, 2);
                                            break;

                                        default:
                                            engineHandle.ReadMnemonic(ref array_DestFile,
                                                ref previewed_mrc_file_name, ref int_error);
                                            break;
                                    }


									cglobal.mglobal.RaiseMessage("Extracted data saved back to: " + previewed_mrc_file_name);
								}
								else
								{
									cglobal.mglobal.RaiseMessage("Extracted data saved back to: " + array_DestFile);
								}
								txt_change = false;
								bool_manual_edit = false;
								this.Close();
								return;
							}
							else
							{
								// Plain save of an unpaged document; the paging counters and any
								// mod file are cleared afterward.
								SaveFile(Loaded_File);
								txt_change = false;
								bool_manual_edit = false;
								gTempSpecial = "";
								MaxPage = 0;
								TotalRecords = 0;
								CurrentPage = 0;
								if (Page_Table != null)
									Page_Table.Clear();

								if (gModFile != "" && File.Exists(gModFile))
								{
									File.Delete(gModFile);
									gModFile = "";
								}
							}
						}
						status.Close();
					}
				}
				else
				{
					// With nothing changed, a named file still goes through SaveAsLogic under its
					// own name.
					if (Loaded_File != "")
					{
						SaveAsLogic(Loaded_File);
					}
				}
			}
			// These run on every path that reaches here, including the Save As fallbacks.
			RestorePosition();
            DeleteAutoBackUp();
			txt_change = false;
			bool_manual_edit = false;
		}

        private void LoadRecoveryList()
        {
            if (RecoveryFiles.Count > 0)
            {
                recoverPreviousVersionToolStripMenuItem.Enabled = true;
                recoverPreviousVersionToolStripMenuItem.DropDownItems.Clear();

                int iCounter = 1;
                foreach (string s in RecoveryFiles)
                {
                    System.Windows.Forms.ToolStripMenuItem main_menu = new System.Windows.Forms.ToolStripMenuItem();
                    // The label keeps the text from the first underscore in the whole path with
                    // .mrk removed; when the recovery folder has no underscore, that is the
                    // timestamp after the GUID.
                    main_menu.Text = "Version " + iCounter.ToString() + ": Timestamp: " + s.Substring(s.IndexOf("_")).Replace(".mrk", "");
                    // Names are zero-based (menu0, menu1, ...) so T_Click can use them directly as
                    // list indexes.
                    main_menu.Name = "menu" + (iCounter - 1).ToString();
                    main_menu.Click += new System.EventHandler(T_Click);
                    recoverPreviousVersionToolStripMenuItem.DropDownItems.Add(main_menu);
                    iCounter++;
                }
            }
        }

        private void T_Click(object sender, EventArgs e)
        {
            // The index comes back from the item name; for example, the third item, menu2, loads
            // RecoveryFiles[2].
            string index_number = ((ToolStripMenuItem)sender).Name;
            index_number = index_number.Replace("menu", "");
            Loaded_File = "";
            LoadFile(RecoveryFiles[Convert.ToInt32(index_number)], true, false);
        }

		/// <summary>
		/// Merges edited records back into the full file. dest_file is read record by record, with
		/// each record ending at a blank line or at the end of the file. Each =LDR or =000 line
		/// advances int_position from -1, so the first record is 0. A record whose index text is in
		/// array_Extract is replaced by the next record read from load_file. Replacements are taken
		/// from load_file in order, so it must hold the extracted records in the order they occur
		/// in dest_file. All streams use code page 1252.
		/// </summary>
		private void SaveExtracted(string load_file, string dest_file)
		{
			string TempFile = cglobal.mglobal.GenerateTempFile("");
			System.IO.StreamReader sr = new System.IO.StreamReader(dest_file,Encoding.GetEncoding(1252));
			System.IO.StreamReader lsr = new System.IO.StreamReader(load_file,Encoding.GetEncoding(1252));
			System.IO.StreamWriter sw = new System.IO.StreamWriter(TempFile, false, System.Text.Encoding.GetEncoding(1252));
			array_Extract.Sort();
			int int_position = -1;
			string strOut = "";
			string this_line = "";
			while (sr.Peek() > -1)
			{
				this_line = sr.ReadLine();
				// A blank line, or the last line of the file, closes the current record; a
				// non-blank last line is added to it first.
				if (this_line.Trim().Length == 0 || sr.Peek() == -1)
				{
					if (this_line.Trim().Length != 0)
						strOut = strOut + this_line + Environment.NewLine;
					if (strOut != "")
					{		
						// Membership is tested on the index as text; for example, with 0 and 3
						// listed, the first and fourth records of dest_file are replaced.
						if(array_Extract.IndexOf(int_position.ToString()) > -1)
						{
							string strNewValue = "";
							string TempLine = "";
							// Reads one record from load_file, skipping leading blank lines with
							// continue. If load_file runs out with nothing read, strOut becomes
							// empty and a blank line is written in place of the old record.
							while(lsr.Peek() > -1)
							{
								TempLine = lsr.ReadLine();
								if(TempLine.Trim().Length == 0 || lsr.Peek() == -1)
								{
									if(TempLine.Trim().Length != 0)
										strNewValue = strNewValue + TempLine + Environment.NewLine;
									if(strNewValue != "")
									{
										strOut = strNewValue + Environment.NewLine;
										break;
									}
									else
									{
										if(lsr.Peek() == -1)
										{
											strOut = "";
											break;
										}
										else
										{
											continue;
										}
									}
								}
								strNewValue = strNewValue + TempLine + Environment.NewLine;
							}
						}
						// WriteLine after a record that already ends in a newline produces the
						// blank line separating records.
						sw.WriteLine(strOut);
						strOut = "";
					}
				}
				else
				{
					if ((this_line.ToLower().StartsWith("=ldr"))|| this_line.ToLower().StartsWith("=000"))
					{
						int_position++;
					}
					strOut = strOut + this_line + Environment.NewLine;
				}
			}
			sr.Close();
			lsr.Close();
			sw.Close();
			try
			{
				// The merged output goes to a temp file and is copied over dest_file only after
				// all streams are closed, so a failed copy leaves dest_file as it was and
				// array_Extract still set.
				System.IO.File.Copy(TempFile, dest_file, true);
				array_Extract = null;
			}
			catch(Exception)
			{
                cglobal.mglobal.RaiseMessage("An error occurred while saving data back to the original file. Process has been terminated and no data has been modified.");
			}
		}                                   
		#endregion

		#region Property Functions
		private void rtxt_Edit_TextChanged(object sender, System.EventArgs e)
		{
			// Any edit marks the document changed and refreshes the menus; an emptied control gets
			// its line numbers added back.
			txt_change = true;
			SetMenus();
			if (rtxt_Edit.Text == "")
				AddLineNumbers(rtxt_Edit);
		}
		#endregion

		#region Links
		LinkSpan GetLinkAtPoint(Point p)
		{
			// Maps a mouse point to the link whose half-open range contains that character; for
			// example, Start 10 and Length 5 cover indexes 10 through 14. The first match in
			// _links wins, and a point with no link gives null.
			int idx = rtxt_Edit.GetCharIndexFromPosition(p); // -1 when off text
			if (idx < 0) return null;

			foreach (var ls in _links)
				if (idx >= ls.Start && idx < ls.Start + ls.Length)
					return ls;
			return null;
		}

		void RebuildLinks()
		{
			// avoid recursion storms: save/restore selection
			int selStart = rtxt_Edit.SelectionStart;
			int selLen = rtxt_Edit.SelectionLength;

			// Every link is recomputed from scratch: the formatting is reset to the editor's
			// colour and a regular font, then each HttpsRegex match is recorded in _links and
			// painted blue and underlined.
			_links.Clear();

			// Make sure we start from clean formatting
			var src = rtxt_Edit.Text;

			rtxt_Edit.SuspendLayout();
			try
			{
				// Reset formatting across the whole control
				rtxt_Edit.SelectAll();
				rtxt_Edit.SelectionColor = rtxt_Edit.ForeColor;
				rtxt_Edit.SelectionFont = new Font(rtxt_Edit.Font, FontStyle.Regular);

				foreach (System.Text.RegularExpressions.Match m in HttpsRegex.Matches(src))
				{
					int start = m.Index;
					int len = m.Length;
					var url = m.Value;

					_links.Add(new LinkSpan(start, len, url));
					rtxt_Edit.Select(start, len);
					rtxt_Edit.SelectionColor = Color.Blue;
					// The underline font is built from the form's Font, while the reset above uses
					// rtxt_Edit.Font.
					rtxt_Edit.SelectionFont = new Font(this.Font, FontStyle.Underline);
				}

				// restore selection
				rtxt_Edit.SelectionStart = Math.Min(selStart, rtxt_Edit.TextLength);
				rtxt_Edit.SelectionLength = Math.Min(selLen,
											   rtxt_Edit.TextLength - rtxt_Edit.SelectionStart);
			}
			finally
			{
				rtxt_Edit.ResumeLayout();
			}
		}
		#endregion

		#region SaveAsLogic
		private void mnuFileSaveAs_Click(object sender, System.EventArgs e)
		{
			// Removes the auto-backup, then wraps SaveAsLogic in the same position save and
			// restore that Save uses; null is passed through as the name.
			DeleteAutoBackUp();
            SetLastKnownPosition();
			SaveAsLogic(null);
            RestorePosition();
		}
		#endregion

	}


}
