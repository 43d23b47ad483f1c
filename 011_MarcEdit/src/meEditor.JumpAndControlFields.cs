/*
 * Holds part of the MARC editor form's behaviour: marking right-to-left text, passing bytes
 * between a FileStream and a native buffer through callbacks, jumping to a record, toggling the
 * lock, opening the 006/008 control-field dialog, and many menu commands. Most processing commands
 * follow one path: save the editor text to a temp file, run a meedit60 operation on it, and hand
 * any non-empty result to UpdateEditor. When bTask is set, they instead give pTEditor a
 * tab-separated task string. The handlers share editor state: the rtxt_Edit text and its ReadOnly
 * flag, the txt_change flag, the paging tables and the gRecentF map of recent files.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Linq;
using MarcEdit;
using Task = System.Threading.Tasks.Task;

namespace MarcEdit
{
	public partial class meEditor : System.Windows.Forms.Form, Interfaces.IHost
	{
		#region right to left support

		//code point ranges that are treated as right to left characters
		private static readonly int[,] RightToLeftRanges = new int[,]
		{
			{1470, 1470}, {1472, 1472}, {1475, 1475}, {1478, 1478},
			{1488, 1514}, {1520, 1524}, {1544, 1544}, {1547, 1547},
			{1549, 1549}, {1563, 1563}, {1566, 1610}, {1645, 1647},
			{1649, 1749}, {1765, 1766}, {1774, 1775}, {1786, 1805},
			{1808, 1808}, {1810, 1839}, {1869, 1957}, {1969, 1969},
			{1984, 2026}, {2036, 2037}, {2042, 2042}, {2048, 2069},
			{2074, 2074}, {2084, 2084}, {2088, 2088}, {2096, 2110},
			{2112, 2136}, {2142, 2142},
			{8207, 8207},
			{64285, 64285}, {64287, 64296}, {64298, 64310}, {64312, 64316},
			{64318, 64318}, {64320, 64321}, {64323, 64324}, {64326, 64449},
			{64467, 64829}, {64848, 64911}, {64914, 64967}, {65008, 65020},
			{65136, 65140}, {65142, 65276},
			{67584, 67589}, {67592, 67592}, {67594, 67637}, {67639, 67640},
			{67644, 67644}, {67647, 67669}, {67671, 67679}, {67840, 67867},
			{67872, 67897}, {67903, 67903}, {68096, 68096}, {68112, 68115},
			{68117, 68119}, {68121, 68147}, {68160, 68167}, {68176, 68184},
			{68192, 68223}, {68352, 68405}, {68416, 68437}, {68440, 68466},
			{68472, 68479}
		};

		private static bool IsRightToLeftCodePoint(int codePoint)
		{
			// Scans every row in order and treats both bounds as inclusive; for example 1500 falls
			// inside {1488, 1514} and returns true, while 1515 lies between two rows and returns
			// false.
			for (int i = 0; i < RightToLeftRanges.GetLength(0); i++)
			{
				if (codePoint >= RightToLeftRanges[i, 0] && codePoint <= RightToLeftRanges[i, 1])
					return true;
			}
			return false;
		}

		/// <summary>
		/// Sets pbHasRight2Left whenever it inserts at least one mark, so callers can tell
		/// afterwards that the text held right-to-left runs.
		/// </summary>
		private string Right2Left(string toLoad)
		{
			//inserts a left to right mark after right to left runs, before subfields and line breaks
			char lrm = '\u200E';
			bool bRightToLeft = false;
			StringBuilder sb = new StringBuilder();

			for (int i = 0; i < toLoad.Length; i++)
			{
				// A surrogate pair is copied whole and skipped, so it never reaches the code point
				// test and never changes the flag.
				if (char.IsSurrogatePair(toLoad, i))
				{
					sb.Append(toLoad.Substring(i, 2));
					i++;
					continue;
				}

				int codePoint = char.ConvertToUtf32(toLoad, i);
				if (IsRightToLeftCodePoint(codePoint))
					bRightToLeft = true;

				// The mark goes in front of the '$', CR or LF, and then the flag resets. A run
				// therefore gets one mark at its first following delimiter; for example "ABC$aX"
				// with A to C in the table becomes "ABC" + LRM + "$aX".
				if (toLoad[i] == '$' || toLoad[i] == '\r' || toLoad[i] == '\n')
				{
					if (bRightToLeft)
					{
						sb.Append(lrm);
						pbHasRight2Left = true;
						bRightToLeft = false;
					}
				}

				sb.Append(toLoad[i]);
			}

			// This loop only places a mark before a delimiter, so a "$" followed by a mark can
			// only come from the input; such marks are stripped so subfield codes stay bare.
			string marked = "$" + lrm;
			if (sb.ToString().IndexOf(marked) > -1)
				sb.Replace(marked, "$");

			return sb.ToString();
		}

		#endregion

		#region rich text streaming

		/// <summary>
		/// The cookie must be a GCHandle whose target is a FileStream. A return of 0 lets the
		/// caller keep asking for data, and 1 ends the transfer. pcb reports how many bytes were
		/// placed in pbBuff.
		/// </summary>
		private static IntPtr StreamIn(IntPtr dwCookie, IntPtr pbBuff, IntPtr cb, out IntPtr pcb)
		{
			byte[] buffer = new byte[cb.ToInt32()];
			int result = 0;
			FileStream stream = (FileStream)((GCHandle)dwCookie).Target;

			pcb = cb;
			try
			{
				// Reads at most cb - 1 bytes; with cb = 4096, up to 4095 bytes are copied per
				// call.
				pcb = (IntPtr)stream.Read(buffer, 0, cb.ToInt32() - 1);
				// End of stream reads 0 bytes, which reports zero bytes and returns 1 to end the
				// transfer.
				if (pcb.ToInt32() <= 0)
				{
					pcb = IntPtr.Zero;
					result = 1;
					return (IntPtr)result;
				}

				Marshal.Copy(buffer, 0, pbBuff, pcb.ToInt32());
			}
			catch
			{
				pcb = IntPtr.Zero;
				result = 1;
				return (IntPtr)result;
			}

			return (IntPtr)result;
		}

		/// <summary>
		/// Copies all cb bytes out of the native buffer first, then writes them to the FileStream
		/// behind the cookie. It reports cb as written, or 0 with a return of 1 if the write
		/// throws.
		/// </summary>
		private static IntPtr StreamOut(IntPtr dwCookie, IntPtr pbBuff, IntPtr cb, out IntPtr pcb)
		{
			byte[] buffer = new byte[cb.ToInt32()];
			Marshal.Copy(pbBuff, buffer, 0, cb.ToInt32());
			uint result = 0;
			FileStream stream = (FileStream)((GCHandle)dwCookie).Target;

			pcb = cb;
			try
			{
				stream.Write(buffer, 0, cb.ToInt32());
			}
			catch
			{
				pcb = IntPtr.Zero;
				result = 1;
			}

			return (IntPtr)result;
		}

		#endregion

		#region lock procedures

		/// <summary>
		/// Any text the user confirms goes straight to JumpToRecord; a cancelled box does nothing.
		/// </summary>
		private void mnuEditJumpTo_Click(object sender, System.EventArgs e)
		{
			string rString = "";
			string recordMess = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"meEditor","jumpmessage","Jump to Record:");
			string recordJTitle = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"meEditor","jumptitle","Jump to...");

			DialogResult r = InputBox.ShowInputBox(recordMess, recordJTitle, out rString);
			if (r == DialogResult.OK)
			{
				JumpToRecord(rString);
							
			}

		}

		/// <summary>
		/// Takes a record number as text. It moves to the page holding that record when needed,
		/// then places the caret by counting leader lines ("=LDR" or "=000", any case) on the
		/// current page. A non-numeric entry, or a zero or non-numeric records-per-page setting,
		/// throws, and the empty catch turns that into no action.
		/// </summary>
		internal void JumpToRecord(string s)
		{
			string strPerPage = "";
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),"settings","recordsperpage","100", ref strPerPage);

			int nCount = 0;

			try
			{

				int desiredRecNumber = 0;

				// convert 's' into an integer
				int Number2Search4 = System.Convert.ToInt32(s);

				int runningCount = 0;
				int newlinesize = 0;
				// Detects the newline width used in the text so character offsets can be rebuilt
				// from line lengths: 2 for CRLF, 1 for CR or LF alone, 0 when the text has no
				// break.
				if(rtxt_Edit.Text.IndexOf("\r\n")>-1)
					newlinesize = 2;
				else if (rtxt_Edit.Text.IndexOf("\r")>-1)
					newlinesize = 1;
				else if (rtxt_Edit.Text.IndexOf("\n")>-1)
					newlinesize = 1;

				// With 100 per page, 250 gives 2 and, having a remainder, page 3; exactly 200
				// gives page 2 with no increase.
				int localpage = Number2Search4 /  System.Convert.ToInt32(strPerPage);

				//check to see if the record number is in the beginning of the page
				if ((Number2Search4 % System.Convert.ToInt32(strPerPage)) != 0)
					localpage += 1;

				// CurrentPage counts from 0, hence localpage-1. After a page jump the number
				// becomes its position within that page: 250 becomes 50. An exact multiple such as
				// 200 becomes 100, the page size.
				if (localpage-1 != (int)CurrentPage)
				{
					JumpToPage(localpage);
					Number2Search4  = (Number2Search4 - 1) % System.Convert.ToInt32(strPerPage) + 1;
				}
				else
				{
					// Already on the right page but given an absolute number, such as 150 with
					// page size 100, the number is still reduced to 50.
					if (Number2Search4 > System.Convert.ToInt32(strPerPage))
						Number2Search4 = (Number2Search4 - 1) % System.Convert.ToInt32(strPerPage) + 1;
				}

				//iterate the lines, incrementing the runningCount
				string[] lines = this.rtxt_Edit.Lines;
				foreach (var line in lines)
				{
					// runningCount is the offset just past the current line and its newline.
					runningCount += (line.Length+newlinesize);

					if (line.ToLower().StartsWith("=ldr") || line.ToLower().StartsWith("=000"))
					{
						// desiredRecNumber starts at 0, so record N matches at the (N+1)th leader
						// line. nCount then holds the end of the Nth leader line. For example,
						// with a first leader line of 30 characters and CRLF, record 1 puts the
						// caret at 32 - 2 = 30.
						if (Number2Search4 == desiredRecNumber)
						{
							((System.Windows.Forms.TextBoxBase) (rtxt_Edit)).SelectionStart = runningCount - newlinesize;
							((System.Windows.Forms.TextBoxBase) (rtxt_Edit)).ScrollToCaret();
							((System.Windows.Forms.TextBoxBase) (rtxt_Edit)).SelectionStart = nCount - newlinesize; 
							((System.Windows.Forms.Control)(rtxt_Edit)).Focus();
							((System.Windows.Forms.TextBoxBase) (rtxt_Edit)).SelectionStart = nCount - newlinesize; 
							break;
						}
						else //record wasn't found...still incrementing..
						{
							// Keeps the end of this leader line as the candidate caret spot for
							// the next record number.
							nCount = runningCount; 
							desiredRecNumber +=1; //incrementing the counter
						}
					}
				}

				((System.Windows.Forms.TextBoxBase) (rtxt_Edit)).SelectionStart = runningCount - newlinesize;
				((System.Windows.Forms.TextBoxBase) (rtxt_Edit)).ScrollToCaret();
				((System.Windows.Forms.TextBoxBase) (rtxt_Edit)).SelectionStart = nCount - newlinesize; 
				((System.Windows.Forms.Control)(rtxt_Edit)).Focus();
				((System.Windows.Forms.TextBoxBase) (rtxt_Edit)).SelectionStart = nCount - newlinesize; 
			}									
			catch(Exception) {}
			
		}

		private void lnkLoadAll_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Pending edits are saved first so the full reload below reads them rather than the
			// stale file.
			if(txt_change)
			{
				SaveFile(this.Loaded_File, false, false);
				txt_change = false;
				bool_manual_edit = false;
			}

			// Set before LoadFile so that call sees the override.
			LoadOverride = true;

			frmStatus fs = new frmStatus();
			this._pStatus = fs;
			fs.lbCaption.Text = "Loading data file...Please wait.";
			fs.cmdCancel.Visible = false;
			fs.Show();

			LoadFile(this.Loaded_File,true,true,false);

			fs.Close();

			// After a full load the pane is left unlocked and editable, matching the state
			// cmdlock_Click shows for an unlocked pane.
			cglobal.mglobal.LoadEmbeddedImage(cmdlock, "MarcEdit.Security-broken.png");
			
			string s = "";
			s = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"meEditor","unlocked","Preview Pane is unlocked.");
			ToolTip t = new ToolTip();
			t.SetToolTip(this.cmdlock, s);

			((System.Windows.Forms.TextBoxBase)(rtxt_Edit)).ReadOnly=false;
		}

		/// <summary>
		/// Saves the editor to a temp file and runs NormalizeLC on it. tempFile is passed by ref,
		/// so the path given to UpdateEditor is whatever the call leaves there. An empty result
		/// leaves the editor unchanged.
		/// </summary>
		private void mnuToolsLC_Click(object sender, System.EventArgs e)
		{
			meedit60.meedit60 m = cglobal.mglobal.CreateMEditObject();
			string tempFile = "";
			string temp="";
			m.FileEncoding = pEncoding;

			tempFile = cglobal.mglobal.GenerateTempFile("");


			SaveFile(tempFile, false, false);

			temp = m.NormalizeLC(ref tempFile);
			if(temp.Length >0)
			{
				cglobal.mglobal.UpdateEditor(this, tempFile, temp, 1);
			}

		}

        #region Security Code
        /// <summary>
        /// Toggles the editor between read-only and writable, swapping the icon and tooltip to
        /// match. A new ToolTip object is attached on each click.
        /// </summary>
        private void cmdlock_Click(object sender, System.EventArgs e)
		{
			ToolTip t = new ToolTip();
			string s = "";
			if (((System.Windows.Forms.TextBoxBase)(rtxt_Edit)).ReadOnly == true)
			{
				cglobal.mglobal.LoadEmbeddedImage(cmdlock, "MarcEdit.Security-broken.png");
				((System.Windows.Forms.TextBoxBase)(rtxt_Edit)).ReadOnly=false;
				s = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"meEditor","unlocked","Preview Pane is unlocked.");
				t.SetToolTip(this.cmdlock, s);
			}
			else
			{
				cglobal.mglobal.LoadEmbeddedImage(cmdlock, "MarcEdit.Secure.png");
				((System.Windows.Forms.TextBoxBase)(rtxt_Edit)).ReadOnly=true;
				s = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"meEditor","locked","Preview Pane is locked.");
				t.SetToolTip(this.cmdlock, s);
			}
		}
        #endregion

		#endregion

		#region Menu Commands

		private void mnuHelpContents_Click(object sender, System.EventArgs e)
		{
			cglobal.mglobal.OpenHelp("");
		}

		private void mnuToolsControlNumber_Click(object sender, System.EventArgs e)
		{
			frmControlNumb frm = new frmControlNumb ();
			frm.pCaller=this;
			frm.ShowDialog();
		}


		private void mnuEditControl_Click(object sender, System.EventArgs e)
		{
			frmControlNumb frm = new frmControlNumb();
			frm.b_inline=true;
			frm.objEdit= this;
			frm.ShowDialog();
		}

		/// <summary>
		/// mnuName carries two things: "006" or "008" picks the field, and its suffix picks the
		/// action. "Edit" loads the field under the right-click point or the caret. Every other
		/// suffix opens the dialog to insert a new field with empty data. Any exception, such as a
		/// line shorter than four characters, ends in the cursor message.
		/// </summary>
		private void EditControlField(string mnuName)
		{
			try
			{
				int intReturnCount=0; //tells us exactly how far to reposition the cursor
				this.gLineString="";
				frm008 frm = new frm008(); //gets both 006 and 008 fields
				frm.objEditor=this; //passes this object with the form
				
				if (mnuName.IndexOf("006")>-1)
					frm.gfield="006";
				else if (mnuName.IndexOf("008")>-1)
					frm.gfield="008";

				string sFixed = "";
				string sEditField="";

				// With wrapping on, GetLineFromCharIndex counts display lines, which would not
				// match the index into Lines used below. DoEvents lets the toggle take effect
				// before the position is measured.
				if (rtxt_Edit.WordWrap == true)
				{
					MessageBox.Show("MarcEdit is disabling word wrapping for this option to work correctly.");
					this.mnuEditWrap_Click(this, new EventArgs());
					Application.DoEvents();
				}

				frm.gStart=rtxt_Edit.SelectionStart;
			
				if (mnuName.EndsWith("Edit")==true)
				{
					// A pending right-click position takes priority over the caret, so a
					// context-menu edit acts on the clicked line.
					if (rightclickPoint.HasValue)
					{
						intReturnCount = this.rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
						intReturnCount = this.rtxt_Edit.GetLineFromCharIndex(intReturnCount);


					}
					else
						intReturnCount = ((System.Windows.Forms.TextBoxBase)(rtxt_Edit)).GetLineFromCharIndex(((System.Windows.Forms.TextBoxBase)(rtxt_Edit)).SelectionStart);

					int cntr = intReturnCount;

					sFixed = ((System.Windows.Forms.TextBoxBase)(rtxt_Edit)).Lines[cntr];

					frm.gIndex=intReturnCount;
					cntr -= 1;

					// For an 008 line, walks upward to that record's leader. A blank line marks
					// the record boundary and stops the walk with no leader found.
					if(sFixed.Substring(0,4) == "=008")
					{
						do
						{
							sEditField = this.rtxt_Edit.Lines[cntr];

							if(sEditField.Trim().Length == 0)
								break;

							if(sEditField.Substring(0,4) == "=LDR")
							{
								// Drops the "=LDR" tag and the two characters after it; "=LDR
								// 00000nam" yields "00000nam".
								sEditField = sEditField.Substring(6);
								break;
							}

							cntr--;

						}while(cntr > -1);
					}
				}


				// The suffix tests run in this order. A name matching none of them still opens the
				// dialog, but without LoadData.
				if (mnuName.EndsWith("Edit")==true)
				{
					frm.insert_field=false;
					frm.LoadData(sFixed, frm008.ActionItems.Edit, sEditField);
				}
				else if (mnuName.EndsWith("Book")==true)
				{
					frm.insert_field=true;
					frm.LoadData(sFixed, frm008.ActionItems.Book, sEditField);
				}
				else if (mnuName.EndsWith("Serial")==true)
				{
					frm.insert_field=true;
					frm.LoadData(sFixed, frm008.ActionItems.Serial, sEditField);
				}
				else if (mnuName.EndsWith("Map")==true)
				{
					frm.insert_field=true;
					frm.LoadData(sFixed, frm008.ActionItems.Map, sEditField);
				}
				else if (mnuName.EndsWith("Score")==true)
				{
					frm.insert_field=true;
					frm.LoadData(sFixed, frm008.ActionItems.Score, sEditField);
				}
				else if (mnuName.EndsWith("Sound")==true)
				{
					frm.insert_field=true;
					frm.LoadData(sFixed, frm008.ActionItems.Sound, sEditField);
				}
				else if (mnuName.EndsWith("ER")==true)
				{
					frm.insert_field=true;
					frm.LoadData(sFixed, frm008.ActionItems.ER, sEditField);
				}
				else if (mnuName.EndsWith("Visual")==true)
				{
					frm.insert_field=true;
					frm.LoadData(sFixed, frm008.ActionItems.Visual, sEditField);
				}
				else if (mnuName.EndsWith("Mixed")==true)
				{
					frm.insert_field=true;
					frm.LoadData(sFixed, frm008.ActionItems.Mixed, sEditField);
				}

				frm.ShowDialog();
            }
            catch
            {
				MessageBox.Show("You *must* place the cursor at the beginning of the 006/008 field that you wish to edit.","MarcEdit",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
		}

		//main 006 menu item population
		private void mnuEdit006Edit_Click(object sender, System.EventArgs e)
		{
			EditControlField("006Edit");
		}

		private void mnuEdit006Book_Click(object sender, System.EventArgs e)
		{
			EditControlField("006Book");
		}

		private void mnuEdit006Serial_Click(object sender, System.EventArgs e)
		{
			EditControlField("006Serial");
		}

		private void mnuEdit006Map_Click(object sender, System.EventArgs e)
		{
			EditControlField("006Map");
		}

		private void mnuEdit006Sound_Click(object sender, System.EventArgs e)
		{
			EditControlField("006Sound");
		}
		private void mnuEdit006Score_Click(object sender, System.EventArgs e)
		{
			EditControlField("006Score");
		}
		private void mnuEdit006ER_Click(object sender, System.EventArgs e)
		{
			EditControlField("006ER");
		}
		private void mnuEdit006Visual_Click(object sender, System.EventArgs e)
		{
			EditControlField("006Visual");
		}
        #region main 008 menu item population

        /// <summary>
        /// Each handler here differs only in the string it passes, since EditControlField parses
        /// both the tag and the action from it.
        /// </summary>
        private void mnuEdit006Mixed_Click(object sender, EventArgs e)
        {
            EditControlField("006Mixed");
        }

        private void mnuEdit008Mixed_Click(object sender, EventArgs e)
        {
            EditControlField("008Mixed");
        }

        private void mnuEdit008Edit_Click(object sender, System.EventArgs e)
		{
			EditControlField("008Edit");
		}
		private void mnuEdit008Serial_Click(object sender, System.EventArgs e)
		{
			EditControlField("008Serial");
		}
		private void mnuEdit008Map_Click(object sender, System.EventArgs e)
		{
			EditControlField("008Map");
		}
		private void mnuEdit008Sound_Click(object sender, System.EventArgs e)
		{
			EditControlField("008Sound");
		}
		private void mnuEdit008Score_Click(object sender, System.EventArgs e)
		{
			EditControlField("008Score");
		}
		private void mnuEdit008ER_Click(object sender, System.EventArgs e)
		{
			EditControlField("008ER");
		}
		private void mnuEdit008Visual_Click(object sender, System.EventArgs e)
		{
			EditControlField("008Visual");
		}

		#endregion

		private void mnuFileNewWindow_Click(object sender, System.EventArgs e)
		{
			// Opens an independent editor window; this window's file and state are untouched.
			meEditor meedit = new meEditor(null);
			meedit.Show();
		}

		private void menuItem17_Click(object sender, System.EventArgs e)
		{
			mnuFileNewWindow_Click(sender, e);
		}

		/// <summary>
		/// Returns the editor to an empty state: it clears paging and record counts, deletes the
		/// temp and mod files, and loads the template if one exists. When logging is on it also
		/// closes the current log and opens a new one.
		/// </summary>
		private void mnuFileClose_Click(object sender, System.EventArgs e)
		{
            this.rtxt_Edit.RightToLeft = RightToLeft.No;

			string blankFile = cglobal.mglobal.UserDataPath() + "template" + mglobal.gslash + "normal.mot";

			sbar1_label.Text="";

			//reset the pointers and paging
			this.File_Positions.Clear();
			this.Page_Table.Clear();
			this.MaxPage=0;
			this.TotalRecords=0;

			//get rid of the modfile;

			if (gTempSpecial.Trim().Length > 0)
			{
				if (File.Exists(gTempSpecial))
					File.Delete(gTempSpecial);
				gTempSpecial = "";
			}

			if (gModFile.Trim().Length > 0)
			{
				if (File.Exists(gModFile))
					File.Delete(gModFile);

				gModFile = "";
			}

			if (File.Exists(blankFile))
			{
				LoadFile(blankFile, false, false, false);
			}
			else
			{
				rtxt_Edit.Clear();
			}

			if (bRunLogging == true)
			{
				try
				{
					if (logfilehandle != null)
					{
						string oldFile = ((FileStream) logfilehandle.BaseStream).Name;
						logfilehandle.Close();
						System.IO.FileInfo fi = new System.IO.FileInfo(oldFile);

						// A log with no entries is removed rather than kept as an empty file.
						if(fi.Length == 0)
							File.Delete(fi.FullName);

						string path = "";
						cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),"settings","logging_editor_path",cglobal.mglobal.LogDataPath(), ref path);

						string logFileName = cglobal.mglobal.GenerateLogFile(path);
						// The new log uses the current file encoding and replaces any file of the
						// same name, since the append flag is false.
						logfilehandle = new StreamWriter(logFileName, false, pEncoding);
					}
				}
				catch {}
			}

			//set current loaded file to empty as well
			this.Loaded_File="";
		}

		

		internal void menuItem18_Click(object sender, System.EventArgs e)
		{
			// In task mode the command is only recorded, as tab-separated fields, for pTEditor to
			// replay; nothing is sorted now.
			if (this.bTask == true)
			{
				string sTask = "SORTBY\t0XX";
				pTEditor.SetTask = sTask;
				return;
			}
		
			meedit60.meedit60 m = cglobal.mglobal.CreateMEditObject();
			string tempFile = "";
			string temp="";
			m.FileEncoding = pEncoding;

			tempFile = cglobal.mglobal.GenerateTempFile("");


			SaveFile(tempFile, false, false);

			temp = m.Sort0xxFields(ref tempFile, true);
			if(temp.Length >0)
			{
				cglobal.mglobal.UpdateEditor(this, tempFile, temp, 1);
			}
		}

		private void mnuEditALA_Click(object sender, System.EventArgs e)
		{
			frmSymbols frm = new frmSymbols();
			frm.objParent=this;
			frm.ShowDialog();
		}

		private void mnuToolsSortbyTitle_Click(object sender, System.EventArgs e)
		{
			string tag = "";
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),"settings","title_tag","245$a", ref tag);
			// PadLeft(5) leaves a full tag such as "245$a" as is, and turns a shorter value such
			// as "245" into "  245".
			tag = tag.PadLeft(5);

			if (this.bTask == true)
			{
				string sTask = "SORTBY\tTITLE" + "\t" + tag;
				pTEditor.SetTask = sTask;
				return;
			}

			meedit60.meedit60 m = cglobal.mglobal.CreateMEditObject();
			string tempFile = "";
			string temp="";

			m.FileEncoding = pEncoding;

			tempFile = cglobal.mglobal.GenerateTempFile("");


			SaveFile(tempFile, false, false);

			temp = m.SortByTitle(ref tempFile, tag, true, false);
			if(temp.Length >0)
			{
				cglobal.mglobal.UpdateEditor(this, tempFile, temp, 1);
			}

		}

		private void mnuToolsCustomSort_Click(object sender, System.EventArgs e)
		{
			frmSort fm = new frmSort();
			fm.pCaller=this;
			fm.Show();
		}

		private void meEditor_Resize(object sender, System.EventArgs e)
		{
			_ = cglobal.IsWindows;
		}

		private void mnuToolsSortAuthor_Click(object sender, System.EventArgs e)
		{
			string atag = "";
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),"settings","title_tag","245$a", ref atag);
			atag = atag.PadLeft(5);

			string tag = "";
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),"settings","author_tag","1xx$a", ref tag);
			tag = tag.PadLeft(5);


			if (this.bTask == true)
			{
				// The task string lists the author tag before the title tag, the same order
				// SortByAuthor receives them below.
				string sTask = "SORTBY\tAUTHOR" + "\t" + tag + "\t" + atag;
					pTEditor.SetTask = sTask;
					return;
			}

			meedit60.meedit60 m = cglobal.mglobal.CreateMEditObject();
			string tempFile = "";
			string temp="";

			m.FileEncoding = pEncoding;

			tempFile = cglobal.mglobal.GenerateTempFile("");

			SaveFile(tempFile, false, false);

			temp = m.SortByAuthor(ref tempFile, tag, atag);
			if(temp.Length >0)
			{
				cglobal.mglobal.UpdateEditor(this, tempFile, temp, 1);
			}

		}

		private void mnuToolsZ3950_Click(object sender, System.EventArgs e)
		{
			marcEditZ3950SRUClientToolStripMenuItem_Click(this, new System.EventArgs());
		}

		private void pPreview_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void mnuFile_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// txt_change is what makes lnkLoadAll_LinkClicked save before reloading.
		/// </summary>
		private void txt_Edit_TextChanged(object sender, System.EventArgs e)
		{
			txt_change = true;
			SetMenus();
		}

		private void mnuEdit_MouseHover(object sender, System.EventArgs e)
		{
		}

		private void cEditMenu_Opening(object sender, CancelEventArgs e)
		{
			// Paste is offered only while the clipboard holds text.
			pasteToolStripMenuItem.Enabled=Clipboard.ContainsText();
		}

		#endregion

		#region Recent Files and Recent Files Support

		private void mnuFileClearList_Click(object sender, System.EventArgs e)
		{
			ClearRecentList();
		}

		/// <summary>
		/// Only dropdown items from index 2 onward belong to the recent list; the first two are
		/// left as they are.
		/// </summary>
		private void ClearRecentList()
		{

			gRecentF.Clear();

			for (int i =2; i < mnuFileRecent.DropDownItems.Count ; i++)
			{
				ToolStripItem m = (ToolStripItem) mnuFileRecent.DropDownItems[i];
				m.Text = m.Name;
				m.Enabled=false;
				m.Visible = false;
			}
		}
		
		/// <summary>
		/// Shared by the recent-file items: the sender's Name is the key into gRecentF. A missing
		/// file does nothing, and otherwise the current document is closed before the new one
		/// loads.
		/// </summary>
		private void mnunone1_Click(object sender, System.EventArgs e)
		{
			ToolStripMenuItem mm = (ToolStripMenuItem) sender;

			if (File.Exists((string) gRecentF[mm.Name]) == true)
			{
				//Open the file
				mnuFileClose_Click(sender, e);
				frmStatus fs = new frmStatus();
				this._pStatus = fs;
				fs.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"messages","meEditor/title_loading","MarcEdit: Loading file");
				fs.lbCaption.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"messages","meEditor/status_window","Loading file....Please wait.");
				fs.Show();
				Application.DoEvents();
				LoadFile((string) gRecentF[mm.Name]);
				fs.Close();
			}

			
		}

		/// <summary>
		/// Rebuilds the recent list from the semicolon-separated "recentlist" setting, showing at
		/// most 9 entries in slots 2 to 10. An entry whose file no longer exists leaves its slot
		/// hidden, so visible items can skip positions.
		/// </summary>
		private void LoadRecentList()
		{
			string l = "";
			string[] files;

			int recent_count=0;
			ClearRecentList();

			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),"settings","recentlist","", ref l);

			if (l.Length != 0)
			{
				files = l.Split(";".ToCharArray()) ;
				if (files.Length > 9)
					recent_count=9;
				else
					recent_count = files.Length;
			}
			else //disable the elements
			{
				int intCounter = 0;

				// For an empty setting, intCounter also counts items that are not menu items, so
				// indexes match the i + 2 slots used below.
				foreach (Object o in this.mnuFileRecent.DropDownItems)
				{
					if (o.GetType() == typeof(ToolStripMenuItem))
					{

						ToolStripMenuItem m = (ToolStripMenuItem) o;

						if (intCounter >= 2)
						{

							if (m.Name=="mnunone1")
							{
								m.Text=m.Name;
								m.Enabled=false;
								m.Visible = false;
							}
							else
							{
								m.Enabled=false;
								m.Visible = false;
							}

						}
					}
							
					intCounter++;
				}
				return;
			}

			for (int i =0; i < recent_count ; i++)
			{
				if (File.Exists(files[i]))
				{
					try
					{
						// If the dropdown holds fewer slots than entries, the index throws and the
						// catch skips that entry.
						ToolStripItem m =(ToolStripItem) this.mnuFileRecent.DropDownItems[i + 2];
						gRecentF[m.Name]=files[i];
						m.Text=Path.GetFileName(files[i]);
						m.Enabled=true;
						m.Visible = true;
					}
					catch {}
				}

			}
		}

		/// <summary>
		/// The list is reloaded on each click, so it reflects the setting as it is now.
		/// </summary>
		private void mnuFileRecent_Click(object sender, System.EventArgs e)
		{
			LoadRecentList();
		}

		#endregion

		#region task support
		/// <summary>
		/// The validator window is shown before its input exists. The editor text is saved to the
		/// temp file on a background task, and only after SaveFile returns is the window told it
		/// can proceed.
		/// </summary>
		private void mnuToolsValidate_Click(object sender, System.EventArgs e)
		{
			frmvalidator objValidate = new frmvalidator(false);
			string sfile = cglobal.mglobal.GenerateTempFile("");
			objValidate.CurrentFile = sfile;
			objValidate.pEditorObject = this;
			objValidate.gMarcEditor = true;
			objValidate.MarcEditorLoad();
			objValidate.Show();
			objValidate.UpdatePrepStatus(false);

			Task t = new Task (() => 
				{
					SaveFile(sfile, false, false);
					objValidate.UpdatePrepStatus(true);
				});
			t.Start();
		}

		private void mnuToolsSortByCall_Click(object sender, System.EventArgs e)
		{
			string tag = "";
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),"settings","call_tag","090$a", ref tag);
			tag = tag.PadLeft(5);

			if (this.bTask == true)
			{
				string sTask = "SORTBY\tCALLNO" + "\t" + tag;
				pTEditor.SetTask = sTask;
				return;
			}
			meedit60.meedit60 obj_Module = cglobal.mglobal.CreateMEditObject();
			string tempFile = "";
			string temp="";

			obj_Module.FileEncoding = pEncoding;

			tempFile = cglobal.mglobal.GenerateTempFile("");


			SaveFile(tempFile, false, false);

			temp = obj_Module.SortByCall(ref tempFile, tag);
			if(temp.Length >0)
			{
				cglobal.mglobal.UpdateEditor(this, tempFile, temp, 1);
			}
		}
		#endregion
		#region OCLC Support
		private void FileSelectIndividualMake_Click(object sender, System.EventArgs e)
		{
			frmSelectMARCRecords frm = new frmSelectMARCRecords();
			
			frm.bool_Delete=false;

			frm.bool_Editor=true;
			frm.objEditor=this;

			frm.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc,"frmMain","title","MarcEdit.NET: Modify Selected MARC Records");
			// The dialog opens only when IsChanged(this) returns true. It works on the loaded file
			// and shares record_pointers with this editor through records_keys.
			if (IsChanged(this))
			{
				this.select_source_file = this.Loaded_File;
				frm.txtSource.Text = this.Loaded_File;
				records_keys = frm.record_pointers;

				if (!String.IsNullOrEmpty(this.previewed_mrc_file_name))
				{
					frm.IsPreviewFile = true;
					frm.PreviewFile = this.previewed_mrc_file_name;
				}

				frm.ShowDialog(this);
			}
		}
		#endregion

        #region SRU Support

        /// <summary>
        /// The query window is non-modal, so its reference is kept in objQ; objEdit points it back
        /// to this editor.
        /// </summary>
        private void marcEditZ3950SRUClientToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            frmQueryLite q = new frmQueryLite(false);
            q.LoadDefault();
            q.objEdit = this;
            objQ = q;
            objQ.Show();
        }

        #endregion
    }
}
