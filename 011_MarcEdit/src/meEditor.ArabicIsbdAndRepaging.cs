/*
 * Part of the meEditor form that handles editor events, menu commands and paging. Most editing
 * commands follow one pattern. They save the editor text to a temp file with SaveFile and pass
 * that file to a meedit60 object. If it reports a change with an output path, both files go to
 * cglobal.mglobal.UpdateEditor; otherwise the temp files are deleted and a message is raised.
 * Arabic/Latin transliteration either copies the result to the clipboard or opens
 * frmTransliterate. Atom publishing converts and uploads records one at a time. Repaging resets
 * the paging state and reloads the file, and RecordCount_Legacy scans a mnemonic file into
 * File_Positions byte ranges of lpages records each.
 */
using MarcEdit;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using System.Text.RegularExpressions;
using System.Timers;
using System.Windows.Forms;
namespace MarcEdit
{
    public partial class meEditor : System.Windows.Forms.Form, Interfaces.IHost
    {
        #region RichTextBox and Data Members

        #region RichTextEditorMethods

        /// <summary>
        /// Empty body, so a resize of the text box does no work here; layout during a drag is held
        /// back by OnResizeBegin and OnResizeEnd instead.
        /// </summary>
        void rtxt_Edit_Resize(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Before I was using the WM_SETREDRAW which was locking the form, this 
        /// apparently wasn't working the way that I expected, but what does seem to 
        /// be work is a Form.SuspendLayout()/ResumeLayout.  To ensure that these are 
        /// coordinated, we are going to have to do something tricky like overriding the 
        /// OnResizeBegin and End.  These events will be used to create simple locks across the
        /// form.  This is not perfect, but it appears moving the riched resize event above 
        /// seems to function without much of a hitch.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResizeBegin(System.EventArgs e)
        {
            // Layout is suspended before the base call, so layout work raised while the border is
            // dragged is deferred until OnResizeEnd resumes it; the two overrides must stay paired
            // or layout stays suspended.
            this.SuspendLayout();
            base.OnResizeBegin(e);
        }

        protected override void OnResizeEnd(System.EventArgs e)
        {
            // Resumes the layout suspended in OnResizeBegin, so pending layout is applied once
            // when the drag ends rather than on every intermediate size.
            this.ResumeLayout();
            base.OnResizeEnd(e);
        }

        /// <summary>
        /// Adjusts a double-click selection whose preceding character is "$", the mnemonic subfield
        /// delimiter, by dropping the first selected character. Example: in "$aTitle", a selection
        /// starting at 1 with length 6 becomes start 2, length 5, leaving "Title".
        /// </summary>
        private void rtxt_Edit_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                // SelectionStart > 0 keeps the Substring index from going negative, and
                // SelectionLength > 1 guarantees at least one character is still selected after
                // the length is reduced by one.
                if (rtxt_Edit.SelectionLength > 1 && rtxt_Edit.SelectionStart > 0 && rtxt_Edit.Text.Substring(rtxt_Edit.SelectionStart - 1, 1) == "$")
                {
                    // Setting SelectionStart keeps the current length, so the start and length
                    // must both be adjusted to shrink the selection from the left.
                    rtxt_Edit.SelectionStart += 1;
                    rtxt_Edit.SelectionLength -= 1;
                    Application.DoEvents();
                }
            }
            catch
            {
            }
        }
        #endregion

        #endregion
        #region Event handling Registration
        private void mnuToolsExpressionStore_Click(object sender, System.EventArgs e)
        {
            // Opens the expression store as a modeless window; nothing is passed to it from the
            // editor.
            frmExpressionStore f = new frmExpressionStore();
            f.Show();
        }

        private void toolbar_atompublish_Click(object sender, System.EventArgs e)
        {
            atom_pub ap = new atom_pub();
            string tag = "001";
            string ret = "";

            frmStatus frms = new frmStatus();
            mengine60.mengine60 me;
            int isInvalid = 0;

            string original_file;
            string marcxml_file;

            string temp_file;
            string temp_file2;
            System.IO.Stream st_input;
            System.IO.StreamReader tr_input;

            //Get Fields to generate...
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_controlfield", "001", ref tag);

            // The engine works on files, so the current editor text is first saved to a temp file
            // and a second temp path is reserved for the engine's output.
            original_file = cglobal.mglobal.GenerateTempFile("");
            SaveFile(original_file, false, false);
            marcxml_file = cglobal.mglobal.GenerateTempFile("");

            me = cglobal.mglobal.CreateMARCEngine();
            // Conversion goes on only when ReadMnemonic returns a positive value. If isInvalid
            // comes back nonzero, the user is told and the two temp files are removed.
            if (me.ReadMnemonic(ref original_file, ref marcxml_file, ref isInvalid) > 0)
            {
                if (isInvalid == 0)
                {
                    temp_file = cglobal.mglobal.GenerateTempFile("");
                    temp_file2 = cglobal.mglobal.GenerateTempFile("");

                    // Code page 1252 is single-byte, so the 0x1D record terminator byte decodes to
                    // the single char searched for below.
                    st_input = new FileStream(marcxml_file, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    tr_input = new StreamReader(st_input, Encoding.GetEncoding(1252));
                    StringBuilder data_holder = new StringBuilder(3500);

                    char[] chunk = new char[CHUNK_SIZE];
                    string rec;
                    int rec_count = 1;

                    int count = 0;
                    int rec_end = 0;

                    frms.lbCaption.Text = "Starting data processing";
                    frms.Show();
                    Application.DoEvents();

                    // Reads fixed-size chunks into data_holder, and the inner loop cuts off every
                    // complete record up to and including its 0x1D terminator. A partial record
                    // stays buffered until the next chunk completes it. Example: a buffer
                    // "AAA\x1DBB" yields record "AAA\x1D" (rec_end 3, length 4) and leaves "BB".
                    while (tr_input.Peek() > -1)
                    {
                        count = tr_input.Read(chunk, 0, CHUNK_SIZE);
                        data_holder.Append(chunk, 0, count);

                        rec_end = data_holder.ToString().IndexOf((char)0x1D);
                        while (rec_end > -1)
                        {
                            rec = data_holder.ToString().Substring(0, rec_end + 1);
                            // Replacing the two-char CRLF with two spaces keeps the length
                            // unchanged. Because rec ends in 0x1D, which is not in the TrimEnd
                            // set, rec.Length stays rec_end + 1, so the Remove below drops exactly
                            // this record from the buffer.
                            rec = rec.Replace("\r\n", "  ");
                            rec = rec.TrimEnd(new char[] { (char)0x00, (char)0x20, (char)0x0D, (char)0x0A });
                            // The temp file is overwritten for each record, so ReadMARCXML sees
                            // one record at a time.
                            StreamWriter ot_writer = new StreamWriter(temp_file, false, Encoding.GetEncoding(1252));
                            ot_writer.Write(rec);
                            ot_writer.Close();
                            frms.lbCaption.Text = "Processing Record #: " + rec_count.ToString();
                            Application.DoEvents();
                            // Each record is converted on its own. The output file is read as
                            // UTF-8 and uploaded only when isInvalid comes back 0.
                            me.ReadMARCXML(ref temp_file, ref temp_file2, true, ref isInvalid);
                            if (isInvalid == 0)
                            {
                                StreamReader tr;
                                tr = new StreamReader(temp_file2, Encoding.UTF8, false);
                                string doc = tr.ReadToEnd();
                                tr.Close();
                                // Each upload's response is appended on its own line, building the
                                // text shown in the results window at the end.
                                ret += ap.Upload(doc) + Environment.NewLine;
                            }

                            data_holder.Remove(0, rec.Length);
                            rec_end = data_holder.ToString().IndexOf((char)0x1D);
                            rec_count++;
                        }
                    }
                    tr_input.Close();
                    st_input.Close();
                    frms.Close();

                    // All four temp files are removed only after the reader is closed, then the
                    // collected server responses are shown.
                    cglobal.mglobal.DeleteFile(marcxml_file);
                    cglobal.mglobal.DeleteFile(temp_file2);
                    cglobal.mglobal.DeleteFile(original_file);
                    cglobal.mglobal.DeleteFile(temp_file);
                    frmResults fr = new frmResults();
                    fr.LoadString("Data has been processed." + "\n" + "Server Response: " + "\n" + ret);
                    fr.Show();
                }
                else
                {
                    // In this branch only the saved source and the conversion output exist; delete
                    // failures are ignored so the warning is the only thing shown.
                    System.Windows.Forms.MessageBox.Show("While processing this data to MARCXML, some of the data reported as invalid.  Validate these records and try again.");
                    try
                    {
                        if (System.IO.File.Exists(original_file))
                        {
                            System.IO.File.Delete(original_file);
                        }

                        if (System.IO.File.Exists(marcxml_file))
                        {
                            System.IO.File.Delete(marcxml_file);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Runs FixLeftRightParen over a saved copy of the editor text. ret is the output file
        /// path. A change with a non-empty path reloads the editor from it. A non-empty path
        /// without a change deletes both files, and an empty path deletes only the source. The
        /// message depends only on Changed.
        /// </summary>
        private void correctlcubrcubMnemonicErrorsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string sfilename = "";
            sfilename = cglobal.mglobal.GenerateTempFile("");
            this.SaveFile(sfilename, false, false);
            meedit60.meedit60 meedit = cglobal.mglobal.CreateMEditObject(null);
            meedit.FileEncoding = this.pEncoding;
            string ret = "";
            bool Changed = false;
            ret = meedit.FixLeftRightParen(sfilename, ref Changed, true);
            if (Changed & ret.Length > 0)
            {
                cglobal.mglobal.UpdateEditor(this, sfilename, ret);
            }
            else if (ret.Length > 0)
            {
                File.Delete(ret);
                File.Delete(sfilename);
            }
            else
            {
                File.Delete(sfilename);
            }

            if (Changed)
            {
                cglobal.mglobal.RaiseMessage(cglobal.mglobal.GetGlobalMessage("LRRemoved"));
            }
            else
            {
                cglobal.mglobal.RaiseMessage(cglobal.mglobal.GetGlobalMessage("LRNotRemoved"));
            }
        }

        /// <summary>
        /// Chooses the source text: the selection if there is one, otherwise the whole line under
        /// the recorded right-click point or the caret. An empty editor opens a blank
        /// Arabic-to-Latin window with gIndex -1 and returns. The sender's name decides between the
        /// clipboard path and the interactive window.
        /// </summary>
        void fromArabicToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int ind = -1;
            String line = "";

            if (rtxt_Edit.TextLength > 0)
            {
                if (rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint != null)
                    {
                        ind = rtxt_Edit.GetCharIndexFromPosition((Point)rightclickPoint);
                        ind = rtxt_Edit.Text.Substring(0, ind).Split('\n').Length - 1;
                    }
                    else
                    {
                        //User right-clicked and didn't direct to location
                        ind = rtxt_Edit.Text.Substring(0, rtxt_Edit.SelectionStart).Split('\n').Length - 1;
                    }
                    int i = ind;
                    line = rtxt_Edit.Lines[i];
                }
                else
                {
                    line = rtxt_Edit.SelectedText;
                }
            }
            else
            {
                frmTransliterate f = new frmTransliterate();
                f.gTranType = frmTransliterate.Transliterate_Type.arabic2latin;
                f.gIndex = ind;
                f.gEditor = this;
                f.Show();
                return;
            }

            // Only the menu item named fromArabicToolStripMenuItem1 takes this path; its handler
            // below forwards its own sender so this name check matches.
            if (sender.GetType() == typeof(ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "fromArabicToolStripMenuItem1")
            {
                var xlat = new meTransliterate.clsArabic();
                String text = xlat.Arabic2Transliterated(line);
                // Trailing line breaks are removed so only the transliterated text is copied. An
                // empty result raises a message instead, since Clipboard.SetText rejects an empty
                // string.
                text = text.TrimEnd("\n\r".ToCharArray());
                if (!String.IsNullOrEmpty(text))
                {
                    Clipboard.SetText(text);

                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                }

                return;
            }

            // gIndex is -1 when the text came from a selection and otherwise the zero-based editor
            // line; gLine and the source box both receive the chosen text.
            frmTransliterate form = new frmTransliterate();
            form.gTranType = frmTransliterate.Transliterate_Type.arabic2latin;
            form.gIndex = ind;
            form.gEditor = this;
            form.gLine = line;
            form.txtSource.AppendText(line + Environment.NewLine);

            form.Show();
        }

        /// <summary>
        /// Same selection, line-number and routing rules as fromArabicToolStripMenuItem_Click, but
        /// converts Latin transliteration to Arabic script, and the clipboard path is chosen by the
        /// name toArabicToolStripMenuItem1.
        /// </summary>
        void toArabicToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int ind = -1;
            String line = "";

            if (rtxt_Edit.TextLength > 0)
            {
                if (rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint != null)
                    {
                        ind = rtxt_Edit.GetCharIndexFromPosition((Point)rightclickPoint);
                        ind = rtxt_Edit.Text.Substring(0, ind).Split('\n').Length - 1;
                    }
                    else
                    {
                        //User right-clicked and didn't direct to location
                        ind = rtxt_Edit.Text.Substring(0, rtxt_Edit.SelectionStart).Split('\n').Length - 1;
                    }
                    int i = ind;
                    line = rtxt_Edit.Lines[i];
                }
                else
                {
                    line = rtxt_Edit.SelectedText;
                }
            }
            else
            {
                frmTransliterate f = new frmTransliterate();
                f.gTranType = frmTransliterate.Transliterate_Type.latin2arabic;
                f.gIndex = ind;
                f.gEditor = this;
                f.Show();
                return;
            }

            if (sender.GetType() == typeof(ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "toArabicToolStripMenuItem1")
            {
                var xlat = new meTransliterate.clsArabic();
                String text = xlat.Transliterated2Arabic(line);
                text = text.TrimEnd("\n\r".ToCharArray());
                if (!String.IsNullOrEmpty(text))
                {
                    Clipboard.SetText(text);

                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                }

                return;
            }

            frmTransliterate form = new frmTransliterate();
            form.gTranType = frmTransliterate.Transliterate_Type.latin2arabic;
            form.gIndex = ind;
            form.gEditor = this;
            form.gLine = line;
            form.txtSource.AppendText(line + Environment.NewLine);

            form.Show();
        }

        /// <summary>
        /// Bugfix for Menu entry being hit...as we only navigate to main menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fromArabicToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Passes the original sender through, so the name check in the shared handler sends
            // the result to the clipboard rather than opening the window.
            fromArabicToolStripMenuItem_Click(sender, new EventArgs());
        }

        private void toArabicToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Passes the original sender through so the shared handler takes its clipboard path.
            toArabicToolStripMenuItem_Click(sender, new EventArgs());
        }

        private void toolStripMenuItem51_Click(object sender, EventArgs e)
        {
            // The keyboard window gets this editor as pCaller and is owned by this form through a
            // WindowWrapper around its handle.
            frmVirtualKeyboard f = new frmVirtualKeyboard();
            f.pCaller = this;
            f.Show(new WindowWrapper(this.Handle));
        }

        private void internationalKeyboardKeystrokesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmVirtualKeyboard f = new frmVirtualKeyboard();
            f.pCaller = this;
            // The shortcut page is copied from the shadow config folder only when the config
            // folder lacks it and the shadow copy exists, so an existing file in the config folder
            // is never overwritten.
            if (!File.Exists(cglobal.mglobal.ConfigDataPath() + "int_shortcuts.html") &&
                File.Exists(cglobal.mglobal.ShadowConfigsDataPath() + "int_shortcuts.html"))
            {
                File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "int_shortcuts.html", cglobal.mglobal.ConfigDataPath() + "int_shortcuts.html", true);
            }
            f.pURL = cglobal.mglobal.ConfigDataPath() + "int_shortcuts.html";
            f.pHideButton = true;
            f.Text = "International Keyboard Shortcuts";
            f.Show(new WindowWrapper(this.Handle));
        }

        private void toolStripMenuItem54_Click(object sender, EventArgs e)
        {
            frmVirtualKeyboard f = new frmVirtualKeyboard();
            f.pCaller = this;
            // Same copy rule as the handler above: the shadow copy is used only when the config
            // folder has no int_shortcuts.html.
            if (!File.Exists(cglobal.mglobal.ConfigDataPath() + "int_shortcuts.html") &&
                File.Exists(cglobal.mglobal.ShadowConfigsDataPath() + "int_shortcuts.html"))
            {
                File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "int_shortcuts.html", cglobal.mglobal.ConfigDataPath() + "int_shortcuts.html", true);
            }
            f.pURL = cglobal.mglobal.ConfigDataPath() + "int_shortcuts.html";
            f.pHideButton = true;
            f.Text = "International Keyboard Shortcuts";
            f.Show(new WindowWrapper(this.Handle));
        }



        #endregion

        #region Application Methods
        private void rtxt_Edit_SelectionChanged(object sender, EventArgs e)
        {
        }

        private void mathFunctionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void mnuEditShortCutFieldEditCleanISBDPunct_Click(object sender, EventArgs e)
        {

            // Seeds remove_isbd_punc.txt from the shadow config folder only when it is missing; a
            // failed copy is ignored and caught by the existence check further down.
            if (!File.Exists(cglobal.mglobal.ConfigDataPath() + "remove_isbd_punc.txt") &&
                File.Exists(cglobal.mglobal.ShadowConfigsDataPath() + "remove_isbd_punc.txt"))
            {
                try
                {
                    File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + "remove_isbd_punc.txt", cglobal.mglobal.ConfigDataPath() + "remove_isbd_punc.txt", true);
                }
                catch
                {
                }
            }

            // Cancel stops the command. Yes opens the rules file with its associated program and
            // blocks until that process exits, so saved edits are read afterwards. No goes
            // straight to processing.
            DialogResult res = System.Windows.Forms.MessageBox.Show("Would you like to Update the ISBD List Before Processing?", "ISBD Character Clean-up", MessageBoxButtons.YesNoCancel);
            if (res == DialogResult.Cancel)
            {
                return;
            }
            else if (res == DialogResult.Yes)
            {
                Process ps = new Process();
                ps.StartInfo.FileName = cglobal.mglobal.ConfigDataPath() + "remove_isbd_punc.txt";
                ps.StartInfo.UseShellExecute = true;
                ps.Start();
                ps.WaitForExit();
            }

            // Checked after the optional edit, so a rules file that is still missing stops the
            // command with an error instead of failing in the reader.
            if (!File.Exists(cglobal.mglobal.ConfigDataPath() + "remove_isbd_punc.txt"))
            {
                cglobal.mglobal.RaiseError("Config file: " + cglobal.mglobal.ConfigDataPath() + "remove_isbd_punc.txt" + "\n" + "was not found...stopping");
                return;
            }

            // When the editor is recording a task, the command is stored as a tab-separated string
            // naming the operation and its rules file instead of being run.
            if (!this.bTask)
                ProcessCleanISBDCharacters("remove_isbd_punc.txt");
            else
            {
                string task_str = "CLEANISBDCHARACTERS" + "\t" + "remove_isbd_punc.txt";
                pTEditor.SetTask = task_str;
            }
        }

        /// <summary>
        /// Limits a field through meedit.LimitFields on a saved copy and reloads the editor only
        /// when it reports a change and returns an output path; otherwise the source temp file is
        /// deleted and any delete failure is ignored. cChanges receives the number of changes for
        /// the message.
        /// </summary>
        internal void ProcessLimitFields(string field, int limit, bool IsTask = false, bool bSilent = false)
        {
            //Let's start limiting some fields...
            string sfilename, newfile;
            int cChanges = 0;
            bool Changed = false;
            meedit60.meedit60 meedit;


            sfilename = cglobal.mglobal.GenerateTempFile("");
            this.SaveFile(sfilename);

            meedit = cglobal.mglobal.CreateMEditObject(null);
            meedit.FileEncoding = this.pEncoding;
            newfile = meedit.LimitFields(sfilename, field, limit, ref Changed, ref cChanges, true);
            if (Changed & newfile.Length > 0)
            {
                cglobal.mglobal.UpdateEditor(this, sfilename, newfile);
            }
            else if (newfile.Length > 0)
            {
                try
                {
                    File.Delete(sfilename);
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    File.Delete(sfilename);
                }
                catch
                {
                }
            }



            // The message is skipped only when both bSilent and IsTask are true; for example,
            // bSilent true with IsTask false still shows it.
            if (!bSilent || IsTask == false)
            {
                if (Changed)
                {
                    cglobal.mglobal.RaiseMessage(cglobal.mglobal.GetGlobalMessage("LimitedFields") + cChanges.ToString());
                }
                else
                {
                    cglobal.mglobal.RaiseMessage(cglobal.mglobal.GetGlobalMessage("LimitedFieldsNotChanged"));
                }
            }
        }

        /// <summary>
        /// Builds a Hashtable from the rules file and runs meedit.CleanISBDCharaters on a saved
        /// copy of the editor text. The rules are grouped by their first tab-separated column into
        /// lists of regex options kept in file order. Reload, cleanup and message follow the same
        /// pattern as ProcessLimitFields.
        /// </summary>
        internal bool ProcessCleanISBDCharacters(string sValue, bool IsTask = false, bool bSilent = false)
        {
            Hashtable tbl = new Hashtable();
            StreamReader tr = new StreamReader(cglobal.mglobal.ConfigDataPath() + sValue, System.Text.Encoding.UTF8, false);
            string ln = "";
            while (tr.Peek() > -1)
            {
                ln = tr.ReadLine();
                // Blank lines, lines starting with "#" and lines without a tab are skipped. An
                // accepted line needs at least three tab-separated columns (key, pattern,
                // replacement), and any columns past the third are ignored.
                if (ln.Trim().Length > 0 && !ln.StartsWith("#") && ln.IndexOf("\t") > -1)
                {
                    string[] chk = ln.Split("\t".ToCharArray());
                    meedit60.meedit60.ISBD_Options opt = new meedit60.meedit60.ISBD_Options();
                    opt.IsRegEx = true;
                    // Every rule is marked as a regular expression. Example: the line "k\ta+\tb"
                    // adds pattern "a+" with replacement "b" to the list stored under key "k".
                    opt.spattern = chk[1];
                    opt.sreplacement = chk[2];
                    // The first rule for a key creates its list, and later rules with the same key
                    // are appended in the order they appear in the file.
                    if (!tbl.ContainsKey(chk[0]))
                    {
                        List<meedit60.meedit60.ISBD_Options> o = new List<meedit60.meedit60.ISBD_Options>();
                        o.Add(opt);
                        tbl.Add(chk[0], o);
                    }
                    else
                    {
                        var o = (List<meedit60.meedit60.ISBD_Options>)tbl[chk[0]];
                        o.Add(opt);
                        tbl[chk[0]] = o;
                    }

                }
            }
            tr.Close();

            string source = "";

            source = cglobal.mglobal.GenerateTempFile("");
            this.SaveFile(source, false, false);
            meedit60.meedit60 meedit = cglobal.mglobal.CreateMEditObject(null);
            meedit.FileEncoding = this.pEncoding;

            string sfile = "";
            int cchanges = 0;
            bool Changed = false;

            // The returned value is the path of the cleaned file; Changed and cchanges report
            // whether anything changed and how many changes were made.
            sfile = meedit.CleanISBDCharaters(source, tbl, ref Changed, ref cchanges, true);

            if (Changed & sfile.Length > 0)
            {
                cglobal.mglobal.UpdateEditor(this, source, sfile, 1, true, false);
            }
            else if (sfile.Length > 0)
            {
                File.Delete(sfile);
                File.Delete(source);
            }
            else
            {
                File.Delete(source);
            }

            // As in ProcessLimitFields, the message is suppressed only when bSilent and IsTask are
            // both true.
            if (!bSilent || IsTask == false)
            {
                if (Changed)
                {
                    cglobal.mglobal.RaiseMessage(cglobal.mglobal.GetGlobalMessage("ISBDCleanComplete") + cchanges.ToString());
                }
                else
                {
                    cglobal.mglobal.RaiseMessage(cglobal.mglobal.GetGlobalMessage("ISBDCleanNotComplete"));
                }
            }

            // Every path that completes returns true; errors from reading the rules file or
            // deleting files propagate to the caller.
            return true;
        }
        #endregion

        #region RichTextBox Methods

        #region RichTextBox Events

        private void rtxt_Edit_Validated(object sender, EventArgs e)
        {
        }

        private void rtxt_Edit_ImeModeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Works only while GetInputKeyboard() reports "en". While text is selected, every key
        /// release refreshes the menus. When the selection clears, IsSelected makes the refresh
        /// happen once instead of on every key.
        /// </summary>
        private void rtxt_Edit_KeyUp(object sender, KeyEventArgs e)
        {
            if (GetInputKeyboard() != "en")
            {
                return;
            }

            if (rtxt_Edit.SelectionLength > 0)
            {
                this.SetMenus();
                this.IsSelected = true;
            }
            else
            {
                if (this.IsSelected == true)
                {
                    this.IsSelected = false;
                    this.SetMenus();
                }
            }
        }
        private void validateRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The records box shows "[MarcEditor]" and is disabled, and frmG gives the validation
            // form this editor as its source of records.
            frmOCLCValidate oclc_form = new frmOCLCValidate();
            frmStatus frms = new frmStatus();
            oclc_form.frmG = this;
            oclc_form.txt_Records.Text = "[MarcEditor]";
            oclc_form.txt_Records.Enabled = false;
            oclc_form.Show();
        }

        void strikeThroughToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (rtxt_Edit.SelectedText.Length > 0)
            {
                string newstr = rtxt_Edit.SelectedText;
                string finalstr = "";
                foreach (char c in newstr)
                {
                    finalstr = finalstr + c + '\u0336';
                }
                rtxt_Edit.SelectedText = finalstr;
            }
        }

        void underlineToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (rtxt_Edit.SelectedText.Length > 0)
            {
                string newstr = rtxt_Edit.SelectedText;
                string finalstr = "";
                foreach (char c in newstr)
                {
                    finalstr = finalstr + c + '\u0332';
                }
                rtxt_Edit.SelectedText = finalstr;
            }
        }

        #endregion

        #region RichTextBox Methods

        /// <summary>
        /// Reloads sfilename with fresh paging. A pending manual edit is first turned into
        /// txt_change = true, and the flag is saved. All page counters and their pback_ copies are
        /// reset, and txt_change is cleared while LoadFile runs, then restored. The result is that
        /// the change flag after repaging matches the state before it. loadSilent is set for the
        /// duration of the load.
        /// </summary>
        internal void RePageDocument(string sfilename)
        {
            cglobal.mglobal.LogString(logfilehandle, "-99", "", "", "Repage the Document");

            if (this.bool_manual_edit)
            {
                this.txt_change = true;
            }

            bool txt_state = this.txt_change;

            this.loadSilent = true;
            this.Page_Table.Clear();
            this.MaxPage = 0;
            this.TotalRecords = 0;
            this.CurrentPage = 0;

            this.pback_totalrecords = 0;
            this.pback_maxpage = 0;
            this.pback_currentpage = 0;
            this.txt_change = false;

            this.LoadFile(sfilename, false, false, false);
            this.txt_change = txt_state;
            this.bool_manual_edit = false;
            this.loadSilent = false;
        }

        /// <summary>
        /// Counts records and fills File_Positions with byte ranges that each span lpages records.
        /// A file source is scanned line by line. A non-file source returns its newline count plus
        /// one, and null returns 0. lpages must be nonzero because it is used as a modulus.
        /// </summary>
        internal long RecordCount_Legacy(string source, bool isFileName, long lpages, System.Text.Encoding read_encoding)
        {
            if (source != null)
            {
                string last_line = "", current_line = "", new_line = "";
                byte[] buffer = new byte[2];
                string prev_line = "";
                long start_position;
                long char_loc = 0, char_pos = 0;

                File_Positions.Clear();
                Page_Table.Clear();

                long actualPages = 0;

                if (isFileName) //This is the one I should really be paying attention to...
                {
                    string tst_val = "";
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditor_enhanced_loading", "1", ref tst_val);
                    // x1 is used below as the byte width of a line break, and last_line as the
                    // break sequence compared with the bytes found after each line.
                    int x1 = DetermineNewLine(source, out last_line);
                    int rCount = 0;
                    System.IO.FileStream fs = new System.IO.FileStream(source, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                    System.IO.StreamReader sr_read = new StreamReader(fs, Encoding.GetEncoding(1252));
                    Page_Positions HashPos = new Page_Positions(-1, -1);


                    // The in-memory path is used only for files of at most 19660800 bytes (18.75
                    // MiB) when the enhanced-loading setting is "1"; other files go through the
                    // streaming reader.
                    if (new System.IO.FileInfo(source).Length <= 19660800 && tst_val == "1")
                    {
                        string[] lncnt = System.IO.File.ReadAllLines(source, System.Text.Encoding.GetEncoding(1252));
                        // A BinaryReader over the same stream lets the loop seek to each computed
                        // offset and peek at the two bytes that follow a line.
                        BinaryReader binReader = new BinaryReader(fs);
                        int ln_cnt = 0;

                        for (int i = 0; i < lncnt.Length; i++)
                        {
                            ln_cnt++;
                            current_line = lncnt[i];
                            char_pos = char_loc;
                            // char_loc moves past the line's bytes in code page 1252, one byte per
                            // char. The two following bytes show which break ends the line. With
                            // x1 == 2, a break different from last_line counts as one byte.
                            // Otherwise an actual "\r\n" adds x1 + 1. Example: x1 = 2 and "=001 x"
                            // followed by CRLF advances 6 + 2 = 8.
                            char_loc = char_loc + System.Text.Encoding.GetEncoding(1252).GetByteCount(current_line);
                            binReader.BaseStream.Seek(char_loc, SeekOrigin.Begin);
                            buffer = binReader.ReadBytes(2);
                            new_line = System.Text.Encoding.GetEncoding(1252).GetString(buffer);
                            if (x1 == 2)
                            {
                                if (new_line != last_line && last_line.Length == 2)
                                {
                                    char_loc = char_loc + x1 - 1;
                                }
                                else
                                {
                                    char_loc = char_loc + x1;
                                }
                            }
                            else
                            {
                                if (new_line == "\r\n")
                                {
                                    char_loc = char_loc + x1 + 1;
                                }
                                else
                                {
                                    char_loc = char_loc + x1;
                                }
                            }

                            // A blank line after an open range closes it only when actualPages is
                            // a multiple of lpages. Example with lpages 2: after record 1, 1 % 2
                            // leaves it open; after record 2, 2 % 2 closes a range holding both.
                            if (current_line.Trim().Length == 0 && HashPos.start_position > -1)
                            {
                                if (actualPages % lpages == 0)
                                {
                                    HashPos.end_position = char_loc;
                                    File_Positions.Add(HashPos);
                                    HashPos = new Page_Positions(-1, -1);
                                }
                                else
                                {
                                    //else if the last line has a start position and we haven't hit our record count, we need to set up the array..
                                    //Sometimes there is case where the files with received don't have ending record caps...so we are doing that automatically...
                                    if (ln_cnt == lncnt.Length && HashPos.start_position > -1)
                                    {
                                        HashPos.end_position = char_loc;
                                        File_Positions.Add(HashPos);
                                        HashPos = new Page_Positions(-1, -1);
                                    }
                                }
                            }
                            else if (current_line.Trim().Length > 0 && ln_cnt == lncnt.Length && HashPos.start_position > -1)
                            {
                                //if we hit the end of file, but and we never hit the record cap, we set up the hash here...
                                HashPos.end_position = char_loc;
                                File_Positions.Add(HashPos);
                                HashPos = new Page_Positions(-1, -1);
                            }
                            else
                            {
                                // Blank lines before any record has started are ignored.
                                if (current_line.Trim().Length == 0 && HashPos.start_position == -1)
                                {
                                }
                                else
                                {
                                    //Naive but still useful test to make sure we don't get caught on a leader string 
                                    if (current_line.Length >= 4 && (current_line.Substring(0, 4) == "=LDR" || current_line.Substring(0, 4) == "=000"))
                                    {
                                        if (prev_line.Trim().Length == 0)
                                        {
                                            rCount = rCount + 1;
                                            // The start offset is set only for the first record of
                                            // a range, so later records in the same page extend
                                            // the range instead of starting new ones.
                                            if (HashPos.start_position == -1) HashPos.start_position = char_pos;
                                            actualPages += 1;
                                        }
                                    }
                                }
                            }


                            prev_line = current_line;
                        }

                        binReader.Close();
                        fs.Close();
                    }
                    else
                    {

                        // The streaming path gets each line's start and end offsets from
                        // GetCharpos called before and after ReadLine, and uses Peek() == -1 to
                        // detect the last line; otherwise it applies the same range rules as the
                        // in-memory path.
                        while (sr_read.Peek() > -1)
                        {
                            start_position = GetCharpos(sr_read);
                            current_line = sr_read.ReadLine();
                            char_pos = char_loc;
                            char_loc = GetCharpos(sr_read);

                            if (current_line.Trim().Length == 0 && HashPos.start_position > -1)
                            {
                                if (actualPages % lpages == 0)
                                {
                                    HashPos.end_position = char_loc;
                                    File_Positions.Add(HashPos);
                                    HashPos = new Page_Positions(-1, -1);
                                }
                                else
                                {
                                    //else if the last line has a start position and we haven't hit our record count, we need to set up the array..
                                    //Sometimes there is case where the files with received don't have ending record caps...so we are doing that automatically...
                                    if (sr_read.Peek() == -1 && HashPos.start_position > -1)
                                    {
                                        HashPos.end_position = char_loc;
                                        File_Positions.Add(HashPos);
                                        HashPos = new Page_Positions(-1, -1);
                                    }
                                }
                            }
                            else if (current_line.Trim().Length > 0 && sr_read.Peek() == -1 && HashPos.start_position > -1)
                            {
                                //if we hit the end of file, but and we never hit the record cap, we set up the hash here...
                                HashPos.end_position = char_loc;
                                File_Positions.Add(HashPos);
                                HashPos = new Page_Positions(-1, -1);
                            }
                            else
                            {
                                if (current_line.Trim().Length == 0 && HashPos.start_position == -1)
                                {
                                }
                                else
                                {
                                    //Naive but still useful test to make sure we don't get caught on a leader string 
                                    if (current_line.Length >= 4)
                                    {
                                        if (current_line.Substring(0, 4) == "=LDR" || current_line.Substring(0, 4) == "=000")
                                        {
                                            if (prev_line.Trim().Length == 0)
                                            {
                                                rCount = rCount + 1;
                                                if (HashPos.start_position == -1)
                                                {
                                                    // Uses the offset taken before ReadLine, so the
                                                    // range begins at the leader line itself.
                                                    HashPos.start_position = start_position;
                                                }
                                                actualPages += 1;
                                            }
                                        }
                                    }
                                }
                            }

                            prev_line = current_line;
                        
                        }
                        sr_read.Close();
                        fs.Close();
                    }


                    // The return value counts records, not pages; the page ranges are left in
                    // File_Positions.
                    return actualPages;
                }
                else
                {
                    // For text passed directly, no positions are recorded; "a\nb" returns 2.
                    System.Text.RegularExpressions.Regex match = new System.Text.RegularExpressions.Regex("\n", RegexOptions.Multiline);
                    return match.Matches(source).Count + 1;
                }
            }
            // A null source returns 0 without clearing File_Positions or Page_Table.
            return 0;
        }
        #endregion
        #endregion
    }
}
