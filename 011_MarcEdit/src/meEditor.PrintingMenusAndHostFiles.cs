/*
 * Prints, builds menus and reports, and implements the host methods of the MARC editor form,
 * usually by saving the editor text to a temporary file first. Printing opens that file into the
 * shared streamToPrint reader and keeps it open across PrintPage callbacks until the document
 * finishes. The field count report and the sort tool follow the same save-to-temp pattern and then
 * refresh the editor from the result. SetMenus enables or disables commands from the editor's
 * selection, undo state and the special undo snapshot in gTempSpecial. The IHost members give
 * other components access to the editor box, temp files, stream helpers and toolbar buttons.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Interfaces;
using MarcEdit.Window_Components;

namespace MarcEdit {
	public partial class meEditor : Form, IHost {

		#region ROUTINES: Printing Routine
		public void PrintingExample(string filePath) {
			Printing(filePath);
		}

		/// <summary>
		/// Opens the file into streamToPrint, shows the print dialog and prints with pd_PrintPage
		/// as the page handler. The finally block closes the reader even on cancel or failure. Any
		/// exception, including a missing file, is only shown in a message box.
		/// </summary>
		public void Printing(string filePath) {
			try {
				streamToPrint = new StreamReader(filePath);
				try {
					printFont = rtxt_Edit.Font;
					if (printDialog.ShowDialog() != DialogResult.Cancel) {
						System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
						pd.PrinterSettings = printDialog.PrinterSettings;
						pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pd_PrintPage);
						// Print runs every page before it returns, so the reader can safely be
						// closed in the finally block right after.
						pd.Print();
					}
				} finally {
					streamToPrint.Close();
				}
			} catch (Exception ex) {
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Draws one page per call from the shared streamToPrint reader, so each call continues
		/// from where the previous page stopped.
		/// </summary>
		private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev) {
			float linesPerPage = 0;
			int count = 0;
			float leftMargin = ev.MarginBounds.Left;
			float topMargin = ev.MarginBounds.Top;
			string line = null;
			SolidBrush forecolor = new SolidBrush(rtxt_Edit.ForeColor);

			// Example: a margin height of 900 units and a font height of 18 gives a cap of 50
			// lines, but the real limit is usually the measured height check below.
			linesPerPage = ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);

			while (count < linesPerPage && ((line = streamToPrint.ReadLine()) != null)) {
				System.Drawing.RectangleF rectF;
				System.Drawing.SizeF sizeF;
				// A blank line is measured as a single space so that it still moves the next line
				// down by one line height.
				if (line.Trim().Length == 0) {
					rectF = new System.Drawing.RectangleF(leftMargin, topMargin, ev.MarginBounds.Width, ev.MarginBounds.Height);
					sizeF = ev.Graphics.MeasureString(" ", rtxt_Edit.Font, new SizeF(ev.MarginBounds.Width, ev.MarginBounds.Height));
				} else {
					rectF = new System.Drawing.RectangleF(leftMargin, topMargin, ev.MarginBounds.Width, ev.MarginBounds.Height);
					// Measuring within the margin width gives the height of a wrapped line, so a
					// long field moves the next line down by several rows.
					sizeF = ev.Graphics.MeasureString(line, rtxt_Edit.Font, new SizeF(ev.MarginBounds.Width, ev.MarginBounds.Height));
				}

				ev.Graphics.DrawString(line, rtxt_Edit.Font, forecolor, rectF);
				// The height is rounded to a whole number before it is added, so the running top
				// position moves in whole units.
				topMargin += Convert.ToInt32(sizeF.Height);
					
				// When the running position reaches the bottom margin, another page is requested.
				// The next call starts at the following unread line.
				if (topMargin >= ev.MarginBounds.Bottom) {
					ev.HasMorePages = true;
					return;
				}
				++count;
			}

			// Reached only when the stream is exhausted or the line cap is hit; a further page is
			// requested while the stream still has lines left.
			linesPrinted = 0;
			ev.HasMorePages = streamToPrint.Peek() > -1;
		}	
		#endregion

		#region ROUTINES: Editor Initialization Routines
		/// <summary>
		/// Fills the ten macro menu items from the tab-separated _macros.txt file in the task data
		/// path. Each line holds the display name, the macro file path and a hotkey from alt+f1 to
		/// alt+f10. If the file is missing, the menus are left as they were.
		/// </summary>
		public void SetMacros() {
			StreamReader sr = null;
			try {
				if (File.Exists(cglobal.mglobal.TaskDataPath(false) + "_macros.txt") == true) {
					sr = new StreamReader(cglobal.mglobal.TaskDataPath(false) + "_macros.txt", Encoding.UTF8);

					// All ten items are reset to disabled "Undefined Macro" before reading, so any
					// slot with no line in the file stays disabled.
					macro1.Text = "1) Undefined Macro";
					macro1.Enabled = false;
					macro2.Text = "2) Undefined Macro";
					macro2.Enabled = false;
					macro3.Text = "3) Undefined Macro";
					macro3.Enabled = false;
					macro4.Text = "4) Undefined Macro";
					macro4.Enabled = false;
					macro5.Text = "5) Undefined Macro";
					macro5.Enabled = false;
					macro6.Text = "6) Undefined Macro";
					macro6.Enabled = false;
					macro7.Text = "7) Undefined Macro";
					macro7.Enabled = false;
					macro8.Text = "8) Undefined Macro";
					macro8.Enabled = false;
					macro9.Text = "9) Undefined Macro";
					macro9.Enabled = false;
					macro10.Text = "10) Undefined Macro";
					macro10.Enabled = false;

					string textline = "";
					while (sr.Peek() > -1) {
						textline = sr.ReadLine();
						if (textline.Trim().Length > 0) {
							string[] split = textline.Split("\t".ToCharArray());
							// Names longer than 15 characters are cut to 12 characters plus "...".
							// For example, "Convert Authority Headings" becomes "Convert Auth...".
							if (split[0].Length > 15) {
								split[0] = split[0].Substring(0, 12) + "...";
							}

							// The hotkey field chooses the slot, and its index in macrofiles
							// matches the menu number minus one. A later line with the same hotkey
							// overwrites an earlier one.
							if (split[2].Trim().Length > 0) {
								switch (split[2].ToLower()) {
									case "alt+f1":
										macro1.Enabled = true;
										macro1.Text = "1) " + split[0];
										macrofiles[0] = split[1];
										break;
									case "alt+f2":
										macro2.Enabled = true;
										macro2.Text = "2) " + split[0];
										macrofiles[1] = split[1];
										break;
									case "alt+f3":
										macro3.Enabled = true;
										macro3.Text = "3) " + split[0];
										macrofiles[2] = split[1];
										break;
									case "alt+f4":
										macro4.Enabled = true;
										macro4.Text = "4) " + split[0];
										macrofiles[3] = split[1];
										break;
									case "alt+f5":
										macro5.Enabled = true;
										macro5.Text = "5) " + split[0];
										macrofiles[4] = split[1];
										break;
									case "alt+f6":
										macro6.Enabled = true;
										macro6.Text = "6) " + split[0];
										macrofiles[5] = split[1];
										break;
									case "alt+f7":
										macro7.Enabled = true;
										macro7.Text = "7) " + split[0];
										macrofiles[6] = split[1];
										break;
									case "alt+f8":
										macro8.Enabled = true;
										macro8.Text = "8) " + split[0];
										macrofiles[7] = split[1];
										break;
									case "alt+f9":
										macro9.Enabled = true;
										macro9.Text = "9) " + split[0];
										macrofiles[8] = split[1];
										break;
									case "alt+f10":
										macro10.Enabled = true;
										macro10.Text = "10) " + split[0];
										macrofiles[9] = split[1];
										break;
								}
							}
						}
					}

					sr.Close();
				}
			} catch {
				if (sr != null) {
					sr.Close();
				}
			}
		}
		#endregion

		#region ROUTINES: Setter Routines
		internal void SetMenus() {
			SetMenus(false);
		}

		/// <summary>
		/// Restores the editor from the snapshot file in gTempSpecial after the user confirms. The
		/// paging tables and counters are cleared first so that LoadFile rebuilds them from the
		/// snapshot.
		/// </summary>
		private void mnuEditSpecialUndo_Click(object sender, System.EventArgs e) {
			if (MessageBox.Show("You are about to revert changes using the special undo function. Once run, this process cannot be undo.  Are you sure you want to continue?", "Special Undo", MessageBoxButtons.YesNo) == DialogResult.No)
				return;
			txt_change = false;
			if (gTempSpecial.Length > 0 && File.Exists(gTempSpecial)) {
				this.bool_manual_edit = false;

				try {
					File_Positions.Clear();
					Page_Table.Clear();
				}catch {}

				TotalRecords = 0;
				MaxPage = 0;
				CurrentPage = 0;

				LoadFile(gTempSpecial, false, false, true);
				// If a modified working file exists, it is deleted and the snapshot takes its
				// place as gModFile. Otherwise the snapshot file itself is deleted.
				if (gModFile.Length > 0 && File.Exists(gModFile)) {
					File.Delete(gModFile);
					gModFile = gTempSpecial;
				}
				else {
					File.Delete(gTempSpecial);
				}
				// Clearing gTempSpecial before calling SetMenus makes SetMenus disable the special
				// undo item.
				gTempSpecial = "";
				SetMenus();
				cglobal.mglobal.LogString(this.logfilehandle, "-1", "", "", "Special Undo");
			}
		}
		#endregion

		#region Tools Menu
		/// <summary>
		/// Counts how often each tag occurs in total and in how many records it occurs. The editor
		/// is saved to a temp file and read line by line, with records separated by blank lines.
		/// tableoccur holds the totals, temp holds counts for the current record, and tableprecord
		/// holds the number of records per tag.
		/// </summary>
		private void mnuReportsField_Click(object sender, System.EventArgs e) {
			string numtag = "";

			System.Collections.Hashtable tableoccur = new System.Collections.Hashtable();
			System.Collections.Hashtable tableprecord = new System.Collections.Hashtable();
			System.Collections.Hashtable temp = new System.Collections.Hashtable();

			int recordcount = -1;

			Field_Count frm = new Field_Count(this);

			string tempfile = "";
			string s = "";
			string strLine = "";

			frm.Owner = this;
			frm.Show();
			tempfile = cglobal.mglobal.GenerateTempFile("");

			frm.lb_status.Text = "Counting fields and subfields...please wait.";
			System.Windows.Forms.Application.DoEvents();
			SaveFile(tempfile, false, false, true, false);

			// If UpdateModFile accepts the temp file, the document is re-paged from it before
			// counting.
			if (cglobal.mglobal.UpdateModFile(this, tempfile, null)) {
				RePageDocument(tempfile);
			}

			StreamReader f = new StreamReader(tempfile, Encoding.UTF8);
			while (f.Peek() > -1) {
				strLine = f.ReadLine();
				// The second half of this test adds nothing, so every line that is not blank is
				// counted.
				if (strLine.Trim().Length != 0 || (strLine.Trim().Length != 0 && f.Peek() == -1)) {
					// Leader lines are counted under tag 000, so "=LDR" and "=000" land in the
					// same bucket.
					if (strLine.Substring(0,4).ToLower() == "=ldr" || strLine.Substring(0,4).ToLower() == "=000") {
						strLine = "=000" + strLine.Substring(4);
					}

					// Characters 1–3 are the tag, after the leading '='. Example: a record with
					// two 650 lines leaves tableoccur["650"] = 2 and temp["650"] = 2.
					if (tableoccur[strLine.Substring(1, 3)] == null) {
						tableoccur.Add(strLine.Substring(1, 3), 1);
						temp.Add(strLine.Substring(1, 3), 1);
					} else {
						tableoccur[strLine.Substring(1, 3)] = (int)tableoccur[strLine.Substring(1, 3)] + 1;

						if (temp[strLine.Substring(1, 3)] == null) {
							temp.Add(strLine.Substring(1, 3), 1);
						} else {
							temp[strLine.Substring(1, 3)] = (int)temp[strLine.Substring(1, 3)] + 1;
						}
					}
				}

				// At a blank line or the end of the file, each tag seen in the record adds one to
				// tableprecord. In the example above, tableprecord["650"] becomes 1 however many
				// times the tag repeats.
				if (strLine.Trim().Length == 0 && temp.Count > 0 || (f.Peek() == -1 && temp.Count > 0)) {
					foreach (System.Collections.DictionaryEntry de in temp) {
						if (de.Value != null) {
							if ((int)de.Value > 0) {
								if (tableprecord[de.Key.ToString()] == null) {
									tableprecord.Add(de.Key.ToString(), 1);
								} else {
									tableprecord[de.Key.ToString()] = Convert.ToInt32((int)tableprecord[de.Key.ToString()]) + 1;
								}
							}
						}
					}
					temp.Clear();
					recordcount++;
				}
			}

			//spin through hash
			foreach (System.Collections.DictionaryEntry s_entry in tableoccur) {
				if (s_entry.Value != null) {
					if ((int)s_entry.Value > 0) {
						// The localized message template has {field_num} and {record_number}
						// placeholders. The per-record count is appended only when one exists.
						s = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "Field_Count/field_occur", "Field {field_num}: {record_number} occurrences.");
						s = s.Replace("{field_num}", s_entry.Key.ToString()).Replace("{record_number}", s_entry.Value.ToString());

						if (tableprecord[s_entry.Key.ToString()] != null) {
							s = s + "  Found in " + tableprecord[s_entry.Key.ToString()].ToString() + " records.";
						}

						strLine = s;
						frm.lst_count.Items.Add(strLine);
					}
				}
			}

			// Sorting the list box orders the lines as text, not by tag number.
			frm.lst_count.Sorted = true;
			f.Close();
			frm.lb_status.Text = "Field Count completed.";
		}

		/// <summary>
		/// Sorts fields using two settings, f880sort and f880sortinfile. A non-numeric setting
		/// falls back to "1", and any nonzero value means true.
		/// </summary>
		internal void mnuToolsSort_Click(object sender, System.EventArgs e) {
			meedit60.meedit60 mEdit = null;
			mEdit = cglobal.mglobal.CreateMEditObject(null);

			string text = "";
			string tempfile = "", tempfile1 = "";
			string d = "";
			bool np = false, np1 = false;

			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "sorting", "f880sort", "1", ref d);
			if (!cglobal.mglobal.IsNumeric(d, "")) {
				d = "1";
			}

			np = Convert.ToBoolean(Convert.ToInt32(d));

			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "sorting", "f880sortinfile", "1", ref d);
			if (!cglobal.mglobal.IsNumeric(d, "")) {
				d = "1";
			}

			np1 = Convert.ToBoolean(Convert.ToInt32(d));

			// In task-recording mode, nothing is sorted. A tab-separated SORTBY ALL command with
			// both flags is passed to the task editor instead.
			if (bTask) {
				string tField = "SORTBY" + '\t' + "ALL" + "\t" + np.ToString() + "\t" + np1.ToString();
				pTEditor.SetTask = tField;
			} else {
				mEdit.FileEncoding = this.pEncoding;
				tempfile = cglobal.mglobal.GenerateTempFile("");
				SaveFile(tempfile, false, false);

				tempfile1 = tempfile;
				// The status bar text is saved and restored around the sort, and DoEvents lets the
				// message repaint during the blocking call.
				text = sbar1_label.Text;
				sbar1_label.Text = "Sorting file data....";
				System.Windows.Forms.Application.DoEvents();
				tempfile1 = mEdit.SortFields(ref tempfile, np, np1, true);
				sbar1_label.Text = text;
				System.Windows.Forms.Application.DoEvents();

				// SortFields returns the path of the sorted file. An empty result means the editor
				// is not updated.
				if (tempfile1.Length > 0) {
					cglobal.mglobal.UpdateEditor(this, tempfile, tempfile1, 1, true, false);
					cglobal.mglobal.RaiseMessage("File has been sorted.");
				}
			}
		}

		/// <summary>
		/// The batch edit handlers all open a new frmBatchEdit form and differ only in which panel
		/// they show and which control gets focus.
		/// </summary>
		private void mnuToolsSwap_Click(object sender, System.EventArgs e) {
			frmBatchEdit frm = new frmBatchEdit(this);
			frm.Owner = this;
			frm.Show();
			frm.SetPanelVisible(frm.P_I_Swap);
			frm.cmd_Swap_Orig_Field.Focus();
		}

		private void mnuToolsSubfield_Click(object sender, System.EventArgs e) {
			frmBatchEdit frm = new frmBatchEdit(this);
			frm.Owner = this;
			frm.Show();
			frm.SetPanelVisible(frm.PSubfield);
			frm.PSubfield.BringToFront();
			frm.cmd_Sub_Field.Focus();
		}

		private void mnuToolsIndicator_Click(object sender, System.EventArgs e) {
			frmBatchEdit frm = new frmBatchEdit(this);
			frm.Owner = this;
			frm.Show();
			frm.SetPanelVisible(frm.PIndicator);
			frm.cmd_Ind_Field.Focus();
		}

		private void mnuToolsAdd_Click(object sender, System.EventArgs e) {
			frmBatchEdit frm = new frmBatchEdit(this);
			frm.Owner = this;
			frm.Show();
			frm.SetPanelVisible(frm.PAddDelete);
			frm.cmd_A_Field.Focus();
		}
		#endregion

		#region ROUTINES: Find and Replace Routine
		private void mnuEditReplace_Click(object sender, System.EventArgs e) {
			FindReplace frm = new FindReplace(this);
			frm.cmdReplaceNav_Click(sender, new EventArgs());
			frm.Owner = this;

			// The Replace button starts disabled in preview mode or while a modified working file
			// is in use.
			if (this.IsPreview || gModFile.Length > 0) {
				frm.cmd_R_Replace.Enabled = false;
			}
			frm.Show();
		}

		public FindReplace gFindReplace {
			get { return this.pFindReplace; }
			set { pFindReplace = value; }
		}

		/// <summary>
		/// Keeps one FindReplace form in gFindReplace. The first call creates and shows it, and
		/// later calls repeat the last find or replace, depending on which panel that form is
		/// showing.
		/// </summary>
		private void mnuEditFind_Click(object sender, System.EventArgs e) {
			FindReplace frm = null;

			if (this.gFindReplace == null) {
				frm = new FindReplace(this);
				gFindReplace = frm;
				frm.cmdNav_Find_Click(sender, new EventArgs());
				frm.Owner = this;
				frm.Show();
			} else {
				frm = this.gFindReplace;
				
				if(frm.whichForm == FindReplace.Visible_Form.Find)
					frm.cmdFFind_Click(sender, new EventArgs());
				else
					frm.cmd_R_Replace_Click(sender, new EventArgs());
            }
		}
		#endregion

		#region ROUTINES: File Operations
		private void mnuFileMain_Click(object sender, System.EventArgs e) {
			_showMain = true;
			this.Close();
		}
		#endregion

		#region Font Menu
		/// <summary>
		/// Both branches do the same thing, so the color applies to the whole editor whether or not
		/// text is selected. The same holds for the font handler below.
		/// </summary>
		private void mnuFontColor_Click(object sender, System.EventArgs e) {
			System.Windows.Forms.ColorDialog cdlg = new System.Windows.Forms.ColorDialog();
			cdlg.AllowFullOpen = true;
			if (rtxt_Edit.SelectionLength > 0) {
				cdlg.Color = rtxt_Edit.ForeColor;
				if (cdlg.ShowDialog(this) == DialogResult.OK) {
					rtxt_Edit.ForeColor = cdlg.Color;
				}
			} else {
				cdlg.Color = rtxt_Edit.ForeColor;
				if (cdlg.ShowDialog(this) == DialogResult.OK) {
					rtxt_Edit.ForeColor = cdlg.Color;
				}
			}
		}

		private void mnuFontFont_Click(object sender, System.EventArgs e) {
			frmFontDialog frm = new frmFontDialog();
			if (rtxt_Edit.SelectionLength > 0) {
				frm.myFont = rtxt_Edit.Font;
				if (frm.ShowDialog(this) == DialogResult.OK) {
					rtxt_Edit.Font = frm.myFont;
				}
			} else {
				frm.myFont = rtxt_Edit.Font;
				if (frm.ShowDialog(this) == DialogResult.OK) {
					rtxt_Edit.Font = frm.myFont;
				}
			}
		}
		#endregion

		#region Editor Menu Functions
		/// <summary>
		/// Refreshes the command states. Passing true for boverride forces undo and redo off
		/// whatever the editor's state.
		/// </summary>
		internal void SetMenus(bool boverride) {
			try {
				if (boverride == false && rtxt_Edit.CanUndo) {
					this.mnuEditUndo.Enabled = true;
				} else {
					this.mnuEditUndo.Enabled = false;
				}

				if (boverride == false && pRedo) {
					this.mnuEditRedo.Enabled = true;
				} else {
					this.mnuEditRedo.Enabled = false;
				}

				// Cut, copy, paste and clear in the context menu, the Edit menu and the toolbar
				// all follow the selection, so paste is disabled when nothing is selected.
				if (rtxt_Edit.SelectionLength > 0) {
					cutToolStripMenuItem.Enabled = true;
					copyToolStripMenuItem.Enabled = true;
					pasteToolStripMenuItem.Enabled = true;
					clearToolStripMenuItem.Enabled = true;

					this.mnuEditCut.Enabled = true;
					this.mnuEditCopy.Enabled = true;
					this.mnuEditClear.Enabled = true;

					this.tbCut.Enabled = true;
					this.tbCopy.Enabled = true;
					this.tbDelete.Enabled = true;
				} else {
					cutToolStripMenuItem.Enabled = false;
					copyToolStripMenuItem.Enabled = false;
					pasteToolStripMenuItem.Enabled = false;
					clearToolStripMenuItem.Enabled = false;

					this.mnuEditCut.Enabled = false;
					this.mnuEditCopy.Enabled = false;
					this.mnuEditClear.Enabled = false;

					this.tbCut.Enabled = false;
					this.tbCopy.Enabled = false;
					this.tbDelete.Enabled = false;

				}

				// Special undo is offered only while the snapshot path is set and the file still
				// exists on disk.
				if (gTempSpecial.Length > 0 && File.Exists(gTempSpecial)) {
					this.mnuEditSpecialUndo.Enabled = true;
				} else {
					this.mnuEditSpecialUndo.Enabled = false;
				}
			} catch (Exception x) {
				MessageBox.Show(x.ToString());
			}

		}

		/// <summary>
		/// Asks whether to save when the text or a manual edit has changed. The result is false
		/// only when the user chooses Cancel, so true means the caller may continue.
		/// </summary>
		internal bool IsChanged(object sender) {
			System.EventArgs e = new System.EventArgs();
			DialogResult result = DialogResult.None;
			if (txt_change || this.bool_manual_edit) {
				result = MessageBox.Show(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/challenge_file_has_changed", "The file has changed.  Would you like to save the changes?"), cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/header", "MarcEdit.NET"), MessageBoxButtons.YesNoCancel);
				switch (result) {
					case DialogResult.Yes:
						// With no loaded file, Save As runs first. If the user cancels it,
						// Loaded_File stays empty and nothing is saved, but the method still
						// returns true.
						if (Loaded_File.Length == 0) {
							mnuFileSaveAs_Click(sender, e);
							if (Loaded_File.Length > 0) {
								SaveFile(Loaded_File);
								txt_change = false;
								this.bool_manual_edit = false;
							}
						} else {
							SaveFile(Loaded_File);
							txt_change = false;
							this.bool_manual_edit = false;
						}
						return true;
					case DialogResult.Cancel:
						return false;
					case DialogResult.No:
						return true;
				}
			}
			return true;
		}
		#endregion

		#region Options Menu
		private void mnuToolsOptions_Click(object sender, System.EventArgs e) {
			frmOptions frm = new frmOptions();
			frm.Owner = this;
			frm.ShowDialog();
		}
		#endregion

		#region Print Menu
		/// <summary>
		/// Prints a snapshot of the editor written to a new temp file, not the file on disk.
		/// </summary>
		private void mnuFilePrint_Click(object sender, System.EventArgs e) {
			string tempfile = cglobal.mglobal.GenerateTempFile("");
			SaveFile(tempfile, false, false);
			PrintingExample(tempfile);
		}
		#endregion

		private void mnuReports_Click(object sender, System.EventArgs e) {}


		#region Form Open Sub Routines
		/// <summary>
		/// Works out the XML flavor from the first 2048 characters, read as Windows-1252. The
		/// checks run in order MODS v3, MARC21 slim, then Dublin Core, so the first namespace found
		/// wins. A namespace declared after that window is not seen.
		/// </summary>
		private MarcEdit.mglobal.XMLTYPES GetXMLTypes(string sfilename) {
			string text = "";
			StringBuilder sb = new StringBuilder();
			Char[] buffer = new Char[2048];

			FileStream stream = new FileStream(sfilename, FileMode.Open, FileAccess.Read);
			StreamReader f = new StreamReader(stream, Encoding.GetEncoding(1252));
			f.ReadBlock(buffer, 0, buffer.Length);
			// The whole buffer is appended, so a file shorter than 2048 characters leaves trailing
			// null characters in the text. These do not affect the substring tests.
			text = sb.Append(buffer).ToString();
			f.Close();
			stream.Close();

			if (text.ToLower().IndexOf("http://www.loc.gov/mods/v3") > -1) {
				return mglobal.XMLTYPES.mods3;
			} else if (text.ToLower().IndexOf("http://www.loc.gov/marc21/slim") > -1) {
				return mglobal.XMLTYPES.marc21xml;
			} else if (text.ToLower().IndexOf("http://purl.org/dc") > -1) {
				return mglobal.XMLTYPES.dc;
			} else {
				return mglobal.XMLTYPES.none;
			}
		}
		#endregion

		#region Standard Character Numbering Functions
		private void mnuEdit008Book_Click(object sender, System.EventArgs e) {
			EditControlField("008Book");
		}
		#endregion

		#region ROUTINES: Dedup/Dupcheck Routines
		private void mnuToolsDedup_Click(object sender, System.EventArgs e) {
			frmDedup frm = new frmDedup(this);
			frm.PDup.BringToFront();
			frm.intAction = 0;
			frm.Show();
		}
		#endregion

		#region IHost Functions
		public RichTextBox MarcEditor {
			get {
				return rtxt_Edit;
			}
		}

		public string GetTempFile() {
			return cglobal.mglobal.GenerateTempFile("");
		}

		public void DeleteFile(string sfilename) {
			if (File.Exists(sfilename))
				File.Delete(sfilename);
		}
		public StreamReader ReadFile(string sfilename) {
			return this.ReadFile(sfilename, "utf8");
		}
		/// <summary>
		/// Returns a reader for "utf8" (UTF-8 without a byte-order mark) or "ansi" (code page
		/// 1252), ignoring case. Any other name returns null, so callers must check for null.
		/// </summary>
		public StreamReader ReadFile(string sfilename, string encoding) {
			FileStream stream = new FileStream(sfilename, FileMode.Open, FileAccess.Read);
			StreamReader sr;
			switch (encoding.ToLower()) {
				case "utf8":
					UTF8Encoding encode = new UTF8Encoding(false);
					sr = new StreamReader(stream, encode);
					break;
				case "ansi":
					sr = new StreamReader(stream, Encoding.GetEncoding(1252));
					break;
				default:
					sr = null;
					break;
			}

			return sr;
		}

		public StreamWriter WriteFile(string sfilename) {
			return this.WriteFile(sfilename, "utf8");
		}

		/// <summary>
		/// FileMode.Create truncates an existing file. The encoding names work as in ReadFile, and
		/// an unknown name returns null.
		/// </summary>
		public StreamWriter WriteFile(string sfilename, string sencoding) {
			FileStream stream = new FileStream(sfilename, FileMode.Create, FileAccess.Write);
			StreamWriter sw;
			switch (sencoding.ToLower()) {
				case "utf8":
					UTF8Encoding encode = new UTF8Encoding(false);
					sw = new StreamWriter(stream, encode);
					break;
				case "ansi":
					sw = new StreamWriter(stream, Encoding.GetEncoding(1252));
					break;
				default:
					sw = null;
					break;
			}

			return sw;
		}

		/// <summary>
		/// Passes an empty icon path, and the File.Exists check in the string overload fails for
		/// it, so the button has no image.
		/// </summary>
		public ToolStripButton AddButton(string caption) {
			return this.AddButton("", caption);
		}

		public ToolStripButton AddButton(Image icon, string caption) {
			ToolStripButton tb = new ToolStripButton();
			tb.ToolTipText = caption;
			tb.Image= icon;
			this.tbar1.Items.Add(tb);
			// The caption also becomes the button's Name, so buttons with the same caption share a
			// name.
			tb.Name = caption;
			return tb;
		}

		public ToolStripButton AddButton(string icon, string caption) {
			ToolStripButton tb = new ToolStripButton();
			tb.ToolTipText = caption;

			if (File.Exists(icon)){
				Image i = Image.FromFile(icon);
				tb.Image = i;
			}

			this.tbar1.Items.Add(tb);
			tb.Name = caption;
			return tb;
		}

		public void RemoveButton(ToolStripButton key) {
			tbar1.Items.Remove(key);
		}

		public void WriteLine(StreamWriter writer, string s) {
			writer.WriteLine(s);
		}

		public string ReadLine(StreamReader reader) {
			return reader.ReadLine();
		}

		public void CloseFile(StreamReader reader) {
			reader.Close();
		}
		#endregion 

		#region Help Menu Functions

		/// <summary>
		/// Passes a link template with {fieldgroup} and {field} placeholders, along with a fallback
		/// home page, to GetOnlineHelp.
		/// </summary>
		private void mnuEditInfoOCLC_Click(object sender, System.EventArgs e) {
			string linkurl = @"http://www.oclc.org/bibformats/en/{fieldgroup}/{field}.shtm";
			string homeurl = @"https://www.oclc.org/bibformats/en.html";
			GetOnlineHelp(linkurl, homeurl);
		}
		#endregion

		#region Constant Data
		private void mnuToolsEditConstant_Click(object sender, System.EventArgs e) {
			new frmConstantData(){objEditor = this}.Show();
		}

		/// <summary>
		/// Each Constant menu item runs the constant-data slot with the same number.
		/// </summary>
		private void mnuConstant5_Click(object sender, System.EventArgs e) {
			RunConstantData(5);
		}

		private void mnuConstant4_Click(object sender, System.EventArgs e) {
			RunConstantData(4);
		}

		private void mnuConstant3_Click(object sender, System.EventArgs e) {
			RunConstantData(3);
		}

		private void mnuConstant2_Click(object sender, System.EventArgs e) {
			RunConstantData(2);
		}

		private void mnuConstant1_Click(object sender, System.EventArgs e) {
			RunConstantData(1);
		}
		#endregion

		#region Authority Controls
		private void ContextAuthoritySubject_Click(object sender, System.EventArgs e) {
			mnuFileNewAuthoritySubject_Click(sender, e);
		}

		private void ContextAuthorityName_Click(object sender, System.EventArgs e) {
			mnuFileNewAuthorityName_Click(sender, e);
		}

		/// <summary>
		/// Each authority command loads a .mot template from the template folder under the user
		/// data path.
		/// </summary>
		private void mnuFileNewAuthoritySubject_Click(object sender, System.EventArgs e) {
			string sfilename = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "authSubject.mot";
			LoadAuthorityTemplate(sfilename);
		}

		private void mnuFileNewAuthorityName_Click(object sender, System.EventArgs e) {
			string sfilename = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "authName.mot";
			LoadAuthorityTemplate(sfilename);
		}
		#endregion

		#region Running Tasks from Toolbar
		/// <summary>
		/// pindex is one-based: toolbar task 1 reads taskfiles[0].
		/// </summary>
		private void RunTask(int pindex) {
			string lpath = taskfiles[pindex - 1];
			RunTask(lpath);
		}

		/// <summary>
		/// Runs the task file with the default options of the four-argument overload.
		/// </summary>
		private void RunTask(string lpath) {
			RunTask(lpath, false, null, false);
		}
		#endregion
	}
}
