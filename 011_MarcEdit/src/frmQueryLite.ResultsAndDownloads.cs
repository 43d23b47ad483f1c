/*
 * Handles what happens to query results held in _recordlist, whose indexes line up with the rows
 * of SlstResults. Records can be shown in a results window, appended to or replacing the text in
 * the objEdit editor, written to a save file, or used to fetch holdings records through alma_api.
 * Z39.50 results that pass IsMARCString go through the engine's MarcBreak. Results from other
 * sources that contain "record>" are wrapped in a collection element and converted by
 * ProcessSRUText through temporary files. The p_overwrite, b_append2file and b_session_save_file
 * fields keep the user's append, overwrite and save-file answers between calls, so later calls
 * skip prompts already answered.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
	public partial class frmQueryLite : Form
    {

		private void SlstResults_DoubleClick(object sender, EventArgs e)
		{
			// Status slot passed by ref to every MarcBreak call in the loop; its value is never
			// read afterwards.
			int _status = 0;

			if (SlstResults.SelectedIndices.Count > 0)
			{
				// With no editor window attached, the double-click falls back to the view handler,
				// which collects the same records into a separate results window.
				if (this.objEdit == null)
				{
					this.viewSelectedRecordToolStripMenuItem_Click(sender, new EventArgs());
				}
				else
				{
					// The prompt appears only while p_overwrite is still null. Once answered, "0"
					// or "1" sticks for later double-clicks in this form.
					if (this.objEdit.rtxt_Edit.TextLength > 0 && this.p_overwrite == null)
					{
						if (MessageBox.Show("Append to existing data in the MarcEditor?", "MarcEdit", MessageBoxButtons.YesNo) == DialogResult.No)
						{
							this.objEdit.rtxt_Edit.ResetText();
							this.p_overwrite = "0";
						}
						else
						{
							this.p_overwrite = "1";
						}
					}

					// With "0", every later double-click clears the editor again, so only the
					// newest selection remains; with "1", text keeps accumulating.
					if (this.p_overwrite == "0")
					{
						this.objEdit.rtxt_Edit.ResetText();
					}

					mengine60.mengine60 g_MarcEngine = cglobal.mglobal.CreateMARCEngine();

					// Walks all rows and tests Selected, so the index i addresses the matching
					// entry in _recordlist.
					for (int i = 0; i < this.SlstResults.Items.Count; i++)
					{
						if (this.SlstResults.Items[i].Selected)
						{
							if (this._DB.Type.ToLower() == "z39.50")
							{
								if (cglobal.mglobal.IsMARCString(this._recordlist[i]))
								{
									string tmpString = g_MarcEngine.MarcBreak(this._recordlist[i], 1, ref _status) + Environment.NewLine;
									// The string is turned into Windows-1252 bytes and those bytes
									// are read back as UTF-8. Text whose characters each stand for
									// one UTF-8 byte is rejoined this way, e.g. the two characters
									// "Ã©" become "é".
									byte[] bContents = Encoding.GetEncoding(1252).GetBytes(tmpString);
									this.objEdit.rtxt_Edit.Text = this.objEdit.rtxt_Edit.Text + Encoding.UTF8.GetString(bContents);
								}
								else
								{
									byte[] bContents = Encoding.GetEncoding(1252).GetBytes(this._recordlist[i]);
									this.objEdit.rtxt_Edit.Text = this.objEdit.rtxt_Edit.Text + Encoding.UTF8.GetString(bContents);
								}
							}
							else
							{
								string tempString = "";

								// Any record containing "record>" is treated as XML and converted
								// by ProcessSRUText. That result is already read from a UTF-8
								// file, so it skips the 1252 round trip.
								if (this._recordlist[i].IndexOf("record>") > -1)
								{
									tempString = this.ProcessSRUText(this._recordlist[i]);
									this.objEdit.rtxt_Edit.Text = this.objEdit.rtxt_Edit.Text + tempString;
								}
								else
								{
									tempString = this._recordlist[i];
									// Non-XML records from these sources may still be raw MARC, so
									// they get the same MarcBreak and re-decode treatment as the
									// Z39.50 branch.
									if (cglobal.mglobal.IsMARCString(this._recordlist[i]))
									{
										tempString = g_MarcEngine.MarcBreak(this._recordlist[i], 1, ref _status) + Environment.NewLine;
										byte[] bContents = Encoding.GetEncoding(1252).GetBytes(tempString);
										this.objEdit.rtxt_Edit.Text = this.objEdit.rtxt_Edit.Text + Encoding.UTF8.GetString(bContents);
									}
									else
									{
										byte[] bContents = Encoding.GetEncoding(1252).GetBytes(this._recordlist[i]);
										this.objEdit.rtxt_Edit.Text = this.objEdit.rtxt_Edit.Text + Encoding.UTF8.GetString(bContents);
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Wraps MODS fragments in a modsCollection root and sends them through the engine's
		/// XML-to-MARC path using MODS2MARC21slim.xsl plus the configured MARCXML stylesheet. With
		/// IsMARC false, the output is turned into mnemonic text; with true, the raw MARC file is
		/// returned as 1252 text. Blank input and any exception both yield "".
		/// </summary>
		private string ProcessModsText(string v, bool IsMARC=false)
		{
			if (v.Trim().Length == 0)
			{
				return "";
			}

			// Two temp files: the wrapped XML goes into the inbound file, and the engine writes
			// MARC to the outbound one.
			string tmpInbound = cglobal.mglobal.GenerateTempFile("");
			string tmpOutbound = cglobal.mglobal.GenerateTempFile("");

			string strHeader = $"<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<modsCollection xmlns:xlink=\"http://www.w3.org/1999/xlink\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns=\"http://www.loc.gov/mods/v3\" xsi:schemaLocation=\"http://www.loc.gov/mods/v3 http://www.loc.gov/standards/mods/v3/mods-3-7.xsd\">";
			string strFooter = "</modsCollection>";

			string returnData = "";

			using (StreamWriter sw = new StreamWriter(tmpInbound, false, new UTF8Encoding(false)))
			{
				sw.Write(strHeader + v + strFooter);
				sw.Flush();
				sw.Close();
			}

			mengine60.mengine60 meEngine = cglobal.mglobal.CreateMARCEngine();
			int _status = 0;

			string mxslt = cglobal.mglobal.XSLTPath() + "MODS2MARC21slim.xsl";
			string mrxslt = null;
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", "", ref mrxslt);
			// A blank or missing configured stylesheet falls back to MARC21slim2Mnemonic.xsl under
			// the application's xslt folder.
			if (mrxslt.Trim() == "" || File.Exists(mrxslt) == false)
			{
				mrxslt = cglobal.mglobal.AppPath() + @"xslt\MARC21slim2Mnemonic.xsl";
			}


			try
			{


				// A return above -1 counts as a successful conversion; otherwise returnData stays
				// "".
				if (meEngine.ReadXMLtoMARC(ref tmpInbound, ref tmpOutbound, ref mxslt, ref mrxslt, ref _status) > -1)
				{
					if (IsMARC == false)
					{
						// The inbound file is reused as the destination of ReadMarc, so the
						// mnemonic output overwrites the XML that was written there.
						if (meEngine.ReadMarc(ref tmpOutbound, ref tmpInbound, ref _status) > 0)
						{
							returnData = File.ReadAllText(tmpInbound, new UTF8Encoding(false));
						}
					}
					else
					{
						returnData = File.ReadAllText(tmpOutbound, Encoding.GetEncoding(1252));
					}
				}

				// Deletion failures are swallowed so cleanup never replaces a successful result
				// with an error.
				if (File.Exists(tmpInbound))
				{
					try
					{
						File.Delete(tmpInbound);
					}
					catch { }
				}

				if (File.Exists(tmpOutbound))
				{
					try 
					{ File.Delete(tmpOutbound); }
					catch	{}
				}
			}
			catch
			{
				try
				{
					// On failure, the full wrapped XML is logged to str_Log_String_Path so the
					// input that failed can be inspected.
					cglobal.mglobal.LogString(str_Log_String_Path, strHeader + v + strFooter);
				}
				catch { }
				return "";
			}
			return returnData;
		}

		/// <summary>
		/// Same temp-file pipeline as ProcessModsText, but for MARCXML records. The fragment is
		/// wrapped in a collection root, converted with ReadMARCXMLtoMARC, then either broken into
		/// mnemonic text (IsMARC false) or returned as raw MARC read as 1252 (IsMARC true).
		/// </summary>
		private string ProcessSRUText(string v, bool IsMARC=false)
		{
			string format_prefix = "marc:";
			string format_ending = ":marc";

			if (v.Trim().Length == 0)
			{
				return "";
			}

			string tmpInbound = cglobal.mglobal.GenerateTempFile("");
			string tmpOutbound = cglobal.mglobal.GenerateTempFile("");

			// The root element must use the same prefix as the records. For example,
			// "<marc:record>" gets "<marc:collection xmlns:marc=...>", while unprefixed records
			// get "<collection xmlns=...>" so the MARC21 slim namespace becomes the default.
			if (v.IndexOf("marc:") == -1)
			{
				format_prefix = "";
				format_ending = "";
			}

			string strHeader = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>\n"
				+ "<" + format_prefix + "collection xmlns"
				+ format_ending
				+ "=\"http://www.loc.gov/MARC21/slim\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://www.loc.gov/MARC21/slim http://www.loc.gov/standards/marcxml/schema/MARC21slim.xsd\">";
			string strFooter = "</" + format_prefix + "collection>";
			string returnData = "";
			using (StreamWriter sw = new StreamWriter(tmpInbound, false, new UTF8Encoding(false)))
			{
				sw.Write(strHeader + v + strFooter);
				sw.Flush();
				sw.Close();

			}

			mengine60.mengine60 meEngine = cglobal.mglobal.CreateMARCEngine();
			int _status = 0;

			try
			{
				if (meEngine.ReadMARCXMLtoMARC(ref tmpInbound, ref tmpOutbound, ref _status) > -1)
				{
					if (IsMARC == false)
					{
						// ReadMarc must report a count above zero; a zero return leaves the result
						// empty even though the XML step succeeded.
						if (meEngine.ReadMarc(ref tmpOutbound, ref tmpInbound, ref _status) > 0)
						{
							returnData = File.ReadAllText(tmpInbound, new UTF8Encoding(false));
						}
					}
					else
					{
						returnData = File.ReadAllText(tmpOutbound, Encoding.GetEncoding(1252));
					}
				}



				if (File.Exists(tmpInbound))
				{
					try
					{
						File.Delete(tmpInbound);
					}
					catch { }
				}

				if (File.Exists(tmpOutbound))
				{
					try { File.Delete(tmpOutbound); }
					catch { }
				}

			}
			catch (Exception ex)
			{
				// On an exception both temp files are removed before logging, and "" is returned
				// so callers simply append nothing.
				if (File.Exists(tmpInbound))
				{
					try
					{ File.Delete(tmpInbound); }
					catch { }
				}


				if (File.Exists(tmpOutbound))
				{
					try { File.Delete(tmpOutbound); }
					catch { }
				}

				try
				{
					// The log entry carries the exception, the engine's XSLTError text and the
					// exact XML that was converted.
					cglobal.mglobal.LogString(str_Log_String_Path, "Exception: \n" + ex.ToString() + "\nXslt Error?: " + meEngine.XSLTError + "\n" + strHeader + v + strFooter);
				}
				catch { }

				return "";
			}

			return returnData;
		}

		private void SlstResults_SelectedIndexChanged(object sender, EventArgs e)
		{

		}

		private void lstAttributes_KeyPress(object sender, KeyPressEventArgs e)
		{

		}

		private void lstAttributes_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter in the attribute list runs the same search as the single-search button.
			if (e.KeyCode == Keys.Return)
			{
				this.ScmdSingle_Click(sender, new EventArgs());
			}
		}

		private void listView1_SelectedIndexChanged(object sender, EventArgs e)
		{

		}

		private void rdEditSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The preferences dialog is bound to the current database id and type and shown
			// modally. LoadDefault runs only after it closes, so edited settings are reloaded.
			frm_z3950_preferences frm_Z39SetToolFrringPreferencesVar = new frm_z3950_preferences() {
				_id = _DB.id
			};
            frm_Z39SetToolFrringPreferencesVar.LoadRecord(_DB.id, _DB.Type);
            frm_Z39SetToolFrringPreferencesVar.ShowDialog();
            LoadDefault();
        }

		private void lnkDownload_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Passing true makes GetSelectedItems take every result row, whether selected or not.
			GetSelectedItems(true);
		}

		private void txtKeyword_KeyPress(object sender, KeyPressEventArgs e)
		{

		}

		private void txtKeyword_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.ScmdSingle_Click(sender, new EventArgs());
			}
		}

		private void ckUnicode_CheckedChanged(object sender, EventArgs e)
		{
			// The encoding button and its label are shown only while the Unicode box is checked.
			if (ckUnicode.Checked)
			{
				cmd_encoding.Visible = true;
				lb_encoding_single.Visible = true;
			}
			else
			{
				cmd_encoding.Visible = false;
				lb_encoding_single.Visible = false;
			}
		}

		private void lnkGetNext_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The flag is set before DoQuery is called with the stored _jumpto position, so that
			// query runs with it already set.
			this.bUpdateJump = true;
			this.DoQuery(this._jumpto);
		}

		private void ck_batch_CheckedChanged(object sender, EventArgs e)
		{
			// Batch mode hides the second keyword row and the conditional combo.
			if (ck_batch.Checked)
			{
				txtKeyword2.Visible = false;
				lstAttributes2.Visible = false;
				cmbConditional.Visible = false;
			}
			else
			{
				txtKeyword2.Visible = true;
				lstAttributes2.Visible = true;
				cmbConditional.Visible = true;
			}

			if (ck_batch.Checked)
			{
				// The custom field and its label appear only for Z39.50 sources. Unchecking batch
				// mode hides them and clears txtCustom so no stale value remains.
				if (_DB.Type.ToLower() == "z39.50" )
				{
					txtCustom.Visible = true;
                    label6.Visible = true;
                }

                cmd_open.Visible = true;
			}
			else
			{
				txtCustom.Visible = false;
				txtCustom.Text = "";
				label6.Visible = false;
				cmd_open.Visible = false;
			}
		}

		private void cmd_open_Click(object sender, EventArgs e)
		{
			string strProfile = "";
			string strPath = "";
			// The starting folder comes from the "open" setting, defaulting to the user data path.
			cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref strPath);
			strProfile = cglobal.mglobal.OpenFile(strPath, "Text File (*.txt)|*.txt|All Files (*.*)|*.*", "txt", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"), false, true);

			// A cancelled dialog returns a blank path, which leaves txtKeyword unchanged.
			if (strProfile.Trim().Length > 0)
			{
				txtKeyword.Text = strProfile;
			}
		}

		private void downloadSelectedItemsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			GetSelectedItems(false);
		}

		/// <summary>
		/// Collects records into one buffer and sends them either to objEdit or, when no editor is
		/// attached, to a save file. With v true every row is taken; with false only the selected
		/// rows. The save file, append mode and overwrite state are resolved first, partly from
		/// batch settings and partly from dialogs, and stored in fields for the next call.
		/// </summary>
		private void GetSelectedItems(bool v)
		{
            bool append = false;
			int _status = 0;
			string saveFileName = "";


            // With v true, the method runs even when nothing is selected.
            if (this.SlstResults.SelectedIndices.Count > 0 || v)
			{
				mengine60.mengine60 g_MarcEngine;
				StringBuilder bldr;

				if (this.objEdit != null)
				{
					// Editor target: the same one-time append or replace prompt as the
					// double-click handler, stored in p_overwrite.
					if (this.objEdit.rtxt_Edit.TextLength > 0 && this.p_overwrite == null)
					{
						if (MessageBox.Show("Append to existing data in the MarcEditor?", "MarcEdit", MessageBoxButtons.YesNo) == DialogResult.No)
						{
							this.objEdit.rtxt_Edit.ResetText();
							this.p_overwrite = "0";
						}
						else
						{
							this.p_overwrite = "1";
						}
					}

					if (this.p_overwrite == "0")
					{
						this.objEdit.rtxt_Edit.ResetText();
					}
				}
				else
				{
					string sessionSave = "";
					// File target: the configured session save path is used unless
					// b_session_save_file already names an existing file.
					cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "save", "", ref sessionSave);
					saveFileName = sessionSave;
					if (this.b_session_save_file != "" && File.Exists(this.b_session_save_file))
					{

						saveFileName = this.b_session_save_file;
					}
					else if (!(string.IsNullOrEmpty(saveFileName)))
					{
						this.b_session_save_file = saveFileName;
					}

					// With no usable file name, the user is asked for one. Picking an existing
					// file sets p_overwrite to "-1", which is cleared again after the write.
					if (string.IsNullOrEmpty(this.b_session_save_file) || string.IsNullOrEmpty(saveFileName))
					{
						SaveFileDialog dlg = new SaveFileDialog() { OverwritePrompt = false };

						dlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
						dlg.SupportMultiDottedExtensions = true;
						dlg.DefaultExt = ".mrc";
						dlg.Filter = "MARC File (*.mrc)|*.mrc|Mnemonic File (*.mrk)|*.mrk|All Files (*.*)|*.*";
						dlg.FilterIndex = 0;

						dlg.ShowDialog();

						saveFileName = dlg.FileName;
						this.b_session_save_file = saveFileName;

						if (File.Exists(saveFileName))
						{
							append = false;
							p_overwrite = "-1";
						}
					}
					else
					{
						if (!(string.IsNullOrEmpty(saveFileName)))
						{
							this.b_session_save_file = saveFileName;
						}
					}

					// A cancelled save dialog leaves the name blank and ends the download before
					// any records are processed.
					if (this.b_session_save_file.Trim().Length == 0)
					{
						return;
					}

					if (this.b_append2file == "1")
					{
						append = true;
					}
					else
					{
						append = false;
					}


					// Further prompts come only when the file exists and no append choice is
					// stored yet. The save_behavior setting picks the flow, defaulting to "0" when
					// blank.
					if ((File.Exists(this.b_session_save_file)) && string.IsNullOrEmpty(this.b_append2file))
					{
						cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "save_behavior", "0", ref sessionSave);

						if (string.IsNullOrEmpty(sessionSave))
							sessionSave = "0";

						if (sessionSave == "1" && string.IsNullOrEmpty(b_append2file))
						{
							// frmOverwrite result mapping here: Yes means append ("1"), OK means
							// "0", and any other result gives "-1", which is cleared after this
							// call.
							DialogResult res = new frmOverwrite().ShowDialog();

							if (res == DialogResult.Yes)
							{
								b_append2file = "1";
								append = true;
							}
							else if (res == DialogResult.OK)
							{
								b_append2file = "0";
							}
							else if (res == DialogResult.Ignore)
							{
								b_append2file = "-1";
							}
							else
							{
								b_append2file = "-1";
							}
						}
						else if (sessionSave == "0" && string.IsNullOrEmpty(this.p_overwrite))
						{
							// Save behavior "0", prompting only if p_overwrite is unset. OK means
							// overwrite the stored file; Yes means reuse the existing file or pick
							// one; anything else means choose a new file with a one-time "-1"
							// state.
							DialogResult sessionOverwrite = new frmOverwrite().ShowDialog();
							if (sessionOverwrite == DialogResult.OK)
							{
								p_overwrite = "1";
								b_append2file = "1";
								append = false;
							}
							else if (sessionOverwrite == DialogResult.Yes)
							{
								if (File.Exists(this.b_session_save_file))
								{
									saveFileName = this.b_session_save_file;
								}
								else
								{
									SaveFileDialog dlg = new SaveFileDialog() { OverwritePrompt = false };
									dlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
									dlg.SupportMultiDottedExtensions = true;
									dlg.DefaultExt = ".mrc";
									dlg.Filter = "MARC File (*.mrc)|*.mrc|Mnemonic File (*.mrk)|*.mrk|All Files (*.*)|*.*";
									dlg.FilterIndex = 0;
									dlg.ShowDialog();
									saveFileName = dlg.FileName;
									this.b_session_save_file = saveFileName;
								}

								if (string.IsNullOrEmpty(saveFileName))
								{
									return;
								}

								this.b_append2file = "1";
								append = false;
								p_overwrite = "0";
							}
							else
							{


								SaveFileDialog dlg = new SaveFileDialog() { OverwritePrompt = false };

								dlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
								dlg.SupportMultiDottedExtensions = true;
								dlg.DefaultExt = ".mrc";
								dlg.Filter = "MARC File (*.mrc)|*.mrc|Mnemonic File (*.mrk)|*.mrk|All Files (*.*)|*.*";
								dlg.FilterIndex = 0;

								dlg.ShowDialog();

								saveFileName = dlg.FileName;
								this.b_session_save_file = saveFileName;

								if (string.IsNullOrEmpty(saveFileName))
								{
									return;
								}

								b_append2file = "-1";
								append = false;
								p_overwrite = "-1";
							}
						}
					}
				}
			

				g_MarcEngine = cglobal.mglobal.CreateMARCEngine();

				bldr = new StringBuilder();

				for (int i = 0; i < this.SlstResults.Items.Count; i++)
				{
					if (this.SlstResults.Items[i].Selected || v)
					{
						// The file extension drives the record format. Names not ending in "mrc"
						// get mnemonic text, while ".mrc" files get raw records. When objEdit is
						// set, saveFileName stays "", so the editor always receives the text form.
						if (!(saveFileName.ToLower().EndsWith("mrc")))
						{
							if (_DB.Type.ToLower() == "z39.50")
							{
								string _record = "";
								if (cglobal.mglobal.IsMARCString(this._recordlist[i]))
								{
									_record = g_MarcEngine.MarcBreak(this._recordlist[i], 1, ref _status) + Environment.NewLine;
									byte[] bContents = Encoding.GetEncoding(1252).GetBytes(_record);
									bldr.Append(Encoding.UTF8.GetString(bContents));
								}
								else
								{
									byte[] bContents = Encoding.GetEncoding(1252).GetBytes(this._recordlist[i]);
									bldr.Append(Encoding.UTF8.GetString(bContents));
								}
							}
							else
							{
								string tempString = "";

								if (this._recordlist[i].IndexOf("record>") > -1)
								{
									// XML records are converted to mnemonic text here, while
									// non-XML records from these sources are appended unchanged.
									tempString = this.ProcessSRUText(this._recordlist[i]);
									bldr.Append(tempString);
								}
								else
								{
									tempString = this._recordlist[i];
									bldr.Append(tempString);
								}
							}
						}
						else
						{
							if (_DB.Type.ToLower() == "z39.50")
							{
								if (cglobal.mglobal.IsMARCString(this._recordlist[i]))
								{
									// Only the untouched record is appended in the .mrc path, so
									// the binary data written out is exactly what the server
									// returned.
									string tmpString = g_MarcEngine.MarcBreak(this._recordlist[i], 1, ref _status) + Environment.NewLine;
									bldr.Append(this._recordlist[i]);
								}
								else
								{
									bldr.Append(this._recordlist[i]);
								}
							}
							else
							{
								if (this._recordlist[i].IndexOf("record>") > -1)
								{
									// IsMARC true makes ProcessSRUText return raw MARC instead of
									// mnemonic text, to match the .mrc target.
									string tempString = this.ProcessSRUText(this._recordlist[i], true);
									bldr.Append(tempString);
								}
								else
								{
									bldr.Append(this._recordlist[i]);
								}
							}
						}
					}
				}

				if (this.objEdit != null)
				{
					if (this.p_overwrite == "1")
					{

						// Before appending, a newline is added if the editor's last line holds
						// text, so the new records start on their own line.
						if (this.objEdit.rtxt_Edit.Lines.Length > 0 && this.objEdit.rtxt_Edit.Lines[this.objEdit.rtxt_Edit.Lines.Length - 1].Trim().Length != 0)
						{
							this.objEdit.rtxt_Edit.AppendText(Environment.NewLine);
						}

						this.objEdit.rtxt_Edit.AppendText(bldr.ToString());
					}
					else
					{
						if (this.p_overwrite == "-1")
						{
							meEditor tempEditor = new meEditor(null);
							tempEditor.rtxt_Edit.AppendText(bldr.ToString());
						}
						else
						{
							this.objEdit.rtxt_Edit.ResetText();
							this.objEdit.rtxt_Edit.Text = bldr.ToString();
						}
					}
				}
				else
				{
					if (saveFileName.ToLower().EndsWith("mrc") == false)
					{
						// Text files are written as UTF-8 without a byte order mark, while .mrc
						// files use Windows-1252. The append flag picks between extending and
						// replacing the file.
						using (StreamWriter sw = new StreamWriter(saveFileName, append, new UTF8Encoding(false)))
						{
							sw.Write(bldr.ToString());
						}
					}
					else
					{
						using (StreamWriter sw = new StreamWriter(saveFileName, append, Encoding.GetEncoding(1252)))
						{
							sw.Write(bldr.ToString());
						}
					}
				}

				// The one-shot "-1" states are reset to "" so the next download prompts again.
				if (p_overwrite == "-1" || b_append2file == "-1")
				{
					p_overwrite = "";
					b_append2file = "";
				}

				cglobal.mglobal.RaiseMessage("Records have been downloaded");
			}
		}


		private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
		{

		}

		/// <summary>
		/// For each selected row, the record is turned into mnemonic text, and when isAlma is set,
		/// holdings for that record are fetched and appended to objEdit. The create-new-holdings
		/// question is asked once per click: res leaves None after the first answer.
		/// </summary>
		private void downloadSelectedHoldingsRecordsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			int status = 0;
			bool create_new_holdings = false;
			string origLabel = "";

			mengine60.mengine60 m = cglobal.mglobal.CreateMARCEngine();

			DialogResult res = DialogResult.None;

			string thisMARCData = "";
			for (int i = 0; i < this.SlstResults.Items.Count; i++)
			{
				if (this.SlstResults.Items[i].Selected)
				{
					if (_DB.Type.ToLower() == "z39.50")
					{
						string tmpString = m.MarcBreak(this._recordlist[i], 1, ref status) + Environment.NewLine;
						byte[] bContents = Encoding.GetEncoding(1252).GetBytes(tmpString);
						thisMARCData = Encoding.UTF8.GetString(bContents);
					}
					else
					{
						// Non-Z39.50 records all go through ProcessSRUText, without the "record>"
						// check the other handlers use.
						thisMARCData = ProcessSRUText(this._recordlist[i]);
					}

					if (this.isAlma)
					{
						if (res == DialogResult.None)
                        {
                            res = MessageBox.Show("Do you want to create a new holdings record if one isn't present?", "Downloading Holdings", MessageBoxButtons.YesNo);
						    if (res == DialogResult.Yes) create_new_holdings = true;
                        }

						// A new authorized API object is configured for each selected record. If
						// authorization fails, the whole loop stops and the remaining records are
						// skipped.
						alma_api.Bib_Actions objAss = ConfigureAlmaObject(this.ils_profile);
						if (objAss == null)
						{
							return;
						}

						// The record's 001 label is the key used to look up the holdings ID list.
						origLabel = objAss.Extract001Mnemonic(thisMARCData);

						string HoldingsIDList = objAss.GetHoldingsListFromBib(origLabel);

						if (HoldingsIDList.Trim().Length > 0)
						{
							string strHoldings = objAss.GetHoldingsRecords(HoldingsIDList, origLabel);
							if (strHoldings.Trim().Length > 0)
							{   
                                string xsltPath = "";
                                // The MARCXML stylesheet setting defaults to
                                // MARC21slim2Mnemonic.xsl in the XSLT folder when unset.
                                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", cglobal.mglobal.XSLTPath() + "MARC21slim2Mnemonic.xsl", ref xsltPath);
                                string tmpString = m.ReadMARCXMLStreamtoMnemonic(strHoldings, xsltPath, false, ref status, 4);
								
                                this.objEdit.rtxt_Edit.AppendText(tmpString + Environment.NewLine);
							}
							else if (create_new_holdings)
							{
								// If the lookup finds no holdings and the user answered Yes, a new
								// holdings template keyed on the 001 label is appended.
								this.objEdit.rtxt_Edit.AppendText(objAss.CreateNewHoldingsRecordTemplate(origLabel) + Environment.NewLine);
							}
						}
						else if (create_new_holdings)
						{

							this.objEdit.rtxt_Edit.AppendText(objAss.CreateNewHoldingsRecordTemplate(origLabel) + Environment.NewLine);
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds and authorizes an API client from the integration settings stored under keys that
		/// begin with ils_prefix. For example, the prefix "p_" reads "p_hostname" and "p_password".
		/// Returns null after raising an error when Authorize fails.
		/// </summary>
		private alma_api.Bib_Actions ConfigureAlmaObject(string ils_prefix)
		{
			alma_api.Bib_Actions objAss = new alma_api.Bib_Actions();
			string username = "";
			string password = "";
			string host = "";
			string ignore_ssl = "-1";
			string use_proxy = "-1";

			cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ils_prefix + "hostname", "", ref host);
			cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ils_prefix + "username", "", ref username);
			cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ils_prefix + "password", "", ref password);
			cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ils_prefix + "ignore_ssl", "-1", ref ignore_ssl);
			cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", ils_prefix + "use_proxy", "-1", ref use_proxy);

			// The stored password is decrypted before it is passed to Authorize.
			password = cglobal.mglobal.Decrypt(password, "ENCRYPTION_KEY_PLACEHOLDER");

			//Spin the Alma database API
			objAss.Host = host;
			// Only the exact value "1" turns on ignoring SSL errors; the default "-1" and any
			// other value leave it off.
			if (ignore_ssl == "1")
			{
				objAss.Ignore_SSL_Errors = true;
			}
			else
			{
				objAss.Ignore_SSL_Errors = false;
			}

			// The system proxy is switched on only for "1"; otherwise the property keeps whatever
			// the new object started with.
			if (use_proxy == "1")
			{
				objAss.UseSystemProxy = true;
			}

			if (!objAss.Authorize(objAss.Host, password))
			{
				cglobal.mglobal.RaiseError("Unable to authorize via provided username/password info.\nError Message: " + objAss.Error_Message);
				return null;
			}

			return objAss;
		}

		/// <summary>
		/// Same holdings flow as the selected-rows handler, but it walks every row in SlstResults
		/// regardless of selection.
		/// </summary>
		private void lnkDownloadAllHoldings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			int status = 0;
			mengine60.mengine60 m = cglobal.mglobal.CreateMARCEngine();
			string origLabel = "";
			string thisMARCData = "";
            bool create_new_holdings = false;
            DialogResult res = DialogResult.None;

            for (int i = 0; i < this.SlstResults.Items.Count; i++)
			{
				if (_DB.Type.ToLower() == "z39.50")
				{
					string tmpString = m.MarcBreak(this._recordlist[i], 1, ref status) + Environment.NewLine;
					byte[] bContents = Encoding.GetEncoding(1252).GetBytes(tmpString);
					thisMARCData = Encoding.UTF8.GetString(bContents);
				}
				else
				{
					thisMARCData = ProcessSRUText(this._recordlist[i]);
				}

				if (this.isAlma)
				{
					if (res == DialogResult.None)
					{
						res = MessageBox.Show("Do you want to create a new holdings record if one isn't present?", "Downloading Holdings", MessageBoxButtons.YesNo);
						if (res == DialogResult.Yes) create_new_holdings = true;
					}

					alma_api.Bib_Actions objAss = ConfigureAlmaObject(this.ils_profile);
					if (objAss == null)
					{
						return;
					}

					origLabel = objAss.Extract001Mnemonic(thisMARCData);

					string HoldingsIDList = objAss.GetHoldingsListFromBib(origLabel);
					if (!string.IsNullOrEmpty(HoldingsIDList))
					{
						// Each record's holdings ID list is put on the clipboard in turn, so after
						// the loop the clipboard holds the list from the last record that had one.
						Clipboard.SetText(HoldingsIDList);
					}
					if (HoldingsIDList.Trim().Length > 0)
					{
						string strHoldings = objAss.GetHoldingsRecords(HoldingsIDList, origLabel);
						if (strHoldings.Trim().Length > 0)
						{
							string xsltPath = "";
							cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "xslt", "marcxml", cglobal.mglobal.XSLTPath() + "MARC21slim2Mnemonic.xsl", ref xsltPath);
							string tmpString = m.ReadMARCXMLStreamtoMnemonic(strHoldings, xsltPath, false, ref status, 4);
							this.objEdit.rtxt_Edit.AppendText(tmpString + Environment.NewLine);
						}
						else if (create_new_holdings)
						{
							this.objEdit.rtxt_Edit.AppendText(objAss.CreateNewHoldingsRecordTemplate(origLabel) + Environment.NewLine);
						}
					}
					else if (create_new_holdings)
					{
						this.objEdit.rtxt_Edit.AppendText(objAss.CreateNewHoldingsRecordTemplate(origLabel) + Environment.NewLine);
					}
				}
			}
		}

		private void cmd_Debug_Search_Click(object sender, EventArgs e)
		{
			// Only SRU sources with an objSRU instance open the last query URL; other source types
			// do nothing.
			if (_DB.Type.ToLower() == "sru")
			{
				if (objSRU != null)
				{
					mglobal.OpenURL(objSRU.LastQuery);
				}
			}
		}

		/// <summary>
		/// Builds the same text the double-click handler puts in the editor, but into a new
		/// frmResults window. It is shown without blocking, so several views can be open at once.
		/// </summary>
		private void viewSelectedRecordToolStripMenuItem_Click(object sender, EventArgs e)
		{
			int _status = 0;

			if (this.SlstResults.SelectedIndices.Count > 0)
			{
				frmResults objResults = new frmResults();

				mengine60.mengine60 g_MarcEngine = cglobal.mglobal.CreateMARCEngine();

				for (int i = 0; i < this.SlstResults.Items.Count; i++)
				{
					if (this.SlstResults.Items[i].Selected)
					{
						if (this._DB.Type.ToLower() == "z39.50")
						{
							if (cglobal.mglobal.IsMARCString(this._recordlist[i]))
							{
								string tmpString = g_MarcEngine.MarcBreak(this._recordlist[i], 1, ref _status) + Environment.NewLine;
								byte[] bContents = Encoding.GetEncoding(1252).GetBytes(tmpString);
								objResults.rEdit.Text = objResults.rEdit.Text + Encoding.UTF8.GetString(bContents);
							}
							else
							{
								byte[] bContents = Encoding.GetEncoding(1252).GetBytes(this._recordlist[i]);
								objResults.rEdit.Text = objResults.rEdit.Text + Encoding.UTF8.GetString(bContents);
							}
						}
						else
						{
							string tempString = "";

							if (this._recordlist[i].IndexOf("record>") > -1)
							{
								tempString = this.ProcessSRUText(this._recordlist[i]);
							}
							else
							{
								if (cglobal.mglobal.IsMARCString(this._recordlist[i]))
								{
									tempString = g_MarcEngine.MarcBreak(this._recordlist[i], 1, ref _status) + Environment.NewLine;
									byte[] bContents = Encoding.GetEncoding(1252).GetBytes(tempString);
									tempString = Encoding.UTF8.GetString(bContents);
								}
								else
								{
									byte[] bContents = Encoding.GetEncoding(1252).GetBytes(this._recordlist[i]);
									tempString = Encoding.UTF8.GetString(bContents);
								}
							}
							// Each record's text is appended in row order, with MarcBreak output
							// ending in a newline so records stay on separate lines.
							objResults.rEdit.Text = objResults.rEdit.Text + tempString;

						}
					}
				}

				objResults.Show();
			}

		}
	}
}
