/*
 * Runs an autocomplete list inside the record editor and a set of menu commands that edit or scan
 * the open records. The key handler builds a typed prefix in the shared `typed` field after a "{"
 * opens `intellisense_list`, and highlights the first item that starts with that prefix.
 * `selectItem` then writes the chosen item and a closing brace into the text, using `typed` and
 * `wordMatched`. The case-conversion commands either run at once through a hidden `frmBatchEdit`
 * set up for a regex subfield replace, or, when `bTask` is set, store a tab-separated task line
 * instead. The title-swap and missing-field commands save the editor to a temp file and read it
 * record by record, with blank lines separating records.
 */
using System;
using System.Windows.Forms;
using System.IO;
namespace MarcEdit
{
	public partial class meEditor : System.Windows.Forms.Form, Interfaces.IHost
	{
		/// <summary>
		/// Does nothing unless the "intellisense" setting is exactly "1" and the input keyboard
		/// reports "en". Each branch below either changes the list, changes `typed`, or both. Up,
		/// Down and the Return/Tab/Space selection mark the event handled so the editor ignores the
		/// key.
		/// </summary>
		private void rtxt_Edit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//Intellisense
			string intellisense = "0";
			// The default is "0", so a missing setting turns the feature off.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "intellisense", "0", ref intellisense);
			if (intellisense == "0")
			{
				return;
			}

			//Only trigger the intellisense for English input
			if (GetInputKeyboard() != "en")
			{
				return;
			}

			// KeyDown fires before the key reaches the text, so this is the character left of the
			// caret before the current keystroke. It stays null at the start of the text.
			int dPrecedingLen = rtxt_Edit.SelectionStart;
			string precedingChar = null;
			if (dPrecedingLen > 0)
			{
				precedingChar = rtxt_Edit.Text.Substring(dPrecedingLen - 1, 1);
			}

			if (intellisense == "1")
			{
				// Shift plus the open-bracket key types "{" on an English layout. The first "{"
				// opens the list and a second one closes it.
				if (e.Shift & e.KeyCode == System.Windows.Forms.Keys.OemOpenBrackets)
				{
					//{
					if (!intellisense_list.Visible)
					{
						// Selecting index 0 and then clearing the selection leaves no item
						// highlighted until a prefix matches.
						intellisense_list.SelectedIndex = 0;
						intellisense_list.ClearSelected();
						System.Drawing.Point pos = rtxt_Edit.GetPositionFromCharIndex(rtxt_Edit.SelectionStart);
						// Places the list just under the caret's line. For example, a font height
						// of 13.2 gives Ceiling 14 plus 2, so the list sits 16 pixels below the
						// character's top.
						pos.Y += (int)Math.Ceiling(this.rtxt_Edit.Font.GetHeight()) + 2;
						pos.X += 2;
						intellisense_list.Location = pos;
						intellisense_list.BringToFront();
						intellisense_list.Show();
					}
					else
					{
						intellisense_list.Hide();
						// Closing with a second "{" also discards the prefix, so the next list
						// starts fresh.
						typed = "";
					}
				}

				else if (e.KeyCode == System.Windows.Forms.Keys.Back)
				{
					// Backspace shortens the prefix by one character. If the character being
					// deleted is the "{" that opened the list, the list is hidden.
					if (typed.Length > 0)
					{
						typed = typed.Substring(0, typed.Length - 1);
					}

					if (precedingChar == "{")
					{
						intellisense_list.Hide();
					}

				}
				else if (e.KeyCode == System.Windows.Forms.Keys.Up)
				{
					if (intellisense_list.Visible)
					{
						// Moving with the arrows counts as a match, so `selectItem` will insert
						// the highlighted item even if the typed prefix matched nothing.
						wordMatched = true;
						if (intellisense_list.SelectedIndex > 0)
						{
							intellisense_list.SelectedIndex -= 1;
						}

						// Handled keeps the arrow from also moving the caret in the editor while
						// the list is open.
						e.Handled = true;
					}
				}
				else if (e.KeyCode == System.Windows.Forms.Keys.Down)
				{
					if (intellisense_list.Visible)
					{
						wordMatched = true;
						if (intellisense_list.SelectedIndex < intellisense_list.Items.Count - 1)
						{
							intellisense_list.SelectedIndex += 1;
						}

						e.Handled = true;
					}
				}
				else if (e.KeyCode == System.Windows.Forms.Keys.D8)
				{ }
				//Ignore back calls
				else if (!e.Shift && (e.KeyValue < 48 || (e.KeyValue >= 58 && e.KeyValue <= 64) || (e.KeyValue >= 91 && e.KeyValue <= 96) || e.KeyValue > 122))
				{
					// This branch takes unshifted keys whose KeyValue falls outside 48–57, 65–90
					// and 97–122, such as Return, Tab, Space and punctuation. Any of them ends the
					// word and hides an open list.
					if (intellisense_list.Visible)
					{
						//User can select
						if (e.KeyCode == System.Windows.Forms.Keys.Return || e.KeyCode == System.Windows.Forms.Keys.Tab | e.KeyCode == System.Windows.Forms.Keys.Space)
						{
							// SuppressKeyPress stops the Return, Tab or Space from also being
							// typed after the inserted item.
							selectItem();
							typed = "";
							wordMatched = false;
							e.Handled = true;
							e.SuppressKeyPress = true;
						}

						intellisense_list.Hide();
					}
				}
				else if (intellisense_list.Visible)
				{
					// A key that reaches this branch is added to the prefix while the list is
					// open.
					int i;
					if (!e.Shift)
					{
						// For letters, KeyValue is the uppercase code (A is 65), so an unshifted
						// key is lowered. Pressing A gives 'A' and then "a". With Shift held the
						// character is kept as is.
						char c = Convert.ToChar(e.KeyValue);
						typed = typed + char.ToLower(c);
					}
					else
					{
						char c = Convert.ToChar(e.KeyValue);
						typed = string.Concat(typed, c);
					}
					// Pressing Shift on its own arrives with KeyValue 16 and is appended above, so
					// that character is stripped back out here.
					typed = typed.Replace(((char)(16)).ToString(), "");
					wordMatched = false;
					// Picks the first item, in list order, whose text starts with the prefix, and
					// stops there. If none starts with it, `wordMatched` stays false and
					// Return/Tab/Space will insert nothing.
					for (i = 0; i <= intellisense_list.Items.Count - 1; i++)
					{
						if (intellisense_list.Items[i].ToString().StartsWith(typed))
						{
							wordMatched = true;
							intellisense_list.SelectedIndex = i;
							return;
						}
					}
				}
				else
				{
					// Typing while the list is closed keeps the prefix empty, so a later "{" never
					// inherits old characters.
					typed = "";
				}


			}
		}


		/// <summary>
		/// A right click stores its location in `rightclickPoint`, and any other button clears it.
		/// `SetMenus` runs on every press that has a selection, and runs once more when a selection
		/// goes away, after `IsSelected` has been set back to false.
		/// </summary>
		private void rtxt_Edit_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				rightclickPoint = e.Location;
			}
			else
			{
				rightclickPoint = null;
			}

			//Sets the document menus...
			if (rtxt_Edit.SelectionLength > 0)
			{
				//Node menus...
				SetMenus();
				IsSelected = true;
			}
			else if (IsSelected)
			{
				IsSelected = false;
				SetMenus();
			}

			//Hide the AutoCompleter window...
			intellisense_list.Hide();
		}
		#region Intellisense Functions
		/// <summary>
		/// Returns focus to the editor so that keys keep going to the editor's KeyDown handler,
		/// which drives the list.
		/// </summary>
		private void intellisense_list_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			rtxt_Edit.Focus();
		}

		/// <summary>
		/// Acts only when exactly one item is selected. It sets `wordMatched` so `selectItem`
		/// inserts the item, then resets it afterwards.
		/// </summary>
		private void intellisense_list_DoubleClick(object sender, System.EventArgs e)
		{
			if (intellisense_list.SelectedItems.Count == 1)
			{
				wordMatched = true;
				selectItem();
				intellisense_list.Hide();
				rtxt_Edit.Focus();
				rtxt_Edit.ScrollToCaret();
				wordMatched = false;
			}
		}

		private void intellisense_list_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			rtxt_Edit.Focus();
		}

		/// <summary>
		/// Does nothing unless `wordMatched` is set. Example: with the text "abc {ti", the caret at
		/// 7, `typed` "ti" and the item "title x", the item is cut to "title" at its first space.
		/// The remainder "tle}" is inserted at 7, giving "abc {title}", and the caret goes to
		/// 7+3+1=11.
		/// </summary>
		void selectItem()
		{
			if (wordMatched)
			{
				int selection_startlength = rtxt_Edit.SelectionStart;

				//first thing to do is to find the library of text we are wanting to insert
				int startLocation = rtxt_Edit.SelectionStart - typed.Length;
				// Capped at the text length so the later Substring cannot run past the end.
				int endLocation = rtxt_Edit.SelectionStart + typed.Length;
				if (endLocation >= rtxt_Edit.Text.Length)
				{
					endLocation = rtxt_Edit.Text.Length;
				}

				//Seperate into three groups (preceeding text, new value, exit text);
				string t1 = rtxt_Edit.Text.Substring(0, startLocation);
				string t1_1 = intellisense_list.SelectedItem.ToString();

				string t2 = rtxt_Edit.Text.Substring(endLocation, rtxt_Edit.Text.Length - endLocation);

				if (t1_1.IndexOf(" ") > -1)
				{
					t1_1 = t1_1.Substring(0, t1_1.IndexOf(" "));
				}

				// An item that does not begin with the typed prefix replaces the prefix entirely.
				if (!t1_1.StartsWith(typed))
				{
					// Example: with `typed` "xy" and the item "title", the "xy" at 5 is removed,
					// `typed` is cleared, and the whole "title}" goes in at 5, leaving the caret
					// at 11.
					rtxt_Edit.Text = rtxt_Edit.Text.Remove(startLocation, typed.Length);
					selection_startlength = startLocation;
					typed = "";
				}

				//record how much we might be loosing out on
				string u = t1_1.Substring(typed.Length) + "}";

				// Assigning Text replaces the editor's whole content with the new string.
				rtxt_Edit.Text = rtxt_Edit.Text.Insert(selection_startlength, u);
				rtxt_Edit.SelectionStart = selection_startlength + t1_1.Substring(typed.Length).Length + 1;
			}
		}
		#endregion

		#region Conversion functions
		/// <summary>
		/// When `bTask` is set, nothing is changed now. The command is kept as "LOWERCASE", a tab
		/// and the field text, through `pTEditor.SetTask`. The uppercase, title, initial and
		/// initial-character commands below follow the same pattern.
		/// </summary>
		internal void lowerCaseToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			string fieldToUpdate = "";
			InputBox.ShowInputBox("Field/Subfield to process: e.g. 245$a", "Convert data to lower case", out fieldToUpdate);

			if (!bTask)
			{
				ProcessLowerCase(fieldToUpdate, false);
			}
			else
			{
				string task = "LOWERCASE" + "\t" + fieldToUpdate;
				pTEditor.SetTask = task;
			}
		}

		/// <summary>
		/// Input is split on "$": "245$a" gives field "245" and subfield "a". A value with no "$"
		/// is rejected. In "245$a$b", only "a" is used. `bSilent` hides the error messages, and
		/// `IsTask` silences the batch form. It returns true once the replace has been run, not
		/// when data has changed.
		/// </summary>
		private bool ProcessLowerCase(string sfield, bool IsTask = false, bool bSilent = false)
		{
			frmBatchEdit t = new frmBatchEdit(this);

			string fieldToUpdate = sfield;

			if (fieldToUpdate.Trim().Length == 0)
			{
				if (!bSilent)
				{
					cglobal.mglobal.RaiseMessage("Field/Subfield cannot be left blank");
				}
				return false;
			}
			string fieldname = "";
			string subfields = "";

			string[] list = fieldToUpdate.Split("$".ToCharArray());
			if (list.Length > 1)
			{
				fieldname = list[0];
				subfields = list[1];
			}
			else
			{
				if (!bSilent)
				{
					cglobal.mglobal.RaiseMessage("Function requires a field/subfield pair.");
				}
				return false;
			}

			// The first matched character is kept, and the rest is wrapped in lcase(...) for the
			// batch form to apply. In .NET regex replacement syntax, $+ is the last captured
			// group, which here is the same as $2.
			string find = "(.)(.*)";
			string replace = "$1lcase($+)";

			if (IsTask)
			{
				t.SuppressMessages = true;
			}

			t.cmd_Sub_Field.Text = fieldname;
			t.txt_Sub_Subfield.Text = subfields;
			t.txt_Sub_Find.Text = find;
			t.txt_Sub_Replace.Text = replace;
			t.ck_Reg_Express.Checked = true;

			// The batch form is configured and its replace handler is called directly, so the form
			// is never shown.
			t.cmd_Sub_Replace_Click(this, new System.EventArgs());

			return true;
		}

		internal void upperCaseToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			string fieldToUpdate = "";
			InputBox.ShowInputBox("Field/Subfield to process: e.g. 245$a", "Convert data to UPPER CASE", out fieldToUpdate);

			if (!bTask)
			{
				ProcessUpperCase(fieldToUpdate, false);
			}
			else
			{
				string task = "UPPERCASE" + "\t" + fieldToUpdate;
				pTEditor.SetTask = task;
			}
		}
		/// <summary>
		/// Same flow as the lowercase helper, except that the text after the first character is
		/// wrapped in ucase(...).
		/// </summary>
		internal bool ProcessUpperCase(string sValue, bool IsTask = false, bool bSilent = false)
		{
			frmBatchEdit t = new frmBatchEdit(this);

			if (sValue.Trim().Length == 0)
			{
				if (!bSilent)
				{
					cglobal.mglobal.RaiseMessage("Field/Subfield cannot be left blank");
				}
				return false;
			}

			string fieldname = "";
			string subfields = "";
			string[] list = sValue.Split("$".ToCharArray());
			if (list.Length > 1)
			{
				fieldname = list[0];
				subfields = list[1];
			}
			else
			{
				if (!bSilent)
				{
					cglobal.mglobal.RaiseMessage("Function requires a field/subfield pair.");
				}
				return false;
			}

			string find = "(.)(.*)";
			string replace = "$1ucase($+)";

			if (IsTask)
			{
				t.SuppressMessages = true;
			}

			t.cmd_Sub_Field.Text = fieldname;
			t.txt_Sub_Subfield.Text = subfields;
			t.txt_Sub_Find.Text = find;
			t.txt_Sub_Replace.Text = replace;
			t.ck_Reg_Express.Checked = true;

			t.cmd_Sub_Replace_Click(this, new System.EventArgs());

			return true;
		}

		internal void sentenceCaseToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			string fieldToUpdate = "";
			InputBox.ShowInputBox("Field/Subfield to process: e.g. 245$a", "Convert data to Title Case", out fieldToUpdate);

			if (!bTask)
			{
				ProcessTitleCase(fieldToUpdate, false);
			}
			else
			{
				string task = "TITLECASE" + "\t" + fieldToUpdate;
				pTEditor.SetTask = task;
			}
		}

		/// <summary>
		/// Same flow again, with the text after the first character wrapped in titlecase($2).
		/// </summary>
		internal bool ProcessTitleCase(string sValue, bool IsTask = false, bool bSilent = false)
		{
			frmBatchEdit t = new frmBatchEdit(this);
			if (sValue.Trim().Length == 0)
			{
				if (!bSilent)
				{
					cglobal.mglobal.RaiseMessage("Field/Subfield cannot be left blank");
				}
				return false;
			}
			string fieldname = "";
			string subfields = "";

			string[] list = sValue.Split("$".ToCharArray());
			if (list.Length > 1)
			{
				fieldname = list[0];
				subfields = list[1];
			}
			else
			{
				if (!bSilent)
				{
					cglobal.mglobal.RaiseMessage("Function requires a field/subfield pair.");
				}
				return false;
			}

			string find = "(.)(.*)";
			string replace = "$1titlecase($2)";

			if (IsTask)
			{
				t.SuppressMessages = true;
			}

			t.cmd_Sub_Field.Text = fieldname;
			t.txt_Sub_Subfield.Text = subfields;
			t.txt_Sub_Find.Text = find;
			t.txt_Sub_Replace.Text = replace;
			t.ck_Reg_Express.Checked = true;

			t.cmd_Sub_Replace_Click(this, new System.EventArgs());

			return true;
		}

		internal void initialCaseToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			string fieldToUpdate = "";
			InputBox.ShowInputBox("Field/Subfield to process: e.g. 245$a", "Convert data to Initial case", out fieldToUpdate);

			if (!bTask)
			{
				ProcessInitialCase(fieldToUpdate, false);
			}
			else
			{
				string task = "INITIALCASE" + "\t" + fieldToUpdate;
				pTEditor.SetTask = task;
			}
		}
		internal bool ProcessInitialCase(string sValue, bool IsTask = false, bool bSilent = false)
		{
			frmBatchEdit t = new frmBatchEdit(this);
			if (sValue.Trim().Length == 0)
			{
				if (!bSilent)
				{
					cglobal.mglobal.RaiseMessage("Field/Subfield cannot be left blank");
				}
				return false;
			}
			string fieldname = "";
			string subfields = "";

			string[] list = sValue.Split("$".ToCharArray());
			if (list.Length > 1)
			{
				fieldname = list[0];
				subfields = list[1];
			}
			else
			{
				if (!bSilent)
				{
					cglobal.mglobal.RaiseMessage("Function requires a field/subfield pair.");
				}
				return false;
			}

			// Keeps the first character, uppercases the second and lowercases the rest. For
			// example, "xHELLO" becomes "x" + ucase("H") + lcase("ELLO").
			string find = "(.)(.)(.*)";
			string replace = "$1ucase($2)lcase($3)";

			if (IsTask)
			{
				t.SuppressMessages = true;
			}

			t.cmd_Sub_Field.Text = fieldname;
			t.txt_Sub_Subfield.Text = subfields;
			t.txt_Sub_Find.Text = find;
			t.txt_Sub_Replace.Text = replace;
			t.ck_Reg_Express.Checked = true;

			t.cmd_Sub_Replace_Click(this, new System.EventArgs());

			return true;
		}

		internal void capitalizeInitialCharacterToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			string fieldToUpdate = "";
			InputBox.ShowInputBox("Field/Subfield to process: e.g. 245$a", "Capitalize the initial characters (perform no other conversions)", out fieldToUpdate);

			if (!bTask)
			{
				ProcessInitialCharacterCase(fieldToUpdate, false);
			}
			else
			{
				string task = "INITIALCHARACTERCASE" + "\t" + fieldToUpdate;
				pTEditor.SetTask = task;
			}
		}


		internal bool ProcessInitialCharacterCase(string sValue, bool IsTask = false, bool bSilent = false)
		{
			frmBatchEdit t = new frmBatchEdit(this);
			if (sValue.Trim().Length == 0)
			{
				if (!bSilent)
				{
					cglobal.mglobal.RaiseMessage("Field/Subfield cannot be left blank");
				}
				return false;
			}
			string fieldname = "";
			string subfields = "";

			string[] list = sValue.Split("$".ToCharArray());
			if (list.Length > 1)
			{
				fieldname = list[0];
				subfields = list[1];
			}
			else
			{
				if (!bSilent)
				{
					cglobal.mglobal.RaiseMessage("Function requires a field/subfield pair.");
				}
				return false;
			}

			// Anchored to the start, this uppercases only the second character. Unlike the
			// initial-case pattern, the remaining text is left untouched.
			string find = "(^.)(.)";
			string replace = "$1ucase($2)";

			if (IsTask)
			{
				t.SuppressMessages = true;
			}

			t.cmd_Sub_Field.Text = fieldname;
			t.txt_Sub_Subfield.Text = subfields;
			t.txt_Sub_Find.Text = find;
			t.txt_Sub_Replace.Text = replace;
			t.ck_Reg_Express.Checked = true;

			t.cmd_Sub_Replace_Click(this, new System.EventArgs());

			return true;
		}



		/// <summary>
		/// Copies each record's 245$a, minus its non-filing characters and with the first letter
		/// capitalized, into the field and subfield the user asks for. If a record already has that
		/// field, the value is added as a new subfield on that line. Otherwise a new field line
		/// goes before the first higher tag, or at the end of the record.
		/// </summary>
		private void swapTitleToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			//Copy the 245$a (minus non-filing characters) into the requested field/subfield
			string fieldtag = "";
			InputBox.ShowInputBox("Swap the 245$a (minus non-filing characters) to: e.g. 776$t", "Swap Title Data", out fieldtag);

			if (fieldtag.Trim().Length == 0)
			{
				cglobal.mglobal.RaiseMessage("Swap data cannot be left blank");
				return;
			}

			string fieldname = "";
			string subfields = "";

			string[] list = fieldtag.Split("$".ToCharArray());
			if (list.Length > 1)
			{
				fieldname = list[0];
				subfields = list[1];
			}
			else
			{
				cglobal.mglobal.RaiseMessage("Function requires a field/subfield pair.");
				return;
			}

			// The editor is saved to `mod`, and the rewritten records are written to `rec`.
			string mod = cglobal.mglobal.GenerateTempFile("");
			string rec = cglobal.mglobal.GenerateTempFile("");

			SaveFile(mod);
			StreamReader sr = new StreamReader(mod, pEncoding, false);
			StreamWriter sw = new StreamWriter(rec, false, pEncoding);

			string s;
			string Title = "";
			int CountOfRecordsUpdated = 0;
			bool ContinueUpdate = false;
			string UpdatedRecord = "";
			// The pending-record test keeps the loop going past the end of the file, so the last
			// record is flushed.
			while (sr.Peek() > -1 || UpdatedRecord.Length != 0)
			{
				// Past the end of the file an empty line is read, so a last record that no blank
				// line follows is still ended and written, its last line processed like the others.
				s = sr.Peek() > -1 ? sr.ReadLine() : "";
				// A record ends at a blank line.
				if (s.Length == 0)
				{
					// A blank line ends the record, so the placement search starts over for the
					// next one.
					ContinueUpdate = false;

					if (UpdatedRecord.Length != 0)
					{
						//Capitalize the first letter of the title
						if (Title.Length > 0)
						{
							Title = Title.Substring(0, 1).ToUpper() + Title.Substring(1);
						}

						// No placeholder means no matching field and no higher tag was found, so a
						// new line such as "=776  0\$tCat" is appended.
						if (UpdatedRecord.IndexOf("{me_title_subfield}") == -1 && UpdatedRecord.IndexOf("{me_title}") == -1)
						{
							UpdatedRecord = UpdatedRecord + "=" + fieldname + "  0\\" + "$" + subfields + Title + Environment.NewLine;
							CountOfRecordsUpdated++;

						}

						if (UpdatedRecord.IndexOf("{me_title}") > -1)
						{
							// Both placeholders can be present in the same record, and each one is
							// filled.
							UpdatedRecord = UpdatedRecord.Replace("{me_title}", "=" + fieldname + "  0\\" + "$" + subfields + Title);
						}

						if (UpdatedRecord.IndexOf("{me_title_subfield}") > -1)
						{
							UpdatedRecord = UpdatedRecord.Replace("{me_title_subfield}", "$" + subfields + Title);
						}



					}
					// The record text already ends in a newline, so WriteLine adds the blank
					// separator line. A blank line with no pending record writes an empty line.
					sw.WriteLine(UpdatedRecord);
					UpdatedRecord = "";
					Title = "";

				}
				else
				{
					if (s.StartsWith("=245"))
					{
						//This allows us to grab the title
						try
						{
							// In a line like "=245  14$aThe cat", index 7 is the second indicator,
							// here 4. The 'a' subfield "aThe cat" then becomes "cat" through
							// Substring(5). A non-digit indicator throws, and the catch leaves
							// Title unchanged.
							int NumberOfNonFillingCharacters = Convert.ToInt32(s.Substring(7 , 1));
							if (NumberOfNonFillingCharacters > 0)
							{
								//There are non-filing characters to take into account here...
								foreach (string sub in s.Split("$".ToCharArray()))
								{
									if (sub.StartsWith("a"))
									{
										Title = sub.Substring(NumberOfNonFillingCharacters + 1);
										break;
									}
								}
							}
							else
							{
								foreach (string sub in s.Split("$".ToCharArray()))
								{
									if (sub.StartsWith("a"))
									{
										Title = sub.Substring(1);
										break;
									}
								}
							}
						}
						catch {}
					}
					else if (s.StartsWith("=" + fieldname))
					{
						//Prepare just in case we're appending...
						s = s + "{me_title_subfield}";
						// Once a placeholder is placed for the record, `ContinueUpdate` stops a
						// {me_title} line from also being inserted before a higher tag. The
						// counter goes up at each matching field line and each inserted or
						// appended placeholder.
						ContinueUpdate = true;
						CountOfRecordsUpdated++;
					}
					else if (cglobal.mglobal.IsNumeric(s.Substring(1, 3),""))
					{
						//We want to just make sure that this will be processed, if we still need to...
						try
						{
							// The first numeric tag above the target field gets {me_title} on the
							// line before it, which keeps the new field in tag order. A
							// non-numeric target throws inside the try, so nothing is inserted
							// here.
							if (ContinueUpdate == false && (Convert.ToInt32(s.Substring(1, 3)) > Convert.ToInt32(fieldname)))
							{
								s = "{me_title}" + Environment.NewLine + s;
								ContinueUpdate = true;
								CountOfRecordsUpdated++;
							}
						}
						catch {}
					}

					//Build the record, and keep going...
					UpdatedRecord = UpdatedRecord + s + Environment.NewLine;
				}

			}

			sr.Close();
			sw.Close();


			if (CountOfRecordsUpdated > 0)
			{
				// The editor is refreshed only when something was placed, but the count message is
				// always shown.
				cglobal.mglobal.UpdateEditor(this, mod, rec, CountOfRecordsUpdated);
			}

			cglobal.mglobal.RaiseMessage(CountOfRecordsUpdated.ToString() + " records have been processed.");
		}

		/// <summary>
		/// Lists records that lack a field. When the input has a "$" and the user answers Yes, it
		/// lists only records that have the field but lack the subfield. Field matching is by line
		/// prefix, so "24" matches any 24x line. The subfield check looks for "$" plus the code
		/// anywhere in the line.
		/// </summary>
		private void findRecordsMissingFieldToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			//Here, we just look for a record without a specific field (e.g. 245)
			string fieldtag = "";
			InputBox.ShowInputBox("Find Records Missing Field or Field/Subfield Combination: e.g. 245$h", "Find Records Missing Fields", out fieldtag);

			if (fieldtag.Trim().Length == 0)
			{
				cglobal.mglobal.RaiseMessage("Field data cannot be left blank");
				return;
			}

			string fieldname = "";
			string subfields = "";

			string[] list = fieldtag.Split("$".ToCharArray());
			if (list.Length > 1)
			{
				fieldname = list[0];
				subfields = list[1];
			}
			else
			{
				fieldname = list[0];
				subfields = "";
			}

			bool combinationResults = false;
			if (fieldtag.IndexOf("$") > -1)
			{
				//They are asking for field/subfield
				if (MessageBox.Show("Should this operation limit the results to just records that have a field: " + fieldname + " but are missing a subfield: " + subfields, "Find Missing Field Limiter", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					combinationResults = true;
				}
			}

			bool hasSubfield = false;


			string temp = fieldtag;
			//Get the title field in prep to display results.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "title_tag", "245$a", ref temp);
			string tag = temp;
			if (tag.IndexOf("$") > -1)
			{
				try
				{
					tag = tag.Substring(0, 3);
				}
				catch
				{
					// A tag setting shorter than three characters falls back to 245.
					tag = "245";
				}

			}

			string mod = cglobal.mglobal.GenerateTempFile("");

			//Might as well make it so that we're looking at our new, flattened output
			SaveFile(mod, false, false);
			if (cglobal.mglobal.UpdateModFile(this, mod))
			{
				RePageDocument(mod);
			}


			//used to read in a file
			StreamReader sr = new StreamReader(mod, pEncoding, false);
			string s = "";
			string titleStatement = "";
			string leader = "";
			int recordCount = 0;

			bool matchedField = false;
			bool tpWasPushed = false;

			//need to open up the findall results...
			frmFindAllResults results = new frmFindAllResults(this);

			while (sr.Peek() > -1)
			{
				s = sr.ReadLine();
				// A record ends at a blank line, or at the line read when nothing follows it.
				if (s.Trim().Length == 0 || sr.Peek() == -1)
				{
					//Put Stuff where it belongs!
					if (leader.Trim().Length > 0)
					{
						//Check the Results
						if (!matchedField)
						{
							//No matched field
							if (titleStatement.Length == 0)
							{
								// A record with no title line is labelled with its leader line
								// instead.
								titleStatement = leader;
							}

							//it's just a field
							if (!combinationResults)
							{
								ListViewItem it = new ListViewItem();
								ListViewItem.ListViewSubItem it1 = new ListViewItem.ListViewSubItem();

								it.Text = titleStatement;
								it1.Text = "Jump to Record #: " + recordCount.ToString();
								// The subitem's Name holds the record number used to jump to the
								// record from the results list.
								it1.Name = recordCount.ToString();
								it.SubItems.Add(it1);
								results.lstresults.Items.Add(it);

								tpWasPushed = true;
							}
						}
						else if (matchedField)
						{
							//yea...we did match the field...
							if (combinationResults && !hasSubfield)
							{
								//We're looking for a combination, but did not find it.
								if (titleStatement.Length == 0)
								{
									titleStatement = leader;
								}

								ListViewItem it = new ListViewItem();
								ListViewItem.ListViewSubItem it1 = new ListViewItem.ListViewSubItem();

								it.Text = titleStatement;
								it1.Text = "Jump to Record #: " + recordCount.ToString();
								it1.Name = recordCount.ToString();
								it.SubItems.Add(it1);
								results.lstresults.Items.Add(it);

								tpWasPushed = true;
							}
						}
					}

					//reset the pointers...
					leader = "";
					matchedField = false;
					hasSubfield = false;
					titleStatement = "";
				}
				else
				{
					// Each LDR or 000 line starts a new record and advances the record number. A
					// record without one is never reported, because `leader` stays empty.
					if (s.ToLower().ToLower().StartsWith("=ldr") | s.StartsWith("=000"))
					{
						leader = s;
						recordCount++;
					}

					if (s.StartsWith("=" + tag))
					{
						titleStatement = s;
					}

					if (s.StartsWith("=" + fieldname))
					{
						//Yea, we did find the field...
						if (subfields != "")
						{
							matchedField = true;

							// Check for subfields...
							if (s.IndexOf("$" + subfields) > -1)
							{
								hasSubfield = true;
							}
						}
						else
						{
							matchedField = true;
						}
					}

				}
			}

			//close the file reader
			sr.Close();

			//Show the results
			results.lb_result_num.Text = results.lb_result_num.Text.Replace("{search_string}", fieldname).Replace("{#}", results.lstresults.Items.Count.ToString());
			// The results form opens only if at least one record was added. Otherwise a single
			// message is shown instead.
			if (tpWasPushed)
			{
				//open results box
				results.Show();
			}
			else
			{
				//Just say no items were found...
				cglobal.mglobal.RaiseMessage("No items found.");
			}

		}

		/// <summary>
		/// Opens a Z39.50 connection, sends a DatabaseUpdate package with the "elementUpdate"
		/// action and a fixed supplied-record value, and reports success. Any exception is shown to
		/// the user as its full text.
		/// </summary>
		private void z3950UpdateHoldingsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				Zoom.Net.IConnection zconn = new Zoom.Net.YazSharp.ConnectionExtended("zcat.oclc.org", 210);
				zconn.Username = "YOUR_USERNAME";
				zconn.Password = "YOUR_PASSWORD";
				zconn.DatabaseName = "oclc_oluc_holdings";
				Zoom.Net.IPackage zpack = zconn.Package("DatabaseUpdate");
				zpack.Options["action"] = "elementUpdate";
				zpack.Options["suppliedRecords"] = "ocn729160477";
				zpack.Send();
				MessageBox.Show("Holdings have been set.");
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void mnuToolsRDAHelpers_Click(object sender, System.EventArgs e)
		{
			// `pCaller` is set before Show, so the form has the editor as soon as it appears. It
			// opens modeless.
			frmRDA t = new frmRDA();
			t.pCaller = this;
			t.Show();

		}

		#endregion

	}
}
