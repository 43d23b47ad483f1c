/*
 * Loads a MARC file into a checkable list with one row per record, lets the user check rows
 * through several kinds of search, and then exports, deletes or reports the checked records. A
 * binary source is first turned into a mnemonic temp file held in gTempFile. Each later pass reads
 * the working file line by line: a leader line starts a record and a blank line ends it. Import
 * fills _pcache, which backs the virtual list, and fills display_list_items in file order. Sorting
 * reorders _pcache, so searches and exports map record numbers to rows rather than using list
 * positions. Import must run before any search, export, delete or report.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using mengine60;

namespace MarcEdit
{
    /// <summary>
    /// Each row shows a record number in its first column and the extracted display text in its
    /// second. The record number is the record's 0-based position among the records that import
    /// found. Export, delete and report act on the check state kept on each row's cached item.
    /// </summary>
    public class frmSelectMARCRecords : Form
    {
        /// <summary>
        /// Set to true when the list is sorted by the record number column and to false when it is
        /// sorted by any other column.
        /// </summary>
        private bool numberSort = true;
        /// <summary>
        /// Import adds one entry each time it reaches a record boundary. The other methods only
        /// check whether this list is empty, which tells them whether an import has run.
        /// </summary>
        private ArrayList myRecords = new ArrayList();

        #region Constructors
        /// <summary>
        /// Backing field for Columns_Reordered. It becomes true on the first column-header click
        /// and stays true for the life of the form.
        /// </summary>
        private bool pcolumns_reordered;

        /// <summary>
        /// When true, import enables Delete and disables random export, and export does not ask
        /// whether to delete. Export sets it to true before it runs the delete step, so the form
        /// keeps that mode afterwards.
        /// </summary>
        public bool bool_Delete = false;
        /// <summary>
        /// When true, export and delete write to a temp file and hand that file to objEditor
        /// instead of asking for a destination. Export also fills record_pointers in this mode.
        /// </summary>
        public bool bool_Editor = false;
        public meEditor objEditor;
        /// <summary>
        /// After an export in editor mode, this path is copied to the editor when IsPreviewFile is
        /// true.
        /// </summary>
        public string PreviewFile = "";
        public bool IsPreviewFile = false;
        /// <summary>
        /// Path of the mnemonic working copy made from a binary source. It is empty when the source
        /// is a text file, and then the search, export and delete passes read txtSource.Text
        /// directly.
        /// </summary>
        private string gTempFile = "";

        /// <summary>
        /// Filled only by an export in editor mode, with one entry per written record. The key and
        /// the value are both the record number, because pointer equals rec_number whenever a
        /// record is written.
        /// </summary>
        public Hashtable record_pointers = new Hashtable();
        /// <summary>
        /// Holds the current sort column, the sort order and the by-check flag. Column clicks
        /// update it and pass its values to ListViewItemComparer to sort _pcache.
        /// </summary>
        ListViewColumnSorter lvwColumnSorter;

        /// <summary>
        /// Export and Delete stay disabled until an import succeeds and enables them.
        /// </summary>
        public frmSelectMARCRecords()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            lvwColumnSorter = new ListViewColumnSorter();
            this.lstItems.ListViewItemSorter = lvwColumnSorter;

            //Set to double buffer the ListBox.  Should help with the multi-draw issue that
            //can sometimes occur.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            //LoadForm
            this.cmdExport.Enabled = false;
            this.cmdfDelete.Enabled = false;
            this.LoadForm();
        }		

        /// <summary>
        /// Delete stays in its designer state, which is disabled, until an import runs.
        /// </summary>
        public frmSelectMARCRecords(bool bdelete)
        {
            InitializeComponent();
            lvwColumnSorter = new ListViewColumnSorter();
            this.lstItems.ListViewItemSorter = lvwColumnSorter;
            this.cmdExport.Enabled =false;
            this.LoadForm();
        }

        internal void LoadForm()
        {
           
            return;
        }

        #endregion

        /// <summary>
        /// Column widths are set here because SizeLabels may change the layout first.
        /// </summary>
        private void frmSelectMARCRecords_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this, false);
            // The display column takes the list width minus 1.2 times the number column. For
            // example, a list 350 wide with a 95-wide number column gives 350 - (95 + 19) = 236.
            lstItems.Columns[1].Width =(int)(lstItems.Width - (this.lstItems.Columns[0].Width + this.lstItems.Columns[0].Width * .20));
        }

        private void frmSelectMARCRecords_Closing(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // The working temp file is removed when the form closes. Any error is swallowed so
                // that it cannot stop the form from closing.
                if (this.gTempFile.Trim().Length > 0 && File.Exists(gTempFile))
                    File.Delete(gTempFile);
            }
            catch { }
        }

        private void cmdExit_Click(object sender, EventArgs e)
        {
            this.Close();
            return;
        }

        private void cmdOpen_Click(object sender, EventArgs e)
        {
            string strDefaultDir = "";
            // The last folder used for opening files comes from the settings file, with the user
            // data path as its default.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref strDefaultDir);
            txtSource.Text = cglobal.mglobal.OpenFile(strDefaultDir
                , "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", "*.mrc"
                , cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"));
            if (txtSource.Text.Length != 0)
            {
                // Only a non-empty path is saved. The folder part, up to the last path separator,
                // becomes the start folder for the next open dialog.
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", txtSource.Text.Substring(0, txtSource.Text.LastIndexOf(mglobal.gslash)));
                Application.DoEvents();
            }

            return;
        }

        /// <summary>
        /// Builds the list from the source file. It splits the file into records, pulls the display
        /// field text from each record, and then switches the list into virtual mode backed by
        /// _pcache. Any earlier rows, cache entries, display texts and working temp file are
        /// discarded first, so running it twice is safe.
        /// </summary>
        private void cmdImport_Click(object sender, EventArgs e)
        {
            // A path pasted with surrounding double quotes is stripped of them so that the file
            // can be opened.
            if (txtSource.Text.StartsWith("\"") && txtSource.Text.EndsWith("\""))
                txtSource.Text = txtSource.Text.Trim(new char[] { '"' });

            string str = txtSource.Text; string d = "";
            string str2 = txtDisplayField.Text;
            string[] subfields;
            string sLine = "";
            string sMessage = "";
            string value = "";

            bool bNotFound = false;
            bool bStarted = false;

            // value is the configured title field, "245$a" by default. When a display spec equals
            // it, leading characters are skipped as described further below.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "title_tag", "245$a", ref value);

            frmStatus objStatus = new frmStatus();
            ListViewItem e_item;
            StreamReader objSR;
            FileStream fs;
            RecordOffsets ro = new RecordOffsets();
            this.myRecords.Clear();
            this._pcache.Clear();
            this.myRecords.Clear();
            // int2 counts the rows added so far, and its value becomes the record number shown on
            // the next row.
            int int2 = 0;
            mglobal gl = new mglobal();

            if (str.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/source_undefined", "Source/Input file cannot be left undefined.."));
                return;
            }

            //Let's make sure we've got a field to display in the final product...
            //if it is blank, we'll default to 245$a
            if (str2.Trim().Length == 0)
            {
                str2 = "245$a";
            }

            //Wildcards in the tag (* or x) become regex dots
            if (str2.Substring(0, 3).IndexOf("*") > -1 || str2.Substring(0, 3).ToLower().IndexOf("x") > -1)
            {
                // Only the three tag characters are rewritten, and only in lower case. For
                // example, "6xx$a" becomes "6..$a" and "*45" becomes ".45". The tag part is later
                // used as a regex against each line's tag.
                str2 = str2.Substring(0, 3).ToLower().Replace("*", ".").Replace("x", ".") + str2.Substring(3);
            }

            lstItems.BeginUpdate();
            // A list filled by an earlier import is virtual: its rows go by setting its size.
            if (lstItems.VirtualMode)
                lstItems.VirtualListSize = 0;
            else
                lstItems.Items.Clear();
            this._pcache.Clear();

            if (this.display_list_items != null)
            {
                display_list_items.Clear();
            }

            sMessage = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmSelectMARCRecords/display_field",
                "Display Field (" + str2 + ")");
            // The dictionary text may carry a {record_number} placeholder. Here that placeholder
            // receives the display spec, not a number.
            sMessage = sMessage.Replace("{record_number}", str2);

            lstItems.Columns[1].Text = sMessage;

            objStatus.lbCaption.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global",
                "messages/status_bar", "Processing file...please wait.");
            objStatus.Owner = this;
            objStatus.Show();
            Application.DoEvents();

            // Binary MARC is first converted to a mnemonic temp file. All later reads, exports and
            // deletes use that file, and it is removed when the form closes or another file is
            // imported. A text file is read itself, not through an earlier binary file's temp file.
            if (this.gTempFile.Trim().Length > 0 && File.Exists(gTempFile))
                File.Delete(gTempFile);
            this.gTempFile = "";
            // ReadMarc writes the mnemonic form of str into the temp file. A result of zero or
            // less is treated as failure. The temp path is already stored in gTempFile, so it is
            // still deleted on close or on the next import.
            if (gl.IsMARC(str) == true)
            {
                int ef = 0;
                mengine60.mengine60 objMarcEngine = cglobal.mglobal.CreateMARCEngine();
                string marcAsMnemonic;
                int processResult;

                //create a temp file
                marcAsMnemonic = cglobal.mglobal.GenerateTempFile("");
                //Save it for later...
                this.gTempFile = marcAsMnemonic;
                processResult = objMarcEngine.ReadMarc(ref str, ref marcAsMnemonic, ref ef);

                if (processResult <= 0)
                {
                    objStatus.Close();
                    lstItems.EndUpdate();
                    cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                        "general/valid_marc_error", "Undefined processing error.  Please make certain that " +
                                                    "this file is structurally valid MARC."));
                    return;
                }

                //Make the temp file our new source file
                str = marcAsMnemonic;
            }

            // Several specs may be joined with "|". For example, "245$a|100$a" yields two specs.
            // Their hits are appended in the order the lines appear in the record.
            List<string> display_fields = new List<string>();
            if (str2.IndexOf("|") > -1)
            {
                display_fields.AddRange(str2.Split(new string[] {"|"}, StringSplitOptions.RemoveEmptyEntries));
            }
            else
            {
                display_fields.Add(str2);
            }

            fs = new FileStream(str, FileMode.Open, FileAccess.Read);
            objSR = new StreamReader(fs, Encoding.UTF8);
            while (objSR.Peek() > -1)
            {
                sLine = objSR.ReadLine();
                // A blank line closes a record. So does reading the last line of the file, which
                // lets a final record with no trailing blank line still produce a row.
                if (sLine.Trim().Length == 0 || objSR.Peek() == -1)
                {
                    ro.eOffset = fs.Position - ro.sOffset;
                    this.myRecords.Add(ro);

                    // Rows are only added when a leader line started the record, so extra blank
                    // lines add no row. When no spec matched, display_list_items still gets an
                    // empty entry, which keeps its index equal to the record number.
                    if (bNotFound == false && (bStarted != false))
                    {
                        e_item = new ListViewItem();
                        e_item.Checked = false;
                        e_item.Text = int2.ToString();
                        this.display_list_items.Add(d);
                        e_item.SubItems.Add(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                            "frmSelectMARCRecords/display_field_not_found", "Display field not found"));
                        this._pcache.Add(e_item);
                        int2++;
                    }
                    else if (bNotFound)
                    {
                        if (bStarted)
                        {
                            e_item = new ListViewItem();
                            e_item.Checked = false;
                            e_item.Text = int2.ToString();
                            // Only the final "|end|" is removed. With two hits, "A|end|B|end|"
                            // becomes "A|end|B", so the separator stays in both the list text and
                            // display_list_items.
                            if (d.EndsWith("|end|"))
                            {
                                d = d.Substring(0, d.Length - ("|end|".Length));
                            }
                            this.display_list_items.Add(d);
                            e_item.SubItems.Add(d.TrimEnd(';'));
                            this._pcache.Add(e_item);
                            int2++;
                        }

                    }

                    // The status text is refreshed every 10 rows below 1000 and every 25 rows
                    // after that. This keeps large files from spending their time on repaints.
                    if (int2 < 1000)
                    {
                        if (int2 % 10 == 0)
                        {
                            sMessage = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                                "frmSelectMARCRecords/status_bar", "Processing Record " +
                                                                   int2.ToString());
                            sMessage = sMessage.Replace("{record_number}", int2.ToString());
                            objStatus.lbCaption.Text = sMessage;
                            Application.DoEvents();
                        }
                    }
                    else
                    {
                        if (int2 % 25 == 0)
                        {
                            sMessage = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages",
                                "frmSelectMARCRecords/status_bar", "Processing Record " +
                                                                   int2.ToString());
                            sMessage = sMessage.Replace("{record_number}", int2.ToString());
                            objStatus.lbCaption.Text = sMessage;
                            Application.DoEvents();
                        }
                    }
                    if (int2 % 10000 == 0)
                    {
                        objStatus.lbCaption.Text = int2.ToString() + " records read...Adding batch to the list...";
                        Application.DoEvents();
                    }
                    // The per-record display text and flags are reset so that the next record
                    // starts clean.
                    d = "";
                    bNotFound = false;
                    bStarted = false;
                }
                else
                {
                    // In a mnemonic line such as "=LDR  ...", characters 1 to 3 hold the tag. A
                    // leader marks the start of a record.
                    if (sLine.Substring(1, 3).ToLower() == "ldr" || sLine.Substring(1, 3).ToLower() == "000")
                    {
                        ro.sOffset = objSR.BaseStream.Position - (sLine.Length);
                        bStarted = true;
                    }
                    foreach (var display in display_fields)
                    {
                        // The spec's first three characters act as a regex against the line's
                        // three-character tag. For example, "6.." matches "650" and "651".
                        if (Regex.IsMatch(sLine.Substring(1, 3), display.Substring(0, 3)) != false)
                        {
                            int starting_position = 1;
                            int ind;
                            // For the title spec, a digit in column 7 (the second indicator in the
                            // line "=245  14$aThe cat") raises the start offset. Here it goes from
                            // 1 to 5, so "aThe cat" yields "cat".
                            if (display == value && cglobal.mglobal.IsNumeric(sLine.Substring(7, 1), ""))
                            {
                                ind = Convert.ToInt32(sLine.Substring(7, 1));
                                starting_position = starting_position + ind;
                            }
                            // A five-character spec such as "245$a" takes one subfield. Splitting
                            // on '$' leaves the tag and indicators in element 0, so the scan
                            // starts at element 1.
                            if (display.Length == 5)
                            {
                                subfields = sLine.Split(new char[] {'$'});
                                for (int j = 1; j < subfields.Length; j++)
                                {
                                    if (subfields[j].Substring(0, 1) == display.Substring(4, 1))
                                    {
                                        // A subfield too short for the skip keeps everything after
                                        // its code. For example, "aAb" with start offset 5 yields
                                        // "Ab". Only the first subfield with the code is used from
                                        // each line.
                                        if (subfields[j].Length > starting_position)
                                        {
                                            d = d + subfields[j].Substring(starting_position) + "|end|";
                                        }
                                        else
                                        {
                                            d = d + subfields[j].Substring(1) + "|end|";
                                        }
                                        bNotFound = true;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Any other spec length takes the line from column 6 on. For
                                // example, "=001  12345" yields "12345", and "=245  10$aTitle"
                                // yields "10$aTitle".
                                bNotFound = true;
                                if (cglobal.mglobal.IsNumeric(sLine.Substring(1, 3), ""))
                                {
                                    ind = Convert.ToInt32(sLine.Substring(1, 3));
                                    if (ind < 10)
                                    {
                                        d = d + sLine.Substring(6) + "|end|";
                                    }
                                    else
                                    {
                                        d = d + sLine.Substring(6) + "|end|";
                                    }
                                }
                                else
                                {
                                    d = d + sLine.Substring(6) + "|end|";
                                }
                            }
                        }
                    }
                }
            } //while loop

            //ListView data stream
            objSR.Close();

            // Rows are served from _pcache starting at index 0. Setting the list size makes the
            // ListView ask RetrieveVirtualItem for each row as it is drawn or read.
            this._firstitem = 0;
            int2 = this._pcache.Count;
            lstItems.VirtualMode = true;
            lstItems.VirtualListSize = this._pcache.Count;

            fs.Close();

            objStatus.Close();
            lstItems.EndUpdate();

            txt_Find.Enabled = true;

            // Delete mode enables only Delete. Otherwise Export and random export are enabled.
            if (this.bool_Delete == false)
            {
                this.cmdExport.Enabled = true;
                this.cmdfDelete.Enabled = false;
                this.cmdRandomExport.Enabled =true;
            }
            else
            {
                this.cmdfDelete.Enabled = true;
                this.cmdRandomExport.Enabled = false;
            }
            return;
        }

        /// <summary>
        /// The branches are tested in order, and the first one that applies wins. Regex and
        /// exact-word searches on the display text come before the R#:, F#: and SIZE#: prefixes.
        /// Those prefixes are therefore taken only when both boxes are clear or when "search all
        /// record data" is checked. FILE#: is always tested first.
        /// </summary>
        private void cmdFind_Click(object sender, EventArgs e)
        {
            //Creates the MEditObject which handles all of the
            //regular expression functions
            cglobal.mglobal.CreateMEditObject(null);

            string str = txt_Find.Text;
            int counter = 0;
            string print_statement;

            //Clear prior selections
            if (this.ck_retain.Checked == false)
            {
                // Unless Retain is checked, every row is unchecked first. An empty search
                // therefore just clears the list.
                for (int ind = 0; ind < lstItems.Items.Count; ind++)
                {
                    lstItems.Items[ind].Checked = false;
                }
            }

            if (str.Length == 0)
                return;
            
            frmStatus objStatus = new frmStatus();
            objStatus.lbCaption.Text = "Searching and selecting items....please wait.";
            objStatus.Show();

            // The text after "FILE#:" is the path of a term file, searched against the display
            // texts.
            if (str.Length > 6 && str.Substring(0, 6) == "FILE#:")
            {
                counter = this.Record_Field_Search(str.Substring(6), true);
            }
            else if (this.ck_find_all.Checked == false && ck_use_regex.Checked == true)
            {
                counter = this.Regular_Expression_Search(str, ck_find_all.Checked);
            }
            else if (ckExactWord.Checked == true && this.ck_find_all.Checked == false )
            {
                // Exact word becomes an escaped pattern inside word boundaries. For example, "cat"
                // matches "The cat sat" but not "catalog".
                counter = this.Regular_Expression_Search(@"\b" + Regex.Escape(str) + @"\b", ck_find_all.Checked);
            }
            else if (str.Length >= 3 && str.Substring(0, 3) == "R#:")
            {
                str = str.Substring(3);
                // A number that does not parse throws inside Record_Number_Search. The message is
                // shown here, and rows checked before the bad part stay checked.
                try
                {
                    counter = this.Record_Number_Search(str);
                }
                catch (Exception er)
                {
                    cglobal.mglobal.RaiseMessage(er.Message);
                }
            }
            else if (str.Length >= 3 && str.Substring(0, 3) == "F#:")
            {
                str = str.Substring(3);
                // The field search compares subfield text in lower case. The query is lowered here
                // unless Match Case or regex is on.
                if (ckMatchCase.Checked == false && ck_use_regex.Checked != true)
                    str = str.ToLower();

                counter = this.Record_Field_Search(str);
            }
            else if (str.StartsWith("SIZE#:"))
            {
                // A ">" selects records longer than the number, and anything else selects shorter
                // ones. For example, "SIZE#: >1000" passes "1000" with mode 1. The file is always
                // scanned for this.
                if (str.IndexOf(">") > -1)
                {
                    counter = this.Generic_Search(str.Substring("SIZE#:".Length).Trim(new char[] { ' ', '<', '>' }), true, 1, false, false, false);
                }
                else
                {
                    counter = this.Generic_Search(str.Substring("SIZE#:".Length).Trim(new char[] { ' ', '<', '>' }), true, -1, false, false, false);
                }
            }
            else
            {
                counter = this.Generic_Search(str, ck_find_all.Checked, 0, ck_use_regex.Checked, ckExactWord.Checked, ckMatchCase.Checked);
            }
            objStatus.Close();
            // Changing Checked on cached virtual items does not repaint the list by itself, so the
            // whole list is redrawn.
            lstItems.Invalidate();
            print_statement = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/fields_selected", counter.ToString() + " records have been selected.");
            print_statement = print_statement.Replace("{record_number}", counter.ToString());

            cglobal.mglobal.RaiseMessage(print_statement);

            return;
        }

        /// <summary>
        /// Each non-blank line of the file is a term. A plain term checks the row that FindInList
        /// finds for it. A term prefixed with "!=" is handled afterwards: it checks every
        /// still-unchecked row whose lowercased display text does not contain it. The return value
        /// is the number of checks made.
        /// </summary>
        private int File_Search(String str_Find)
        {
            string text1;
            bool bNotOperator;

            ArrayList list1 = new ArrayList();
            int counter = 0;

            MessageBox.Show("called");

            var sr = new StreamReader(str_Find, Encoding.UTF8);
            while (sr.Peek() > -1)
            {
                text1 = sr.ReadLine();
                MessageBox.Show(text1);
                if (text1.Trim().Length > 0)
                {
                    MessageBox.Show(text1);
                    list1.Add(text1);
                }
            }
            sr.Close();

            string find = "";
            bool combined_bool = false;

            for (int i = 0; i < list1.Count; i++)
            {
                find = (string)list1[i];

                // The "!=" prefix is stripped, and the term is skipped in the first pass.
                // combined_bool records that a second pass is needed.
                if (find.StartsWith("!="))
                {
                    find = find.Substring(2);
                    bNotOperator = true;
                    combined_bool = true;
                    MessageBox.Show("here");
                }
                else
                    bNotOperator = false;

                int pos = -1;
                //Let's index the searches...
                if (bNotOperator == false)
                {
                    pos = this.FindInList(find);
                    if (pos > -1)
                    {
                        lstItems.Items[pos].Checked = true;
                        counter += 1;
                    }
                }
            }

            if (combined_bool == true)
            {
                int inner_counter = lstItems.Items.Count;
                for (int i = 0; i < list1.Count; i++)
                {
                    find = (string)list1[i];
                    if (find.StartsWith("!="))
                    {
                        find = find.Substring(2);
                        for (int index = 0; index < inner_counter; index++)
                        {
                            if (!lstItems.Items[index].Checked)
                            {
                                if (lstItems.Items[index].SubItems[1].Text.ToLower().IndexOf(find) == -1)
                                {
                                    lstItems.Items[index].Checked = true;
                                    counter++;
                                }
                            }
                        }
                    }
                }
            }
            return counter;
        }

        /// <summary>
        /// Walks _pcache in its current order and compares the display text with find, ignoring
        /// case. On a match it returns the position of that row.
        /// </summary>
        private int FindInList(string find)
        {
            int counter = -1;
            foreach (var item in this._pcache)
            {
                counter++;

                if (item.SubItems[1].Text.ToLower() == find.ToLower())
                {
                    return counter;
                }
            }
            return counter;
        }

        private Dictionary<int, int> RecordRows()
        {
            // Maps each record number to its current row position, whatever the sort order.
            var rows = new Dictionary<int, int>();
            // Row texts are the record numbers given at import. For example, if a sort puts record
            // 7 at position 0, then rows[7] is 0.
            for (int i = 0; i < this._pcache.Count; i++)
                rows[Convert.ToInt32(this._pcache[i].Text)] = i;
            return rows;
        }

        private int Regular_Expression_Search(string str_Find)
        {
            return Regular_Expression_Search(str_Find, false);
        }

        /// <summary>
        /// Without b_all, the pattern is run against each row's display text. With b_all, the
        /// working file is scanned, and a record is checked at its first line that matches. Either
        /// way, a bad pattern is reported and the count found so far is returned.
        /// </summary>
        private int Regular_Expression_Search(String str_Find, bool b_all)
        {
            if (!b_all)
            {
                int int1 = 0;
                Regex r;

                try
                {
                    r = new Regex(str_Find, RegexOptions.Singleline);
                    for (int i = 0; i < lstItems.Items.Count; i++)
                    {
                        Match m = r.Match(lstItems.Items[i].SubItems[1].Text);
                        if (m.Success)
                        {
                            lstItems.Items[i].Checked = true;
                            int1 += 1;
                        }
                    }
                }
                catch (Exception er)
                {
                    cglobal.mglobal.RaiseMessage(er.Message);
                }
                return int1;
            }
            else
            {
                string text1;
                int int1 = 0;
                int counter = -1;

                try
                {
                    // The pattern is built once before the files are opened, so a bad
                    // pattern is reported before any stream is opened.
                    Regex r1 = new Regex(str_Find, RegexOptions.Singleline);
                    var rows = RecordRows();
                    string gloader = cglobal.mglobal.GenerateTempFile("");

                    FileStream fs;
                    if (gTempFile.Length > 0 && File.Exists(gTempFile))
                        fs = new FileStream(gTempFile, FileMode.Open, FileAccess.Read);
                    else
                        fs = new FileStream(this.txtSource.Text, FileMode.Open, FileAccess.Read);

                    StreamReader objSR = new StreamReader(fs, Encoding.UTF8);
                    UTF8Encoding objUTF8 = new UTF8Encoding(false);

                    FileStream objFS_Out = new FileStream(gloader, FileMode.OpenOrCreate, FileAccess.Write);
                    StreamWriter objSW = new StreamWriter(objFS_Out, objUTF8);

                    bool bNotFound = false;
                    while (objSR.Peek() > -1)
                    {
                        text1 = objSR.ReadLine();

                        if (text1.Trim().Length > 0)
                        {
                            // A leader line, either "=LDR" in any case or "=000", starts the next
                            // record. counter then holds its 0-based record number.
                            if (text1.Substring(0, 4).ToLower() == "=ldr" || text1.Substring(0, 4) == "=000")
                            {
                                counter++;
                                bNotFound = false;
                            }

                            if (bNotFound == false)
                            {
                                // Matching starts at index 4, past "=tag", so the tag itself
                                // cannot match. Once a record is checked, its later lines are
                                // skipped until the next leader.
                                Match m = r1.Match(text1, 4);
                                //If we match, we can stop processing this record
                                //because we are only looking for a first occurence...
                                if (m.Success != false)
                                {
                                    lstItems.Items[rows[counter]].Checked = true;
                                    int1 += 1;
                                    bNotFound = true;
                                }
                            }
                        }
                    }

                    objSR.Close();
                    objSW.Close();
                    fs.Close();
                    objFS_Out.Close();

                    return int1;
                }
                catch (Exception er)
                {
                    cglobal.mglobal.RaiseMessage(er.Message);
                }

                return int1;
            }
        }

        private int Generic_Search(string str_Find)
        {
            return Generic_Search(str_Find, false, 0, false, false, false);
        }

        /// <summary>
        /// Without b_all, only the display texts are searched. This branch reads the Match Case and
        /// regex boxes rather than the bMatchCase and isRegEx arguments. With b_all, the working
        /// file is scanned record by record: either by leader length (bySize -1 or 1) or by the
        /// whole record's text.
        /// </summary>
        private int Generic_Search(String str_Find
            , bool b_all
            , int bySize = 0
            , bool isRegEx = false
            , bool bExactMatch = false
        , bool bMatchCase = false)
        {
            bool bFound = false;
            int lngcount = lstItems.Items.Count;
            if (b_all == false)
            {
                int counter = 0;
                for (int i = 0; i < lngcount; i++)
                {
                    if (lstItems.Items[i] == null)
                        break;

                    // With both boxes clear, the search is a case-insensitive substring test. With
                    // Match Case on, it is case-sensitive. With regex on, nothing is matched here,
                    // because cmdFind sends regex searches on the display text elsewhere.
                    if (this.ckMatchCase.Checked == false && ck_use_regex.Checked == false)
                    {
                        if (lstItems.Items[i].SubItems[1].Text.ToLower().IndexOf(str_Find.ToLower()) > -1)
                        {
                            lstItems.Items[i].Checked = true;
                            counter += 1;
                        }
                    }
                    else
                    {
                        if (ckMatchCase.Checked == true)
                        {
                            if (lstItems.Items[i].SubItems[1].Text.IndexOf(str_Find) > -1)
                            {
                                lstItems.Items[i].Checked = true;
                                counter += 1;
                            }
                        }
                    }
                }
                return counter;
            }
            else
            {
                string text1;
                int counter = -1;
                int int1 = 0;
                // Row positions are captured once. Each record's 0-based counter is looked up to
                // find which row to check.
                var rows = RecordRows();

                // A bad pattern is reported before any stream is opened.
                if (isRegEx == true && bExactMatch == false)
                {
                    try
                    {
                        new Regex(str_Find);
                    }
                    catch (Exception er)
                    {
                        cglobal.mglobal.RaiseMessage(er.Message);
                        return int1;
                    }
                }
                
                string gloader = cglobal.mglobal.GenerateTempFile("");
                
                FileStream fs;
                if (gTempFile.Length > 0 && File.Exists(gTempFile))
                    fs = new FileStream(gTempFile, FileMode.Open, FileAccess.Read);
                else
                    fs = new FileStream(this.txtSource.Text, FileMode.Open, FileAccess.Read);

                StreamReader objSR = new StreamReader(fs, Encoding.UTF8);
                UTF8Encoding objUTF8 = new UTF8Encoding(false);

                FileStream objFS_Out = new FileStream(gloader, FileMode.OpenOrCreate, FileAccess.Write);
                StreamWriter objSW = new StreamWriter(objFS_Out, objUTF8);
                string record_data = "";
                bool b_found = false;

                while (objSR.Peek() > -1)
                {
                    text1 = objSR.ReadLine();

                    // Lines are joined with no separator. A search can therefore match text that
                    // runs across the end of one line and the start of the next.
                    record_data += text1;

                    if (text1.Trim().Length > 0)
                    {
                        // "=ldr" always starts a record. "=000" starts one only when no record is
                        // open, and bFound tracks that until the closing blank line.
                        if (text1.Substring(0, 4).ToLower() == "=ldr" || (text1.Substring(0, 4) == "=000" && bFound == false))
                        {
                            bFound = true;
                            record_data = text1;
                            counter += 1;
                            b_found = false;

                            if (bySize != 0)
                            {
                                // Characters 6 to 10 of the leader line are the five-digit record
                                // length. For example, in "=LDR  01234nam..." the length is 1234,
                                // and with "SIZE#: >1000" that record is checked.
                                string length = text1.Substring(6, 5);
                                if (cglobal.mglobal.IsNumeric(length, "") && cglobal.mglobal.IsNumeric(str_Find, ""))
                                {
                                    if (bySize == -1)
                                    {
                                        if (Convert.ToInt32(length) < Convert.ToInt32(str_Find))
                                        {
                                            lstItems.Items[rows[counter]].Checked = true;
                                            int1 += 1;
                                            b_found = true;
                                        }
                                    }
                                    else if (bySize == 1)
                                    {
                                        if (Convert.ToInt32(length) > Convert.ToInt32(str_Find))
                                        {
                                            lstItems.Items[rows[counter]].Checked = true;
                                            int1 += 1;
                                            b_found = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A record's text is tested only when a blank line closes it. Size mode
                        // has already decided at the leader, so it skips this test.
                        bFound = false;

                        if (b_found == false && bySize == 0)
                        {
                            if (b_all == true)
                            {
                                // The branches are tested in order. Plain case-sensitive search
                                // comes first, then case-insensitive, then exact word, then regex.
                                // Exact word wins over regex, and it is case-sensitive whatever
                                // bMatchCase says.
                                if (isRegEx == false && bExactMatch == false && bMatchCase != false)
                                {
                                    if (record_data.IndexOf(str_Find) > -1)
                                    {
                                        lstItems.Items[rows[counter]].Checked = true;
                                        int1 += 1;
                                        b_found = true;
                                    }
                                }
                                else if (isRegEx == false && bExactMatch == false && bMatchCase == false)
                                {
                                    if (record_data.ToLower().IndexOf(str_Find.ToLower()) > -1)
                                    {
                                        lstItems.Items[rows[counter]].Checked = true;
                                        int1 += 1;
                                        b_found = true;
                                    }
                                }
                                else if (bExactMatch == true)
                                {
                                    bool bMatch = false;
                                    bMatch = Regex.IsMatch(record_data, @"\b" + Regex.Escape(str_Find) + @"\b");
                                    if (bMatch == true)
                                    {
                                        lstItems.Items[rows[counter]].Checked = true;
                                        int1 += 1;
                                        b_found = true;
                                    }

                                }
                                else if (isRegEx == true)
                                {
                                    if (Regex.IsMatch(record_data, str_Find) == true)
                                    {
                                        lstItems.Items[rows[counter]].Checked = true;
                                        int1 += 1;
                                        b_found = true;
                                    }
                                }
                            }
                        }
                    }
                }

                objSR.Close();
                objSW.Close();
                fs.Close();
                objFS_Out.Close();

                return int1;
            }

        }

        /// <summary>
        /// Record number search operator responsible for selecting
        /// records by their numbers not titles
        /// </summary>
        /// <param name="str_Find">search string.  Ranges are acceptable.</param>
        /// <returns>number of selections</returns>
        private int Record_Number_Search(String str_Find)
        {
            int int1 = 0;
            int counter = 0;
            var rows = RecordRows();
            int pos;

            // A comma-separated list may mix single numbers and inclusive ranges. For example,
            // "1,4-6" checks records 1, 4, 5 and 6 and returns 4. Numbers with no row are skipped.
            if (str_Find.IndexOf(",") > -1)
            {
                string[] strArray = str_Find.Split(',');
                for (int i = 0; i < strArray.Length; i++)
                {
                    int1 = strArray[i].IndexOf("-");
                    if (int1 < 0)
                    {
                        if (rows.TryGetValue(Convert.ToInt32(strArray[i]), out pos))
                        {
                            lstItems.Items[pos].Checked = true;
                            counter += 1;
                        }
                    }
                    else
                    {
                        for (int j = Convert.ToInt32(strArray[i].Substring(0, int1)); j <= Convert.ToInt32(strArray[i].Substring(int1 + 1)); j++)
                        {
                            if (!rows.TryGetValue(j, out pos))
                                continue;
                            lstItems.Items[pos].Checked = true;
                            counter += 1;
                        }
                    }
                }
            }
            else
            {
                int1 = str_Find.IndexOf("-");
                if (int1 < 0)
                {
                    if (rows.TryGetValue(Convert.ToInt32(str_Find), out pos))
                    {
                        lstItems.Items[pos].Checked = true;
                        counter += 1;
                    }
                }
                else
                {
                    for (int i = Convert.ToInt32(str_Find.Substring(0, int1)); i <= Convert.ToInt32(str_Find.Substring(int1 + 1)); i++)
                    {
                        if (!rows.TryGetValue(i, out pos))
                            continue;
                        lstItems.Items[pos].Checked = true;
                        counter += 1;
                    }
                }
            }

            return counter;
        }

        private int Record_Field_Search(String str_Find)
        {
            return Record_Field_Search(str_Find, false);
        }

        /// <summary>
        /// With file set, str_Find is the path of a term file whose terms are matched against
        /// display_list_items. Otherwise it is a field query run over the working file. The result
        /// counts the checks made. It returns -1 after a regex error, and after a file that cannot
        /// be opened it returns 0.
        /// </summary>
        private int Record_Field_Search(String str_Find, bool file)
        {
            string[] strArray1, str_field;
            string text1 = "";
            string text2 = "";
            string text3 = "";
            string[] strArray2;
            int counter = -1;
            int int1 = 0;
            var rows = RecordRows();

            if (file == true)
            {
                frmStatus objStatus = new frmStatus();
                lstItems.BeginUpdate();
                counter = 0;
                object[] objArray = new object[lstItems.Items.Count];
                lstItems.Items.CopyTo(objArray, 0);


                StreamReader sr;
                try
                {
                    sr = new StreamReader(str_Find, Encoding.UTF8);
                }
                catch (Exception er)
                {
                    lstItems.EndUpdate();
                    cglobal.mglobal.RaiseMessage(er.Message);
                    return counter;
                }
                var terms = new List<string>();
                while (sr.Peek() > -1)
                {
                    text2 = sr.ReadLine();
                    if (text2.Trim().Length > 0)
                    {
                        // Without Match Case or regex, terms are stored in lower case. The
                        // non-regex comparisons below also ignore case in that setting.
                        if (ckMatchCase.Checked == false && ck_use_regex.Checked == false)
                        {
                            text2 = text2.ToLower();
                        }
                        terms.Add(text2);
                    }
                }
                sr.Close();

                objStatus.lbCaption.Text = "Terms loaded...prepping to search";
                objStatus.Show();
                Application.DoEvents();



                // The larger collection goes in the inner loop. With more records than terms, each
                // record tries the terms and stops at its first hit unless multiple matches are
                // allowed. With more terms than records, the loops swap.
                if (this.display_list_items.Count > terms.Count)
                {
                    for (int i = 0; i < display_list_items.Count; i++)
                    {
                        if (this.ck_use_regex.Checked == true)
                        {
                            try
                            {
                                foreach (string term in terms)
                                {
                                    text1 = term;

                                    // display_list_items[i] belongs to record i, so rows[i] gives
                                    // its current row. Each term is used as a raw pattern here.
                                    bool match = Regex.IsMatch(display_list_items[i], text1,
                                        RegexOptions.Singleline | RegexOptions.CultureInvariant);
                                    if (match == true)
                                    {
                                        lstItems.Items[rows[i]].Checked = true;
                                        counter++;

                                        if ((ck_multiple_matches.Checked == false))
                                            break;
                                    }
                                }
                            }
                            catch (Exception regex_error)
                            {
                                cglobal.mglobal.RaiseError("Exception: " + regex_error.ToString() + "\nStopping Process.");
                                objStatus.Close();
                                lstItems.EndUpdate();
                                return -1;
                            }
                        }
                        else if (this.ckExactWord.Checked == false)
                        {
                            foreach (string term in terms)
                            {

                                int pos = -1;
                                if (ckMatchCase.Checked == false)
                                {
                                    pos = display_list_items[i].IndexOf(term,
                                        StringComparison.InvariantCultureIgnoreCase);

                                }
                                else
                                {
                                    pos = display_list_items[i].IndexOf(term);
                                }

                                if (pos > -1)
                                {
                                    lstItems.Items[rows[i]].Checked = true;
                                    counter += 1;

                                    if ((ck_multiple_matches.Checked == false))
                                        break;
                                }
                            }

                        }
                        else
                        {
                            RegexOptions options = RegexOptions.Singleline | RegexOptions.CultureInvariant;
                            if (ckMatchCase.Checked == false)
                            {
                                options = RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant;
                            }

                            foreach (string term in terms)
                            {
                                text1 = term;

                                bool match = Regex.IsMatch(display_list_items[i], @"\b" + Regex.Escape(text1) + @"\b", options);
                                if (match == true)
                                {
                                    lstItems.Items[rows[i]].Checked = true;
                                    counter++;

                                    if ((ck_multiple_matches.Checked == false))
                                        break;
                                }
                            }
                        }

                        //Status update counter
                        if (i < 1000)
                        {
                            if (i % 10 == 0)
                            {
                                string status_message = "Current Records Searched: " + i.ToString();
                                objStatus.lbCaption.Text = status_message;
                                Application.DoEvents();
                            }
                        }
                        else
                        {
                            if (i % 25 == 0)
                            {
                                string status_message = "Current Records Searched: " + i.ToString();
                                objStatus.lbCaption.Text = status_message;
                                Application.DoEvents();
                            } 
                        }
                    }

                }
                else
                {
                    // matched marks records that are already counted once repeat matches are off,
                    // because the term loop is now on the outside.
                    var matched = new bool[display_list_items.Count];
                    for (int i = 0; i < terms.Count; i++)
                    {
                        if (this.ck_use_regex.Checked == true)
                        {
                            try
                            {
                                for (int j = 0; j < display_list_items.Count; j++)
                                {
                                    text1 = display_list_items[j];

                                    bool match = Regex.IsMatch(text1, terms[i],
                                        RegexOptions.Singleline | RegexOptions.CultureInvariant);
                                    if (match == true && !matched[j])
                                    {
                                        lstItems.Items[rows[j]].Checked = true;
                                        counter++;

                                        // Here the inner loop runs over records, so without
                                        // multiple matches a record already matched by an
                                        // earlier term is not counted again.
                                        if ((ck_multiple_matches.Checked == false))
                                            matched[j] = true;
                                    }
                                }
                            }
                            catch (Exception regex_error)
                            {
                                cglobal.mglobal.RaiseError("Exception: " + regex_error.ToString() + "\nStopping Process.");
                                objStatus.Close();
                                lstItems.EndUpdate();
                                return -1;
                            }
                        }
                        else
                        {
                            if (this.ckExactWord.Checked == false)
                            {
                                for (int j = 0; j < display_list_items.Count; j++)
                                {
                                    // This non-regex path ignores case unless match case is set,
                                    // as the terms were lowercased earlier in that case.
                                    if (!matched[j] && this.display_list_items[j].IndexOf(terms[i], ckMatchCase.Checked ? StringComparison.CurrentCulture : StringComparison.InvariantCultureIgnoreCase) > -1)
                                    {
                                        lstItems.Items[rows[j]].Checked = true;
                                        counter++;

                                        if ((ck_multiple_matches.Checked == false))
                                            matched[j] = true;
                                    }
                                }
                            }
                            else
                            {
                                try
                                {
                                    RegexOptions options = RegexOptions.Singleline | RegexOptions.CultureInvariant;
                                    if (ckMatchCase.Checked == false)
                                    {
                                        options = RegexOptions.IgnoreCase | RegexOptions.Singleline |
                                                  RegexOptions.CultureInvariant;
                                    }

                                    for (int j = 0; j < display_list_items.Count; j++)
                                    {
                                        text1 = display_list_items[j];

                                        bool match = Regex.IsMatch(text1, @"\b" + Regex.Escape(terms[i]) + @"\b", options);
                                        if (match == true && !matched[j])
                                        {
                                            lstItems.Items[rows[j]].Checked = true;
                                            counter++;

                                            if ((ck_multiple_matches.Checked == false))
                                                matched[j] = true;
                                        }
                                    }
                                }
                                catch (Exception regex_error)
                                {
                                    cglobal.mglobal.RaiseError("Exception: " + regex_error.ToString() +
                                                               "\nStopping Process.");
                                    objStatus.Close();
                                    lstItems.EndUpdate();
                                    return -1;
                                }
                            }

                            //Status update counter
                            if (i < 1000)
                            {
                                if (i % 10 == 0)
                                {
                                    string status_message = "Terms Queried against all records: " + i.ToString();
                                    objStatus.lbCaption.Text = status_message;
                                    Application.DoEvents();
                                }
                            }
                            else
                            {
                                if (i % 25 == 0)
                                {
                                    string status_message = "Terms Queried against all records: " + i.ToString();
                                    objStatus.lbCaption.Text = status_message;
                                    Application.DoEvents();
                                }
                            }
                        }
                    }
                }

                objStatus.Close();
                lstItems.EndUpdate();
                return counter;
            }

            // Field specs are split on ':'. For example, "245$acat" gives the line prefix "=245",
            // the subfield code "a" and the text "cat". A spec without "$", such as "650", checks
            // any record that has that tag.
            strArray1 = str_Find.Split(new char[] { ':' });
            str_field = new string[strArray1.Length];

            for (int z = 0; z < strArray1.Length; z++)
            {
                if (strArray1[z].IndexOf("$") > -1)
                {
                    str_field[z] = (strArray1[z].Substring(strArray1[z].IndexOf("$") + 1).TrimEnd());
                    strArray1[z] = "=" + strArray1[z].Substring(0, 3);
                    if (str_field[z].Length > 1)
                    {
                        text3 = str_field[z].Substring(1);
                        str_field[z] = str_field[z].Substring(0, 1);
                    }
                }
                else
                {
                    strArray1[z] = "=" + strArray1[z];
                    str_field[z] = "";
                }
            }

            string gloader = cglobal.mglobal.GenerateTempFile("");
            FileStream fs;
            if (gTempFile.Length > 0 && File.Exists(gTempFile))
                fs = new FileStream(gTempFile, FileMode.Open, FileAccess.Read);
            else
                fs = new FileStream(this.txtSource.Text, FileMode.Open, FileAccess.Read);

            StreamReader objSR = new StreamReader(fs, Encoding.UTF8);

            UTF8Encoding objUTF8 = new UTF8Encoding(false);
            FileStream objFS_Out = new FileStream(gloader, FileMode.OpenOrCreate, FileAccess.Write);
            StreamWriter objSW = new StreamWriter(objFS_Out, objUTF8);

            while (objSR.Peek() > -1)
            {
                text2 = objSR.ReadLine();
                if (text2.Trim().Length > 0)
                {
                    // In this pass only "=ldr" lines advance the record counter.
                    if ((text2.Substring(0, 4).ToLower() == "=ldr"))
                        counter = counter + 1;

                    // The first four characters of the line must equal a spec prefix exactly. For
                    // example, "=245  10$aThe Cat" matches "=245" and is then searched by
                    // subfield.
                    int pos = Array.IndexOf(strArray1, text2.Substring(0, 4));
                    if (pos > -1)
                    {
                        if (str_field[pos] != "")
                        {
                            strArray2 = text2.Split(new char[] { '$' });
                            for (int i = 0; i < strArray2.Length; i++)
                            {
                                if ((strArray2[i].Substring(0, 1) == str_field[pos].Substring(0, 1)) &&
                                    (strArray2[i].ToLower().IndexOf(str_field[pos].Substring(1)) > -1))
                                {
                                    // The match ignores case. For example, subfield "aThe Cat"
                                    // contains "cat". The count grows once per matching line, not
                                    // once per record.
                                    if (text3 != "")
                                    {
                                        if (strArray2[i].ToLower().IndexOf(text3.ToLower().Trim()) > -1)
                                        {
                                            lstItems.Items[rows[counter]].Checked = true;
                                            int1 += 1;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        lstItems.Items[rows[counter]].Checked = true;
                                        int1 += 1;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            lstItems.Items[rows[counter]].Checked = true;
                            int1 += 1;
                        }
                    }
                }
            }

            objSR.Close();
            objSW.Close();
            fs.Close();
            objFS_Out.Close();

            return int1;
        }

        /// <summary>
        /// Writes every unchecked record to a new file and drops the checked ones. The result can
        /// replace the source or go to a chosen file, and in editor mode it is loaded into the
        /// editor. Reading uses the working temp file when there is one.
        /// </summary>
        private void cmdfDelete_Click(object sender, EventArgs e)
        {
            var arrItems = new ArrayList(lstItems.Items.Count);
            string strSource = txtSource.Text;
            string strDest = "";
            string text7 = "";
            string strText = "";
            string strMessage = "";
            string text6 = "";
            string strRecord = "";

            int int1;

            for (int i = 0; i < lstItems.Items.Count; i++)
            {
                // arrItems holds each row's record number in current row order. IndexOf(n)
                // therefore gives the row that shows record n, whatever the sort.
                arrItems.Add(lstItems.Items[i].SubItems[0].Text);
                Application.DoEvents();
            }

            frmStatus objStatus = new frmStatus();

            if (myRecords.Count == 0)
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/source_undefined", "Source/Input file cannot be left undefined.."));
            }
            else
            {
                if (bool_Editor == false)
                {
                    // With "resave in source" checked, the result is first written to a temp file
                    // and copied over the source further below.
                    if (ckSource.Checked == true)
                    {
                        strDest = cglobal.mglobal.GenerateTempFile("");
                    }
                    else
                    {
                        // A ".mrk8" source lists the UTF-8 text type first in the save dialog.
                        // Cancelling the dialog ends the delete before anything is read.
                        if (txtSource.Text.EndsWith(".mrk8") == true)
                        {
                            text7 = "MARC UTF-8 Text File (*.mrk8)|*.mrk8|MARC Text File (*.mrk)|*.mrk|Text Files (*.txt)|*.txt|MARC21XML, MODS (*.xml)|*.xml|MARC21XML (*.mrcx)|*.mrcx|All Files (*.*)|*.*";
                            text6 = ".mrk8";
                        }
                        else
                        {
                            text7 = "MARC Text File (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|MARC Files (*.mrc)|*.mrc|Text Files (*.txt)|*.txt|MARC21XML, MODS (*.xml)|*.xml|MARC21XML (*.mrcx)|*.mrcx|All Files (*.*)|*.*";
                            text6 = ".mrk";
                        }
                        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref strText);
                        strDest = cglobal.mglobal.SaveFile(strText, text7, text6, "Remaining Records");
                        if (strDest.Trim().Length != 0)
                        {
                            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", strDest.Substring(0, strDest.LastIndexOf(mglobal.gslash)));
                            Application.DoEvents();
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                else
                {
                    strDest = cglobal.mglobal.GenerateTempFile("");
                }


                FileStream objSource;
                FileStream objDest;

                StreamReader objSR;
                StreamWriter objSW;

                if (this.gTempFile.Trim().Length > 0)
                {
                    UTF8Encoding utf8 = new UTF8Encoding(false);
                    objSource = new FileStream(this.gTempFile, FileMode.Open, FileAccess.Read);
                    objSR = new StreamReader(objSource, utf8);
                    objDest = new FileStream(strDest, FileMode.Create, FileAccess.Write);
                    objSW = new StreamWriter(objDest, utf8);
                }
                else
                {
                    UTF8Encoding utf8 = new UTF8Encoding(false);
                    objSource = new FileStream(strSource, FileMode.Open, FileAccess.Read);
                    objSR = new StreamReader(objSource, utf8);
                    objDest = new FileStream(strDest, FileMode.Create, FileAccess.Write);
                    objSW = new StreamWriter(objDest, utf8);
                }

                objStatus.lbCaption.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmSelectMARCRecords/status_bar", "Processing File...Please wait.");
                objStatus.Show();
                Application.DoEvents();
                int1 = -1;
                lstItems.BeginUpdate();

                while (objSR.Peek() > -1)
                {
                    strMessage = objSR.ReadLine();
                    // A blank line closes the record built so far. The record is written only if
                    // its row is unchecked, and it is dropped when the row is checked.
                    if (strMessage.Trim().Length == 0)
                    {
                        if (strRecord.Length != 0)
                        {
                            if (lstItems.Items.Count > int1)
                            {
                                int index = arrItems.IndexOf(int1.ToString());
                                if (index > -1)
                                {
                                    if (!lstItems.Items[index].Checked)
                                    {
                                        lstItems.Items[index].Text = int1.ToString();
                                        objSW.WriteLine(strRecord);
                                        strRecord = "";
                                    }
                                    else
                                        strRecord = "";
                                }
                            }
                        }
                    }
                    else
                    {
                        if (strMessage.ToLower().Substring(0, 4) == "=ldr")
                        {
                            // int1 is the 0-based number of the current record, and it matches the
                            // numbers shown in the rows.
                            int1++;
                        }
                        strRecord = strRecord + strMessage + Environment.NewLine;
                    }
                    if (int1 % 100 == 0)
                    {
                        objStatus.lbCaption.Text = "Processing record number " + int1;
                        Application.DoEvents();
                    }
                }

                lstItems.EndUpdate();
                
                objSW.Close(); //Destination write stream
                objSR.Close();
                objSource.Close();
                objDest.Close();

                // The remaining records replace the working temp file, from which a binary source
                // or a ".mrc" save file is made below.
                if(this.gTempFile.Trim().Length > 0)
                    File.Copy(strDest, this.gTempFile, true);
                   
                if (ckSource.Checked == true)
                {
                    //Copy the file to the current MRC file
                    if(this.gTempFile.Trim().Length > 0)
                    {
                        int err = 0;
                        mengine60.mengine60 objMarcEngine = cglobal.mglobal.CreateMARCEngine();
                        // ReadMnemonic converts the mnemonic file named first into MARC at the
                        // second path. The binary source is thus rebuilt from the remaining
                        // records.
                        objMarcEngine.ReadMnemonic(ref this.gTempFile, ref strSource, ref err);  //errorcode
                    }
                    else
                    {
                        File.Copy(strDest, strSource, true);
                    }
                }
                else
                {
                    // A ".mrc" destination holds mnemonic text at this point. With a working file,
                    // that file is converted straight into the destination. Without one, the
                    // destination is converted into a temp file that is then copied back over it.
                    if (strDest.EndsWith("mrc"))
                    {
                        int err = 0;
                        string mrcTmp = cglobal.mglobal.GenerateTempFile("");
                        mengine60.mengine60 objMarcEngine = cglobal.mglobal.CreateMARCEngine();

                        if (this.gTempFile.Trim().Length > 0)
                            objMarcEngine.ReadMnemonic(ref this.gTempFile, ref strDest, ref err);  //errorcode
                        else
                        {
                            objMarcEngine.ReadMnemonic(ref strDest, ref mrcTmp, ref err);  //errorcode
                            if (File.Exists(mrcTmp))
                            {
                                try
                                {
                                    File.Copy(mrcTmp, strDest, true);
                                    File.Delete(mrcTmp);
                                }
                                catch { }
                            }
                        }
                    }
                }

                objStatus.Close();
                if (bool_Editor == false)
                {
                    cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/records_deleted", "Selected records have been deleted."));
                    // The working file or the source has changed, so the list is built again from
                    // the source and its rows match the records later searches and exports read.
                    if (this.gTempFile.Trim().Length > 0 || ckSource.Checked)
                        cmdImport_Click(sender, e);
                }
                else
                {
                    // In editor mode, the remaining records are loaded into the editor and the
                    // form closes.
                    objEditor.LoadFile(strDest, true, false, true);
                    this.Close();
                }

                return;
            }
        }

        /// <summary>
        /// Writes the checked records to a chosen file, or in editor mode to a temp file that the
        /// editor opens. It can then run the delete step on the same records. A ".mrc" destination
        /// is converted from mnemonic text to MARC at the end.
        /// </summary>
        private void cmdExport_Click(object sender, EventArgs e)
        {
            var dictFlagStatus = new Dictionary<string, bool>();
            ArrayList arrExtract = new ArrayList();
            Hashtable htRecPointers = new Hashtable();
            string text2 = "";
            string strSource = this.txtSource.Text;
            string strDest = "";
            string text5 = "";
            string text6 = "";
            string text7 = "";
            string strText = "";
            frmStatus objStatus = new frmStatus();
            bool bDelete = false;
            string strMsg;

            //Assemble the listItems
            for (int i = 0; i < lstItems.Items.Count; i++)
            {
                string value = lstItems.Items[i].SubItems[0].Text;

                // The key is the record number text and the value is that row's check state. If
                // two rows share a number, the first one's state is kept.
                if (!dictFlagStatus.ContainsKey(value))
                {
                    dictFlagStatus.Add(value, lstItems.Items[i].Checked);
                }
                Application.DoEvents();
            }

            //Ask if we should delete the records
            if (this.bool_Delete == false)
            {
                // The answer is only acted on after the extract is written. At that point bDelete
                // runs the delete step with the same checks.
                if (MessageBox.Show("Would you like to delete the extracted records from the source file?", "Delete Extracted Records?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    bDelete = true;
                }
            }

            //Check to see that we've got a valid file
            if (myRecords.Count == 0)
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/exportselector/no_source_selection", "Source/Input file cannot be left undefined."));
            }

            //Check to see if it is a MARC-8 or UTF-8 MRK record in order
            //to set the filters appropriately.
            if (this.txtSource.Text.EndsWith(".mrk8") == true)
            {
                text7 = "MARC UTF-8 Text File (*.mrk8)|*.mrk8|MARC Text File (*.mrk)|*.mrk|Text Files (*.txt)|*.txt|MARC21XML, MODS (*.xml)|*.xml|MARC21XML (*.mrcx)|*.mrcx|All Files (*.*)|*.*";
                text6 = ".mrk8";
            }
            else
            {
                text7 = "MARC Text File (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|MARC Files (*.mrc)|*.mrc|Text Files (*.txt)|*.txt|MARC21XML, MODS (*.xml)|*.xml|MARC21XML (*.mrcx)|*.mrcx|All Files (*.*)|*.*";
                text6 = ".mrk";
            }

            //Have the user select the file where the results should be stored
            if (bool_Editor == false)
            {
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save",
                    cglobal.mglobal.UserDataPath(), ref strText);
                strDest = cglobal.mglobal.SaveFile(strText, text7, text6,
                    cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"));

                if (strDest.Trim().Length != 0)
                {
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", strDest.Substring(0,
                        strDest.LastIndexOf(mglobal.gslash)));
                    Application.DoEvents();
                }
                else
                {
                    return;
                }

            }
            else
            {
                strDest = cglobal.mglobal.GenerateTempFile("");
            }


            strMsg = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmSelectMARCRecords/status_bar",
                "Processing Record {record_number}");
            objStatus.lbCaption.Text = strMsg.Replace("{record_number}", "... Please wait.");
            objStatus.TopMost = true;
            objStatus.Show();
            Application.DoEvents();

            FileStream objSource;
            FileStream objDest;

            StreamReader objSR;
            StreamWriter objSW;

            if (this.gTempFile.Trim().Length > 0)
            {
                UTF8Encoding utf8 = new UTF8Encoding(false);
                objSource = new FileStream(this.gTempFile, FileMode.Open, FileAccess.Read);
                objSR = new StreamReader(objSource, utf8);
                objDest = new FileStream(strDest, FileMode.Create, FileAccess.Write);
                objSW = new StreamWriter(objDest, utf8);
            }
            else
            {
                UTF8Encoding utf8 = new UTF8Encoding(false);
                objSource = new FileStream(strSource, FileMode.Open, FileAccess.Read);
                objSR = new StreamReader(objSource, utf8);
                objDest = new FileStream(strDest, FileMode.Create, FileAccess.Write);
                objSW = new StreamWriter(objDest, utf8);
            }

            // rec_number advances at each "=ldr" line, giving the same 0-based numbers that import
            // gave the rows.
            int rec_number = -1; //Marc index -- 0

            //Need a pointer value to match MARC record results to the 
            //record result
            int pointer = -1;
            bool bWriteLine = false;
            while (objSR.Peek() > -1)
            {
                text2 = objSR.ReadLine();

                if (text2.Trim().Length == 0) //Separator lines
                {
                    if (text5.Length != 0 && pointer > -1)
                    {
                        if (bWriteLine == true)
                        {
                            //Only add the record pointer if we need it.
                            if (bool_Editor == true)
                            {
                                //Add the pointer for later
                                this.record_pointers.Add(rec_number, pointer);
                            }

                            //Write the record directly unless the columns were reordered;
                            //then hold it so the output can be sorted by record number.
                            if (this.Columns_Reordered == false)
                            {
                                objSW.WriteLine(text5);
                            }
                            else
                            {
                                htRecPointers.Add(pointer, text5);
                            }
                            text5 = "";
                            bWriteLine = false;
                        }
                        else
                        {
                            text5 = "";
                            bWriteLine = false;
                        }
                    }
                }
                else
                {
                    //Let's start building out the record if we match the 
                    //selection criteria
                    if (text2.ToLower().Substring(0, 4) == "=ldr")
                    {
                        rec_number++;
                        //Does the dictionary contain the record number?
                        if (dictFlagStatus.ContainsKey(rec_number.ToString()))
                        {
                            // Only records that have a row can be written. pointer stays -1 for
                            // the others, so their lines are ignored.
                            pointer = rec_number;
                        }
                        else
                        {
                            pointer = -1;
                        }

                        if (pointer > -1)
                        {
                            //Set the write status based on the count value
                            bWriteLine = dictFlagStatus[rec_number.ToString()];

                            //If the item is checked -- track them so we can delete 
                            //them if necessary
                            if (bWriteLine == true)
                            {
                                // arrExtract collects the numbers of the written records, and the
                                // editor receives it in editor mode.
                                arrExtract.Add(rec_number.ToString());
                            }
                        }
                    }

                    if (pointer > -1)
                    {
                        if (bWriteLine == true)
                        {
                            text5 = text5 + text2 + Environment.NewLine;
                        }
                    }
                }

                //Update the status box...
                if (rec_number % 100 == 0)
                {
                    objStatus.lbCaption.Text = strMsg.Replace("{record_number}", rec_number.ToString());
                    Application.DoEvents();
                }
            }

            // Held records are written in ascending record number, which is also their order in
            // the file.
            if (this.Columns_Reordered == true)
            {
                ICollection key = htRecPointers.Keys;
                int[] intarrayKeys = new int[key.Count];
                key.CopyTo(intarrayKeys, 0);
                Array.Sort(intarrayKeys);

                for (int i = 0; i < intarrayKeys.Length; i++)
                {
                    objSW.WriteLine((string)htRecPointers[intarrayKeys[i]]);
                }
            }

            objSW.Close();
            objSR.Close();
            objSource.Close();
            objDest.Close();
            objStatus.Close();

            strMsg = "Selected Records have been extracted.";
            if (bDelete == true)
            {
                strMsg = strMsg + " Starting record deletion process.";
            }

            cglobal.mglobal.RaiseMessage(strMsg);

            if (bDelete == true)
            {
                // Setting bool_Delete makes later imports and exports behave as in delete mode,
                // and stops the delete question from being asked again.
                this.bool_Delete = true;
                this.cmdfDelete_Click(sender, new EventArgs());
            }

            if (bool_Editor == false)
            {
                if (strDest.EndsWith(".mrc") == true)
                {
                    int errorcode = 0;
                    try
                    {
                        string sTemp = cglobal.mglobal.GenerateTempFile("");
                        mengine60.mengine60 objMarcEngine = cglobal.mglobal.CreateMARCEngine();
                        string sDest = strDest;
                        // The mnemonic text just written is converted into a temp MARC file, which
                        // is then copied over the destination. The copy happens only when the
                        // conversion returns a positive result.
                        if (objMarcEngine.ReadMnemonic(ref sDest, ref sTemp, ref errorcode) > 0)
                        {
                            File.Copy(sTemp, sDest, true);
                            try
                            {
                                File.Delete(sTemp);
                            }
                            catch { }
                        }
                    }
                    catch
                    {
                        cglobal.mglobal.RaiseMessage("Unable to convert data from mnemonic file to MARC.  Error code returned: " + errorcode.ToString());
                    }
                }
            }
            else
            {
                // In editor mode, the editor receives the extracted record numbers, the source
                // path and the extract file.
                objEditor.array_Extract = arrExtract;
                objEditor.array_DestFile = txtSource.Text;
                objEditor.MaxPage = 0;
                objEditor.File_Positions.Clear();
                objEditor.Text = "MarcEditor -- Select from file results";
                objEditor.LoadFile(strDest, true, true);

                if (this.IsPreviewFile == true)
                    objEditor.previewed_mrc_file_name = this.PreviewFile;

                this.Close();
                return;
            }
        }

        private void txt_Find_TextChanged(object sender, EventArgs e)
        {
        }

        private void txt_Find_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the search box runs the same search as the Find button.
            if (e.KeyCode == Keys.Return)
            {
                EventArgs e1 = new EventArgs();
                this.cmdFind_Click(sender, e1);
            }
        }

        /// <summary>
        /// Calculate the selection interval for the percentage given...
        /// </summary>
        /// <param name="lng_records">Total number of records</param>
        /// <param name="lng_percent">What percentage value</param>
        /// <returns>Returns how many records lie between two selected records</returns>
        private int Calculate_Percent(int lng_records, int lng_percent)
        {
            double dblval_1 = 0, dblval_2 = 0;

            try
            {
                // The ratio reduces to 100 / percent, truncated. For example, 500 records at 10
                // percent gives 500 / 50 = 10, and 33 percent gives 3.
                dblval_2 = Convert.ToDouble(lng_percent) / 100;
                dblval_1 = lng_records * dblval_2;

                return (int)(lng_records / dblval_1);
            }
            catch
            {
                return 0;
            }
        }

        private void lstItems_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // After any header click, export holds records and writes them in record-number order.
            Columns_Reordered = true;
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                    lvwColumnSorter.ByCheck = true;
                }
                else if ((lvwColumnSorter.Order == SortOrder.Descending) && (lvwColumnSorter.ByCheck))
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                    lvwColumnSorter.ByCheck = false;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Sorting _pcache itself reorders the virtual rows, since RetrieveVirtualItem reads it
            // by index. Same-column clicks cycle through ascending, descending by check, and
            // descending again.
            this._pcache.Sort(new ListViewItemComparer(new[] { e.Column }
        , lvwColumnSorter.Order, lvwColumnSorter.ByCheck));

            if (e.Column == 0)
            {
                numberSort = true;
            }
            else
                numberSort = false;

            if (cglobal.IsWindows == true) ListViewExtensions.SetSortIcon(lstItems, lvwColumnSorter.SortColumn, lvwColumnSorter.Order);
            lstItems.Invalidate();
        }

        private void lstItems_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes a tab-delimited report of the checked rows, with a header line. Rows are written
        /// in record-number order whatever the sort. For example, a checked record 12 writes "12"
        /// and its display text separated by a tab. The display text keeps any "|end|" separators.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ArrayList arrItems = new ArrayList(lstItems.Items.Count);

            
            string text1 = "";
            string strDest = "";
            frmStatus objStatus = new frmStatus();
            string strMsg;
            StreamWriter objSW;
            UTF8Encoding objUTF8;

            //Assemble the listItems
            for (int i = 0; i < lstItems.Items.Count; i++)
            {
                arrItems.Add(lstItems.Items[i].SubItems[0].Text);
                Application.DoEvents();
            }

            //Check to see that we've got a valid file
            if (myRecords.Count == 0)
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/source_undefined", "Source/Input file cannot be left undefined."));
            }
       
            //Have the user select the file where the results should be stored
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save",
                cglobal.mglobal.UserDataPath(), ref text1);
            strDest = cglobal.mglobal.SaveFile(text1, "Tab Delimited *.txt|*.txt", "txt",
                cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"));
            
            if (strDest.Trim().Length != 0)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save",
                    strDest.Substring(0, strDest.LastIndexOf(mglobal.gslash)));
                Application.DoEvents();
            } 
            else 
            {
                return;
            }

            strMsg = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmSelectMARCRecords/status_bar",
                "Processing Record {record_number}");
            objStatus.lbCaption.Text = strMsg.Replace("{record_number}", "... Please wait.");            
            objStatus.Show();
            Application.DoEvents();
            objUTF8 = new UTF8Encoding(false);
            objSW = new StreamWriter(strDest, false, objUTF8);
            objSW.WriteLine("Record Number\tDisplay Field");

            for (int i = 0; i < lstItems.Items.Count; i++)
            {
                // Looks up the row for record i. The report order therefore follows record
                // numbers, not the current sort.
                int n = arrItems.IndexOf(i.ToString());

                if (n > -1)
                {
                    if (lstItems.Items[n].Checked)
                    {
                        objSW.WriteLine(lstItems.Items[n].SubItems[0].Text + "\t" + lstItems.Items[n].SubItems[1].Text);
                    }
                }

                //Update the status box...
                if (i % 100 == 0)
                {
                    objStatus.lbCaption.Text = strMsg.Replace("{record_number}", i.ToString());
                    Application.DoEvents();
                }
            }
            objSW.Close();
            objStatus.Close();
        }

        private void lstItems_ColumnReordered(object sender, ColumnReorderedEventArgs e)
        {
        }

        private bool Columns_Reordered
        {
            get { return this.pcolumns_reordered; }
            set { this.pcolumns_reordered = value; }
        }

        /// <summary>
        /// Checks every highlighted row. Errors from reading the selection are ignored.
        /// </summary>
        private void selectItemsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstItems.SelectedIndices.Count > 0)
                {
                    for (int i = 0; i < lstItems.SelectedIndices.Count; i++)
                    {
                        lstItems.Items[lstItems.SelectedIndices[i]].Checked = true;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Checks one row in each interval and unchecks the rest, then runs the export. The export
        /// runs whatever the input box returns, using whatever rows are checked at that point.
        /// </summary>
        private void cmdRandomExport_Click(object sender, EventArgs e)
        {
            int percentage = 0;
            int num_of_items = 0;
            int analysis_num = 0;
            string retVal;
            if (InputBox.ShowInputBox("What percentage of the file would you like extracted." +
                                 "\nPlease enter a number. (Example: 10)", "Random Export Percentage", out retVal, "") !=
                DialogResult.Cancel)
            {
                if (cglobal.mglobal.IsNumeric(retVal, "") == true)
                {
                    percentage = Convert.ToInt32(retVal);
                    num_of_items = lstItems.Items.Count;

                    percentage = Calculate_Percent(num_of_items, percentage);
                    analysis_num = 1;
                    // With an interval of 10, rows 9, 19, 29 and so on are checked, so 100 rows
                    // give 10 checked rows.
                    for (int i = 0; i < num_of_items; i++)
                    {
                        if (analysis_num == percentage)
                        {
                            lstItems.Items[i].Checked = true;
                            analysis_num = 0;
                        }
                        else
                            lstItems.Items[i].Checked = false;

                        analysis_num++;
                    }
                }
            }
            this.cmdExport_Click(sender, e);
        }

        /// <summary>
        /// Checks rows whose text contains the default "not found" wording, using the current
        /// search options. Match Case is turned off first, so case does not matter.
        /// </summary>
        private void lnkDoesNotMatch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            txt_Find.Text = "display field not found";
            this.ckMatchCase.Checked = false;
            this.cmdFind_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Flips the check on each row. Events are pumped every 100 rows so that the status window
        /// stays responsive.
        /// </summary>
        private void lnkInvert_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmStatus objStatus = new frmStatus();
            objStatus.lbCaption.Text = "Inverting selectings...please wait";
            objStatus.Show();
            Application.DoEvents();

            for (int i = 0; i < lstItems.Items.Count; i++)
            {
                if (lstItems.Items[i].Checked == true)
                {
                    lstItems.Items[i].Checked = false;
                }
                else
                {
                    lstItems.Items[i].Checked = true;
                }
                if (i % 100 == 0)
                    Application.DoEvents();
            }
            objStatus.Close();
            lstItems.Invalidate();
        }

        /// <summary>
        /// The same width rule as on load keeps the display column filling the list as the form
        /// resizes.
        /// </summary>
        private void frmSelectMARCRecords_Resize(object sender, EventArgs e)
        {
            lstItems.Columns[1].Width = (int)(lstItems.Width - (this.lstItems.Columns[0].Width + this.lstItems.Columns[0].Width * .20));
        }

        private void txtSource_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void txtSource_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is used. On Windows its path is expanded to the long
            // form before it is shown.
            String[] text =  (String[])e.Data.GetData("FileName");
            String data_storage = "";

            if (cglobal.IsWindows == true)
            {
                StringBuilder shortPath = new StringBuilder(255);

                data_storage = text[0];
                data_storage = cglobal.mglobal.ToLongName(data_storage);
            }
            else
                data_storage = text[0];

            txtSource.Text = data_storage;

            return;
        }

        /// <summary>
        /// Picking a modifier puts its prefix into the search box. Only "File" shows the
        /// multiple-match box and the term-file button; the other choices hide them.
        /// </summary>
        private void cmbModifier_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool showMore = false;

            if (this.cmbModifier.Text.ToLower() == "size")
            {
                this.txt_Find.Text = "SIZE#:";
            }
            else if (this.cmbModifier.Text.ToLower() == "range")
            {
                this.txt_Find.Text = "R#:";
            }
            else if (this.cmbModifier.Text.ToLower() == "field")
            {
                this.txt_Find.Text = "F#:";
            }
            else if (this.cmbModifier.Text.ToLower() == "file")
            {
                this.txt_Find.Text = "FILE#:";
                showMore = true;
            }

            this.ck_multiple_matches.Visible = showMore;
            this.cmdOpen_Search.Visible = showMore;

            Application.DoEvents();
        }

        private void cmdOpen_Search_Click(object sender, EventArgs e)
        {
            string strDefaultDir = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", 
                "", ref strDefaultDir);
            string str_file = cglobal.mglobal.OpenFile(strDefaultDir, "Text File (*.txt)|*.txt|All Files (*.*)|*.*", "txt",
                "Select Search File");

            // The chosen path is stored after the "FILE#:" prefix, which cmdFind reads as a
            // term-file search.
            this.txt_Find.Text = "FILE#:" + str_file;
        }

        private void ck_use_regex_Click(object sender, EventArgs e)
        {
            // Regex and exact word exclude each other, so only one of them reaches cmdFind.
            if (ck_use_regex.Checked == true)
            {
                this.ckExactWord.Checked = false;
            }
        }

        private void ckExactWord_Click(object sender, EventArgs e)
        {
            if (ckExactWord.Checked == true)
            {
                this.ck_use_regex.Checked = false;
            }
        }

        /// <summary>
        /// The row is drawn by default, and a check box is painted over its left edge according to
        /// the item's Checked value.
        /// </summary>
        private void lstItems_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;

            Rectangle lvs_item = lstItems.GetItemRect(e.ItemIndex, ItemBoundsPortion.Entire);
            Rectangle lv_Cb_box = lstItems.GetItemRect(e.ItemIndex, ItemBoundsPortion.ItemOnly);

            if (e.Item.Checked == false)
                ControlPaint.DrawCheckBox(e.Graphics, lvs_item.Left, lvs_item.Top, lv_Cb_box.Left, lv_Cb_box.Height, ButtonState.Normal);
            else
                ControlPaint.DrawCheckBox(e.Graphics, lvs_item.Left, lvs_item.Top, lv_Cb_box.Left, lv_Cb_box.Height, ButtonState.Checked);

        }

        private void lstItems_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void lstItems_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // Rows outside the cached range get no item. The range is empty before the first
            // import, because _firstitem is -1 and the cache is empty.
            if (this._pcache != null && e.ItemIndex >= this._firstitem &&
                e.ItemIndex < this._firstitem + this._pcache.Count)
            {
                e.Item =
                    this._pcache[
                        e.ItemIndex - this._firstitem];
            }
        }

        private void lstItems_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            return;
        }

        private void lstItems_VirtualItemsSelectionRangeChanged(object sender, ListViewVirtualItemsSelectionRangeChangedEventArgs e)
        {
            var list = (ListView)sender;

            //The tricky part here is keeping the previously selected
            //items out of the mix.  We need a way to track the selected
            //before we toggled in order to persist that value.

            for (int i = e.StartIndex; i <= e.EndIndex; i++)
            {
                // Selecting a range of rows checks them. Deselecting unchecks them unless Retain
                // is checked.
                if (e.IsSelected)
                {
                    list.Items[i].Checked = true;
                    list.Invalidate(list.Items[i].Bounds);
                }
                else
                {
                    if (ck_retain.Checked == false)
                    {
                        list.Items[i].Checked = false;
                        list.Invalidate(list.Items[i].Bounds);
                    }
                }
            }
            Application.DoEvents();
            
        }

        private void lstItems_DoubleClick(object sender, EventArgs e)
        {
            ListView list = (ListView)sender;
            list.Invalidate(list.Items[list.SelectedIndices[0]].Bounds);
        }

        private void lstItems_MouseClick(object sender, MouseEventArgs e)
        {
            ListView list = (ListView)sender;
            ListViewHitTestInfo hit = list.HitTest(e.Location);

                // A click on the check box area toggles that row and repaints only its bounds.
                if (hit.Location == ListViewHitTestLocations.StateImage)
                {
                    ToggleCheck(hit.Item.Index);
                    list.Invalidate(hit.Item.Bounds);
                }


        }


        private void ToggleCheck(int index)
        {
            bool newCheckedValue = false;

            if (lstItems.Items[index].Checked == false)
            {
                newCheckedValue = true;
            }

            this.lstItems.Items[index].Checked = newCheckedValue;
        }

        private void ckMatchCase_CheckedChanged(object sender, EventArgs e)
        {
            // Match Case and regex exclude each other. Exact word can still be combined with Match
            // Case.
            if(ckMatchCase.Checked)
            {
                this.ck_use_regex.Checked = false;
            }
        }

        private void ck_use_regex_CheckedChanged(object sender, EventArgs e)
        {
            if (ck_use_regex.Checked)
            {
                this.ckMatchCase.Checked = false;
            }
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. Match Case starts checked, while the resave-in-source box, the
        /// multiple-match box and the term-file button start hidden. Export, Delete and random
        /// export are set up disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectMARCRecords));
            this.lstItems = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.selectItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cmdImport = new System.Windows.Forms.Button();
            this.cmdfDelete = new System.Windows.Forms.Button();
            this.cmdExport = new System.Windows.Forms.Button();
            this.cmdExit = new System.Windows.Forms.Button();
            this.txt_Find = new System.Windows.Forms.TextBox();
            this.lb_Search = new System.Windows.Forms.Label();
            this.cmdFind = new System.Windows.Forms.PictureBox();
            this.lb_DisplayField = new System.Windows.Forms.Label();
            this.txtDisplayField = new System.Windows.Forms.TextBox();
            this.cmdOpen = new System.Windows.Forms.PictureBox();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.lb_SourceFile = new System.Windows.Forms.Label();
            this.ckSource = new System.Windows.Forms.CheckBox();
            this.ck_retain = new System.Windows.Forms.CheckBox();
            this.cmd_Generate = new System.Windows.Forms.Button();
            this.ck_find_all = new System.Windows.Forms.CheckBox();
            this.ck_use_regex = new System.Windows.Forms.CheckBox();
            this.cmdRandomExport = new System.Windows.Forms.Button();
            this.lnkDoesNotMatch = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.lnkInvert = new System.Windows.Forms.LinkLabel();
            this.cmbModifier = new System.Windows.Forms.ComboBox();
            this.cmdOpen_Search = new System.Windows.Forms.PictureBox();
            this.ckExactWord = new System.Windows.Forms.CheckBox();
            this.ckMatchCase = new System.Windows.Forms.CheckBox();
            this.ck_multiple_matches = new System.Windows.Forms.CheckBox();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdFind)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen_Search)).BeginInit();
            this.SuspendLayout();
            // 
            // lstItems
            // 
            this.lstItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstItems.AutoArrange = false;
            this.lstItems.BackColor = System.Drawing.Color.Ivory;
            this.lstItems.CheckBoxes = true;
            this.lstItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lstItems.ContextMenuStrip = this.contextMenuStrip1;
            this.lstItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lstItems.FullRowSelect = true;
            this.lstItems.GridLines = true;
            this.lstItems.Location = new System.Drawing.Point(16, 8);
            this.lstItems.Name = "lstItems";
            this.lstItems.OwnerDraw = true;
            this.lstItems.ShowGroups = false;
            this.lstItems.Size = new System.Drawing.Size(350, 237);
            this.lstItems.TabIndex = 0;
            this.lstItems.UseCompatibleStateImageBehavior = false;
            this.lstItems.View = System.Windows.Forms.View.Details;
            this.lstItems.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstItems_ColumnClick);
            this.lstItems.ColumnReordered += new System.Windows.Forms.ColumnReorderedEventHandler(this.lstItems_ColumnReordered);
            this.lstItems.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lstItems_DrawColumnHeader);
            this.lstItems.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lstItems_DrawItem);
            this.lstItems.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstItems_ItemCheck);
            this.lstItems.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.lstItems_RetrieveVirtualItem);
            this.lstItems.SelectedIndexChanged += new System.EventHandler(this.lstItems_SelectedIndexChanged);
            this.lstItems.VirtualItemsSelectionRangeChanged += new System.Windows.Forms.ListViewVirtualItemsSelectionRangeChangedEventHandler(this.lstItems_VirtualItemsSelectionRangeChanged);
            this.lstItems.DoubleClick += new System.EventHandler(this.lstItems_DoubleClick);
            this.lstItems.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstItems_MouseClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Name = "columnHeader1";
            this.columnHeader1.Text = "Record Number";
            this.columnHeader1.Width = 95;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Name = "columnHeader2";
            this.columnHeader2.Text = "Display Field";
            this.columnHeader2.Width = 299;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectItemsToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(138, 26);
            // 
            // selectItemsToolStripMenuItem
            // 
            this.selectItemsToolStripMenuItem.Name = "selectItemsToolStripMenuItem";
            this.selectItemsToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.selectItemsToolStripMenuItem.Text = "Select Items";
            this.selectItemsToolStripMenuItem.Click += new System.EventHandler(this.selectItemsToolStripMenuItem_Click);
            // 
            // cmdImport
            // 
            this.cmdImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.cmdImport.Location = new System.Drawing.Point(380, 10);
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.Size = new System.Drawing.Size(122, 24);
            this.cmdImport.TabIndex = 1;
            this.cmdImport.Text = "Import File";
            this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
            // 
            // cmdfDelete
            // 
            this.cmdfDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdfDelete.Enabled = false;
            this.cmdfDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.cmdfDelete.Location = new System.Drawing.Point(380, 68);
            this.cmdfDelete.Name = "cmdfDelete";
            this.cmdfDelete.Size = new System.Drawing.Size(122, 24);
            this.cmdfDelete.TabIndex = 2;
            this.cmdfDelete.Text = "Delete Selected";
            this.cmdfDelete.Click += new System.EventHandler(this.cmdfDelete_Click);
            // 
            // cmdExport
            // 
            this.cmdExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.cmdExport.Location = new System.Drawing.Point(380, 126);
            this.cmdExport.Name = "cmdExport";
            this.cmdExport.Size = new System.Drawing.Size(122, 24);
            this.cmdExport.TabIndex = 3;
            this.cmdExport.Text = "Export Selected";
            this.cmdExport.Click += new System.EventHandler(this.cmdExport_Click);
            // 
            // cmdExit
            // 
            this.cmdExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.cmdExit.Location = new System.Drawing.Point(380, 154);
            this.cmdExit.Name = "cmdExit";
            this.cmdExit.Size = new System.Drawing.Size(122, 24);
            this.cmdExit.TabIndex = 4;
            this.cmdExit.Text = "E&xit";
            this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // txt_Find
            // 
            this.txt_Find.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txt_Find.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Find.Location = new System.Drawing.Point(105, 295);
            this.txt_Find.Name = "txt_Find";
            this.txt_Find.Size = new System.Drawing.Size(211, 21);
            this.txt_Find.TabIndex = 6;
            this.txt_Find.TextChanged += new System.EventHandler(this.txt_Find_TextChanged);
            this.txt_Find.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Find_KeyDown);
            // 
            // lb_Search
            // 
            this.lb_Search.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lb_Search.AutoSize = true;
            this.lb_Search.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.lb_Search.Location = new System.Drawing.Point(13, 274);
            this.lb_Search.Name = "lb_Search";
            this.lb_Search.Size = new System.Drawing.Size(60, 16);
            this.lb_Search.TabIndex = 5;
            this.lb_Search.Text = "Search:";
            // 
            // cmdFind
            // 
            this.cmdFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdFind.Image = ((System.Drawing.Image)(resources.GetObject("cmdFind.Image")));
            this.cmdFind.Location = new System.Drawing.Point(322, 292);
            this.cmdFind.Name = "cmdFind";
            this.cmdFind.Size = new System.Drawing.Size(26, 26);
            this.cmdFind.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdFind.TabIndex = 7;
            this.cmdFind.TabStop = false;
            this.cmdFind.Click += new System.EventHandler(this.cmdFind_Click);
            // 
            // lb_DisplayField
            // 
            this.lb_DisplayField.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_DisplayField.AutoSize = true;
            this.lb_DisplayField.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.lb_DisplayField.Location = new System.Drawing.Point(402, 290);
            this.lb_DisplayField.Name = "lb_DisplayField";
            this.lb_DisplayField.Size = new System.Drawing.Size(103, 16);
            this.lb_DisplayField.TabIndex = 8;
            this.lb_DisplayField.Text = "Display Field:";
            // 
            // txtDisplayField
            // 
            this.txtDisplayField.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDisplayField.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDisplayField.Location = new System.Drawing.Point(418, 308);
            this.txtDisplayField.Name = "txtDisplayField";
            this.txtDisplayField.Size = new System.Drawing.Size(56, 21);
            this.txtDisplayField.TabIndex = 9;
            this.txtDisplayField.Text = "245$a";
            this.txtDisplayField.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cmdOpen
            // 
            this.cmdOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOpen.Image = ((System.Drawing.Image)(resources.GetObject("cmdOpen.Image")));
            this.cmdOpen.Location = new System.Drawing.Point(256, 455);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(26, 26);
            this.cmdOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdOpen.TabIndex = 12;
            this.cmdOpen.TabStop = false;
            this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
            // 
            // txtSource
            // 
            this.txtSource.AllowDrop = true;
            this.txtSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtSource.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSource.Location = new System.Drawing.Point(14, 458);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(232, 21);
            this.txtSource.TabIndex = 11;
            this.txtSource.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtSource_DragDrop);
            this.txtSource.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtSource_DragEnter);
            // 
            // lb_SourceFile
            // 
            this.lb_SourceFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lb_SourceFile.AutoSize = true;
            this.lb_SourceFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.lb_SourceFile.Location = new System.Drawing.Point(14, 439);
            this.lb_SourceFile.Name = "lb_SourceFile";
            this.lb_SourceFile.Size = new System.Drawing.Size(137, 16);
            this.lb_SourceFile.TabIndex = 10;
            this.lb_SourceFile.Text = "Source MARC File:";
            // 
            // ckSource
            // 
            this.ckSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ckSource.AutoSize = true;
            this.ckSource.Location = new System.Drawing.Point(18, 489);
            this.ckSource.Name = "ckSource";
            this.ckSource.Size = new System.Drawing.Size(215, 19);
            this.ckSource.TabIndex = 14;
            this.ckSource.Text = "Resave modified records in source";
            this.ckSource.Visible = false;
            // 
            // ck_retain
            // 
            this.ck_retain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ck_retain.AutoSize = true;
            this.ck_retain.Location = new System.Drawing.Point(14, 321);
            this.ck_retain.Name = "ck_retain";
            this.ck_retain.Size = new System.Drawing.Size(146, 19);
            this.ck_retain.TabIndex = 15;
            this.ck_retain.Text = "Retain Checked Items";
            // 
            // cmd_Generate
            // 
            this.cmd_Generate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_Generate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.cmd_Generate.Location = new System.Drawing.Point(380, 39);
            this.cmd_Generate.Name = "cmd_Generate";
            this.cmd_Generate.Size = new System.Drawing.Size(122, 24);
            this.cmd_Generate.TabIndex = 16;
            this.cmd_Generate.Text = "Generate Report";
            this.cmd_Generate.Click += new System.EventHandler(this.button1_Click);
            // 
            // ck_find_all
            // 
            this.ck_find_all.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ck_find_all.AutoSize = true;
            this.ck_find_all.Location = new System.Drawing.Point(14, 397);
            this.ck_find_all.Name = "ck_find_all";
            this.ck_find_all.Size = new System.Drawing.Size(151, 19);
            this.ck_find_all.TabIndex = 17;
            this.ck_find_all.Text = "Search all Record data";
            // 
            // ck_use_regex
            // 
            this.ck_use_regex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ck_use_regex.AutoSize = true;
            this.ck_use_regex.Location = new System.Drawing.Point(14, 378);
            this.ck_use_regex.Name = "ck_use_regex";
            this.ck_use_regex.Size = new System.Drawing.Size(165, 19);
            this.ck_use_regex.TabIndex = 18;
            this.ck_use_regex.Text = "Use Regular Expressions";
            this.ck_use_regex.CheckedChanged += new System.EventHandler(this.ck_use_regex_CheckedChanged);
            this.ck_use_regex.Click += new System.EventHandler(this.ck_use_regex_Click);
            // 
            // cmdRandomExport
            // 
            this.cmdRandomExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRandomExport.Enabled = false;
            this.cmdRandomExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.cmdRandomExport.Location = new System.Drawing.Point(380, 97);
            this.cmdRandomExport.Name = "cmdRandomExport";
            this.cmdRandomExport.Size = new System.Drawing.Size(122, 24);
            this.cmdRandomExport.TabIndex = 19;
            this.cmdRandomExport.Text = "Export Random";
            this.cmdRandomExport.Click += new System.EventHandler(this.cmdRandomExport_Click);
            // 
            // lnkDoesNotMatch
            // 
            this.lnkDoesNotMatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkDoesNotMatch.AutoSize = true;
            this.lnkDoesNotMatch.Location = new System.Drawing.Point(14, 252);
            this.lnkDoesNotMatch.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkDoesNotMatch.Name = "lnkDoesNotMatch";
            this.lnkDoesNotMatch.Size = new System.Drawing.Size(95, 15);
            this.lnkDoesNotMatch.TabIndex = 20;
            this.lnkDoesNotMatch.TabStop = true;
            this.lnkDoesNotMatch.Text = "Does Not Match";
            this.lnkDoesNotMatch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkDoesNotMatch_LinkClicked);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(112, 252);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(10, 15);
            this.label1.TabIndex = 21;
            this.label1.Text = "|";
            // 
            // lnkInvert
            // 
            this.lnkInvert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkInvert.AutoSize = true;
            this.lnkInvert.Location = new System.Drawing.Point(131, 252);
            this.lnkInvert.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkInvert.Name = "lnkInvert";
            this.lnkInvert.Size = new System.Drawing.Size(96, 15);
            this.lnkInvert.TabIndex = 22;
            this.lnkInvert.TabStop = true;
            this.lnkInvert.Text = "Invert Selections";
            this.lnkInvert.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkInvert_LinkClicked);
            // 
            // cmbModifier
            // 
            this.cmbModifier.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbModifier.BackColor = System.Drawing.SystemColors.Window;
            this.cmbModifier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModifier.FormattingEnabled = true;
            this.cmbModifier.Items.AddRange(new object[] {
            "",
            "Range",
            "Field",
            "File",
            "Size"});
            this.cmbModifier.Location = new System.Drawing.Point(14, 295);
            this.cmbModifier.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cmbModifier.Name = "cmbModifier";
            this.cmbModifier.Size = new System.Drawing.Size(78, 23);
            this.cmbModifier.TabIndex = 23;
            this.cmbModifier.SelectedIndexChanged += new System.EventHandler(this.cmbModifier_SelectedIndexChanged);
            // 
            // cmdOpen_Search
            // 
            this.cmdOpen_Search.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOpen_Search.Image = global::MarcEdit.Properties.Resources.open_32_t;
            this.cmdOpen_Search.Location = new System.Drawing.Point(353, 292);
            this.cmdOpen_Search.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cmdOpen_Search.Name = "cmdOpen_Search";
            this.cmdOpen_Search.Size = new System.Drawing.Size(26, 26);
            this.cmdOpen_Search.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdOpen_Search.TabIndex = 24;
            this.cmdOpen_Search.TabStop = false;
            this.cmdOpen_Search.Visible = false;
            this.cmdOpen_Search.Click += new System.EventHandler(this.cmdOpen_Search_Click);
            // 
            // ckExactWord
            // 
            this.ckExactWord.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ckExactWord.AutoSize = true;
            this.ckExactWord.Location = new System.Drawing.Point(14, 340);
            this.ckExactWord.Name = "ckExactWord";
            this.ckExactWord.Size = new System.Drawing.Size(125, 19);
            this.ckExactWord.TabIndex = 25;
            this.ckExactWord.Text = "Exact Word Match";
            this.ckExactWord.Click += new System.EventHandler(this.ckExactWord_Click);
            // 
            // ckMatchCase
            // 
            this.ckMatchCase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ckMatchCase.AutoSize = true;
            this.ckMatchCase.Checked = true;
            this.ckMatchCase.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckMatchCase.Location = new System.Drawing.Point(14, 359);
            this.ckMatchCase.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ckMatchCase.Name = "ckMatchCase";
            this.ckMatchCase.Size = new System.Drawing.Size(91, 19);
            this.ckMatchCase.TabIndex = 26;
            this.ckMatchCase.Text = "Match Case";
            this.ckMatchCase.UseVisualStyleBackColor = true;
            this.ckMatchCase.CheckedChanged += new System.EventHandler(this.ckMatchCase_CheckedChanged);
            // 
            // ck_multiple_matches
            // 
            this.ck_multiple_matches.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ck_multiple_matches.AutoSize = true;
            this.ck_multiple_matches.Location = new System.Drawing.Point(14, 416);
            this.ck_multiple_matches.Name = "ck_multiple_matches";
            this.ck_multiple_matches.Size = new System.Drawing.Size(200, 19);
            this.ck_multiple_matches.TabIndex = 27;
            this.ck_multiple_matches.Text = "Allow multiple matches per item";
            this.ck_multiple_matches.Visible = false;
            // 
            // frmSelectMARCRecords
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(520, 512);
            this.Controls.Add(this.ck_multiple_matches);
            this.Controls.Add(this.ckMatchCase);
            this.Controls.Add(this.ckExactWord);
            this.Controls.Add(this.cmdOpen_Search);
            this.Controls.Add(this.cmbModifier);
            this.Controls.Add(this.lnkInvert);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lnkDoesNotMatch);
            this.Controls.Add(this.cmdRandomExport);
            this.Controls.Add(this.ck_use_regex);
            this.Controls.Add(this.ck_find_all);
            this.Controls.Add(this.cmd_Generate);
            this.Controls.Add(this.ck_retain);
            this.Controls.Add(this.ckSource);
            this.Controls.Add(this.cmdOpen);
            this.Controls.Add(this.txtSource);
            this.Controls.Add(this.lb_SourceFile);
            this.Controls.Add(this.txtDisplayField);
            this.Controls.Add(this.lb_DisplayField);
            this.Controls.Add(this.cmdFind);
            this.Controls.Add(this.txt_Find);
            this.Controls.Add(this.lb_Search);
            this.Controls.Add(this.cmdExit);
            this.Controls.Add(this.cmdExport);
            this.Controls.Add(this.cmdfDelete);
            this.Controls.Add(this.cmdImport);
            this.Controls.Add(this.lstItems);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSelectMARCRecords";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MarcEdit.NET: Modify Selected MARC Records";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmSelectMARCRecords_Closing);
            this.Load += new System.EventHandler(this.frmSelectMARCRecords_Load);
            this.Resize += new System.EventHandler(this.frmSelectMARCRecords_Resize);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmdFind)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen_Search)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView lstItems;
        private System.Windows.Forms.Button cmdImport;
        internal System.Windows.Forms.Button cmdfDelete;
        internal System.Windows.Forms.Button cmdExport;
        private System.Windows.Forms.Button cmdExit;
        private System.Windows.Forms.PictureBox cmdFind;
        private System.Windows.Forms.TextBox txtDisplayField;

        private System.Windows.Forms.PictureBox cmdOpen;
        /// <summary>
        /// Path of the source file. Passes that have no working temp file read this path directly.
        /// </summary>
        public System.Windows.Forms.TextBox txtSource;
        /// <summary>
        /// Starts hidden. When checked, the delete result overwrites the source.
        /// </summary>
        internal System.Windows.Forms.CheckBox ckSource;
        internal System.Windows.Forms.ColumnHeader columnHeader1;
        internal System.Windows.Forms.ColumnHeader columnHeader2;
        
        private System.Windows.Forms.TextBox txt_Find;
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lb_Search;
        private System.Windows.Forms.Label lb_DisplayField;
        private System.Windows.Forms.Label lb_SourceFile;
        /// <summary>
        /// When checked, a new search adds to the existing checks instead of clearing them first.
        /// </summary>
        internal System.Windows.Forms.CheckBox ck_retain;
        internal System.Windows.Forms.Button cmd_Generate;
        internal System.Windows.Forms.CheckBox ck_find_all;
        internal System.Windows.Forms.CheckBox ck_use_regex;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem selectItemsToolStripMenuItem;
        internal Button cmdRandomExport;
        private LinkLabel lnkDoesNotMatch;
        private Label label1;
        private LinkLabel lnkInvert;
        private ComboBox cmbModifier;
        private PictureBox cmdOpen_Search;
        internal CheckBox ckExactWord;
        private CheckBox ckMatchCase;
        internal CheckBox ck_multiple_matches;

        /// <summary>
        /// Display text per record in file order, so the index equals the record number. Multiple
        /// hits are joined by "|end|", and a record without a hit gets an empty string. Sorting
        /// never reorders this list.
        /// </summary>
        internal List<string> display_list_items = new List<string>();
        /// <summary>
        /// Row items in current display order. The virtual list reads this list, and the items'
        /// Checked values are the selection.
        /// </summary>
        private List<ListViewItem> _pcache = new List<ListViewItem>();
        /// <summary>
        /// List index of the first cached row. Import sets it to 0.
        /// </summary>
        private int _firstitem = -1;
    }
}
