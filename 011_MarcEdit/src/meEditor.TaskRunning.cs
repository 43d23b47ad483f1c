/*
 * Runs a saved task file against the records open in the editor. RunTask copies the editor
 * contents to a temp file and has ParseTaskList expand the task file into flat tab-separated step
 * lines. It then passes those steps to a TaskManager and reloads the editor from the output file.
 * The two TaskBroker handlers report progress on the status form through _pStatus, _pTaskObject
 * and the step counters, which RunTask resets before each run. RunTaskOld instead sends each line
 * straight to the matching batch-edit form. tasks_in_process records the nested task files being
 * expanded, so a nested list already in it is reported and skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using meFileSystem = System.IO.File;
using System.Threading.Tasks;

namespace MarcEdit
{
	public partial class meEditor: System.Windows.Forms.Form, Interfaces.IHost
	{
		// Task Section
		/// <summary>
		///     Run a Task List
		/// </summary>
		/// <param name='lpath'>
		///     File containing task
		/// </param>
		/// <param name='suppress'>
		///     bool - Suppresses task completion messagebox
		/// </param>
		internal void RunTaskOld(string lpath, bool suppress, string tmplog = null, bool bSilent = false)
		{
			// The status form is created in every mode but only shown and updated when bSilent is
			// false.
			var objStatus = new frmStatus();

			cglobal.mglobal.LogString(logfilehandle, "-1", "", "", "Run Task: Start");
			try
			{
				CaptureMods();
				if (!suppress)
				{
					// A suppressed run, such as a nested one, leaves TaskStatusMessage as it is
					// instead of clearing it.
					TaskStatusMessage = "";
				}

				string sLine;
				string sFunction = "";
				string cFields = "";
				string cFind = "";
				frmBatchEdit objBatchEdit;

				var sArray = new System.Collections.ArrayList();

				// Task files always load from the task data folder: a rooted path keeps only its
				// file name, so "C:\x\foo.txt" becomes TaskDataPath(false) + "foo.txt", and a
				// relative path is appended as given.
				if (System.IO.Path.IsPathRooted(lpath))
				{
					lpath = cglobal.mglobal.TaskDataPath(false) + System.IO.Path.GetFileName(lpath);
				}
				else
				{
					lpath = cglobal.mglobal.TaskDataPath(false) + lpath;
				}

				var streamReader = new System.IO.StreamReader(lpath);
				while (streamReader.Peek() > -1)
				{
					sLine = streamReader.ReadLine();
					// Blank and whitespace-only lines are dropped here, so every entry in sArray
					// has at least one visible character.
					if (sLine.Trim().Length > 0)
					{
						sArray.Add(sLine);
					}
				}

				streamReader.Close();

				if (!bSilent)
				{
					objStatus.lbCaption.Text = "Prepping Tasks...";
					objStatus.BringToFront();
					objStatus.Show();
					System.Windows.Forms.Application.DoEvents();
				}

				for (int j = 0; j < sArray.Count; j++)
				{
					string tmp = (string)sArray[j];

					// Each closed {inputbox_name} placeholder prompts the user with "Enter data
					// for name" and the answer replaces every copy of it. Cancel empties the whole
					// line, which ends the loop. The empty line then splits to a single empty
					// field that matches no case, so that step is skipped.
					while (System.Text.RegularExpressions.Regex.IsMatch(tmp, @"\{inputbox_[^}]*"))
					{
						string rpl_str = System.Text.RegularExpressions.Regex.Match(tmp, @"\{inputbox_[^}]*\}").ToString();
						string new_rpl_str = "";
						if (InputBox.ShowInputBox("Enter data for " + rpl_str.Replace("{inputbox_", "").Replace("}", ""), "User Data", out new_rpl_str, "") == DialogResult.OK)
						{
							tmp = tmp.Replace(rpl_str, new_rpl_str);
						}
						else
						{
							tmp = "";
						}
					}

					// String.Replace changes every occurrence in one pass, so this loop normally
					// runs once. A null Loaded_File simply removes the token.
					while (tmp.IndexOf("{current_file}") > -1)
					{
						tmp = tmp.Replace("{current_file}", Loaded_File);
					}

                    // The finally block strips any {current_filename} left over, so the loop ends
                    // even when no file is loaded or GetFileName throws. In those cases the token
                    // becomes an empty string.
                    while (tmp.IndexOf("{current_filename}") > -1)
                    {
                        try
                        {
                            if (Loaded_File != null && Loaded_File.Trim().Length > 0)
                            {
                                tmp = tmp.Replace("{current_filename}", System.IO.Path.GetFileName(Loaded_File));
                            }
                        }
                        catch { }
                        finally
                        {
                            tmp = tmp.Replace("{current_filename}", "");
                        }
                    }

					sLine = tmp;

					// Fields are tab-separated. Field 0 names the action and is matched after
					// lowercasing and trimming, so "Replace " selects the replace case.
					string[] sLineArray = sLine.Split("	".ToCharArray());

					if (!bSilent)
					{
						objStatus.lbCaption.Text = "Processing action: " + sLineArray[0];
						objStatus.BringToFront();
						System.Windows.Forms.Application.DoEvents();
					}
					//task list: Determines what type of task we're running.  Once determined, the appropriate steps are taken to move forward
					switch (sLineArray[0].ToLower().Trim())
					{
						// Field 2 holds the nested task path and is rebased onto the task data
						// folder the same way as lpath. Field 1 appears only in the error text.
						// The path is registered before the run, and a missing file is skipped
						// without a message.
						case "task_list":
							string task_path = sLineArray[2];
                            if (System.IO.Path.IsPathRooted(task_path)) { task_path = System.IO.Path.GetFileName(task_path); }
							task_path = cglobal.mglobal.TaskDataPath(false) + task_path;

							if (tasks_in_process.ContainsKey(task_path))
							{
                                cglobal.mglobal.RaiseError("You are attempting to run a task that is already running." + "\n" + "Task: " + sLineArray[1] + "\n" + "This task will not be run.  Click OK to continue.");                                
							} 
							else
							{
								tasks_in_process.Add(task_path, sLineArray[0]);
								if (System.IO.File.Exists(task_path))
								{
                                    cglobal.mglobal.LogString(logfilehandle, "-1", "", "", "Run Task: TaskList Start");
                                    RunTask(task_path, true);
                                    cglobal.mglobal.LogString(logfilehandle, "-1", "", "", "Run Task: TaskList End");
                                }
							}
							break;
                        // Fields 1–3 are the find text, the replacement and an integer flag value.
                        // Fields 4 and 5 are optional. If field 5 is absent or not a number, the
                        // exception is swallowed: pat_type keeps field 4 and useFinalPass stays
                        // -1.
                        case "replace":
                            string pattern = sLineArray[1];
                            string replacement = sLineArray[2];
                            string pat_type = string.Empty;
                            int useFinalPass = -1;
                            if (sLineArray.Length > 4)
                            {
                                try
                                {
                                    pat_type = sLineArray[4];
										 useFinalPass = Convert.ToInt32(sLineArray[5]);
                                }
                                catch { }
                            }

                            FindReplace objFR = new FindReplace(this);
                            objFR.PopulateReplaceTask(pattern, replacement, Convert.ToInt32(sLineArray[3]), pat_type, useFinalPass, true);                                  
                            break;						
						// Fields 1–3 are required. Fields 4, 5 and 6 are optional and default to
						// "", "" and "false" when the line is shorter.
						case "copy":
							objBatchEdit = new frmBatchEdit(this);
							objBatchEdit.SetPanelVisible(objBatchEdit.pCopy);
							cFields = sLineArray[1];
							cFind = sLineArray[2];
							string cMove = sLineArray[3];
							string sPattern = "";
							string sIfExists = "false";
                            string awmethod = "";

							if (sLineArray.Length >= 5 && sLineArray[4] != null)
							{
								sPattern = sLineArray[4];
							}

                            if (sLineArray.Length >= 6 && sLineArray[5] != null)
                            {
                                awmethod = sLineArray[5];
                            }

							if (sLineArray.Length >= 7 && sLineArray[6] != null)
							{
								sIfExists = sLineArray[6];
							}
                            

                            objBatchEdit.PopulateCopy(cFields, cFind, cMove, sPattern, awmethod, sIfExists, true);
							break;
						case "add":
							cFields = sLineArray[1];
							cFind = sLineArray[2];
							objBatchEdit = new frmBatchEdit(this);
							objBatchEdit.SetPanelVisible(objBatchEdit.PAddDelete);

							// With more than four fields, field 4 and the trailing true flag
							// select the longer PopulateAddDelete overload. Otherwise only fields
							// 1–3 are passed.
							if (sLineArray.Length > 4)
							{
								objBatchEdit.PopulateAddDelete(cFields, cFind, Convert.ToInt32(sLineArray[3]), sLineArray[4], "add", true);
							}
							else
							{
								objBatchEdit.PopulateAddDelete(cFields, cFind, Convert.ToInt32(sLineArray[3]), "add");
							}

							break;
						case "delete":
							cFields = sLineArray[1];
							cFind = sLineArray[2];
							objBatchEdit = new frmBatchEdit(this);
							objBatchEdit.SetPanelVisible(objBatchEdit.PAddDelete);
							// Delete always reads field 4. A sixth field switches to the overload
							// that also takes field 5 and the trailing flag.
							if (sLineArray.Length < 6)
							{
								objBatchEdit.PopulateAddDelete(cFields, cFind, Convert.ToInt32(sLineArray[3]), sLineArray[4], "delete");
							}
							else
							{
								objBatchEdit.PopulateAddDelete(cFields, cFind, Convert.ToInt32(sLineArray[3]), sLineArray[4], sLineArray[5], "delete", true);
							}

							break;
						case "subfield_edit":
							cFields = sLineArray[1];
							sFunction = sLineArray[2];
							cFind = sLineArray[3];
							string cData = sLineArray[4];
							int nFindOcc = 0;
							int nCharPos = 0;

							// Field 5 holds "occurrence|position" or just a position. For example,
							// "2|5" gives 2 and 5, "|5" gives 0 and 5, and "7" gives 0 and 7.
							var cSplit = sLineArray[5].Split("|".ToCharArray());
							if (cSplit.Length == 1)
							{
								nFindOcc = 0;
								nCharPos = Convert.ToInt32(cSplit[0]);
							}
							else
							{
								if (cSplit[0] == "")
								{
									cSplit[0] = "0";
								}
								nFindOcc = Convert.ToInt32(cSplit[0]);

								if (cSplit[1] == "")
								{
									cSplit[1] = "0";
								}
								nCharPos = Convert.ToInt32(cSplit[1]);
							}

							objBatchEdit = new frmBatchEdit(this);
							objBatchEdit.SetPanelVisible(objBatchEdit.PSubfield);
							objBatchEdit.PopulateSubfieldReplace(cFields, sFunction, cFind, cData, nFindOcc, nCharPos);
							break;
						case "subfield_remove":
							cFields = sLineArray[1];
							cFind = sLineArray[2];
							cData = sLineArray[3];
							var xSplit = sLineArray[4].Split("|".ToCharArray());
							if (xSplit.Length <= 1)
							{
								Convert.ToInt32(xSplit[0]);
							}
							else
							{
								if (xSplit[0] == "")
								{
									xSplit[0] = "0";
								}
								Convert.ToInt32(xSplit[0]);

								if (xSplit[1] == "")
								{
									xSplit[1] = "0";
								}
								Convert.ToInt32(xSplit[1]);
							}

							objBatchEdit = new frmBatchEdit(this);
							objBatchEdit.SetPanelVisible(objBatchEdit.PSubfield);
							// Field 4 gives the occurrence and, when a pipe is present, the
							// position. An empty half counts as 0, so "3|" gives 3 and 0, and "4"
							// gives 4 and 0.
							objBatchEdit.PopulateSubfieldRemove(cFields, cFind, cData, Convert.ToInt32(xSplit[0]), xSplit.Length > 1 ? Convert.ToInt32(xSplit[1]) : 0, true);
							break;
						case "editfield":
							objBatchEdit = new frmBatchEdit(this);
							objBatchEdit.SetPanelVisible(objBatchEdit.PFieldEdit);
							// Field 3 is parsed as an integer. Lines with a sixth field also pass
							// field 5 through the longer overload.
							if (sLineArray.Length > 5)
							{
								objBatchEdit.PopulateEditField(sLineArray[1], sLineArray[2], sLineArray[4], sLineArray[5], Convert.ToInt32(sLineArray[3]), true);
							}
							else
							{
								objBatchEdit.PopulateEditField(sLineArray[1], sLineArray[2], sLineArray[4], Convert.ToInt32(sLineArray[3]), true);
							}

							break;
						case "linkeddata":
							var objFrmBuildLinks = new frmBuildLinks();
							objFrmBuildLinks.gmeEditor = this;
							// Fields 1–3 are required. Options 4–6 start as "0", "001" and "0" and
							// are overwritten only by fields the line actually has.
							var lArgsHold = new System.Collections.Hashtable();
							lArgsHold["option1"] = sLineArray[1];
							lArgsHold["option2"] = sLineArray[2];
							lArgsHold["option3"] = sLineArray[3];
							lArgsHold["option4"] = "0";
							lArgsHold["option5"] = "001";
							lArgsHold["option6"] = "0";

                            if (sLineArray.Length > 4)
                            {
                                lArgsHold["option4"] = sLineArray[4];
                            }
                            if (sLineArray.Length > 5)
                            {
                                lArgsHold["option5"] = sLineArray[5];
                            }
                            if (sLineArray.Length > 6)
                            {
                                lArgsHold["option6"] = sLineArray[6];
                            }

							objFrmBuildLinks.PopulateLinkedData(lArgsHold, true);
							break;
						case "buildnewfield":
							frmProxy objFrmProxy = new frmProxy();
							// Borrowing the coloring theme for the Linked Data build, because they are effectively the same process
							objFrmProxy.BackColor = System.Drawing.Color.MistyRose;
							objFrmProxy.pCaller = this;
							var hargs = new System.Collections.Hashtable();
							hargs["pattern"] = "0";
							hargs["isEscaped"] = "0";
							hargs["ReplaceIfFound"] = "0";
							hargs["ifNotPresent"] = "0";
							hargs["AlwayAdd"] = "0";
							// Fields 1–3 are required and immediately replace the "0" defaults set
							// above. If field 4 exists but field 5 does not, the index error is
							// caught after ifNotPresent is set, so AlwayAdd stays "0".
							hargs["pattern"] = sLineArray[1];
							hargs["isEscaped"] = sLineArray[2];
							hargs["ReplaceIfFound"] = sLineArray[3];
							if (sLineArray.Length > 4)
							{
								try
								{
									hargs["ifNotPresent"] = sLineArray[4];
									hargs["AlwayAdd"] = sLineArray[5];
								}
								catch { }
							}

							objFrmProxy.PopulateBuildNewField(hargs, true);
							break;
						case "rdahelper":
							var objfrmRDA = new frmRDA();
							objfrmRDA.pCaller = this;
							objfrmRDA.PopulateRDAHelper(sLineArray[1], true);
							break;
						case "indicator":
							objBatchEdit = new frmBatchEdit(this);
							objBatchEdit.SetPanelVisible(objBatchEdit.PIndicator);

							objBatchEdit.PopulateIndicator(sLineArray[1], sLineArray[2], sLineArray[3], sLineArray[4]);
							break;
						case "swap":
							objBatchEdit = new frmBatchEdit(this);
							string sField1Ind1 = sLineArray[1];
							string sField1Ind2 = sLineArray[2];
							string sField2Ind1 = sLineArray[3];
							string sField2Ind2 = sLineArray[4];
							string se1 = sLineArray[5];
							string se2 = sLineArray[6];
							string sEvaluate = sLineArray[7];
							string sPatternType = "";
							int evalpos1 = Convert.ToInt32(sLineArray[8]);
							int evalpos2 = Convert.ToInt32(sLineArray[9]);
							int use1xx8x = 1;
							int cStart = 0;
							int cEnd = 0;
							int nCopyType = 0;


							if (sLineArray.Length >= 11) { use1xx8x = Convert.ToInt32(sLineArray[10]); }
							if (sLineArray.Length >= 12) { sPatternType = sLineArray[11]; }
							if (sLineArray.Length >= 13) { cStart = Convert.ToInt32(sLineArray[12]); }
							if (sLineArray.Length >= 14) { cEnd = Convert.ToInt32(sLineArray[13]); }
							if (sLineArray.Length >= 15) { nCopyType = Convert.ToInt32(sLineArray[14]); }

							objBatchEdit.SetPanelVisible(objBatchEdit.P_I_Swap);
							objBatchEdit.PopulateSwapField(sField1Ind1, sField1Ind2, sField2Ind1, sField2Ind2, se1, se2, sEvaluate, sPatternType, evalpos1, evalpos2, use1xx8x, cStart, cEnd, true, nCopyType);

							break;
						case "lowercase":
							// Each case-conversion action appends a success or failure line to
							// pTaskMessage, not to TaskStatusMessage, so these lines are not part
							// of the summary shown below.
							if (ProcessLowerCase(sLineArray[1], true, true))
							{
								pTaskMessage += "Lower Case Successfully Processed\n";
							}
							else
							{
								pTaskMessage += "Lower Case Could Not Be Completed.\n";
							}

							break;
						case "uppercase":
							if (ProcessUpperCase(sLineArray[1], true, true))
							{
								pTaskMessage += "Upper Case Successfully Processed\n";
							}
							else
							{
								pTaskMessage += "Upper Case Could Not Be Completed.\n";
							}

							break;
						case "initialcase":
							if (ProcessInitialCase(sLineArray[1], true, true))
							{
								pTaskMessage += "Initial Case Successfully Processed\n";
							}
							else
							{
								pTaskMessage += "Initial Case Could Not Be Completed.\n";
							}

							break;
						case "titlecase":
							if (ProcessTitleCase(sLineArray[1], true, true))
							{
								pTaskMessage += "Title Case Successfully Processed\n";
							}
							else
							{
								pTaskMessage += "Title Case Could Not Be Completed.\n";
							}

							break;
						case "initialcharactercase":
							if (ProcessInitialCharacterCase(sLineArray[1], true, true))
							{
								pTaskMessage += "Capitalize Initial Character Case Successfully Processed\n";
							}
							else
							{
								pTaskMessage += "Capitalize Initial Character Case Could Not Be Completed.\n";
							}

							break;
						case "converttodecimal":
							if (ProcessConvertToDecimalDegrees(sLineArray[1], true, true))
							{
								pTaskMessage += "Decimal Degree Conversion Successfully Processed\n";
							}
							else
							{
								pTaskMessage += "Decimal Degree Conversion Could Not Be Completed.\n";
							}

							break;
						case "cleansmartcharacters":
							if (ProcessCleanSmartCharacters(sLineArray[1], true, true))
							{
								pTaskMessage += "Clean Smart Characters Successfully Processed\n";
							}
							else
							{
								pTaskMessage += "Clean Smart Characters Could Not Be Completed.\n";
							}

							break;
						case "removeblanklines":
							if (ProcessBlankLines(true))
							{
								pTaskMessage += "Remove Blank Lines Process Succeeded.";
							}
							else
							{
								pTaskMessage += "Remove Blank Lines Process Failed.";
							}

							// Action names that match no case fall through without doing anything,
							// so unknown or emptied lines are ignored.
							break;
					}
				}


				gTempSpecial = tmp_task_special_file;
			}
			catch (System.Exception ex)
			{
				// When the run is not suppressed, an exception is reported and the special temp
				// file is deleted. A failure while deleting is ignored.
				if (!suppress)
				{
                    cglobal.mglobal.RaiseError(ex);
                    
					try
					{
						if (meFileSystem.Exists(tmp_task_special_file))
						{
							meFileSystem.Delete(tmp_task_special_file);
						}
					}
					catch { }
				}
				
				if (!bSilent)
				{
					objStatus.Close();
				}
			}

			if (!bSilent)
			{
				objStatus.Close();
			}

			// This removes the rebased path, which matches the key a parent task_list step
			// registered for this file.
			tasks_in_process.Remove(lpath);

			cglobal.mglobal.LogString(logfilehandle, "-1", "", "", "Run Task: End");

			//Display any summary messages
			if (!suppress)
			{
				// The results window opens only when there is summary text. Otherwise a plain
				// completion message is shown.
				if (TaskStatusMessage.Length > 0)
				{
					TaskStatusMessage = "Your Task has completed.  Information about changes from the task are as follows:" + "\n\n" + TaskStatusMessage;
					var objResults = new frmResults();
					objResults.rEdit.AppendText(TaskStatusMessage);
					if (logfilehandle != null)
					{
						objResults.logfilehandle = logfilehandle;

						// The log path comes from the stream's underlying FileStream, so this cast
						// requires logfilehandle to wrap a FileStream.
						objResults.log_file_path = ((System.IO.FileStream)logfilehandle.BaseStream).Name;
						objResults.pEncoding = pEncoding;
						objResults.pic_log.Visible = true;
					}
					objResults.Invoke((System.Windows.Forms.MethodInvoker)delegate
					{
						objResults.Show();
					});
				}
				else
				{
					cglobal.mglobal.RaiseMessage("Task has completed.");
				}
			}
			else
			{
				//If someone wants a log file ...
				if (!String.IsNullOrEmpty(tmplog))
				{
					// A suppressed run with a log path overwrites that file with the summary text.
					var sw = new System.IO.StreamWriter(tmplog, false);
					sw.WriteLine(TaskStatusMessage);
					sw.Close();
				}
			}
		}

        // Prepping the Task
		internal List<string> ParseTaskList(string lpath, me_taskbroker.TaskManager taskBroker)
		{
			// The result is the whole task as a flat list of tab-joined step lines. Comment lines
			// are dropped, while loop and start/end markers are kept. "#OVERRIDE#" becomes a
			// broker flag, nested task lists are inlined recursively, and replace steps that point
			// at a list file become one replace step per list entry.
			List<string> tasks = new List<string>();

			try
			{
				string sLine = "";
				ArrayList sArray = new ArrayList();

				if (System.IO.Path.IsPathRooted(lpath))
				{
					lpath = cglobal.mglobal.TaskDataPath(false) + System.IO.Path.GetFileName(lpath);
				}
				else
				{
					lpath = cglobal.mglobal.TaskDataPath(false) + lpath;
				}

				System.IO.StreamReader streamReader = new System.IO.StreamReader(lpath);
				while (streamReader.Peek() > -1)
				{
					sLine = streamReader.ReadLine();
					if (sLine.Trim().Length > 0)
					{
						sArray.Add(sLine);
					}
				}

				streamReader.Close();

				for (int j = 0; j < sArray.Count; j++)
				{
					String tmp = (String)sArray[j];

					// A line starting with "#" is dropped unless it is "#OVERRIDE#", which sets
					// OverrideBroker and emits nothing, or starts with "#START" or "#END". Those
					// markers continue below and are emitted.
					if (tmp.StartsWith("#"))
					{
						//Decide if this is a meta-setting or not
						if (tmp == "#OVERRIDE#")
						{
							taskBroker.OverrideBroker = true;
							continue;
						}

						if (!(tmp.StartsWith("#STARTLOOP:r") || tmp.StartsWith("#STARTLOOP:x") || tmp.StartsWith("#ENDLOOP") || tmp.StartsWith("#START") || tmp.StartsWith("#END")))
						{
							continue;
						}
					}

					while (System.Text.RegularExpressions.Regex.IsMatch(tmp, @"\{inputbox_[^}]*"))
					{
						string rpl_str = System.Text.RegularExpressions.Regex.Match(tmp, @"\{inputbox_[^}]*\}").ToString();
						string new_rpl_str = "";
						if (InputBox.ShowInputBox("Enter data for " + rpl_str.Replace("{inputbox_", "").Replace("}", ""), "User Data", out new_rpl_str, "") == DialogResult.OK)
						{
							tmp = tmp.Replace(rpl_str, new_rpl_str);
						}
						else
						{
							tmp = "";
						}
					}

					while (tmp.IndexOf("{current_file}") > -1)
					{
						tmp = tmp.Replace("{current_file}", Loaded_File);
					}

                    while (tmp.IndexOf("{current_filename}") > -1)
                    {
                        try
                        {
                            if (Loaded_File != null && Loaded_File.Trim().Length > 0)
                            {
                                tmp = tmp.Replace("{current_filename}", System.IO.Path.GetFileName(Loaded_File));
                            }
                        }
                        catch { }
                        finally
                        {
                            tmp = tmp.Replace("{current_filename}", "");
                        }
                    }

					// The line is normalized with the editor's encoding before it is split, so
					// every emitted step carries the normalized text.
					tmp = MarcEdit.Essentials.StringNormalizations.WrapNormalization(tmp, pEncoding);					
				
					string[] sLineArray = tmp.Split("	".ToCharArray());
					switch (sLineArray[0].ToLower().Trim())
					{
						case "replace":
							// A list-file replace needs at least seven fields with field 6 true.
							// This Convert.ToBoolean sits outside the inner try, so a value other
							// than true or false aborts the whole parse through the outer catch.
							if ((sLineArray.Length >= 7) && (Convert.ToBoolean(sLineArray[6])))
							{
								try
								{
									if (Convert.ToBoolean(sLineArray[6]))
									{
										string task_path;
										// The list file is looked up by name in the task list
										// folder first, then at field 1 exactly as written.
										task_path = cglobal.mglobal.TaskListPath() + new System.IO.FileInfo(sLineArray[1]).Name;
										if (System.IO.File.Exists(task_path) == false)
										{
											task_path = sLineArray[1];
										}

										if (System.IO.File.Exists(task_path))
										{
											// Whole-file tab split: if the first entry names a
											// file in the task list folder, the old format
											// applies, where entries 0–2 name pattern, replacement
											// and normalization files. Otherwise each line is an
											// entry. For example, "colour\tcolor" gives ("colour",
											// "color", "").
											string[] taskArray = System.IO.File.ReadAllText(task_path).Split("\t");
											bool bNewEntries = false;

											string lpattern = cglobal.mglobal.TaskListPath() + new System.IO.FileInfo(taskArray[0]).Name;
											if (System.IO.File.Exists(lpattern) == false)
											{												
												lpattern = taskArray[0];
												bNewEntries = true;
											}

											string lreplacement = cglobal.mglobal.TaskListPath() + new System.IO.FileInfo(taskArray[1]).Name;
											if (System.IO.File.Exists(lreplacement) == false)
											{
												if (bNewEntries)
												{
													lreplacement = taskArray[1];
												}
											}

											// Fields 3 and 5 supply the flags and normalization
											// setting given to BuildReplaceList. Both are parsed
											// even on the new-format path.
											int lflags = Convert.ToInt32(sLineArray[3]);

											string sNormalization = "";
											if (taskArray.Length >= 3)
											{
												sNormalization = cglobal.mglobal.TaskListPath() + new System.IO.FileInfo(taskArray[2]).Name;

												if (System.IO.File.Exists(sNormalization) == false)
												{
													if (bNewEntries)
													{
														sNormalization = taskArray[2];
													}
												}
											}

											int lnormalize = Convert.ToInt32(sLineArray[5]);

											System.Tuple<string, string, string>[] replacelist = null;
											if (!bNewEntries)
											{
												meedit60.meedit60 objMe = new meedit60.meedit60("");
												replacelist = objMe.BuildReplaceList(lpattern, lreplacement, sNormalization, lflags, lnormalize);
											}
											else
											{
												var items = new List<System.Tuple<string, string, string>>();
												//The new format is Term<tab>replace<tab>normalization<crlf>
												using (System.IO.StreamReader sr = new System.IO.StreamReader(task_path, new System.Text.UTF8Encoding(false), false))
												{
													string sEntry = "";
													while (sr.Peek() > -1)
													{
														sEntry = sr.ReadLine();
														if (sEntry.Trim().Length != 0)
														{
															string[] vals = sEntry.Split("\t");
															string eTerm = vals[0];
															string eReplace = vals[1];
															string eNormal = "";

															if (vals.Length >= 3)
															{
																eNormal = vals[2];
															}
															items.Add(new Tuple<string, string, string>(eTerm, eReplace, eNormal));
														}
													}
												}

												replacelist = items.ToArray();
											}

											// newvals is sLineArray itself, so each pass
											// overwrites fields 1, 2, 4 and 6 and joins them right
											// away, giving each output line its own values.
											// Setting field 6 to "False" keeps the emitted steps
											// from being expanded again.
											foreach (var item in replacelist)
											{
												string[] newvals = sLineArray;
												newvals[1] = item.Item1;
												newvals[2] = item.Item2;
												newvals[4] = item.Item3;
												newvals[6] = "False";
												tasks.Add(String.Join("\t", newvals));
											}

											// After expansion, the original list-file step is not
											// emitted. If the list file is missing, or an error is
											// swallowed below, the step falls through and is
											// emitted unchanged. Entries already added before a
											// failure stay in the list.
											continue;
										}
									}
								}
								catch { }
							}

							break;
						case "task_list": //only seen while running a task
							// A nested task list is rebased onto the task data folder and
							// registered before recursion. Its steps replace this line. When the
							// file is missing, the task_list line itself is emitted instead.
							string subtask = sLineArray[2];
							if (System.IO.Path.IsPathRooted(subtask)) { subtask = System.IO.Path.GetFileName(subtask); }
				      subtask = cglobal.mglobal.TaskDataPath(false) + subtask;

							if (tasks_in_process.ContainsKey(subtask))
							{
								cglobal.mglobal.RaiseError("You are attempting to run a task that is already running." + "\n" + "Task: " + sLineArray[1] + "\n" + "This task will not be run.  Click OK to continue.");
							}
							else
							{
								tasks_in_process.Add(subtask, sLineArray[0]);
								if (System.IO.File.Exists(subtask))
								{
                                    cglobal.mglobal.LogString(logfilehandle, "-1", "", "", "Run Task: Parse TaskList Start");
                                    tasks.AddRange(ParseTaskList(subtask, taskBroker));
                                    cglobal.mglobal.LogString(logfilehandle, "-1", "", "", "Run Task: ParseTaskList End");
                                    continue;
                                }
							}

							break;
						case "linkeddata":						
							string xmlFile = "";
							// The linked-data rules file comes from the settings XML. The default
							// profile in the config folder is used when the setting is absent or
							// names a file that does not exist.
							cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),"settings", "xmlrulesfile", cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml", ref xmlFile);
							if (!System.IO.File.Exists(xmlFile)) { xmlFile = cglobal.mglobal.ConfigDataPath() + "linked_data_profile.xml"; }
							taskBroker.LinkedDataRulesFilePath = xmlFile;							

							break;
						case "rdahelper":
							// These cases only set resource file paths on the broker. The step
							// line itself is still emitted at the bottom of the loop.
							taskBroker.AbbrevFieldFile = cglobal.mglobal.ConfigDataPath() + "rda_fields.txt";
							taskBroker.AbbrevFile = cglobal.mglobal.ConfigDataPath() + "rda_abbrev.txt";
							break;
						case "cleansmartcharacters":
							taskBroker.SmartCharactersFile = cglobal.mglobal.ConfigDataPath() + sLineArray[1];
							break;
						case "removeisbd":
							taskBroker.RemoveISBDFile = cglobal.mglobal.ConfigDataPath() + sLineArray[1];
							break;
					}

					tasks.Add(string.Join("\t", sLineArray));
				}
			}
			catch
			{
				// The path is removed from tasks_in_process before rethrowing, so a failed parse
				// does not leave it blocking later runs. RunTask's catch then reports the error.
				tasks_in_process.Remove(lpath);
				throw;
			}

			tasks_in_process.Remove(lpath);

			return tasks;
		}


		internal void RunTask(string lpath, bool suppress, string tmplog = null, bool bSilent = false)
		{
			// These counters and _pStatus are shared with the two TaskBroker handlers and must be
			// set before the broker starts raising events.
			_pTaskCount = 0;
			_pTaskSteps = 0;
			//Run the form
			var objStatus = new frmStatus();
			_pStatus = objStatus;
			me_taskbroker.TaskManager objTM = new me_taskbroker.TaskManager();
			objTM.FileEncoding = pEncoding;

			
			// The broker takes its normalization and format rules from the global settings at the
			// start of each run.
			objTM.EnforceNormalization = cglobal.bForceNormalization;
			objTM.UseNormalization = cglobal.UseNormalization; 
			objTM.MARC21Rules = cglobal.IsMARC21Format;
			objTM.g880SpecialRules = cglobal.g880SpecialRules;



			//Start time
			DateTime dStart = default(DateTime);
			DateTime dEnd = default(DateTime);
			TimeSpan tsTimeElapsed = default(TimeSpan);

			_pTaskObject = objTM;
			// A new TaskManager is made per call, so each handler is attached once per broker.
			objTM.StartedRecord += TaskBroker_StartedRecord;
			objTM.CompletedRecord += TaskBroker_CompletedRecord;
			List<string> tasks_to_run = new List<string>();
			CaptureMods();
			cglobal.mglobal.LogString(logfilehandle, "-1", "", "", "Run Task: Start");
			if (!bSilent)
			{
				objStatus.lbCaption.Text = "Prepping Tasks...";
				objStatus.BringToFront();
				objStatus.Show();
				System.Windows.Forms.Application.DoEvents();
			}

			try
			{
				// If parsing fails, the status form closes and the error is shown or written to
				// tmplog. The method then returns before any step runs.
				tasks_to_run.AddRange(ParseTaskList(lpath, objTM));
			}
			catch (System.Exception ex)
			{
				if (!bSilent)
				{
					objStatus.Close();
				}
				cglobal.mglobal.LogString(logfilehandle, "-1", "", "", "Run Task: End");
				if (!suppress)
				{
					cglobal.mglobal.RaiseError(ex);
				}
				else if (!String.IsNullOrEmpty(tmplog))
				{
					var swErr = new System.IO.StreamWriter(tmplog, false);
					swErr.WriteLine(ex.Message);
					swErr.Close();
				}
				return;
			}
			// When parsing yields no steps, nothing runs and TaskStatusMessage is not reset, so
			// the summary shows whatever it already held.
			if (tasks_to_run.Count() > 0)
			{
				// The editor's current contents are saved to a fresh temp file, which becomes the
				// broker's input.
				string sSourceFile = cglobal.mglobal.GenerateTempFile("");
				string sOutFile = "";
				SaveFile(sSourceFile, false, false);

				int nRecordCount = 0;
				string theerrlog = "";
				System.Collections.ArrayList a_Step = new System.Collections.ArrayList();
				// Each step is split back into its fields, so a_Step holds one string array per
				// step, in order.
				foreach (string task in tasks_to_run) { a_Step.Add(task.Split("\t".ToCharArray())); }

				_pTaskSteps = a_Step.Count;
				_pTaskSteps_Finished = 0;

				// The status form is recreated only if it was disposed. In silent mode the
				// original form stays hidden, and its caption is still updated.
				if (_pStatus == null || _pStatus.IsDisposed)
				{
					_pStatus = new frmStatus();
					System.Windows.Forms.Application.DoEvents();
				}

				_pStatus.lbCaption.Text = "Initiating Task Broker...Processing beginning";
				System.Windows.Forms.Application.DoEvents();

				dStart = DateTime.Now;
				objTM.LogFileHandle = logfilehandle;

				// The broker fills the output file, error log and record count through its ref
				// parameters. The editor is reloaded only when the broker succeeds and processed
				// at least one record.
				bool returnVal = objTM.RunTaskBroker(sSourceFile, a_Step, ref sOutFile, ref theerrlog, ref nRecordCount);
				dEnd = DateTime.Now;

				TaskStatusMessage = theerrlog;
				if (returnVal && nRecordCount > 0)
				{
					cglobal.mglobal.UpdateEditor(this, sSourceFile, sOutFile, nRecordCount, true);
				}
			}


			if (!bSilent)
			{
				objStatus.Close();
			}

			cglobal.mglobal.LogString(logfilehandle, "-1", "", "", "Run Task: End");

			//Display any summary messages
			if (!suppress)
			{
				if (TaskStatusMessage.Length > 0)
				{
					// TotalMinutes is fractional, so a 90-second run is reported as 1.5 minutes.
					tsTimeElapsed = dEnd.Subtract(dStart);
					TaskStatusMessage = "Your Task has completed in " + tsTimeElapsed.TotalMinutes + " minutes.  Information about changes from the task are as follows:" + "\n\n" + TaskStatusMessage;
					var objResults = new frmResults();

					if (logfilehandle != null)
					{
						objResults.logfilehandle = logfilehandle;

						objResults.log_file_path = ((System.IO.FileStream)logfilehandle.BaseStream).Name;
						objResults.pEncoding = pEncoding;
						objResults.pic_log.Visible = true;
					}
					objResults.Show();
					objResults.rEdit.AppendText(TaskStatusMessage);
				}
				else
				{
					cglobal.mglobal.RaiseMessage("Task has completed.");
				}
			}
			else
			{
				//If someone wants a log file ...
				if (!String.IsNullOrEmpty(tmplog))
				{
					var sw = new System.IO.StreamWriter(tmplog, false);
					sw.WriteLine(TaskStatusMessage);
					sw.Close();
				}
			}
		}

		// This event occurs everytime a new record is being analyzed
		private void TaskBroker_StartedRecord(object sender, EventArgs e)
		{
			// When processing by file, the caption names the step now running. When processing by
			// record, only the window title is set.
			if (_pTaskObject.ProcessByFile)
			{
				// Every time a new task item is being processed, we'll write which task
				if (_pTaskObject.CurrentTaskProcess.Length > 0)
				{
					_pStatus.lbCaption.Text = _pTaskObject.CurrentTaskProcess + " started processing.";
					_pStatus.BringToFront();
					System.Windows.Forms.Application.DoEvents();
				}
			}
			else
			{
				_pStatus.Text = "Processing by Record";
				System.Windows.Forms.Application.DoEvents();
			}
		}
		
		private void TaskBroker_CompletedRecord(object sender, EventArgs e)
		{
			// Both counters grow once per completed event. In file mode _pTaskSteps_Finished
			// drives the "n of total" title. In record mode the caption multiplies _pTaskCount by
			// RECORDS_TO_BUFFER, so the third event reports three buffers of records.
			_pTaskCount += 1;
			_pTaskSteps_Finished += 1;
			if (_pTaskObject.ProcessByFile)
			{
				_pStatus.Text = _pTaskSteps_Finished.ToString() + " of " + _pTaskSteps.ToString() + " have been completed.";
				if (_pTaskObject.CurrentTaskProcess.Length > 0)
				{
					_pStatus.lbCaption.Text = _pTaskObject.CurrentTaskProcess + " has been completed.";
					_pStatus.BringToFront();
					System.Windows.Forms.Application.DoEvents();
				}
			}
			else
			{
				_pStatus.Text = "Processing by Record";
				_pStatus.lbCaption.Text = "Record #: " + (_pTaskCount * me_taskbroker.TaskManager.RECORDS_TO_BUFFER).ToString() + " has been completed.";
				_pStatus.BringToFront();
				System.Windows.Forms.Application.DoEvents();
			}
		}

		//Constant Data
		private void RunConstantData(int pindex)
		{
			try
			{
				// The text is pasted through the clipboard, and the previous clipboard object is
				// restored afterward when there was one. pindex is 1-based, so pindex 1 pastes
				// constantfiles[0]. All failures are ignored.
				object ibackup = System.Windows.Forms.Clipboard.GetDataObject();
				System.Windows.Forms.Clipboard.SetDataObject(constantfiles[pindex - 1]);
				rtxt_Edit.Paste();

				try
				{
					if (ibackup != null)
					{
						System.Windows.Forms.Clipboard.SetDataObject(ibackup);
					}
				}
				catch { }
			}
			catch { }
		}


		private void mnuToolsCMacros_Click(object sender, EventArgs e)
		{
		}
		public void mnuToolsOAI_Click(object sender, EventArgs e)
		{
			// The OAI harvest form gets this editor through objEdit.
			var objOAI = new frmOAIHarvest();
			objOAI.objEdit = this;
			objOAI.Show();
		}

		private void mnuReportsValidate_Click(object sender, EventArgs e)
		{
			// The validator gets an empty temp file path and opens in a not-ready state. A
			// background task saves the editor to that file, repages the document when
			// UpdateModFile returns true, and then marks the validator ready.
			var objValidate = new frmvalidator(false);
			objValidate.pEditorObject = this;
			string sfile = cglobal.mglobal.GenerateTempFile("");
			objValidate.CurrentFile = sfile;
			objValidate.gMarcEditor = true;
			objValidate.MarcEditorLoad();
			objValidate.Show();
			objValidate.UpdatePrepStatus(false);
			Task task = new Task(() =>
			{
			SaveFile(sfile, false, false, true);
						
			if (cglobal.mglobal.UpdateModFile(this, sfile))
			{
				RePageDocument(sfile);
			}
			objValidate.UpdatePrepStatus(true);
			});
			task.Start();
		}
	}
}
