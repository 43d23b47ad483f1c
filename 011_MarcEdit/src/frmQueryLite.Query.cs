/*
 * Runs a catalog search against every database in DB_Array and gathers the hits into _recordlist.
 * The query comes either from the keyword fields or, in batch mode, from a file with one query per
 * line. Each database goes to SingleSearch when it is Z39.50 and to SRUSingleSearch otherwise, and
 * this._record is read after each call as that database's results. MARCXML or MODS results can be
 * converted, and duplicates are filtered through CheckForDuplicate. Batch results are written to a
 * MARC file or loaded into the MarcEditor. CleanSmartText normalizes typographic punctuation, and
 * NewConnection builds a Z39.50 connection from _DB and the saved settings.
 */
#pragma warning disable CS8618, CS0169, CS0414
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    public partial class frmQueryLite : Form
    {
        private void DoQuery(int _jumpto = 0)
        {
            // The wait cursor is set first, so every early return must put back Cursors.Default,
            // as the guard below and the cancelled save dialog both do.
            Cursor = Cursors.WaitCursor;

            if(_DB.id == null)
            {
                // Only the currently selected _DB is checked here; the loop below reassigns _DB to
                // each entry of DB_Array in turn.
                cglobal.mglobal.RaiseError("No database has been selected. Please select a database to search.");
                Cursor = Cursors.Default;
                return;
            }

            // Collects, one per line, each batch query that returned nothing from some database;
            // the summary lists it under "Zero Results".
            string unavailableQueries = String.Empty;
            // Optional batch log writer; every later log write checks it for null, so the search
            // runs the same whether or not it was opened.
            StreamWriter sw = null;

            if (txtCustom.Visible && txtCustom.Text.Trim().Length > 0)
            {
                // Curly quotes and long dashes typed or pasted into the custom query are turned
                // into plain ASCII before searching.
                txtCustom.Text = CleanSmartText(txtCustom.Text);
            }

            string temp_file_name = "";
            List<string> temp_list = new List<string>();
            // Duplicate-detection table shared by CheckForDuplicate across all databases for one
            // query line; it is reset after each line's results are stored.
            Hashtable hs = new Hashtable();
            lnkDownload.Enabled = false;
            cmd_Debug_Search.Visible = false;
            // Records that survive duplicate filtering for the current query line, moved into
            // _recordlist once every database has been searched.
            var filteredResults = new List<string>();

            if (ckUnicode.Checked == true)
            {
                // The Unicode choice is saved per service, keyed by the database id, together with
                // the selected ILS character set.
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + _DB.id + "']", "toUTF8", "1");
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "service[@id='" + _DB.id + "']", "ilscharset", cmd_encoding.Text);
            }

            string limit = this.txtlimitrecords.Text;
            // The record limit and selected index are persisted on every search, so NewConnection
            // and later sessions read back the same limit.
            cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "limit", limit);
            cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "last_index", this.lstAttributes.SelectedIndex.ToString());
            bool fromMEditor = false;
            txtBatchResults.Text = "";

            if (ck_batch.Checked == true)
            {
                if (!Directory.Exists(txt_batch_save_file.Text))
                {
                    try
                    {
                        Directory.CreateDirectory(txt_batch_save_file.Text);
                        // The log file name is the folder text with the date and seconds appended
                        // directly, so the folder text needs its own trailing separator to place
                        // the file inside it.
                        sw = new StreamWriter(txt_batch_save_file.Text + DateTime.Now.ToString("yyyy_MM_dd_ss") + ".txt", false, new UTF8Encoding(false));
                    }
                    catch { }
                }
                SlstResults.Visible = false;
                txtBatchResults.Visible = true;
                // With an open editor, the user chooses between loading results into it (a temp
                // file is used) or leaving them on screen; without an editor, a save location is
                // required.
                if (objEdit != null)
                {
                    if (MessageBox.Show("Would you like the batch results loaded directly into the MarcEditor?", "Batch Search", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        SlstResults.Enabled = false;
                        fromMEditor = true;
                        temp_file_name = cglobal.mglobal.GenerateTempFile("");
                    }
                }
                else
                {
                    temp_file_name = cglobal.mglobal.SaveFile(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) , "MARC File (*.mrc)|*.mrc|All Files (*.*)|*.*", ".mrc", "Save Batch Search Results");
                    // Cancelling the save dialog aborts the whole search.
                    if (temp_file_name.Trim().Length == 0) { Cursor = Cursors.Default; return; }
                    SlstResults.Enabled = false;
                }
                // In batch mode txtKeyword holds the path of the query file, read as Windows-1252
                // unless a byte-order mark says otherwise; blank lines are skipped.
                StreamReader sr = new StreamReader(txtKeyword.Text, Encoding.GetEncoding(1252), true);
                string line = "";
                while (sr.Peek() > -1)
                {
                    line = sr.ReadLine();
                    if (line.Trim().Length > 0)
                    {
                        temp_list.Add(line);
                    }
                }
                sr.Close();
            }
            else
            {
                SlstResults.Visible = true;
                txtBatchResults.Visible = false;
                Application.DoEvents();
                // Builds one tab-separated query. For example, keyword "smith" with criteria "a"
                // and "b" and an empty second keyword gives "smith\ta\tb\t"; with no criteria and
                // a non-blank second keyword "jones" it gives "smith\tjones".
                string query_string = "";
                query_string = txtKeyword.Text;
                if (txtKeyword2.Text.Trim().Length > 0 && this.list_search.Count == 0)
                {
                    query_string += "\t" + txtKeyword2.Text;
                }
                else
                {
                    foreach (Z3950CRITERIA crit in this.list_search)
                    {
                        query_string += "\t" + crit.QueryString;
                    }
                    query_string += "\t" + txtKeyword2.Text;
                }
                temp_list.Add(query_string);
            }


            int start = 0;
            // A _jumpto of zero starts a fresh search and clears the list, the found count and
            // _recordlist; any other value is a paging offset, and earlier results are kept.
            if (_jumpto == 0)
            {
                this.SlstResults.Items.Clear();
                this.pfound = 0;
                _recordlist.Clear();
            }
            else
            {
                start = _jumpto;
            }

            string last_record = "";
            foreach (string _record in temp_list)
            {
                if (ck_batch.Checked == true)
                {
                    last_record = "Searching on: " + _record + " using index: " + lstAttributes.Text;
                    txtBatchResults.AppendText(last_record + Environment.NewLine);
                    if (sw != null) { sw.WriteLine(last_record); }
                }
                // One-based position of the current database in DB_Array, passed to
                // CheckForDuplicate.
                int z = 0;
                foreach (Current_DB cdb in DB_Array)
                {
                    z += 1;
                    lbResults.Text = "Searching " + _DB.Name;
                    Application.DoEvents();
                    // _DB is switched to cdb before searching, so members that read _DB, such as
                    // NewConnection, target this database; after the loop _DB is left as the last
                    // entry.
                    _DB = cdb;

                    if (_DB.Type.ToLower() == "z39.50")
                    {
                        // Cleared before each Z39.50 search so that a server error shown in the
                        // batch log belongs to this database only.
                        internal_last_error = "";
                        this.SingleSearch(start, _record, ck_batch.Checked);
                        // When paging, bUpdateJump is turned off after the search.
                        if (start != 0)
                        {
                            bUpdateJump = false;
                        }

                        if (objEdit != null)
                        {
                            if (this._record != null && this._record.Count > 0)
                            {
                                lnkDownload.Enabled = true;
                                if (isAlma)
                                {
                                    try
                                    {
                                        lnkDownloadAllHoldings.Enabled = true;
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (this._record != null && this._record.Count > 0)
                            {
                                lnkDownload.Enabled = true;
                            }
                        }
                    }
                    else
                    {
                        cmd_Debug_Search.Visible = true;
                        // The SRU search gets a one-based start position: offset 0 becomes 1,
                        // offset 10 becomes 11.
                        int start2 = start;
                        start2++;
                        this.SRUSingleSearch(start2, _record, ck_batch.Checked);
                        if (start != 0)
                        {
                            bUpdateJump = false;
                        }

                        if (objEdit != null)
                        {
                            if (this._record != null && this._record.Count > 0)
                            {
                                lnkDownload.Enabled = true;
                                if (isAlma)
                                {
                                    try
                                    {
                                        lnkDownloadAllHoldings.Enabled = true;
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (this._record != null && this._record.Count > 0)
                            {
                                lnkDownload.Enabled = true;
                            }
                        }
                    }
                    if (this._record != null)
                    {
                        if (ck_batch.Checked == true)
                        {
                            // A query is listed as unavailable once for each database that
                            // returned zero records, so one query can appear several times.
                            if (this._record.Count == 0)
                            {
                                unavailableQueries += _record + Environment.NewLine;
                            }
                            last_record = this._record.Count + " records found in database " + _DB.Name;
                            if (!String.IsNullOrEmpty(internal_last_error))
                            {
                                last_record += Environment.NewLine + "Server Error: " + internal_last_error;
                            }
                            txtBatchResults.AppendText(last_record + Environment.NewLine);
                            if (sw != null) { sw.WriteLine(last_record); }
                        }

                        if (this._record != null && this._record.Count > 0)
                        {
                            // Batch results are converted when no editor is open, or when they go
                            // into the editor.
                            if ((objEdit == null && ck_batch.Checked == true) || (objEdit != null && ck_batch.Checked == true && fromMEditor != false))
                            {
                                List<string> converted = new List<string>();
                                string converted_record = "";
                                foreach (string s in this._record)
                                {
                                    // MARCXML goes through ProcessSRUText and MODS through
                                    // ProcessModsText; an empty conversion drops the record, and
                                    // any other format is kept unchanged.
                                    if (ckConvert2Marc.Checked == true)
                                    {
                                        if (cglobal.mglobal.IsMarcXMLRecord(s))
                                        {
                                            converted_record = ProcessSRUText(s, true);
                                            if (converted_record.Length > 0)
                                            {
                                                converted.Add(converted_record);
                                            }
                                        }
                                        else if (cglobal.mglobal.IsMODSRecord(s))
                                        {
                                            converted_record = ProcessModsText(s, true);
                                            if (converted_record.Length > 0)
                                            {
                                                converted.Add(converted_record);
                                            }
                                        }
                                        else
                                        {
                                            converted.Add(s);
                                        }
                                    }
                                    else
                                    {
                                        converted.Add(s);
                                    }
                                }
                                this._record = converted;
                            }

                            // Non-batch results go through the same conversion. fromMEditor is
                            // only set in batch mode, so here it runs only when no editor is open.
                            if ((objEdit == null && ck_batch.Checked == false) || (objEdit != null && ck_batch.Checked == false && fromMEditor != false))
                            {
                                List<string> converted = new List<string>();
                                foreach (string s in this._record)
                                {
                                    string converted_record = "";
                                    if (ckConvert2Marc.Checked == true)
                                    {
                                        if (cglobal.mglobal.IsMarcXMLRecord(s))
                                        {
                                            converted_record = ProcessSRUText(s, true);
                                            if (converted_record.Length > 0)
                                            {
                                                converted.Add(converted_record);
                                            }
                                        }
                                        else if (cglobal.mglobal.IsMODSRecord(s))
                                        {
                                            converted_record = ProcessModsText(s, true);
                                            if (converted_record.Length > 0)
                                            {
                                                converted.Add(converted_record);
                                            }
                                        }
                                        else
                                        {
                                            converted.Add(s);
                                        }
                                    }
                                    else
                                    {
                                        converted.Add(s);
                                    }
                                }
                                this._record = converted;
                            }

                            // Starting list row of this database's records, counting them as the
                            // last rows of SlstResults. For example, with 15 rows and 5 records,
                            // start2 is 10.
                            int start2 = SlstResults.Items.Count;
                            if (start2 > 0)
                            {
                                start2 -= this._record.Count;
                            }

                            List<int> duplicate_index = new List<int>();
                            // Preferred mode keeps the first copy seen. Databases are searched in
                            // DB_Array order, so an earlier database wins, and each later copy's
                            // row is removed from the list.
                            if (rdDownloadPreferred.Checked == true)
                            {
                                foreach (string s in this._record)
                                {
                                    (bool is_duplicate, int orig_size) = CheckForDuplicate(s, ref hs, z);
                                    if (is_duplicate == false)
                                    {
                                        filteredResults.Add(s);
                                    }
                                    else
                                    {
                                        duplicate_index.Add(start2);
                                    }

                                    start2 += 1;
                                }

                                if (duplicate_index.Count > 0)
                                {
                                    // Rows are removed from highest index to lowest so that each
                                    // removal leaves the remaining indexes valid. For example,
                                    // [10, 12] removes row 12, then row 10.
                                    duplicate_index.Reverse();
                                    foreach (int i in duplicate_index)
                                    {
                                        this.SlstResults.Items.RemoveAt(i);
                                    }
                                }
                            }
                            else if (rdDownloadMostComplete.Checked == true)
                            {
                                foreach (string s in this._record)
                                {
                                    (bool is_duplicate, int orig_size) = CheckForDuplicate(s, ref hs, z);
                                    if (is_duplicate == false)
                                    {
                                        filteredResults.Add(s);
                                    }
                                    else
                                    {
                                        // Most-complete mode replaces the kept copy only when this
                                        // one is longer than the size CheckForDuplicate reported.
                                        // A duplicate that is not longer is dropped from the
                                        // results, and its row is not removed.
                                        if (s.Length > orig_size)
                                        {
                                            // hs2 is a table of this copy's keys alone, so the
                                            // kept entry that shares one of them is replaced.
                                            Hashtable hs2 = new Hashtable();
                                            CheckForDuplicate(s, ref hs2, z);
                                            // Only the first kept entry sharing a key with this
                                            // copy is replaced.
                                            for (int y = 0; y < filteredResults.Count; y++)
                                            {
                                                (bool is_dup, int i) = CheckForDuplicate(filteredResults[y], ref hs2, z);

                                                if (is_dup == true)
                                                {
                                                    filteredResults[y] = s;
                                                    break;
                                                }
                                            }
                                            duplicate_index.Add(start2);
                                        }
                                    }
                                    start2 += 1;
                                }

                                if (duplicate_index.Count > 0)
                                {
                                    duplicate_index.Reverse();
                                    foreach (int i in duplicate_index)
                                    {
                                        this.SlstResults.Items.RemoveAt(i);
                                    }
                                }
                            }
                            else
                            {
                                // With neither filter selected, every record is kept, duplicates
                                // included.
                                filteredResults.AddRange(this._record);
                            }
                        }
                    }
                    else
                    {
                        if (ck_batch.Checked == true)
                        {
                            unavailableQueries += _record + Environment.NewLine;
                            last_record = "0 records found in database " + _DB.Name;
                            txtBatchResults.AppendText(last_record + Environment.NewLine);
                            if (sw != null) { sw.WriteLine(last_record); }
                        }
                    }
                }


                // Once every database has answered one query line, its filtered records are
                // appended to _recordlist, and the duplicate table is cleared with them so the
                // next line is checked on its own.
                if (filteredResults != null && filteredResults.Count > 0)
                {
                    _recordlist.AddRange(filteredResults);
                    filteredResults.Clear();
                    hs.Clear();
                }
            }

            if (ck_batch.Checked == true)
            {
                if ((objEdit != null && fromMEditor != false) || temp_file_name.Trim().Length != 0)
                {
                    Encoding LoadEncoding = null;
                    LoadEncoding = Encoding.GetEncoding(1252);

                    // Records are written back to back with no separator, in Windows-1252. This
                    // overwrites the chosen save file or the temp file meant for the editor.
                    StreamWriter sw3 = new StreamWriter(temp_file_name, false, LoadEncoding);
                    foreach (string s in _recordlist)
                    {
                        sw3.Write(s);
                    }
                    sw3.Close();
                }
            }

            if (ck_batch.Checked == true)
            {
                if (objEdit != null)
                {
                    if (fromMEditor != false)
                    {
                        mengine60.mengine60 mg = cglobal.mglobal.CreateMARCEngine();
                        int rcnt = 0;
                        String temp_name = cglobal.mglobal.GenerateTempFile("");
                        // The raw download is processed by the MARC engine into a second temp
                        // file. Only when ReadMarc returns more than zero is that file loaded into
                        // the editor and the raw file deleted.
                        if (mg.ReadMarc(ref temp_file_name, ref temp_name, ref rcnt) > 0)
                        {
                            // The editor's change and manual-edit flags are cleared, and it is
                            // reset to the first page, before the new file replaces its contents.
                            objEdit.txt_change = false;
                            objEdit.bool_manual_edit = false;
                            objEdit.CurrentPage = 0;
                            objEdit.LoadFile(temp_name, true, true, true);
                            try
                            {
                                File.Delete(temp_file_name);
                            }
                            catch { }
                        }

                        last_record = Environment.NewLine + Environment.NewLine + "Total Results Downloaded: " + this._recordlist.Count.ToString();

                        // In the editor branch the zero-results heading is always written, even
                        // when no query came up empty.
                        last_record += Environment.NewLine + "***** Zero Results ****" + Environment.NewLine + unavailableQueries;
                        txtBatchResults.AppendText(last_record);
                        if (sw != null) { sw.WriteLine(last_record); }

                    }
                    else
                    {
                        // Batch mode with an editor whose load was declined restores the normal
                        // results list in place of the batch text box.
                        txtBatchResults.Visible = false;
                        SlstResults.Visible = true;
                        SlstResults.Enabled = true;
                        Application.DoEvents();
                    }
                }
                else
                {
                    last_record = Environment.NewLine + Environment.NewLine + "Total Results Downloaded: " + this._recordlist.Count.ToString()
                     + Environment.NewLine + "Results saved to: " + temp_file_name;
                    // When results were saved to a file, the zero-results section is written only
                    // if some query came up empty.
                    if (unavailableQueries.Length > 0)
                    {
                        last_record += Environment.NewLine + "***** Zero Results *****" + Environment.NewLine + unavailableQueries;
                    }
                    txtBatchResults.AppendText(last_record);
                    if (sw != null) { sw.WriteLine(last_record); }
                }
                if (sw != null) { sw.Close(); }
            }
            else
            {
                if (this._recordlist.Count > 0)
                {
                    // The count shown is the number of rows in the list, which after duplicate
                    // removal can differ from the size of _recordlist.
                    lbResults.Text = this.SlstResults.Items.Count.ToString() + " were retrieved.";
                }
                else
                {
                    lbResults.Text = "";
                }
            }

            Cursor = Cursors.Default;
            Application.DoEvents();
        }

        /// <summary>
        /// Replaces typographic punctuation with ASCII: the three dashes become "-", the double low
        /// line becomes "_", single curly quotes and the prime become an apostrophe, and the low
        /// single quote becomes a comma. Double curly quotes and the double prime become a straight
        /// double quote, and the ellipsis becomes three periods. For example, “Smith’s”… becomes
        /// "Smith's".... Every replacement produces plain ASCII, so the order of the steps cannot
        /// change the result, and each IndexOf test only skips a Replace that would do nothing.
        /// </summary>
        private string CleanSmartText(string text)
        {
            string results = text;

            if (results.IndexOf('–') > -1)
                results = results.Replace('–', '-');
            if (results.IndexOf('—') > -1)
                results = results.Replace('—', '-');
            if (results.IndexOf('―') > -1)
                results = results.Replace('―', '-');

            if (results.IndexOf('‗') > -1)
                results = results.Replace('‗', '_');

            if (results.IndexOf('‘') > -1)
                results = results.Replace('‘', '\'');
            if (results.IndexOf('’') > -1)
                results = results.Replace('’', '\'');
            if (results.IndexOf('‚') > -1)
                results = results.Replace('‚', ',');
            if (results.IndexOf('‛') > -1)
                results = results.Replace('‛', '\'');

            if (results.IndexOf('“') > -1)
                results = results.Replace('“', '"');
            if (results.IndexOf('”') > -1)
                results = results.Replace('”', '"');
            if (results.IndexOf('„') > -1)
                results = results.Replace('„', '"');

            if (results.IndexOf('…') > -1)
                results = results.Replace("…", "...");

            if (results.IndexOf('′') > -1)
                results = results.Replace('′', '\'');
            if (results.IndexOf('″') > -1)
                results = results.Replace('″', '"');

            return results;
        }

        /// <summary>
        /// Builds, without opening, a Z39.50 connection for the current _DB. Passing bResetForError
        /// leaves out the count option, so the server's default count is used.
        /// </summary>
        private Zoom.Net.YazSharp.Connection NewConnection(bool bResetForError = false)
        {
            string limit = txtlimitrecords.Text;
            if (!cglobal.mglobal.IsNumeric(limit, ""))
            {
                // A limit that is not numeric falls back to 5 records.
                limit = "5";
            }
            // The converted value is discarded. The call only throws, FormatException or
            // OverflowException, when the limit text is not a valid unsigned 32-bit number, for
            // example "-1".
            Convert.ToUInt32(limit);

            // The port string is converted with Convert.ToInt32, so a missing or non-numeric port
            // throws here.
            Zoom.Net.YazSharp.Connection connection = new Zoom.Net.YazSharp.Connection(_DB.Host, Convert.ToInt32(_DB.Port));
            if (!String.IsNullOrEmpty(_DB.Username))
            {
                // Empty or null credentials are sent as empty strings rather than left unset.
                connection.Username = _DB.Username;
            }
            else
            {
                connection.Username = "";
            }

            if (!String.IsNullOrEmpty(_DB.Password))
            {
                connection.Password = _DB.Password;
            }
            else
            {
                connection.Password = "";
            }

            connection.DatabaseName = _DB.Database;
            if (bResetForError == false)
            {
                connection.Options["count"] = limit;
            }

            string auto_detect = "";
            string proxy = "";
            string title = "";
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "proxy", "", ref proxy);
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "auto_detect", "0", ref auto_detect);
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "title", "245", ref title);

            // With auto-detect on, the saved proxy setting is ignored and the system proxy for the
            // host is used. A host without a scheme is read as an http address; if it still cannot
            // be parsed as a URI, no proxy is set. When no proxy applies, GetProxy returns the host
            // itself, and then no proxy is set either.
            if (auto_detect == "1")
            {
                try
                {
                    Uri target_uri = new Uri(_DB.Host.Contains("://") ? _DB.Host : "http://" + _DB.Host);
                    Uri proxy_uri = WebRequest.DefaultWebProxy.GetProxy(target_uri);
                    proxy = proxy_uri != null && proxy_uri != target_uri ? proxy_uri.AbsoluteUri : null;
                }
                catch
                {
                    proxy = null;
                }

                if (proxy != null)
                {
                    connection.Options["proxy"] = proxy;
                }
            }
            else if (proxy.Length > 0)
            {
                connection.Options["proxy"] = proxy;
            }

            if (ckUnicode.Checked == true)
            {
                // An empty charset option is set when Unicode is off.
                connection.Options["charset"] = "UTF-8";
            }
            else
            {
                connection.Options["charset"] = "";
            }

            // Syntax names are matched without regard to case, and "marc21" is treated the same as
            // "usmarc". UNIMARC is requested through the preferredRecordSyntax option instead of
            // the Syntax property, and any other name leaves the connection's default syntax in
            // place.
            if (_DB.Syntax.ToLower() == "usmarc" || _DB.Syntax.ToLower() == "marc21")
            {
                connection.Syntax = Zoom.Net.RecordSyntax.USMARC;
            }
            else if (_DB.Syntax.ToLower() == "ukmarc")
            {
                connection.Syntax = Zoom.Net.RecordSyntax.UKMARC;
            }
            else if (_DB.Syntax.ToLower() == "xml")
            {
                connection.Syntax = Zoom.Net.RecordSyntax.XML;
            }
            else if (_DB.Syntax.ToLower() == "opac")
            {
                connection.Syntax = Zoom.Net.RecordSyntax.OPAC;
            }
            else if (_DB.Syntax.ToLower() == "sutrs")
            {
                connection.Syntax = Zoom.Net.RecordSyntax.SUTRS;
            }
            else if (_DB.Syntax.ToLower() == "unimarc")
            {
                connection.Options["preferredRecordSyntax"] = "1.2.840.10003.5.1";
            }
            else if (_DB.Syntax.ToLower() == "grs1")
            {
                connection.Syntax = Zoom.Net.RecordSyntax.GRS1;
            }

            return connection;
        }
    }
}
