/*
 * Loads MARC text files into the editor's rich text box, whole, one page of records at a time, or
 * as a size-capped preview, and writes paged edits back out as one file. ReadRichTextStream_Legacy
 * picks an encoding from the file extension, reads the preview and paging settings, and fills the
 * box. Consolidate_TempFiles_Legacy later merges the per-page temp files listed in Page_Table with
 * the untouched byte ranges recorded in File_Positions. Both paths share the form's
 * File_Positions, Page_Table, CurrentPage, MaxPage, IsPreview and pEncoding fields. The rest is
 * menu handlers, keystroke tracking through bool_manual_edit, Russian transliteration, and a
 * line-number gutter that follows scrolling, resizing and font changes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    public partial class meEditor : Form, Interfaces.IHost
    {
        /// <summary>
        /// Fills objRich from sfilename and sets pEncoding, IsPreview, File_Positions and the
        /// preview controls on the way. The file is loaded whole when preview is off, LoadOverride
        /// is set, or the file fits the preview size. Mnemonic files are loaded whole or as the
        /// byte range of the current page. Other files are read in 1 MiB chunks. Otherwise only the
        /// first usePreviewSize characters are shown. Undo history and, on Windows, formatting are
        /// reset at the end.
        /// </summary>
        void ReadRichTextStream_Legacy(System.Windows.Forms.RichTextBox objRich, string sfilename)
        {
            pbHasRight2Left = false;
            // The lowered copy is used only to match extensions without regard to case; every open
            // uses the name as given.
            string filename = sfilename.ToLower();

            objRich.Text = "";
            // 1252 is only the starting value; each branch below assigns the code page again.
            int iCodePage = 1252;

            // For these extensions the encoding chosen earlier is kept unless it is unset or
            // already UTF-8. In that case it becomes UTF-8, so a file reopened in UTF-8 stays
            // UTF-8 and one opened with a single-byte code page keeps it.
            if (filename.EndsWith(".mrk") || filename.EndsWith(".mrk8") || filename.EndsWith(".tmp") || filename.EndsWith(".xml") || (filename.EndsWith(".mrcx")))
            {
                //Some will argue the .xml being included here is incorrect...
                //but when doing task files, the contents of the .mrk file are written (and switched to 1252 respectively)
                //inside of the task xml (to create a single contained man task object).  Don't ask -- trust me -- better
                //than the alternative. This is called out in man tasks: 405.  So your mileage
                //may vary on that.

                if (pEncoding == null || pEncoding.CodePage == CP_UTF8)
                {
                    iCodePage = CP_UTF8;
                    pEncoding = new UTF8Encoding(false);
                }
                else
                {
                    iCodePage = pEncoding.CodePage;
                }
            }
            else if (filename.EndsWith(".bmrk"))
            {
                // .bmrk files are always read as code page 1252, whatever pEncoding held before.
                iCodePage = 1252;
                pEncoding = System.Text.Encoding.GetEncoding(iCodePage);
            }
            else if (filename.EndsWith(".txt"))
            {
                // .txt files also force code page 1252, which replaces any earlier pEncoding.
                iCodePage = 1252;
                pEncoding = System.Text.Encoding.GetEncoding(iCodePage);
            }
            else
            {
                // Every other extension is read as UTF-8. UTF8Encoding(false) does not emit a byte
                // order mark when it is later used for writing.
                iCodePage = CP_UTF8;
                pEncoding = new UTF8Encoding(false);
            }



            long FileLength = 0;
            
            //figure out the encoding here...
            FileStream fs = new FileStream(sfilename, FileMode.Open, FileAccess.Read);
            // Only the first byte is read. An empty file leaves bits[0] at 0, so the BOM check
            // below does not fire.
            fs.Seek(0, SeekOrigin.Begin);
            byte[] bits = new byte[1];
            fs.Read(bits, 0, 1);
            fs.Close();
            // 239 (0xEF) is the first byte of a UTF-8 byte order mark, and FilterBom is handed the
            // file in that case before anything is read.
            if (bits[0] == 239)
                cglobal.mglobal.FilterBom(sfilename);
            
            // The length is read after FilterBom so that it matches the file as it is now on disk.
            fs = new FileStream(sfilename, FileMode.Open, FileAccess.Read, FileShare.Read);
            FileLength = fs.Length;
            fs.Close();


            //make sure we aren't previewing so the user can change some values...
            string tSize = "";
            // usePreview defaults to "no". The value is lowercased so that "Yes" and "YES" are
            // accepted.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "usePreview", "no", ref tSize);
            tSize = tSize.ToLower();

            // An editor that is already in preview stays in preview, whatever the setting says.
            if (IsPreview)
                tSize = "yes";

            // Only "yes" turns preview on. Any other value is treated as "no".
            switch (tSize)
            {
                case "yes":
                    IsPreview = true;
                    break;
                case "no":
                    IsPreview = false;
                    break;
                default:
                    IsPreview = false;       // user variented and so not valid...
                    tSize = "no";
                    break;
            }

            tSize = "";
            // usePreviewSize is both the file-length threshold for previewing and the number of
            // characters a preview shows. It defaults to 1024000.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "usePreviewSize",
                1024000.ToString(), ref tSize);

            string recsperpage = "";
            // The records-per-page value is shown in txtCPP. It is also converted to an int for
            // paging below, inside the try, so a non-numeric value ends in the catch's plain full
            // read.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "recordsperpage", "100",
                ref recsperpage);
            txtCPP.Text = recsperpage;

            //Changed this, because if it doesn't load we don't want to break the app...
            if (!cglobal.mglobal.IsNumeric(tSize))
            {
                // A non-numeric preview size falls back to 1024000 so that the Convert.ToInt32
                // calls below do not throw.
                tSize = 1024000.ToString();
            }

            // Example: with preview on, no override and the default 1024000 limit, a 900,000-byte
            // file takes this full-load branch, while a 5,000,000-byte file takes the preview
            // branch below.
            if (!IsPreview || LoadOverride || FileLength <= Convert.ToInt32(tSize))
            {
                //in the case that the screen re-sizing gets out of whack
                if (this.pPreview.Visible)
                {
                    // The preview panel was taking space above the text box, so the box moves up
                    // and grows by the panel's height before the panel is hidden. DoEvents lets
                    // the layout repaint at once.
                    objRich.Top = objRich.Top - this.pPreview.Height;
                    objRich.Height = objRich.Height + this.pPreview.Height;

                    this.pPreview.Visible = false;
                    this.pPreview.Invalidate();
                    System.Windows.Forms.Application.DoEvents();
                }

                IsPreview = false;


                try
                {
                    //In some cases, this is WAY TOO BIG of a read
                    int intBuffer = 1048576;

                    // Mnemonic files go through the paging logic. Everything else is streamed raw
                    // in chunks.
                    if (cglobal.mglobal.IsMnemonicFile(sfilename))
                    {
                        // A MaxPage of zero or less means pages have not been counted for this
                        // file yet, so records are counted first with the chosen code page. After
                        // that, only the page count is recomputed from the stored TotalRecords.
                        if (this.MaxPage <= 0)
                        {
                            string s = "0";
                            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "enable_legacy_paging", "0", ref s);
                            this.TotalRecords = RecordCount_Legacy(sfilename, true, Convert.ToInt32(recsperpage), System.Text.Encoding.GetEncoding(iCodePage));
                            this.SetMaxPage(Convert.ToInt32(recsperpage), TotalRecords);
                        }
                        else
                        {
                            this.SetMaxPage(Convert.ToInt32(recsperpage), TotalRecords);
                        }

                        if (objRich.RightToLeft == RightToLeft.No)
                        {
                            System.IO.StreamReader SR = new System.IO.StreamReader(sfilename, pEncoding);

                            // A single page loads the whole file, and File_Positions is emptied so
                            // that no page ranges remain from an earlier file.
                            if (this.MaxPage <= 1)
                            {
                                // UTF-8 text passes through Right2Left before it is appended.
                                // Other encodings are assigned to Text directly.
                                if (pEncoding.CodePage == CP_UTF8)
                                {
                                    string data = SR.ReadToEnd();
                                    data = Right2Left(data);
                                    objRich.AppendText(data);
                                }
                                else
                                {
                                    objRich.Text = SR.ReadToEnd();
                                }
                                File_Positions = new ArrayList();
                            }
                            else
                            {
                                // The stream position is saved in old_start_position before it is
                                // moved to the page start.
                                old_start_position = SR.BaseStream.Position;
                                
                                Page_Positions p = new Page_Positions();
                                // CurrentPage indexes File_Positions directly, and the page's
                                // bytes are the half-open range from start_position to
                                // end_position. Example: start 2000 and end 5000 read a 3000-byte
                                // buffer.
                                p = (Page_Positions) File_Positions[Convert.ToInt32(this.CurrentPage)];

                                SR.BaseStream.Position = p.start_position;

                                byte[] buffer = new byte[p.end_position - p.start_position];
                                SR.BaseStream.Read(buffer, 0, buffer.Length);
                                // Layout is suspended while the page text is decoded and appended,
                                // and resumed once after.
                                objRich.SuspendLayout();
                                // The raw bytes are decoded in one call with the reader's encoding
                                // rather than read through the reader, so the page boundaries stay
                                // exact byte offsets.
                                string buffer_string = SR.CurrentEncoding.GetString(buffer);

                                if (pEncoding.CodePage == CP_UTF8)
                                {
                                    buffer_string = Right2Left(buffer_string);
                                    objRich.AppendText(buffer_string);
                                }
                                else
                                {
                                    objRich.AppendText(buffer_string);
                                }

                                objRich.ResumeLayout(true);
                            }
                            SR.Close();
                        }
                        else
                        {
                            // For right-to-left boxes the file is read line by line, and Unicode
                            // direction marks are added to lines containing '$'.
                            System.IO.StreamReader SR = new System.IO.StreamReader(sfilename, pEncoding, false);
                            System.Text.StringBuilder _sb = new System.Text.StringBuilder(10000);
                            string _tmpBlock = "";
                            while (SR.Peek() > -1)
                            {

                                _tmpBlock = SR.ReadLine();
                                if (_tmpBlock.IndexOf('$') > -1)
                                {
                                    _tmpBlock = _tmpBlock.Insert(6, Convert.ToChar(0x202E).ToString());
                                    _tmpBlock = _tmpBlock.Insert(9, Convert.ToChar(0x202C).ToString());
                                    System.Text.RegularExpressions.Regex _R = new System.Text.RegularExpressions.Regex(@"(\$[a-z0-9]){1}");
                                    _tmpBlock = _R.Replace(_tmpBlock, " \u202e$1\u202c ");
                                }
                                // The leader tag is shown as "=000" in right-to-left mode.
                                _tmpBlock = _tmpBlock.Replace("=LDR", "=000");
                                _sb.Append(_tmpBlock + System.Environment.NewLine);
                                // Text is appended in batches of at least 10000 characters, plus
                                // the remainder at end of file, so that the box is not updated
                                // once per line.
                                if (_sb.Length >= 10000 || SR.Peek() == -1)
                                {
                                    objRich.AppendText(_sb.ToString());
                                    _sb.Remove(0, _sb.Length);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Non-mnemonic files are not paged, so File_Positions starts out empty.
                        int counter = 0;
                        File_Positions = new ArrayList();

                        fs = new FileStream(sfilename, FileMode.Open, FileAccess.Read, FileShare.Read);
                        while (fs.Position != fs.Length)
                        {
                            byte[] buffer = new byte[intBuffer];
                            string s = "";
                            int lngReadBytes = fs.Read(buffer, 0, intBuffer);
                            if (lngReadBytes > 0)
                            {
                                // Each chunk is decoded on its own with the code page chosen above
                                // and appended.
                                s = System.Text.Encoding.GetEncoding(iCodePage).GetString(buffer, 0, lngReadBytes);
                                objRich.AppendText(s);

                                // The caret is set just past the first character after every
                                // chunk.
                                objRich.SelectionStart = 1;

                                //Adding to fire off a load event - that way
                                //our load status can respond!
                                LoadStatus(this, new StatusEventArgs("Loading file..." +
                                                                     ConvertBytesToMegabytes(fs.Position)
                                                                         .ToString("0.00") + " megabytes have been loaded."));

                                // counter runs from 0 to 4, so DoEvents runs on every fifth chunk
                                // (about 5 MiB with the 1 MiB buffer) to keep the UI and the
                                // status event responsive.
                                if (counter >= 4)
                                {
                                    System.Windows.Forms.Application.DoEvents();
                                    //reset the counter...
                                    counter = 0;
                                }
                                else
                                {
                                    counter++;
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Any failure in the load above falls back to reading the whole file as text
                    // with pEncoding.
                    System.IO.StreamReader SR = new System.IO.StreamReader(sfilename, pEncoding);
                    objRich.Text = SR.ReadToEnd();
                    SR.Close();
                }
                // fs here is whichever stream was opened last in this method.
                fs.Close();
            }
            else
            {
                //now, if we aren't going to load all of it, we need to move stuff around a bit..
                if (!this.pPreview.Visible)
                {
                    // The text box moves down and shrinks by the preview panel's height so the
                    // panel fits above it.
                    objRich.Top = objRich.Top + this.pPreview.Height;
                    objRich.Height = objRich.Height - this.pPreview.Height;

                    this.pPreview.Visible = true;
                }

                //if we're previewing, and this is Windows -- remove our page stuff...
                if (cglobal.IsWindows)
                {
                    // In preview no page ranges are used on Windows, so stored positions are
                    // dropped. groupBox1 is hidden and its height is given back to rtxt_Edit.
                    if (this.File_Positions.Count > 0)
                        this.File_Positions.Clear();

                    if (groupBox1.Visible)
                    {
                        groupBox1.Visible = false;
                        rtxt_Edit.Height += groupBox1.Height;
                    }
                }

                int num = 0;

                if (objRich.RightToLeft == RightToLeft.No)
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    // The buffer holds usePreviewSize characters. ReadBlock fills at most one
                    // fewer, and num records how many were actually read, for the status label.
                    char[] buffer = new char[Convert.ToInt32(tSize)];
                    System.IO.StreamReader SR = new System.IO.StreamReader(sfilename, pEncoding);

                    num = SR.ReadBlock(buffer, 0, buffer.Length - 1);
                    objRich.Text = sb.Append(buffer).ToString();
                    IsPreview = true;
                    SR.Close();
                    fs.Close();
                }
                else
                {
                    System.IO.StreamReader SR = new System.IO.StreamReader(sfilename, pEncoding);
                    System.Text.StringBuilder _sb = new System.Text.StringBuilder();
                    string _tmpBlock = "";
                    while (SR.Peek() > -1)
                    {

                        _tmpBlock = SR.ReadLine();
                        if (_tmpBlock.IndexOf('$') > -1)
                        {
                            // The preview right-to-left path inserts the marks at indexes 5 and 9,
                            // then wraps subfield codes just as the full load does.
                            _tmpBlock = _tmpBlock.Insert(5, Convert.ToChar(0x202E).ToString());
                            _tmpBlock = _tmpBlock.Insert(9, Convert.ToChar(0x202C).ToString());
                            System.Text.RegularExpressions.Regex _R = new System.Text.RegularExpressions.Regex(@"(\$[a-z0-9]){1}");
                            _tmpBlock = _R.Replace(_tmpBlock, " \u202e$1\u202c ");
                        }
                        _sb.Append(_tmpBlock + System.Environment.NewLine);

                        // Reading stops at the first line that brings the builder to
                        // usePreviewSize characters, or at end of file. FileLength then holds the
                        // loaded character count instead of the file size.
                        if ((_sb.Length >= Convert.ToInt32(tSize)) || (SR.Peek() == -1))
                        {
                            objRich.AppendText(_sb.ToString());
                            FileLength = _sb.Length;
                            break;
                        }
                    }
                }

                string sValue = "";

                // The lb_types template is read into tSize, which is reused here because its size
                // value is no longer needed.
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "meEditor", "lb_types", "{loaded_bytes} of {file_bytes} bytes have been loaded.",
                    ref tSize);

                // Example: with num 1023999 and FileLength 5000000 the default template gives
                // "1023999 of 5000000 bytes have been loaded."
                sValue = tSize.Replace("{loaded_bytes}", num.ToString()).Replace("{file_bytes}", FileLength.ToString());

                lb_bytes.Text = sValue;

            }


            //Ok - Let's see how long this takes with RichTextBox Extensions!
            // The undo history is cleared after loading, so neither the load nor an edit of the
            // file before can be undone.
            objRich.ClearUndo();
            // Formatting clearing and menu refresh run only on Windows.
            if (cglobal.IsWindows)
            {
                
                // Formatting is cleared after loading.
                objRich.ClearAllFormatting(objRich.Font);
                
                SetMenus();
            }

        }

        /// <summary>
        /// Rebuilds sfilename from ssource and the edited pages. For each page in File_Positions,
        /// it writes either the page's temp file from Page_Table (keyed by page index as a string)
        /// or the page's byte range from ssource. Each written block passes through
        /// WrapNormalization. With no edited pages the file is just normalized with NormalizeFile.
        /// </summary>
        private void Consolidate_TempFiles_Legacy(string ssource, string sfilename, int recs_per_page)
        {
            // The newline is encoded in code page 1252. With "\r\n" that is 2 bytes, and this
            // length sets how many trailing bytes are checked after each block.
            byte[] newLine = Encoding.GetEncoding(1252).GetBytes(System.Environment.NewLine);

            if (this.Page_Table.Count > 0 )
            {
                //Well.. theoretically I could use the file position array to read back through each block.
                //Since I wrote it, I know the format of the original file.. the file_positions array contains
                //a series of start_positions and end_positions.  I should be able to copy data based upon 
                //those...
                string sConsolidate = cglobal.mglobal.GenerateTempFile("");

                FileStream fs = new FileStream(ssource, FileMode.Open, FileAccess.Read);
                FileStream ofs = new FileStream(sConsolidate, FileMode.Create, FileAccess.ReadWrite);
                int read_len = 0;
                byte[] buffer;

                long start_pos = -1;
                long end_pos = 0;
                bool bPull = false;
                // last_item is the index of the final page, which always closes the current byte
                // run.
                int last_item = File_Positions.Count -1 ;

                for (int i = 0; i < File_Positions.Count; i++)
                {
                    //Grab the part
                    Page_Positions p = new Page_Positions();
                    p = (Page_Positions)File_Positions[i];

                    // start_pos of -1 marks that no byte run is open, so the current page starts a
                    // new one.
                    if (start_pos == -1)
                        start_pos = p.start_position;

                    // Looks ahead: if the next page has no temp file, the run grows to this page's
                    // end. A run of 50,000,000 bytes or more is flagged for writing.
                    if (Page_Table[(i + 1).ToString()] == null && i != last_item)
                    {
                        end_pos = p.end_position;
                        if ((end_pos - start_pos) >= 50000000)
                        {
                            bPull = true;
                        }
                    }
                    else if (i == last_item)
                    {
                        end_pos = p.end_position;
                        bPull = true;
                    }

                    //still need to acquire our end position...
                    end_pos = p.end_position;
                    // Because end_pos and bPull are set here for every page, each page without a
                    // temp file is copied as its own start-to-end range, and start_pos is reset
                    // after each copy.
                    bPull = true;

                    // An edited page is taken whole from its temp file, and any open byte run is
                    // dropped.
                    if (Page_Table[i.ToString()] != null)
                    {
                        //pull raw data
                        start_pos = -1;
                        end_pos = -1;

                        // The temp file is read into one array, with its length cast to int for
                        // the Read call.
                        FileStream TmpStream = new FileStream((string)Page_Table[i.ToString()], FileMode.Open, FileAccess.Read);
                        buffer = new byte[TmpStream.Length];
                        read_len = TmpStream.Read(buffer, 0, (int)TmpStream.Length);
                        TmpStream.Close();
                        try
                        {
                            // The temp file is removed once its bytes are in memory. A failed
                            // delete is ignored.
                            File.Delete((string)Page_Table[i.ToString()]);
                        }
                        catch
                        {
                            //This is just an error handler... If we get further into the editor and we can identify 
                            //temp files which might not exist, this would be a good place to record them
                        }
                        byte[] b_ret = MarcEdit.Essentials.StringNormalizations.WrapNormalization(buffer, pEncoding, read_len);
                        ofs.Write(b_ret, 0, b_ret.Length);

                        try
                        {

                            // The last newLine.Length + 1 bytes of the block are decoded in 1252,
                            // and a newline is written for each of those characters that is not
                            // 0x10 or 0x13. Example: with "\r\n" and a block ending "abc", three
                            // newlines are written.
                            if (b_ret.Length > newLine.Length + 1)
                            {
                                string endChar = Encoding.GetEncoding(1252).GetString(b_ret,
                                                                                      b_ret.Length -
                                                                                      (newLine.Length + 1),
                                                                                      newLine.Length + 1);
                                for (int x2 = 0; x2 < endChar.Length; x2++)
                                {
                                    switch (endChar[x2])
                                    {
                                        case ((char) 0x10):
                                            //no action
                                            break;
                                        case ((char) 0x13):
                                            //no action
                                            break;
                                        default:
                                            ofs.Write(newLine, 0, newLine.Length);
                                            break;
                                    }
                                }
                            }
                        }
                        catch
                        {
                            //nothing to do if this fails..
                        }
                        ofs.Flush();
                    }
                    else if (bPull)
                    {
                        // An unedited range is copied from the source bytes from start_pos up to
                        // end_pos. read_len limits normalization to the bytes actually read.
                        fs.Seek(start_pos, SeekOrigin.Begin);
                        buffer = new byte[end_pos - start_pos];
                        read_len = fs.Read(buffer, 0, buffer.Length);
                        byte[] b_ret = MarcEdit.Essentials.StringNormalizations.WrapNormalization(buffer, pEncoding,
                                                                                                  read_len);
                        ofs.Write(b_ret, 0, b_ret.Length);

                        try
                        {

                            if (b_ret.Length > newLine.Length + 1)
                            {
                                string endChar = Encoding.GetEncoding(1252).GetString(b_ret,
                                                                                      b_ret.Length -
                                                                                      (newLine.Length + 1),
                                                                                      newLine.Length + 1);
                                for (int x2 = 0; x2 < endChar.Length; x2++)
                                {
                                    switch (endChar[x2])
                                    {
                                        case ((char) 0x10):
                                            //no action
                                            break;
                                        case ((char) 0x13):
                                            //no action
                                            break;
                                        default:
                                            ofs.Write(newLine, 0, newLine.Length);
                                            break;
                                    }
                                }
                            }
                        }
                        catch
                        {
                            //nothing to do if this fails...
                        }
                        ofs.Flush();
                        // The run is closed so that the next page opens a new one.
                        start_pos = -1;
                        end_pos = -1;
                    }
                    bPull = false;
                }
                ofs.Close();
                fs.Close();

                // The old file is deleted and the temp file moved into place. If that fails, the
                // temp file is copied over with overwrite and then deleted if possible.
                if (File.Exists(sfilename))
                {
                    try
                    {
                        File.Delete(sfilename);
                        File.Move(sConsolidate, sfilename);
                    }
                    catch
                    {
                        File.Copy(sConsolidate, sfilename, true);
                        try
                        {
                            File.Delete(sConsolidate);
                        }
                        catch
                        {
                            //nothing to do really

                        }
                    }
                }
                else
                {
                    try
                    {
                        File.Move(sConsolidate, sfilename);
                    }
                    catch
                    {
                        File.Copy(sConsolidate, sfilename, true);
                        try
                        {
                            File.Delete(sConsolidate);
                        }
                        catch
                        {
                            //nothing to do really

                        }
                    }
                }
                // Every temp file has been merged or deleted, so the page table is emptied for the
                // next session.
                Page_Table.Clear();
            }
            else
            {
                // With no edited pages, ssource is normalized into sfilename only when they are
                // different files. For the same file nothing is written.
                if (ssource != sfilename)
                {
                    MarcEdit.Essentials.StringNormalizations.NormalizeFile(ssource, sfilename, pEncoding);
                }
            }
        }


        private void toolStripMenuItem57_Click(object sender, EventArgs e)
        {
            // The string names the control-field editor that EditControlField opens.
            EditControlField("006Edit");
        }

        private void toolStripMenuItem58_Click(object sender, EventArgs e)
        {
            EditControlField("008Edit");
        }

        /// <summary>
        /// Sets bool_manual_edit for keys that may change text. Alt or Control combinations,
        /// Escape, paging and arrow keys leave the flag as it is.
        /// </summary>
        private void rtxt_Edit_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            //No alt or control presses should toggle this
            if (e.Alt || e.Control)
                return;

            //No arrow or other commands which don't result in text editing...
            //This is some PURE EVIL

            if (e.Modifiers == System.Windows.Forms.Keys.Alt || e.Modifiers == System.Windows.Forms.Keys.Control)
                return;

            if ((e.KeyCode == System.Windows.Forms.Keys.Escape ||
                e.KeyCode == System.Windows.Forms.Keys.PageDown ||
                e.KeyCode == System.Windows.Forms.Keys.PageUp ||
                e.KeyCode == System.Windows.Forms.Keys.Down ||
                e.KeyCode == System.Windows.Forms.Keys.Up ||
                e.KeyCode == System.Windows.Forms.Keys.Left ||
                e.KeyCode == System.Windows.Forms.Keys.Right
                ))
                return;
            //Used when we want to preview...
            //These are the only commands which are really setting a manual edit...
            this.bool_manual_edit = true;

        }

        /// <summary>
        /// Printable characters (letters, digits, punctuation, separators, symbols, whitespace)
        /// mark the text as manually edited. Control characters are ignored here.
        /// </summary>
        private void rtxt_Edit_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

            if (!Char.IsControl(e.KeyChar))
            {
                //and check for keyboard presses about which the
                //system should be aware of...
                if (Char.IsLetterOrDigit(e.KeyChar) || Char.IsPunctuation(e.KeyChar) || Char.IsSeparator(e.KeyChar) ||
                    Char.IsSymbol(e.KeyChar) || Char.IsWhiteSpace(e.KeyChar))
                    this.bool_manual_edit = true;
            }
        }

        internal void replaceHTMLEntitiesToolStripMenuItem_Click(object sender,
            System.EventArgs e)
        {
            // When building a task, the step is only recorded in the task editor as
            // "REPLACEHTMLENTITIES" and no text changes.
            if (bTask == true)
            {
                string task = "REPLACEHTMLENTITIES";

                pTEditor.SetTask = task;
            }
            else
            {
                //This does html entity replacement
                string tempfile = "";
                tempfile = cglobal.mglobal.GenerateTempFile("");
                // The current text is saved to a temp file, and the entity replacement works on
                // that file.
                this.SaveFile(tempfile, false, false);
                meedit60.meedit60 conv = cglobal.mglobal.CreateMEditObject(null);
                conv.FileEncoding = this.pEncoding;
                string outputFile = "";
                int rVal = 0;
                bool bSuccess = false;

                outputFile = conv.ReplaceNRCNotations(tempfile, ref bSuccess, ref rVal, true);

                // On success the editor takes the output file. With no success, any output and the
                // temp file are deleted so that no temp files remain.
                if (bSuccess && outputFile.Length > 0)
                    cglobal.mglobal.UpdateEditor(this, tempfile, outputFile, 1, true, false);
                else if (outputFile.Length > 0)
                {
                    File.Delete(outputFile);
                    File.Delete(tempfile);
                }
                else
                    File.Delete(tempfile);

                if (bSuccess)
                    cglobal.mglobal.RaiseMessage("HTML Entities in the following formats: &#[0-9];,&#x[0-9A-Z];&entity; have been replaced.");
                else
                    cglobal.mglobal.RaiseMessage("No entities were identified so no changes were made.");
            }

        }

        private void mnuReportsCustom_Click(object sender,
            System.EventArgs e)
        {
            // The report form is modeless, and pCaller gives it this editor.
            frmCustomReport f = new frmCustomReport();
            f.pCaller = this;
            f.Show();
        }

        private void MnuAutomationPowershell_Click(object sender, System.EventArgs e)
        {

            // The PowerShell form is shown modally, so the editor waits until it closes.
            frmRunPowerShellScript f = new frmRunPowerShellScript();
            f.pCaller = this;
            f.ShowDialog();
        }

        private void mnuEditDeleteRecord_Click(object sender, System.EventArgs e)
        {
        }

        private void recoverPreviousVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }


        private void meEditor_Paint(object sender, PaintEventArgs e)
        {

        }

        private void rtxt_Edit_KeyUp_1(object sender, KeyEventArgs e)
        {

        }

        private void toolStripMenuItem59_Click(object sender, EventArgs e)
        {
            string Leader;
            // The prompt's default text is a generic leader. An empty or cancelled entry stops
            // before anything is saved.
            InputBox.ShowInputBox("Generic LDR to be inserted: =LDR  00000nam  2200000   45e0", "Insert Missing LDRs",
                                  out Leader, "=LDR  00000nam  2200000   45e0");
            if (string.IsNullOrEmpty(Leader))
            {
                cglobal.mglobal.RaiseMessage("Operation has been cancelled");
                return;
            }

            string ssource = cglobal.mglobal.GenerateTempFile("");
            this.SaveFile(ssource, false, false);

            int iCount = 0;
            // LDR_AddField works on a saved copy of the text and sets iCount to the number of
            // leaders added.
            string sFileName = cglobal.mglobal.CreateMEditObject(this.pEncoding).LDR_AddField(ref ssource, ref Leader, ref iCount);
            // The editor is updated only when leaders were added. Otherwise the temp input, and
            // the output if one was made, are deleted.
            if (iCount > 0 && ssource.Length > 0)
            {
                cglobal.mglobal.UpdateEditor(this, ssource, sFileName, 1, true, false);
            }
            else
            {
                if (sFileName.Length > 0)
                {
                    File.Delete(ssource);
                    File.Delete(sFileName);
                }
                else
                    File.Delete(ssource);
            }

            cglobal.mglobal.RaiseMessage("Process has completed.");
        }

        private void mnuShowLineNumbers_Click(object sender, EventArgs e)
        {
            // Toggles the gutter and the setting. Turning it off always saves "0" and hides the
            // gutter.
            if (this.mnuShowLineNumbers.Checked)
            {
                //Turning it off...
                bShowLines = false;
                mnuShowLineNumbers.Checked = false;
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "showlinenumbers", "0");


                ShowLineNumbers(false);
                return;
            }

            else
            {
                bShowLines = true;
                mnuShowLineNumbers.Checked = true;


                // Turning it on sets the flag and check mark at once, but saves "1" and shows the
                // gutter only when the editor has text.
                if (rtxt_Edit.TextLength > 0)
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "showlinenumbers", "1");
                    ShowLineNumbers(true);
                }
                return;
            }

        }

        /// <summary>
        /// Rebuilds the gutter text for the lines that are visible. The first line is taken from
        /// the character at the box's top-left, the last from the character at the form's client
        /// width and height.
        /// </summary>
        internal void AddLineNumbers(RichTextBox box)
        {

            //Create Point for upper-left corner of RichTextBox
            Point pt = new Point(0, 0);
            //Get Char index of that point
            int charIndex = box.GetCharIndexFromPosition(pt);
            //Get line from the char index
            int lineIndex = box.GetLineFromCharIndex(charIndex);
            int firstLine = lineIndex;

            //Change point's "y" to bottom of the page
            pt.Y = ClientRectangle.Height;
            pt.X = ClientRectangle.Width;
            //Get Char index from that new point
            charIndex = box.GetCharIndexFromPosition(pt);
            //Get line index from that char index
            lineIndex = box.GetLineFromCharIndex(charIndex);
            int lastLine = lineIndex;

            //Set the line number textbox's text to blank
            LineNumberTextBox.SelectionAlignment = HorizontalAlignment.Center;
            LineNumberTextBox.Text = "";
            //Loop from first line to last line
            for (int i = firstLine; i <= lastLine + 2; i++)
            {
                LineNumberTextBox.Text += (i + 1) + "\n";
            }
        }

        /// <summary>
        /// Chooses the gutter width from the digit count of the line total plus the font size.
        /// Example: at 9 pt, 50 lines give 29, 500 give 39 and 5000 give 59.
        /// </summary>
        public int getWidth(System.Windows.Forms.RichTextBox box)
        {

            int w = 25;
            // get total lines of richTextBox1
            int line = box.Lines.Length;

            if (line <= 99)
            {
                w = 20 + (int) box.Font.Size;
            }
            else if (line <= 999)
            {
                w = 30 + (int) box.Font.Size;
            }
            else
            {
                w = 50 + (int) box.Font.Size;
            }
            return w;
        }

        private void mnuShowLineNumbers_CheckedChanged(object sender, EventArgs e) {}

        private void ShowLineNumbers(bool bshow)
        {
            if (!bshow)
            {
                LineNumberTextBox.Visible = false;

                rtxt_Edit.Left = 0;
                // Without the gutter the editor starts at the left edge and fills the form width
                // less one scroll bar.
                rtxt_Edit.Width = Width - SystemInformation.VerticalScrollBarWidth;
            }
            else
            {
                // The gutter is sized first, and the editor is then placed just right of it, so
                // the widths match the current line count.
                LineNumberTextBox.Width = getWidth(rtxt_Edit);
                rtxt_Edit.Left = LineNumberTextBox.Right + LineNumberTextBox.RightMargin;

                rtxt_Edit.Width = Width - (rtxt_Edit.Left + SystemInformation.VerticalScrollBarWidth);
                LineNumberTextBox.Height = rtxt_Edit.Height;

                LineNumberTextBox.Visible = true;

                AddLineNumbers(rtxt_Edit);
            }
        }

        /// <summary>
        /// Gives the caret's line a PaleTurquoise background. plastLine holds the line highlighted
        /// last, and its background goes back to the window color when the caret moves to another
        /// line. The user's selection is restored afterwards.
        /// </summary>
        private void HighlightCurrentLine(System.Windows.Forms.RichTextBox rtb)
        {
            int startIndex = rtb.SelectionStart;
            int storeLength = rtb.SelectionLength;

            // Get the first character of the current line.
            int lineStartIndex = rtb.GetFirstCharIndexOfCurrentLine();
            int lineNumber = rtb.GetLineFromCharIndex(lineStartIndex);

            // GetFirstCharIndexFromLine returns -1 past the last line, so the final line ends at
            // TextLength.
            int lineLastIndex = rtb.GetFirstCharIndexFromLine(lineNumber + 1);
            if (lineLastIndex == -1)
                lineLastIndex = rtb.TextLength;

            //If the line has changed, turn the highlight off on the previous line.
            if (lineNumber != plastLine)
            {
                int preLineStartIndex = rtb.GetFirstCharIndexFromLine(plastLine);
                int preLineLastIndex = rtb.GetFirstCharIndexFromLine(plastLine + 1);
                if (preLineLastIndex == -1)
                    preLineLastIndex = rtb.TextLength;

                rtb.SelectionStart = preLineStartIndex;
                rtb.SelectionLength = preLineLastIndex - preLineStartIndex;
                rtb.SelectionBackColor = SystemColors.Window;

                plastLine = lineNumber;
            }

            rtb.SelectionStart = lineStartIndex;
            rtb.SelectionLength = lineLastIndex - lineStartIndex;

            // An empty line has no characters to color, so it is left alone.
            if (rtb.SelectionLength > 0)
                rtb.SelectionBackColor = Color.PaleTurquoise;

            rtb.SelectionStart = startIndex;
            rtb.SelectionLength = storeLength;
        }

        private void rtxt_Edit_SelectionChanged_1(object sender, EventArgs e)
        {
            if (this.mnuShowLineNumbers.Checked)
            {
                // Only refresh the line numbers when the display is about to change...
                System.Drawing.Point pt = rtxt_Edit.GetPositionFromCharIndex(rtxt_Edit.SelectionStart);
                // The gutter is rebuilt only when the caret sits at x = 1, the start of a line, so
                // ordinary typing does not redraw it.
                if (pt.X == 1)
                    AddLineNumbers(rtxt_Edit);
            }
        }

        private void rtxt_Edit_VScroll(object sender, System.EventArgs e)
        {
            if (this.mnuShowLineNumbers.Checked)
            {
                // Scrolling changes which lines are visible, so the gutter is rebuilt and
                // repainted.
                LineNumberTextBox.Text = "";
                AddLineNumbers(rtxt_Edit);
                LineNumberTextBox.Invalidate();
            }


        }

        private void rtxt_Edit_FontChanged(object sender, System.EventArgs e)
        {
            // The gutter uses the editor's font so that its rows line up with the text lines.
            LineNumberTextBox.Font = rtxt_Edit.Font;
            rtxt_Edit.Select();
            AddLineNumbers(rtxt_Edit);
        }

        private void LineNumberTextBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Clicks in the gutter move focus back to the editor, so the gutter never keeps a
            // selection.
            rtxt_Edit.Select();
            LineNumberTextBox.DeselectAll();
        }

        private void meEditor_Resize_1(object sender, System.EventArgs e)
        {
            if (this.mnuShowLineNumbers.Checked)
                AddLineNumbers(rtxt_Edit);

        }

        private void rtxt_Edit_ImeModeChanged_1(object sender, System.EventArgs e)
        {

        }





        private void rtxt_Edit_ImeChange(object sender, System.EventArgs e)
        {
            // Line highlighting is turned off for any keyboard layout other than "us". It comes
            // back on under "us" only when g_bDoHighlight allows it.
            if (System.Windows.Forms.InputLanguage.CurrentInputLanguage.LayoutName.ToLower().Trim() != "us")
            {
                rtxt_Edit.ShouldHighlightLine = false;
            }
            else
            {
                if (rtxt_Edit.ShouldHighlightLine == false && g_bDoHighlight == true)
                {
                    rtxt_Edit.ShouldHighlightLine = true;
                }
            }
        }

        private void fromRussianToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The sender is forwarded unchanged, so the name check in the called handler sees this
            // menu item.
            fromRussianToolStripMenuItem1_Click(sender, new System.EventArgs());
        }

        private void toRussianToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            toRussianToolStripMenuItem1_Click(sender, new System.EventArgs());
        }

        /// <summary>
        /// Transliterates Russian text to Latin from the selection, or else from the line under the
        /// right-click point or caret. An empty editor opens the form with no line.
        /// </summary>
        private void fromRussianToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            int iLine = -1;
            string s_Line = "";
            if (this.rtxt_Edit.TextLength > 0)
            {
                if (rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint.HasValue)
                    {
                        iLine = rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        iLine = rtxt_Edit.Text.Substring(0, iLine).Split('\n').Length - 1;
                    }
                    else
                        iLine = rtxt_Edit.Text.Substring(0, rtxt_Edit.SelectionStart).Split('\n').Length - 1;
                    s_Line = rtxt_Edit.Lines[iLine];
                }
                else
                    s_Line = rtxt_Edit.SelectedText;
            }
            else
            {
                frmTransliterate f = new frmTransliterate();
                f.gTranType = frmTransliterate.Transliterate_Type.russian2latin;
                f.gIndex = iLine;
                f.gEditor = this;
                f.Show();
                return;
            }
            // When fromRussianToolStripMenuItem is the sender, the result goes to the clipboard.
            // Any other sender opens the transliteration form with the line and its index.
            if (sender.GetType() == typeof(ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "fromRussianToolStripMenuItem")
            {
                string _out = new meTransliterate.clsRussian().Russian2Transliterated(s_Line);
                // Trailing newlines are trimmed so that an empty result counts as no
                // transliteration.
                _out = _out.TrimEnd("\n\r".ToCharArray());
                if (!String.IsNullOrEmpty(_out))
                {
                    Clipboard.SetText(_out);
                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");

                }
                else
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
            }
            else
            {
                frmTransliterate f = new frmTransliterate();
                f.gTranType = frmTransliterate.Transliterate_Type.russian2latin;
                f.gIndex = iLine;
                f.gEditor = this;
                f.gLine = s_Line;
                f.txtSource.AppendText(s_Line + "\r\n");
                f.Show();
            }
        }

        /// <summary>
        /// Mirrors the handler above, converting Latin text to Russian with Transliterated2Russian.
        /// </summary>
        private void toRussianToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            int iLine = -1;
            string s_Line = "";
            if (this.rtxt_Edit.TextLength > 0)
            {
                if (rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint.HasValue)
                    {
                        iLine = rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        iLine = rtxt_Edit.Text.Substring(0, iLine).Split('\n').Length - 1;
                    }
                    else
                        iLine = rtxt_Edit.Text.Substring(0, rtxt_Edit.SelectionStart).Split('\n').Length - 1;
                    s_Line = rtxt_Edit.Lines[iLine];
                }
                else
                    s_Line = rtxt_Edit.SelectedText;
            }
            else
            {
                frmTransliterate f = new frmTransliterate();
                f.gTranType = frmTransliterate.Transliterate_Type.latin2russion;
                f.gIndex = iLine;
                f.gEditor = this;
                f.Show();
                return;
            }
            // Only a sender named toRussianToolStripMenuItem gets the clipboard path. Other
            // senders open the form with the line.
            if (sender.GetType() == typeof(ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "toRussianToolStripMenuItem")
            {
                string _out = new meTransliterate.clsRussian().Transliterated2Russian(s_Line);
                _out = _out.TrimEnd("\n\r".ToCharArray());
                if (!String.IsNullOrEmpty(_out))
                {
                    Clipboard.SetText(_out);
                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");

                }
                else
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
            }
            else
            {
                frmTransliterate f = new frmTransliterate();
                f.gTranType = frmTransliterate.Transliterate_Type.latin2russion;
                f.gIndex = iLine;
                f.gEditor = this;
                f.gLine = s_Line;
                f.txtSource.AppendText(s_Line + "\r\n");
                f.Show();
            }
        }
    }
}
