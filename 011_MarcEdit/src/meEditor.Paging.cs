/*
 * Lets the editor page through large MARC mnemonic files, and holds several menu and toolbar
 * handlers. RecordCount scans a file line by line and fills File_Positions with the line ranges of
 * pages of up to lpages records each; SetMaxPage turns a record count into a page count and label
 * text. The first, last, previous, next and jump handlers always call CheckChanges before moving.
 * CheckChanges saves an edited page to a temporary file, recorded in Page_Table under its page
 * number. The handler then loads that saved copy or rereads the page from the working file. The
 * two Z39.50 handlers save the editor text, pass it through the MARC engine's ReadMnemonic and
 * send the output to the configured database.
 */
using System;
using System.CodeDom;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Reflection;
using Zoom.Net;
using Zoom.Net.YazSharp;
using System.Windows.Forms;

namespace MarcEdit
{
    public partial class meEditor : Form, Interfaces.IHost
    {
        /// <summary>
        /// Sends the editor's records to the current database as an update package with the action
        /// specialUpdate. The handler does nothing when no database is named or the editor is
        /// empty. Any exception, including ones from the ZOOM layer, is shown in a message box
        /// instead of being thrown.
        /// </summary>
        private void uploadEditedRecordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (objQ == null)
            {
                // The query form is created on first use and kept in objQ, so later uploads and
                // deletes reuse the same default database settings.
                objQ = new frmQueryLite(false);
                objQ.LoadDefault();
            }

            String data = "";
            frmQueryLite.Current_DB _Db = objQ._DB;
            try
            {
                // If either test fails, the handler ends quietly with no message.
                if (_Db.Name != "" && rtxt_Edit.Text.Length > 0)
                {
                    var objGlobal = cglobal.mglobal.CreateMARCEngine();
                    var MARC21 = cglobal.mglobal.GenerateTempFile("");
                    var Mnemonic = cglobal.mglobal.GenerateTempFile("");
                    int result = 0;
                    // The editor text is written to the first temp file. ReadMnemonic then reads
                    // it and writes its output to the second temp file, whose text is what gets
                    // sent.
                    this.SaveFile(MARC21, false, false);
                    // A result of zero or less skips the network step and shows the "no record"
                    // message instead.
                    if (objGlobal.ReadMnemonic(ref MARC21, ref Mnemonic, ref result) > 0)
                    {
                        // The output is read with code page 1252, the same encoding RecordCount
                        // uses for mnemonic files.
                        StreamReader sr = new StreamReader(Mnemonic, Encoding.GetEncoding(1252));
                        data = sr.ReadToEnd();
                        sr.Close();
                        string host = _Db.Host;
                        // Convert.ToInt32 throws on a non-numeric port setting; the general catch
                        // below reports it.
                        int port = Convert.ToInt32(_Db.Port);

                        ConnectionExtended conn = new ConnectionExtended(host, port)
                        {
                            Username = _Db.Username,
                            Password = _Db.Password,
                            DatabaseName = _Db.Database,
                        };
                        // The record option receives the whole text of the ReadMnemonic output,
                        // however many records it holds.
                        IPackage p = conn.Package("update");
                        p.Options["action"] = "specialUpdate";
                        p.Options["syntax"] = "MARC21";
                        p.Options["record"] = data;
                        // Only the update package is sent here; no commit package follows, unlike
                        // in the delete handler.
                        p.Send();
                        MessageBox.Show("You're Record has been updated.");
                    }
                    else
                    {
                        MessageBox.Show("no record to update.");
                    }
                }
            }
            catch (Zoom.Net.ZoomImplementationException ex)
            {
                MessageBox.Show(ex.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Follows the same steps as the upload handler, but the package action is recordDelete and
        /// a commit package is sent on the same connection afterwards.
        /// </summary>
        private void toolz3950delete_Click(object sender, EventArgs e)
        {
            if (objQ == null)
            {
                objQ = new frmQueryLite(false);
                objQ.LoadDefault();
            }

            String data = "";
            frmQueryLite.Current_DB _Db = objQ._DB;
            try
            {
                if (_Db.Name != "" && rtxt_Edit.Text.Length > 0)
                {
                    var objGlobal = cglobal.mglobal.CreateMARCEngine();
                    var MARC21 = cglobal.mglobal.GenerateTempFile("");
                    var Mnemonic = cglobal.mglobal.GenerateTempFile("");
                    int result = 0;
                    this.SaveFile(MARC21, false, false);
                    if (objGlobal.ReadMnemonic(ref MARC21, ref Mnemonic, ref result) > 0)
                    {
                        StreamReader sr = new StreamReader(Mnemonic, Encoding.GetEncoding(1252));
                        data = sr.ReadToEnd();
                        sr.Close();
                        string host = _Db.Host;
                        int port = Convert.ToInt32(_Db.Port);

                        ConnectionExtended conn = new ConnectionExtended(host, port)
                        {
                            Username = _Db.Username,
                            Password = _Db.Password,
                            DatabaseName = _Db.Database,
                        };
                        IPackage p = conn.Package("update");
                        p.Options["action"] = "recordDelete";
                        p.Options["syntax"] = "MARC21";
                        p.Options["record"] = data;
                        p.Send();
                        // The commit is sent only after the delete package's Send returns. If Send
                        // throws, control goes to the catch blocks and no commit is sent.
                        conn.Package("commit").Send();

                        MessageBox.Show("You're Record has been submitted for deletion.");
                    }
                    else
                    {
                        MessageBox.Show("no record to update.");
                    }
                }
            }
            catch (Zoom.Net.ZoomImplementationException ex)
            {
                MessageBox.Show(ex.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        private void toolStripMenuItem13_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Divides twice by 1024 in float arithmetic and widens the result to double. For example,
        /// 3,145,728 bytes gives 3072 and then 3.0.
        /// </summary>
        private static double ConvertBytesToMegabytes(long b)
        {
            return (b / 1024f) / 1024f;
        }


        /// <summary>
        /// Copies the status text into the progress panel caption and pumps the message queue so
        /// the label repaints during long work. Any exception here is swallowed.
        /// </summary>
        private void meEditor_LoadStatus(object sender, StatusEventArgs e)
        {
            try
            {
                _pStatus.lbCaption.Text = e.StatusText;
                Application.DoEvents();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Suspends layout on the edit box; pair each call with EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            this.rtxt_Edit.SuspendLayout();
        }

        /// <summary>
        /// Resumes the layout suspended by BeginUpdate.
        /// </summary>
        public void EndUpdate()
        {
            this.rtxt_Edit.ResumeLayout();
        }

        private void Redo()
        {
            // Re-applies the most recently undone change.
            this.rtxt_Edit.Redo();
        }
       
        /// <summary>
        /// Sorts records by the control-number tag stored in settings, which defaults to 001. When
        /// bTask is set, it only stores a task string on pTEditor and sorts nothing.
        /// </summary>
        private void mnuToolsSortControl_Click(object sender, EventArgs e)
        {
            string SortID = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "control_tag", "001", ref SortID);

            if (bTask)
            {
                // With the default tag, the task string is SORTBY, NUMBER and 001 joined by tab
                // characters.
                string task = "SORTBY\tNUMBER\t" + SortID;
                pTEditor.SetTask = task;
            }
            else
            {
                meedit60.meedit60 ptr = cglobal.mglobal.CreateMEditObject(null);
                string sort = "", infile = "";
                // The sorter must know the editor's encoding before it reads the saved file, so
                // the encoding is set first.
                ptr.FileEncoding = this.pEncoding;

                infile = cglobal.mglobal.GenerateTempFile("");

                SaveFile(infile, false, false);
                // infile is passed by reference. An empty result leaves the editor as it was;
                // otherwise UpdateEditor receives both infile and the result.
                sort = ptr.SortByControlNumber(ref infile, SortID);

                if (sort.Length > 0)
                {
                    cglobal.mglobal.UpdateEditor(this, infile, sort, 1, true, false);
                }
            }
        }

        /// <summary>
        /// Opens the batch edit window without blocking, then switches it to its copy panel. Focus
        /// only succeeds on a visible control, so the panel and focus calls come after Show.
        /// </summary>
        private void toolStripMenuItem26_Click(object sender, EventArgs e)
        {
            frmBatchEdit f = new frmBatchEdit(this);
            f.Owner = this;

            f.Show();

            f.SetPanelVisible(f.pCopy);
            f.cmd_copy_source.Focus();
        }

        private void mnuEditRTL_Click(object sender, EventArgs e)
        {
            if (this.rtxt_Edit.RightToLeft == RightToLeft.No)
            {
                this.mnuEditRTL.Checked = true;
                // The text is reloaded in the new direction as a word wrap change reloads it,
                // keeping unsaved edits and the change flags.
                this.rtxt_Edit.RightToLeft = RightToLeft.Yes;
                // CurrentPage is zero-based, so one is added to pass the page number in the
                // one-based form used by the page label and JumpToPage.
                WrapText(this.rtxt_Edit.WordWrap, (int)(CurrentPage + 1));
            }
            else
            {
                this.mnuEditRTL.Checked = false;
                this.rtxt_Edit.RightToLeft = RightToLeft.No;
                WrapText(this.rtxt_Edit.WordWrap, (int)(CurrentPage + 1));
            }
        }

        /// <summary>
        /// Zero-based index of the page on screen; the page label and JumpToPage use one-based
        /// numbers.
        /// </summary>
        public long CurrentPage { get { return pcurrentpage; } set { pcurrentpage = value; } }
        /// <summary>
        /// Page count set by SetMaxPage. The navigation handlers treat MaxPage - 1 as the last page
        /// index and restore this value from pback_maxpage when it is zero.
        /// </summary>
        public long MaxPage { get { return pMaxPage; } set { pMaxPage = value; } }
        /// <summary>
        /// Record total, restored by the navigation handlers from pback_totalrecords when it is
        /// zero.
        /// </summary>
        public long TotalRecords { get { return ptotalrecords; } set { ptotalrecords = value; } }
        /// <summary>
        /// Gets the page count by integer division and adds one page when there is a remainder,
        /// then writes the one-based label. For example, 2,500 records at 1,000 per page gives 2
        /// full pages plus one partial page, so MaxPage is 3 and the first page shows "Page 1 - 3".
        /// recsperpage must not be zero.
        /// </summary>
        internal void SetMaxPage(long recsperpage, long length)
        {
            MaxPage = Convert.ToInt32(length / recsperpage);
            if (MaxPage > 0 && (length % recsperpage != 0))
            {
                MaxPage++;
            }
            if (CurrentPage == 0)
            {
                lblPage.Text = String.Format("Page {0} - {1}", CurrentPage + 1, MaxPage);
            }
            else
            {
                lblPage.Text = string.Format("Page {0} - {1}", CurrentPage + 1, MaxPage);
            }
        }

        /// <summary>
        /// Finds the first occurrence of a byte pattern by trying each start offset and comparing
        /// byte by byte; it returns the offset, or -1 if there is no match. For example, searching
        /// {0x41, 0x0D, 0x0A} for {0x0D, 0x0A} returns 1. An empty pattern matches at 0, and a
        /// pattern longer than the array returns -1 at once.
        /// </summary>
        public static int IndexOf(byte[] arrayToSearchThrough, byte[] patternToFind)
        {
            if (patternToFind.Length > arrayToSearchThrough.Length)
                return -1;
            // The inclusive bound stops at the last start where the whole pattern still fits, so i
            // + j never passes the end of the array.
            for (int i = 0; i <= arrayToSearchThrough.Length - patternToFind.Length; i++)
            {
                bool found = true;
                for (int j = 0; j < patternToFind.Length; j++)
                {
                    if (arrayToSearchThrough[i + j] != patternToFind[j])
                    {
                        found = false;
                        break;
                    }
                }
                if (found)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Works out the line ending from at most the first 8192 bytes of the file. It returns the
        /// ending's length (2 or 1) and the ending itself in offset, or 0 and an empty offset when
        /// no CR or LF byte is seen.
        /// </summary>
        private int DetermineNewLine(string source, out string offset)
        {
            FileStream fs = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.Read);
            byte[] data = new byte[8192];
            // In a file shorter than the buffer, the unfilled bytes stay zero and cannot match
            // either line-ending byte.
            fs.Read(data, 0, data.Length);
            fs.Close();

            // CRLF must be tested first, because any CRLF file also contains 0x0A bytes and would
            // otherwise be classed as LF.
            if (IndexOf(data, new byte[] { 0x0D, 0x0A }) > -1)
            {
                offset = "\r\n";
                return 2;
            }

            else if (IndexOf(data, new byte[] { 0x0A }) > -1)
            {
                offset = ((char)0x0A).ToString();
                return 1;
            }

            else if (IndexOf(data, new byte[] { 0x0D }) > -1)
            {
                offset = ((char)0x0D).ToString();
                return 1;
            }

            offset = "";
            return 0;
        }

        /// <summary>
        /// When isFileName is true, scans the file to count records and fills File_Positions with
        /// page ranges of up to lpages records each, returning the record count. Otherwise it
        /// counts the lines of the string itself. A null source returns 0 and leaves both tables
        /// untouched.
        /// </summary>
        internal long RecordCount(string source, bool isFileName, long lpages, Encoding read_encoding)
        {
            string strBytes;
            string temp = "";
            long cpos = 0;
            long pos = 0;

            if (source != null)
            {
                // Clearing Page_Table drops the link from page numbers to saved edited page files,
                // so the navigation handlers no longer find pages edited before this call.
                this.File_Positions.Clear();
                this.Page_Table.Clear();

                string current = source;
                long bytes_read = 0;

                if (isFileName == true)
                {
                    string bNewLoad = "";
                    cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "marceditor_enhanced_loading", "1", ref bNewLoad);

                    int lineSep = this.DetermineNewLine(source, out strBytes);

                    // p is the page being built. A start_position of -1 means no record has opened
                    // it yet.
                    Page_Positions p = new Page_Positions(-1, -1);

                    //get count of the file....
                    var recordCount = 0;

                    // The value read from settings is replaced here, so the line-based loader
                    // below is the branch taken.
                    bNewLoad = "1";

                    if (bNewLoad == "1")
                    {
                        // Reads the file line by line and records page positions by line number.
                        sbar1_label.Text = "new load";
                        Application.DoEvents();
                        var line = -1;
                        // File.ReadLines reads lazily, so the whole file is never held in memory
                        // at once. line is the zero-based index of each line.
                        foreach (var tempLine in File.ReadLines(source, Encoding.GetEncoding(1252)))
                        {
                            line += 1;
                            current = tempLine;
                            if (current.Trim().Length == 0 && p.start_position > -1)
                            {
                                // bytes_read counts record starts, not bytes; RecordCount returns
                                // it as the record total.
                                if ((bytes_read % lpages) == 0)
                                {
                                    p.end_position = line;
                                    File_Positions.Add(p);
                                    p = new Page_Positions(-1, -1);
                                }
                            }
                            else if (current.Trim().Length != 0 || p.start_position != -1)
                            {
                                // A record start is a =LDR or =000 line whose previous line is
                                // blank. A leader directly after a text line is not counted.
                                // Because temp starts empty, a leader on the very first line does
                                // count.
                                if (current.Length >= 4 && (current.Substring(0, 4) == "=LDR" || current.Substring(0, 4) == "=000"))
                                {
                                    if (temp.Trim().Length == 0)
                                    {
                                        recordCount++;

                                        if (p.start_position == -1)
                                        {
                                            p.start_position = line;
                                        }
                                        bytes_read++;
                                    }
                                }
                            }
                            // temp keeps the previous line so the next pass can test whether a
                            // leader follows a blank line.
                            temp = current;
                        }

                        // The last page is closed at the final line index even without a trailing
                        // blank line. If no record was ever found, nothing is added.
                        if (p.start_position > -1)
                        {
                            p.end_position = line;
                            File_Positions.Add(p);
                            p = new Page_Positions(-1, -1);
                        }
                        sbar1_label.Text = "finished";
                        Application.DoEvents();
                    }
                    else
                    {
                        //Original loading - loading using memoryMappedFile and character offsets
                        var memoryFile = System.IO.MemoryMappedFiles.MemoryMappedFile.CreateFromFile(source, FileMode.Open, System.IO.Path.GetFileNameWithoutExtension(source), 0, System.IO.MemoryMappedFiles.MemoryMappedFileAccess.ReadWrite);
                        Stream fs = memoryFile.CreateViewStream(0, 0, System.IO.MemoryMappedFiles.MemoryMappedFileAccess.Read);
                        StreamReader sr = new StreamReader(fs, Encoding.GetEncoding(1252));
                        while (sr.Peek() > -1)
                        {
                            cpos = GetCharpos(sr);
                            current = sr.ReadLine();
                            pos = GetCharpos(sr);

                            if (current.Trim().Length == 0 && p.start_position > -1)
                            {
                                if ((bytes_read % lpages) == 0)
                                {
                                    p.end_position = pos;
                                    File_Positions.Add(p);
                                    p = new Page_Positions(-1, -1);
                                }
                                else
                                {
                                    if (sr.Peek() == -1 && p.start_position > -1)
                                    {
                                        p.end_position = pos;
                                        File_Positions.Add(p);
                                        p = new Page_Positions(-1, -1);
                                    }
                                }
                            }
                            else if (current.Trim().Length > 0 && sr.Peek() == -1 && p.start_position > -1)
                            {
                                p.end_position = pos;
                                File_Positions.Add(p);
                                p = new Page_Positions(-1, -1);
                            }
                            else if (current.Trim().Length != 0 || p.start_position != -1)
                            {
                                if (current.Length >= 4)
                                {
                                    if (current.Substring(0, 4) == "=LDR" || current.Substring(0, 4) == "=000")
                                    {
                                        if (temp.Trim().Length == 0)
                                        {
                                            recordCount++;

                                            if (p.start_position == -1)
                                            {
                                                p.start_position = cpos;
                                            }
                                            bytes_read++;
                                        }
                                    }
                                }
                            }
                            temp = current;
                        }
                        sr.Close();
                        fs.Close();
                        memoryFile.Dispose();
                    }
                    return (bytes_read);
                }
                else
                {
                    // Counts newline characters and adds one, so an empty string gives 1 and
                    // "a\nb" gives 2. The Multiline option has no effect on a pattern that
                    // contains no ^ or $.
                    Regex rxLine = new Regex("\n", RegexOptions.Multiline);
                    MatchCollection lines = rxLine.Matches(current);
                    return lines.Count + 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Reads the reader's private charPos and charLen fields by reflection. It returns the
        /// stream position minus the characters still buffered but not yet consumed. For example,
        /// position 4096, charLen 4096 and charPos 100 gives 100. This equals a byte offset only
        /// when each character is one byte. InvokeMember throws if the runtime's StreamReader lacks
        /// these field names.
        /// </summary>
        private long GetCharpos(StreamReader s)
        {
            int intCharPos = (int)s.GetType().InvokeMember("charPos", BindingFlags.DeclaredOnly |
            BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetField,
            null, s, null);
            int intCharLen =
            (int)s.GetType().InvokeMember("charLen", BindingFlags.DeclaredOnly |
            BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetField,
            null, s, null);
            return s.BaseStream.Position - intCharLen + intCharPos;
        }

        /// <summary>
        /// Re-encodes the consumed characters charBuffer[0..charPos] with the reader's encoding to
        /// count their bytes. It subtracts byteLen, the size of the last raw read, from the stream
        /// position and adds that count. For example, position 1024, byteLen 1024 and ten consumed
        /// characters that encode to 12 bytes give 12.
        /// </summary>
        private long GetActualPosition2(StreamReader reader)
        {
            char[] charBuffer = (char[])reader.GetType().InvokeMember(
                "charBuffer",
                BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField,
                null,
                reader,
                null
                );

            int charPos = (int)reader.GetType().InvokeMember(
                "charPos",
                BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField,
                null,
                reader,
                null
                );

            var byteLen = reader.CurrentEncoding.GetByteCount(charBuffer, 0, charPos);

            int byteLen2 = (int)reader.GetType().InvokeMember(
                "byteLen",
                BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField,
                null,
                reader,
                null
                );
            return reader.BaseStream.Position - byteLen2 + byteLen;
        }

        /// <summary>
        /// Estimates the byte offset of the next unread character. It re-encodes the unconsumed
        /// characters charBuffer[charPos..charLen] and subtracts their byte count from the stream
        /// position. It then also subtracts utf8overflow, the bytes of a multi-byte character
        /// judged to be split at the end of byteBuffer.
        /// </summary>
        private long GetActualPosition(StreamReader reader)
        {
            var flags = BindingFlags.DeclaredOnly | BindingFlags.Instance |
            BindingFlags.NonPublic | BindingFlags.GetField;
            char[] charBuffer = (char[])reader.GetType().InvokeMember("charBuffer", flags, null, reader, null);
            int charPos = (int)reader.GetType().InvokeMember("charPos", flags, null, reader, null);
            int charLen = (int)reader.GetType().InvokeMember("charLen", flags, null, reader, null);
            byte[] byteBuffer = (byte[])reader.GetType().InvokeMember("byteBuffer", flags, null, reader, null);
            int byteLen = (int)reader.GetType().InvokeMember("byteLen", flags, null, reader, null);

            int utf8overflow = 0;
            var nbyteLen = reader.CurrentEncoding.GetByteCount(charBuffer, charPos, charLen - charPos);

            // Single-byte encodings need no adjustment, because each character there is exactly
            // one byte.
            if (byteLen > 0 && !reader.CurrentEncoding.IsSingleByte)
            {
                if (reader.CurrentEncoding.CodePage == CP_UTF8)
                {
                    // determine how many bytes before this one are part of this character
                    byte mask = 0;
                    // Walks backwards over the trailing UTF-8 continuation bytes (top two bits 10)
                    // in the filled part of byteBuffer, counting each one and setting the next bit
                    // of mask.
                    while ((byteBuffer[byteLen - utf8overflow - 1] >> 6) == 2)
                    {
                        mask |= (byte)(1 << (++utf8overflow));
                    }
                    // A lead byte (top two bits 11) just before those continuation bytes is
                    // counted as well.
                    if ((byteBuffer[byteLen - utf8overflow - 1] >> 6) == 3)
                    {
                        mask |= (byte)(1 << (++utf8overflow));
                    }
                    // When more than one byte was counted and the lead byte, shifted right by 7 -
                    // utf8overflow, equals mask, the count is reset to zero and nothing is held
                    // back.
                    if ((utf8overflow > 1) && ((byteBuffer[byteLen - utf8overflow] >> (7 - utf8overflow)) == mask))
                    {
                        // overlapping !
                        utf8overflow = 0;
                    }
                }
                else if (reader.CurrentEncoding.CodePage == 1200)
                { // assume UTF16
                    // In little-endian UTF-16 the final byte is the high byte of the last code
                    // unit. A value of 0xD8 or more there holds back two bytes.
                    if (byteBuffer[byteLen - 1] >= 0xD8) // last byte is part of a surrogate pair
                    {
                        utf8overflow = 2;
                    }
                }
                else if (reader.CurrentEncoding.CodePage == 1201)
                { // assume big-endian UTF16
                    // In big-endian UTF-16 the high byte of the last code unit sits two bytes from
                    // the end, so that byte is tested instead.
                    if (byteBuffer[byteLen - 2] >= 0xD8) // last byte is part of a surrogate pair
                    {
                        utf8overflow = 2;
                    }
                }
            }

            return (reader.BaseStream.Position - nbyteLen - utf8overflow);
        }


        /// <summary>
        /// Moves to page index 0. txt_change and bool_manual_edit are saved, cleared while the page
        /// loads and then restored, so the load cannot leave its own changes to those flags behind.
        /// </summary>
        void btnFirst_Click(object sender, EventArgs e)
        {
            bool builtin = this.txt_change;
            bool special = this.bool_manual_edit;
            // CheckChanges must run before CurrentPage changes, so the edits on screen are saved
            // under the page they came from.
            this.CheckChanges();
            string file = this.Loaded_File;
            // When a modified working file exists, it is read in place of the originally loaded
            // file.
            if (this.gModFile != "" && File.Exists(gModFile))
            {
                file = gModFile;
            }
            this.CurrentPage = 0;
            // A non-null Page_Table entry, keyed by the page number as a string, is a temp file
            // holding an edited copy of that page; it is loaded in preference to the source file.
            if (this.Page_Table[(CurrentPage.ToString())] != null)
            {
                txt_change = false;
                bool_manual_edit = false;
                LoadPage((string)this.Page_Table[CurrentPage.ToString()]);
                txt_change = builtin;
                bool_manual_edit = special;
            }
            else
            {
                txt_change = false;
                bool_manual_edit = false;
                // With no saved copy, the page is reread from the file through LoadFile.
                LoadFile(file, false, false);
                txt_change = builtin;
                bool_manual_edit = special;
            }
        }

        /// <summary>
        /// Moves to the last page, MaxPage - 1. Any of CurrentPage, MaxPage or TotalRecords that is
        /// zero is first restored from its pback_ backup, and that backup is reset to zero once
        /// used.
        /// </summary>
        void btnLast_Click(object sender, EventArgs e)
        {
            bool builtin = txt_change;
            bool special = bool_manual_edit;
            CheckChanges();
            string file = this.Loaded_File;
            if (this.gModFile != "" && File.Exists(gModFile))
            {
                file = gModFile;
            }
            if (CurrentPage == 0 && pback_currentpage != 0)
            {
                this.CurrentPage = this.pback_currentpage;
                this.pback_currentpage = 0;
            }
            if (MaxPage == 0 && pback_maxpage != 0)
            {
                this.MaxPage = this.pback_maxpage;
                this.pback_maxpage = 0;
            }
            if (TotalRecords == 0 && pback_totalrecords != 0)
            {
                this.TotalRecords = pback_totalrecords;
                this.pback_totalrecords = 0;
            }

            // For example, MaxPage 3 gives index 2, which the label shows as "Page 3".
            this.CurrentPage = MaxPage - 1;

            if (this.Page_Table[CurrentPage.ToString()] != null)
            {
                this.txt_change = false;
                this.bool_manual_edit = false;
                LoadPage((string)Page_Table[CurrentPage.ToString()]);
                this.txt_change = builtin;
                this.bool_manual_edit = special;
            }
            else
            {
                this.txt_change = false;
                this.bool_manual_edit = false;
                LoadFile(file, false, false);
                this.txt_change = builtin;
                this.bool_manual_edit = special;
            }
        }

        /// <summary>
        /// Takes a one-based page number and stores it as the zero-based CurrentPage, so page 1
        /// becomes index 0. Edits on the current page are saved first, as in the button handlers.
        /// </summary>
        public void JumpToPage(int page)
        {

            bool builtin = this.txt_change;
            bool special = bool_manual_edit;
            this.CheckChanges();
            string file = this.Loaded_File;
            if (this.gModFile != "" && File.Exists(gModFile))
            {
                file = gModFile;
            }
            if (this.File_Positions.Count > 0)
            {
                this.CurrentPage = (page - 1);
                if (Page_Table[(CurrentPage.ToString())] != null)
                {
                    txt_change = false;
                    bool_manual_edit = false;
                    LoadPage((string)this.Page_Table[CurrentPage.ToString()]);
                    txt_change = builtin;
                    bool_manual_edit = special;
                }
                else
                {
                    this.txt_change = false;
                    this.bool_manual_edit = false;
                    // Unlike the button handlers, this passes the saved txt_change value to
                    // LoadFile as a fourth argument.
                    this.LoadFile(file, false, false, builtin);
                    this.txt_change = builtin;
                    this.bool_manual_edit = special;
                }
            }
            else
            {
                this.txt_change = false;
                this.bool_manual_edit = false;
                this.LoadFile(file, false, false, builtin);
                this.txt_change = builtin;
                this.bool_manual_edit = special;
            }
        }
        /// <summary>
        /// Steps back one page. At index 0 or below, it shows a message and returns without loading
        /// anything.
        /// </summary>
        void btnPre_Click(object sender, EventArgs e)
        {
            bool builtin = txt_change;
            bool special = bool_manual_edit;
            // CheckChanges runs before the first-page guard, so edits to page 0 are saved even
            // when the move is refused.
            CheckChanges();
            string file = Loaded_File;
            if (this.gModFile != "" && File.Exists(gModFile))
            {
                file = gModFile;
            }

            if (CurrentPage <= 0)
            {
                MessageBox.Show("First Page is already displayed.");
                return;
            }

            if (CurrentPage == 0 && pback_currentpage != 0)
            {
                this.CurrentPage = this.pback_currentpage;
                this.pback_currentpage = 0;
            }
            if (MaxPage == 0 && pback_maxpage != 0)
            {
                this.MaxPage = this.pback_maxpage;
                this.pback_maxpage = 0;
            }
            if (TotalRecords == 0 && pback_totalrecords != 0)
            {
                this.TotalRecords = pback_totalrecords;
                this.pback_totalrecords = 0;
            }


            // By this point CurrentPage is at least 1, so the decrement never goes below 0.
            this.CurrentPage--;

            if (Page_Table[(CurrentPage.ToString())] != null)
            {
                txt_change = false;
                bool_manual_edit = false;
                LoadPage((string)this.Page_Table[CurrentPage.ToString()]);
                txt_change = builtin;
                bool_manual_edit = special;
            }
            else
            {
                txt_change = false;
                bool_manual_edit = false;
                LoadFile(file, false, false);
                txt_change = builtin;
                bool_manual_edit = special;

            }

        }


        /// <summary>
        /// Steps forward one page unless CurrentPage is already at MaxPage - 1 or beyond. For
        /// example, with MaxPage 3, pressing next on index 2 only shows the message.
        /// </summary>
        void btnNext_Click(object sender, EventArgs e)
        {
            bool builtin = txt_change;
            bool special = bool_manual_edit;
            CheckChanges();
            string file = this.Loaded_File;
            if (this.gModFile != "" && File.Exists(gModFile))
            {
                file = gModFile;
            }

            // MaxPage is restored from its backup before the bound test below, so the test uses
            // the restored count.
            if (MaxPage == 0 && pback_maxpage != 0)
            {
                this.MaxPage = this.pback_maxpage;
                this.pback_maxpage = 0;
            }
            if (TotalRecords == 0 && pback_totalrecords != 0)
            {
                this.TotalRecords = pback_totalrecords;
                this.pback_totalrecords = 0;
            }

            if (CurrentPage >= (MaxPage - 1))
            {
                MessageBox.Show("Last Page has already been displayed.");
                return;
            }
            this.CurrentPage++;

            if (Page_Table[(CurrentPage.ToString())] != null)
            {
                txt_change = false;
                bool_manual_edit = false;
                LoadPage((string)this.Page_Table[CurrentPage.ToString()]);
                this.txt_change = builtin;
                this.bool_manual_edit = special;
            }
            else
            {
                this.txt_change = false;
                this.bool_manual_edit = false;
                LoadFile(file, false, false);
                this.txt_change = builtin;
                this.bool_manual_edit = special;
            }



        }

        /// <summary>
        /// When txt_change is set, writes the page on screen to disk. An existing Page_Table entry
        /// for CurrentPage is overwritten in place; otherwise a new temp file is created and
        /// recorded under that page number. When File_Positions is empty, one position (0, -1) and
        /// a key "0" with a null value are added first, so unpaged text is treated as page 0.
        /// </summary>
        internal void CheckChanges()
        {
            //Logfile used for testing
            cglobal.mglobal.LogString(logfilehandle, "-99", "", "", "CheckChanges Run");

            if (File_Positions.Count > 0)
            {
                if (this.txt_change == true)
                {
                    if (this.Page_Table[CurrentPage.ToString()] != null)
                    {
                        SavePageFile((string)this.Page_Table[CurrentPage.ToString()]);
                    }
                    else
                    {
                        string tmpFile = cglobal.mglobal.GenerateTempFile("");
                        SavePageFile(tmpFile);
                        this.Page_Table[CurrentPage.ToString()] = tmpFile;
                    }
                }
            }
            else
            {
                // After this, File_Positions is never empty, so later calls and JumpToPage take
                // their paging branch.
                File_Positions.Add(new Page_Positions(0, -1));
                // The key is added only when it is missing, because adding a duplicate key throws.
                if (!Page_Table.ContainsKey("0"))
                {
                    Page_Table.Add("0", null);
                }
                if (this.txt_change == true)
                {
                    if (this.Page_Table[CurrentPage.ToString()] != null)
                    {
                        SavePageFile((string)this.Page_Table[CurrentPage.ToString()]);
                    }
                    else
                    {
                        string tmpFile = cglobal.mglobal.GenerateTempFile("");
                        SavePageFile(tmpFile);
                        this.Page_Table[CurrentPage.ToString()] = tmpFile;
                    }
                }
            }
        }

        private void txtCPP_TextChanged(object sender, EventArgs e)
        {
        }

        private void pluginsToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void mnuFileClearHistory_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves empty strings as both the find and the replace history in the settings file.
        /// </summary>
        private void clearEditReplaceHistoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "recentfindqueries", "");
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "recentreplacequeries", "");
        }

        private void mnuFont_Click(object sender, EventArgs e)
        {
        }

        private void mnutoolmanageAutomate_Click(object sender, EventArgs e)
        {
            frmTaskManager ptr = new frmTaskManager();
            ptr.ShowDialog();
            // Task data is refreshed on the window's thread after the manager dialog closes.
            this.SetTaskData();
        }

        /// <summary>
        /// Sets tmp_task_special_file to a copy of the current records. When gTempSpecial or
        /// gModFile is set, gModFile is copied to a new temp file. That copy is reused on later
        /// calls for as long as the file exists, and any copy exception is ignored. Otherwise the
        /// editor text is saved to a fresh temp file on every call.
        /// </summary>
        private void CaptureMods()
        {
            if ((this.gTempSpecial != "") || (this.gModFile != ""))
            {
                if (!File.Exists(this.tmp_task_special_file))
                {
                    this.tmp_task_special_file = cglobal.mglobal.GenerateTempFile("");
                    if ((this.gTempSpecial != "") || (this.gModFile != ""))
                    {
                        try
                        {
                            File.Copy(this.gModFile, this.tmp_task_special_file);
                        }
                        catch
                        { }
                    }
                }
            }
            else
            {
                this.tmp_task_special_file = cglobal.mglobal.GenerateTempFile("");
                this.SaveFile(this.tmp_task_special_file, false, false);
            }

        }

        /// <summary>
        /// Each task item clears tasks_in_process before calling RunTask with its own number, so
        /// every run starts with an empty list.
        /// </summary>
        private void task1_Click(object sender, EventArgs e)
        {
            this.tasks_in_process.Clear();
            this.RunTask(1);
        }

        private void task2_Click(object sender, EventArgs e)
        {
            this.tasks_in_process.Clear();
            this.RunTask(2);
        }

        private void task3_Click(object sender, EventArgs e)
        {
            this.tasks_in_process.Clear();
            this.RunTask(3);
        }

        private void task4_Click(object sender, EventArgs e)
        {
            this.tasks_in_process.Clear();
            this.RunTask(4);
        }

        private void task5_Click(object sender, EventArgs e)
        {
            this.tasks_in_process.Clear();
            this.RunTask(5);
        }

        private void task6_Click(object sender, EventArgs e)
        {
            this.tasks_in_process.Clear();
            this.RunTask(6);
        }

        private void task7_Click(object sender, EventArgs e)
        {
            this.tasks_in_process.Clear();
            this.RunTask(7);
        }

        private void task8_Click(object sender, EventArgs e)
        {
            this.tasks_in_process.Clear();
            this.RunTask(8);
        }

        private void task9_Click(object sender, EventArgs e)
        {
            this.tasks_in_process.Clear();
            this.RunTask(9);
        }

        /// <summary>
        /// The tenth item follows the same pattern as the others, calling RunTask with 10.
        /// </summary>
        private void task10_Click(object sender, EventArgs e)
        {
            this.tasks_in_process.Clear();
            this.RunTask(10);
        }

        /// <summary>
        /// Constant-data items 6 through 10 each call RunConstantData with the matching number.
        /// </summary>
        private void mnuConstant6_Click(object sender, EventArgs e)
        {
            this.RunConstantData(6);
        }

        private void mnuConstant7_Click(object sender, EventArgs e)
        {
            this.RunConstantData(7);
        }

        private void mnuConstant8_Click(object sender, EventArgs e)
        {
            this.RunConstantData(8);
        }

        private void mnuConstant9_Click(object sender, EventArgs e)
        {
            this.RunConstantData(9);
        }

        private void mnuConstant10_Click(object sender, EventArgs e)
        {
            this.RunConstantData(10);
        }

        /// <summary>
        /// Starts the system character map program. On other platforms it reports an error and
        /// returns; if the program cannot be started, the exception becomes an error message.
        /// </summary>
        private void mnuEditUTF8CharacterMap_Click(object sender, EventArgs e)
        {
            if (!cglobal.IsWindows)
            {
                cglobal.mglobal.RaiseError("This function has not been implemented outside of Windows at this point.");
                return;
            }

            try
            {
                mglobal.OpenFileOrFolder("charmap.exe");
            }
            catch
            {
                cglobal.mglobal.RaiseError("Unable to automatically determine the location of the Windows Character Map");
            }
        }

        /// <summary>
        /// Runs clipboard text through the MARC engine: ConvertMARC8String, then Replace_Diacritics
        /// and CatchEntities with the arguments shown. The result goes back on the clipboard;
        /// nothing happens when the clipboard has no data object.
        /// </summary>
        private void mnuEditConverttoUTF8_Click(object sender, EventArgs e)
        {
            IDataObject ptr = Clipboard.GetDataObject();

            if (ptr != null)
            {
                string s = (string)ptr.GetData(typeof(string));
                mengine60.mengine60 ml = cglobal.mglobal.CreateMARCEngine();

                s = ml.ConvertMARC8String(s);
                s = ml.Replace_Diacritics(s, 2);
                s = ml.CatchEntities(s, 2, false, true);

                Clipboard.SetDataObject(s);
            }
        }

        /// <summary>
        /// Converts clipboard text with ConvertUTF8String, then getMnemonics, and turns each
        /// {dollar} mnemonic back into a literal dollar sign before putting the text back on the
        /// clipboard.
        /// </summary>
        private void mnuEditConvertoMarc8_Click(object sender, EventArgs e)
        {
            IDataObject ptr = Clipboard.GetDataObject();

            if (ptr != null)
            {
                string s = (string)ptr.GetData(typeof(string));
                mengine60.mengine60 ml = cglobal.mglobal.CreateMARCEngine();
                string data = ml.ConvertUTF8String(s);
                data = ml.getMnemonics(data);
                data = data.Replace("{dollar}", "$");
                Clipboard.SetDataObject(data);
            }
        }

        private void tlReportsMaterialReport_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Replaces the selection with two copies of itself, so the copy lands directly after the
        /// original; for example, "abc" becomes "abcabc". Nothing happens when no text is selected.
        /// </summary>
        private void mnuEditDupLines_Click(object sender, EventArgs e)
        {
            if (this.rtxt_Edit.SelectionLength > 0) 
            {
                string data = this.rtxt_Edit.SelectedText;
                data = data + data;
                this.rtxt_Edit.SelectedText = data;
            }
        }

        /// <summary>
        /// Asks once for agreement to the classification service's terms. While the oclc_classify
        /// setting is "0", the dialog is shown. Yes saves "1", so the dialog is skipped from then
        /// on, while Cancel or No stops with a message. Any other result opens the classify window
        /// without saving agreement.
        /// </summary>
        private void mnuToolsCallNum_Click(object sender, EventArgs e)
        {
            string str = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "oclc_classify", "0", ref str);
            if (str == "0")
            {
                oclc_agree dialog = new oclc_agree();
                dialog.lb_text.Text = "This service makes use of OCLC's Classify webservice to provide call number suggestions for individual records.  In order to utilize these services, you must agree to follow and abide by the terms and conditions set forth by OCLC regarding the use and fidelity of these services.";
                dialog.lnk_Terms.Text = "View the Terms of use";
                // The terms link in the dialog is wired to lnk_Terms_Click.
                dialog.lnk_Terms.Click += new EventHandler(this.lnk_Terms_Click);
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.Cancel || result == DialogResult.No)
                {
                    MessageBox.Show("You will be unable to run this function until you have agreed to the OCLC Terms and Conditions.");
                    return;
                }
                else if (result == DialogResult.Yes)
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "oclc_classify", "1");
                }
            }
            new frmClassify(this).ShowDialog();
        }

        private void lnk_Terms_Click(object sender, EventArgs e)
        {
            mglobal.OpenURL("https://www.oclc.org/developer/develop/web-services/classify.en.html");
        }

        /// <summary>
        /// Asks for a one-based page number and passes it to JumpToPage. Text that Convert.ToInt32
        /// cannot parse, such as an empty entry, throws, and the error goes to RaiseError.
        /// </summary>
        private void jumpToPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string page = "";
            if (InputBox.ShowInputBox("Jump to Page", "MarcEdit Jump to Page", out page, "") == DialogResult.OK)
            {
                try
                {
                    int p = Convert.ToInt32(page);
                    this.JumpToPage(p);
                }
                catch (Exception ex)
                {
                    cglobal.mglobal.RaiseError(ex);
                }
            }
            return;
        }

        /// <summary>
        /// Returns the two-letter ISO language code of the active input language, for example "en"
        /// for an English layout.
        /// </summary>
        private string GetInputKeyboard()
        {
            InputLanguage current = InputLanguage.CurrentInputLanguage;
            return current.Culture.TwoLetterISOLanguageName;
        }

        /// <summary>
        /// Passes the same sender and arguments to the default new-file menu handler.
        /// </summary>
        private void tbNew_ButtonClick(object sender, EventArgs e)
        {
            this.mnuFileNewDefault_Click(sender, e);
        }
    }
}
