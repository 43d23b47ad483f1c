/*
 * Reports, searches and checks that the MARC editor runs over its own records, plus printing,
 * triple-click line selection and task shortcuts. Most handlers first save the editor text to a
 * temp file with SaveFile, call RePageDocument when UpdateModFile returns true, and then read that
 * file line by line. A line starting "=LDR" or "=000" begins a new record. Fields read later in
 * the record, such as 008, 245, 001 or a chosen ISBN/ISSN field, are judged by the values kept
 * from that leader line. Printing relies on the fields lines, linesPrinted and overflow_buffer
 * keeping their values across PrintPage calls. Triple-click selection uses the TripleClickPossible
 * flag, which a double-click sets and a one-shot timer clears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Interfaces;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Timers;
using meedit60;
using meTransliterate;
using mengine60;
using Microsoft.Win32;
using check_url;
using System.Drawing.Printing;
using System.Threading.Tasks;
using System.IO;

namespace MarcEdit
{
    public partial class meEditor : Form, IHost
    {
        /// <summary>
        /// Tallies the records by material category and by form of item, then shows the counts in a
        /// results window. The category comes from leader positions 06 and 07. The form comes from
        /// 008, or from 245 $h when 008 gave none. The types table is keyed "category_form" and
        /// holds a count for each key.
        /// </summary>
        private void generateReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Hashtable categories = new Hashtable();
            Hashtable types = new Hashtable();

            // All eight categories start at zero so that every increment can cast the stored
            // object to int directly. Only categories whose count stays above zero appear in the
            // report.
            categories.Add("Books", 0);
            categories.Add("Continuing Resources", 0);
            categories.Add("Visual Materials", 0);
            categories.Add("Mixed Materials", 0);
            categories.Add("Maps", 0);
            categories.Add("Scores", 0);
            categories.Add("Sound Recordings", 0);
            categories.Add("Computer Files", 0);

            string sfile = "";
            string s = "";
            string rtype = "";
            string key = "";
            bool hasContent = false;

            // The report reads a saved copy of the editor content rather than the control text.
            // When UpdateModFile returns true, the document is repaged from that saved copy before
            // it is read.
            sfile = cglobal.mglobal.GenerateTempFile();
            SaveFile(sfile, false, false, true, false);

            if (cglobal.mglobal.UpdateModFile(this, sfile))
            {
                RePageDocument(sfile);
            }

            StreamReader sr = new StreamReader(sfile, this.pEncoding);
            while (sr.Peek() > -1)
            {
                s = sr.ReadLine();
                // Blank lines are skipped. Every other line must be at least four characters long
                // for the tag test, and leader lines must reach index 13.
                if (s.Trim().Length > 0)
                {
                    // In the mnemonic form the tag and two spaces fill six characters, so index 12
                    // is leader position 06 (type of record) and index 13 is position 07
                    // (bibliographic level). hasContent is reset so that each record starts with
                    // no form found yet.
                    if (s.Substring(0, 4).ToLower() == "=ldr" || s.Substring(0, 4).ToLower() == "=000")
                    {
                        string m_type = s.Substring(12, 1);
                        rtype = s.Substring(13, 1);
                        hasContent = false;
                        switch (m_type.ToLower())
                        {
                            // Language material (a or t) counts as Books when the bibliographic
                            // level is a, c, d or m, and as Continuing Resources for any other
                            // level. For example, type 'a' with level 's' goes to Continuing
                            // Resources.
                            case "a":
                            case "t":
                                Regex rx = new Regex("[acdm]");
                                if (rx.IsMatch(rtype))
                                {
                                    categories["Books"] = (int)categories["Books"] + 1;
                                    key = "Books";
                                }
                                else
                                {
                                    categories["Continuing Resources"] = (int)categories["Continuing Resources"] + 1;
                                    key = "Continuing Resources";
                                }
                                break;
                            case "g":
                            case "k":
                            case "o":
                            case "r":
                                categories["Visual Materials"] = (int)categories["Visual Materials"] + 1;
                                key = "Visual Materials";
                                break;
                            case "p":
                                categories["Mixed Materials"] = (int)categories["Mixed Materials"] + 1;
                                key = "Mixed Materials";
                                break;
                            case "e":
                            case "f":
                                categories["Maps"] = (int)categories["Maps"] + 1;
                                key = "Maps";
                                break;
                            case "c":
                            case "d":
                                categories["Scores"] = (int)categories["Scores"] + 1;
                                key = "Scores";
                                break;
                            case "i":
                            case "j":
                                categories["Sound Recordings"] = (int)categories["Sound Recordings"] + 1;
                                key = "Sound Recordings";
                                break;
                            case "m":
                                categories["Computer Files"] = (int)categories["Computer Files"] + 1;
                                key = "Computer Files";
                                break;
                        }
                    }
                    else if (s.Substring(0, 4) == "=008")
                    {
                        string result = "";
                        if (key == "Maps" || key == "Visual Materials")
                        {
                            result = s.Substring(35, 1);
                        }
                        else
                        {
                            result = s.Substring(29, 1);
                        }
                        // Only the listed form codes get a label. Any other code leaves result
                        // empty, so nothing is counted and hasContent stays false, which lets a
                        // later 245 $h supply the form.
                        switch (result.ToLower())
                        {
                            case "a":
                                result = "Microfilm";
                                break;
                            case "b":
                                result = "Microform";
                                break;
                            case "c":
                                result = "Microopaque";
                                break;
                            case "d":
                                result = "Large Print";
                                break;
                            case "f":
                                result = "Brailie";
                                break;
                            case "o":
                                result = "Online";
                                break;
                            case "q":
                                result = "Direct Electronic";
                                break;
                            case "r":
                                result = "Regular Print Reproduction";
                                break;
                            case "s":
                                result = "Electronic";
                                break;
                            default:
                                result = "";
                                break;
                        }

                        // The key joins category and form, for example "Books_Large Print". A
                        // key's first occurrence is added with a count of 1, and later ones
                        // increment it.
                        if (result != "")
                        {
                            hasContent = true;
                            if (!types.ContainsKey(key + "_" + result))
                            {
                                types.Add(key + "_" + result, 1);
                            }
                            else
                            {
                                types[key + "_" + result] = (int)types[key + "_" + result] + 1;
                            }
                        }
                    }
                    else if (s.Substring(0, 4) == "=245")
                    {
                        string result = "";
                        if (!hasContent)
                        {
                            if (s.IndexOf("$h") > -1)
                            {
                                string[] sa = s.Split("$".ToCharArray());
                                foreach (string t in sa)
                                {
                                    if (t.StartsWith("h"))
                                    {
                                        result = t.Substring(1).Replace("[", "").Replace("]", "").TrimEnd(" /.:;".ToCharArray());
                                        result = result.Substring(0, 1).ToUpper() + result.Substring(1);
                                        break;
                                    }
                                }

                                // The 245-derived form is counted under the same "category_form"
                                // key scheme, so it merges with 008 tallies in the report.
                                if (!types.ContainsKey(key + "_" + result))
                                {
                                    types.Add(key + "_" + result, 1);
                                }
                                else
                                {
                                    types[key + "_" + result] = (int)types[key + "_" + result] + 1;
                                }
                            }
                        }
                    }
                }
            }
            sr.Close();

            // Each category with a nonzero count prints its total. Under it, every type key
            // starting with that category name prints on a tab-indented line, with the category
            // name and underscore cut off. For example, "Maps_Online" with 3 prints "\tOnline: 3"
            // under "Maps".
            frmResults f = new frmResults();
            string sMessage = "Material Type Report Results" + System.Environment.NewLine + System.Environment.NewLine;
            string[] ckeys = new string[categories.Count];
            string[] tkeys = new string[types.Count];
            categories.Keys.CopyTo(ckeys, 0);
            types.Keys.CopyTo(tkeys, 0);

            // Hashtable key order is unspecified, so both key arrays are sorted to make the report
            // list categories and forms alphabetically.
            Array.Sort(tkeys);
            Array.Sort(ckeys);
            foreach (string categoryKey in ckeys)
            {
                if ((int)categories[categoryKey] > 0)
                {
                    sMessage = sMessage + categoryKey + ": " + Convert.ToString((int)categories[categoryKey]) + System.Environment.NewLine;

                    foreach (string typeKey in tkeys)
                    {
                        if (typeKey.StartsWith(categoryKey))
                        {
                            sMessage = sMessage + "\t" + typeKey.Substring(categoryKey.Length + 1) + ": " + Convert.ToString((int)types[typeKey]) + System.Environment.NewLine;
                        }
                    }
                }
            }
            f.rEdit.Text = sMessage;
            f.Show();
        }
        private void booksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FindMaterial("Books");
        }
        /// <summary>
        /// "Computers" is the value FindMaterial matches against the leader type 'm' branch.
        /// </summary>
        private void toolStripMenuItem32_Click(object sender, EventArgs e)
        {
            FindMaterial("Computers");
        }
        /// <summary>
        /// Lists the matching records in a find-all results window, with a subitem "Jump to Record
        /// #n" giving each record's 1-based position. p picks a category, compared in lowercase:
        /// books, continuing, visual, mixed, maps, scores, sound or computers. "custom" instead
        /// matches the 008 form-of-item code against the comma-separated codes in sCustom. Any
        /// other p matches nothing and ends with "No items found."
        /// </summary>
        private void FindMaterial(string p, string sCustom = "")
        {
            string sfile = cglobal.mglobal.GenerateTempFile();
            string temp_file = cglobal.mglobal.GenerateTempFile();
            SaveFile(sfile, false, false);

            if (cglobal.mglobal.UpdateModFile(this, sfile))
            {
                RePageDocument(sfile);
            }

            StreamReader sr = new StreamReader(sfile, this.pEncoding, false);
            StreamWriter sw = new StreamWriter(temp_file, false, this.pEncoding);


            string s = "";
            int record_count = 0;
            string c_type = "";
            string t_type = "";
            string rtype = "";

            // The results form is built first and filled as lines are read. It is only shown when
            // at least one item was added.
            frmFindAllResults f = new frmFindAllResults(this);
            while (sr.Peek() > -1)
            {
                s = sr.ReadLine();
                if (s.Trim().Length > 0)
                {
                    if (p.ToLower() != "custom")
                    {
                        if (s.Substring(0, 4).ToLower() == "=ldr" || s.Substring(0, 4).ToLower() == "=000")
                        {
                            // record_count rises on every leader, whether or not the record
                            // matches, so the number shown is the record's position in the file.
                            record_count++;
                            c_type = s.Substring(12, 1);
                            t_type = s.Substring(13, 1);

                            switch (c_type.ToLower())
                            {
                                case "a":
                                case "t":
                                    Regex rx = new Regex("[acdm]");
                                    if (rx.IsMatch(t_type))
                                    {
                                        //books
                                        if (p.ToLower() == "books")
                                        {
                                            // In category mode the listed text is the whole leader
                                            // line. The subitem Name holds the record number as
                                            // text, alongside the visible "Jump to Record #"
                                            // label.
                                            ListViewItem lv = new ListViewItem();
                                            ListViewItem.ListViewSubItem lvsub = new ListViewItem.ListViewSubItem();
                                            lv.Text = s;
                                            lvsub.Text = "Jump to Record #: " + record_count.ToString();
                                            lvsub.Name = record_count.ToString();
                                            lv.SubItems.Add(lvsub);
                                            f.lstresults.Items.Add(lv);
                                        }
                                    }
                                    else
                                    {
                                        if (p.ToLower() == "continuing")
                                        {
                                            //continuing
                                            ListViewItem lv = new ListViewItem();
                                            ListViewItem.ListViewSubItem lvsub = new ListViewItem.ListViewSubItem();
                                            lv.Text = s;
                                            lvsub.Text = "Jump to Record #: " + record_count.ToString();
                                            lvsub.Name = record_count.ToString();
                                            lv.SubItems.Add(lvsub);
                                            f.lstresults.Items.Add(lv);
                                        }
                                    }
                                    break;
                                case "g":
                                case "k":
                                case "o":
                                case "r":
                                    if (p.ToLower() == "visual")
                                    {
                                        //visual materials
                                        ListViewItem lv = new ListViewItem();
                                        ListViewItem.ListViewSubItem lvsub = new ListViewItem.ListViewSubItem();
                                        lv.Text = s;
                                        lvsub.Text = "Jump to Record #: " + record_count.ToString();
                                        lvsub.Name = record_count.ToString();
                                        lv.SubItems.Add(lvsub);
                                        f.lstresults.Items.Add(lv);
                                    }
                                    break;
                                case "p":
                                    if (p.ToLower() == "mixed")
                                    {
                                        //mixed materials
                                        ListViewItem lv = new ListViewItem();
                                        ListViewItem.ListViewSubItem lvsub = new ListViewItem.ListViewSubItem();
                                        lv.Text = s;
                                        lvsub.Text = "Jump to Record #: " + record_count.ToString();
                                        lvsub.Name = record_count.ToString();
                                        lv.SubItems.Add(lvsub);
                                        f.lstresults.Items.Add(lv);
                                    }
                                    break;
                                case "e":
                                case "f":
                                    if (p.ToLower() == "maps")
                                    {
                                        //maps
                                        ListViewItem lv = new ListViewItem();
                                        ListViewItem.ListViewSubItem lvsub = new ListViewItem.ListViewSubItem();
                                        lv.Text = s;
                                        lvsub.Text = "Jump to Record #: " + record_count.ToString();
                                        lvsub.Name = record_count.ToString();
                                        lv.SubItems.Add(lvsub);
                                        f.lstresults.Items.Add(lv);
                                    }
                                    break;
                                case "c":
                                case "d":
                                    if (p.ToLower() == "scores")
                                    {
                                        ListViewItem lv = new ListViewItem();
                                        ListViewItem.ListViewSubItem lvsub = new ListViewItem.ListViewSubItem();
                                        lv.Text = s;
                                        lvsub.Text = "Jump to Record #: " + record_count.ToString();
                                        lvsub.Name = record_count.ToString();
                                        lv.SubItems.Add(lvsub);
                                        f.lstresults.Items.Add(lv);
                                    }
                                    break;
                                case "i":
                                case "j":
                                    if (p.ToLower() == "sound")
                                    {
                                        ListViewItem lv = new ListViewItem();
                                        ListViewItem.ListViewSubItem lvsub = new ListViewItem.ListViewSubItem();
                                        lv.Text = s;
                                        lvsub.Text = "Jump to Record #: " + record_count.ToString();
                                        lvsub.Name = record_count.ToString();
                                        lv.SubItems.Add(lvsub);
                                        f.lstresults.Items.Add(lv);
                                    }
                                    break;
                                case "m":
                                    if (p.ToLower() == "computers")
                                    {
                                        ListViewItem lv = new ListViewItem();
                                        ListViewItem.ListViewSubItem lvsub = new ListViewItem.ListViewSubItem();
                                        lv.Text = s;
                                        lvsub.Text = "Jump to Record #: " + record_count.ToString();
                                        lvsub.Name = record_count.ToString();
                                        lv.SubItems.Add(lvsub);
                                        f.lstresults.Items.Add(lv);
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // In custom mode only leader position 06 is kept. It decides which 008
                        // position holds form of item for this record.
                        if (s.Substring(0, 4).ToLower() == "=ldr" || s.Substring(0, 4).ToLower() == "=000")
                        {
                            record_count++;
                            rtype = s.Substring(12, 1);
                        }

                        if (s.Substring(0, 4).ToLower() == "=008")
                        {
                            // Types g, k, r and o (visual materials) and e and f (maps) read 008
                            // position 29 at index 35. Every other type reads position 23 at index
                            // 29, the same split the report uses.
                            if (rtype.ToLower() == "g" || rtype.ToLower() == "k" || rtype.ToLower() == "r" || rtype.ToLower() == "o" || rtype.ToLower() == "e" || rtype.ToLower() == "f")
                            {
                                c_type = s.Substring(35, 1);
                            }
                            else
                            {
                                c_type = s.Substring(29, 1);
                            }
                            // Each code in sCustom is compared case-insensitively with the single
                            // 008 character. Entries are not trimmed, so "o, q" matches 'o' but
                            // not 'q'. The break lists a record at most once for each 008 line,
                            // even if a code is repeated.
                            foreach (string tp in sCustom.Split(","))
                            {
                                if (tp.ToLower() == c_type.ToLower())
                                {
                                    ListViewItem lv = new ListViewItem();
                                    ListViewItem.ListViewSubItem lvsub = new ListViewItem.ListViewSubItem();
                                    lv.Text = "User Defined Text -- 008 Form of Item Value: " + tp.ToLower();
                                    lvsub.Text = "Jump to Record #: " + record_count.ToString();
                                    lvsub.Name = record_count.ToString();
                                    lv.SubItems.Add(lvsub);
                                    f.lstresults.Items.Add(lv);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            sr.Close();
            sw.Close();

            // The label text is a template. {search_string} becomes p and {#} becomes the number
            // of listed items.
            f.lb_result_num.Text = f.lb_result_num.Text.Replace("{search_string}", p).Replace("{#}", f.lstresults.Items.Count.ToString());
            if (f.lstresults.Items.Count > 0)
            {
                f.Show();
            }
            else
            {
                cglobal.mglobal.RaiseMessage("No items found.");
            }
        }
        private void continuingResourcesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FindMaterial("Continuing");
        }
        private void mapsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FindMaterial("Maps");
        }

        private void mixedMaterialsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FindMaterial("Mixed");
        }

        private void scoresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FindMaterial("Scores");
        }

        private void soundRecordingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FindMaterial("Sound");
        }

        private void visualMaterialsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FindMaterial("Visual");
        }

        private void meEditor_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// Reads a limit written as field=limit, for example "945=100". In task-recording mode it
        /// stores the request as a task step and does not apply it. A non-numeric limit shows a
        /// message and nothing is done. Any text after a second "=" is ignored.
        /// </summary>
        internal void toolStripMenuItem33_Click(object sender, EventArgs e)
        {
            string f = "";
            InputBox.ShowInputBox("Set the maximum number of a field per record: e.g. 945=100", "Set maximum field per record", out f);
            if (f.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("Field/limit data cannot be left blank");
                return;
            }
            string pfield = "";
            int iLimit = 0;
            // The input is split on every "=". An entry with no "=" at all gives a single part and
            // is rejected. The field part is passed on without any check.
            string[] sfields = f.Split("=".ToCharArray());
            if (sfields.Length < 2)
            {
                cglobal.mglobal.RaiseMessage("Field/limit data must be entered as field=limit");
                return;
            }
            pfield = sfields[0];
            // int.TryParse with its default style accepts surrounding whitespace and a leading
            // sign, so "945= 100" parses as 100.
            if (!int.TryParse(sfields[1], out iLimit))
            {
                cglobal.mglobal.RaiseMessage("Field/limit data must be entered as field=limit");
                return;
            }

            if (!this.bTask)
            {
                this.ProcessLimitFields(pfield, iLimit, false, false);
            }
            else
            {
                // The task step stores the user's whole original input after a tab, for example
                // "LIMITFIELDS\t945=100".
                string sValue = "LIMITFIELDS\t" + f;
                this.pTEditor.SetTask = sValue;
            }
        }
        /// <summary>
        /// Deleting the auto-backup and disposing each sit in their own try block. A failure in
        /// either one is swallowed and does not stop the other step or the decrement of the
        /// open-editor counter.
        /// </summary>
        private void meEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                this.DeleteAutoBackUp();
            }
            catch { }

            try
            {
                this.Dispose(true);
            }
            catch { }
            cglobal.pEditorInstances--;
        }

        /// <summary>
        /// Returns a table of failing values for each record. Keys look like "Record #0000012",
        /// zero-padded to seven digits so a plain string sort puts them in numeric order. Each
        /// value starts "001 (if defined): " plus the latest 001 text, then lists every failing
        /// value on its own tab-indented line. A blank field argument shows a message and returns
        /// an empty table.
        /// </summary>
        private Hashtable ValidateControlNumbers(string sisbn_field, string type)
        {
            Hashtable problem = new Hashtable();

            if (sisbn_field.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage(type.ToUpper() + " field cannot be left blank.");
                return problem;
            }

            int record_num = 0;
            string sfile = "";
            string s = "";
            string control_num = "";

            meedit60.meedit60 objeditor = cglobal.mglobal.CreateMEditObject(null);

            string subfield = "";
            // A field with a subfield is split at fixed offsets. For example, "776$a" gives field
            // "776" and subfield "a". Without "$", the whole entry is the tag, for example "020",
            // and subfields a, z and d are checked.
            if (sisbn_field.IndexOf("$") > -1)
            {
                subfield = sisbn_field.Substring(4);
                sisbn_field = sisbn_field.Substring(0, 3);
            }
            //Save the file as a temp file
            sfile = cglobal.mglobal.GenerateTempFile();
            SaveFile(sfile, false, false, true, false);

            if (cglobal.mglobal.UpdateModFile(this, sfile))
            {
                RePageDocument(sfile);
            }

            StreamReader sr = new StreamReader(sfile, this.pEncoding);
            while (sr.Peek() > -1)
            {
                s = sr.ReadLine();
                if (s.Trim().Length > 0)
                {
                    if (s.Substring(0, 4).ToLower() == "=ldr" || s.Substring(0, 4).ToLower() == "=000")
                    {
                        record_num++;
                    }
                    else if (s.Substring(0, 4).ToLower() == "=001")
                    {
                        // control_num keeps the text after the 001 tag, trimmed. It holds whatever
                        // 001 line was read most recently.
                        control_num = s.Substring(4).Trim();
                    }
                    else if (s.Substring(0, 4) == "=" + sisbn_field)
                    {
                        // Splitting on "$" makes the first piece the tag and indicators, which
                        // begins with "=". That piece never equals a subfield code or starts with
                        // a, z or d, so it is never validated.
                        string[] fields = s.Split("$".ToCharArray());
                        foreach (string t in fields)
                        {
                            if (subfield.Length > 0)
                            {
                                if (t.Substring(0, 1) == subfield)
                                {
                                    // Only the text before the first space is validated, so a
                                    // qualifier is dropped. For example, "0123456789 (pbk.)" is
                                    // checked as "0123456789".
                                    string val = t.Substring(1).Trim();
                                    if (val.IndexOf(" ") > -1)
                                    {
                                        val = val.Substring(0, val.IndexOf(" "));
                                    }

                                    bool b = false;

                                    // type must be exactly "isbn" or "issn". Any other value
                                    // leaves b false, and every value examined is reported as
                                    // failing.
                                    switch (type)
                                    {
                                        case "isbn":
                                            b = objeditor.TryValidateISBN(val);
                                            break;
                                        case "issn":
                                            b = objeditor.TryValidateISSN(val);
                                            break;
                                    }
                                    if (b == false)
                                    {
                                        // A record's second and later failures are appended to its
                                        // existing entry as extra tab-indented lines, after the
                                        // 001 header.
                                        if (problem.ContainsKey("Record #" + record_num.ToString().PadLeft(7, '0')))
                                        {
                                            problem["Record #" + record_num.ToString().PadLeft(7, '0')] = (string)problem["Record #" + record_num.ToString().PadLeft(7, '0')] + System.Environment.NewLine + "\t" + val;
                                        }
                                        else
                                        {
                                            problem.Add("Record #" + record_num.ToString().PadLeft(7, '0'), "001 (if defined): " + control_num + System.Environment.NewLine + "\t" + val);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With no subfield given, subfields a, z and d are all validated.
                                if (t.StartsWith("a") || t.StartsWith("z") || t.StartsWith("d"))
                                {
                                    string val = t.Substring(1).Trim();
                                    if (val.IndexOf(" ") > -1)
                                    {
                                        val = val.Substring(0, val.IndexOf(" "));
                                    }

                                    bool b = false;

                                    switch (type)
                                    {
                                        case "isbn":
                                            b = objeditor.TryValidateISBN(val);
                                            break;
                                        case "issn":
                                            b = objeditor.TryValidateISSN(val);
                                            break;
                                    }
                                    if (b == false)
                                    {
                                        if (problem.ContainsKey("Record #" + record_num.ToString().PadLeft(7, '0')))
                                        {
                                            problem["Record #" + record_num.ToString().PadLeft(7, '0')] = (string)problem["Record #" + record_num.ToString().PadLeft(7, '0')] + System.Environment.NewLine + "\t" + val;
                                        }
                                        else
                                        {
                                            problem.Add("Record #" + record_num.ToString().PadLeft(7, '0'), "001 (if defined): " + control_num + System.Environment.NewLine + "\t" + val);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            sr.Close();

            return problem;
        }
        /// <summary>
        /// Asks for the ISBN field and returns at once if the user cancels. Failures are sorted by
        /// record key, and "#0+" is rewritten to "# " so that "Record #0000012" displays as "Record
        /// # 12". With no failures, a single confirmation message is shown instead.
        /// </summary>
        private void validateISBNSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Hashtable problem = new Hashtable();
            string sfield = "";
            if (InputBox.ShowInputBox("Enter ISBN field (example: 020) or a Field and Subfield combination (example: 776$a)", "ISBN Field Selection", out sfield) == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            problem = ValidateControlNumbers(sfield, "isbn");

            if (problem.Count > 0)
            {
                frmResults f = new frmResults();
                string message_data = "ISBNs failing Validation:" + System.Environment.NewLine + System.Environment.NewLine;

                Object[] oe = new Object[problem.Count];
                problem.Keys.CopyTo(oe, 0);
                Array.Sort(oe);

                foreach (object o in oe)
                {
                    message_data = message_data + Regex.Replace(o.ToString(), "#0+", "# ") + System.Environment.NewLine + problem[o.ToString()] + System.Environment.NewLine + System.Environment.NewLine;
                }
                f.rEdit.Text = message_data;
                f.Show();
            }
            else
            {
                cglobal.mglobal.RaiseMessage("All ISBN data validates.");
            }
        }

        /// <summary>
        /// The Cutter dialog opens modally, preset to the LC Cutter type with only the first group
        /// box visible. SetMenus(false) runs after the dialog closes.
        /// </summary>
        private void generateCuttersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmGenerateCutters f = new frmGenerateCutters();
            f.gEditor = this;
            f.myCutter = frmGenerateCutters.Cutter_Type.lc;
            f.groupBox2.Visible = false;
            f.groupBox1.Visible = true;

            f.ShowDialog();
            SetMenus(false);
        }

        /// <summary>
        /// The link builder reads from and saves back to this editor. Both path boxes show the
        /// "[MarcEditor]" placeholder and are disabled so they cannot be changed.
        /// </summary>
        private void buildLinkedRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmBuildLinks frm = new frmBuildLinks();
            frm.txtSource.Text = "[MarcEditor]";
            frm.txtSave.Text = "[MarcEditor]";
            frm.txtSource.Enabled = false;
            frm.txtSave.Enabled = false;
            frm.gmeEditor = this;

            frm.Show();
        }
        /// <summary>
        /// Prints the editor text through a PrintDocument whose page and begin handlers are defined
        /// below. Printing happens only when the print dialog is not cancelled, and it uses the
        /// printer settings chosen there.
        /// </summary>
        private void toolStripMenuItem34_Click(object sender, EventArgs e)
        {
            System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
            pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.p_PrintPage);
            pd.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.p_BeginPrint);
            pd.DocumentName = this.Loaded_File;
            PrintDialog pdg = new PrintDialog();

            if (pdg.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                pd.PrinterSettings = pdg.PrinterSettings;
                pd.Print();
            }
        }

        /// <summary>
        /// Takes the editor's lines as an array once per print job. PrintPage indexes this array
        /// with linesPrinted for every page of the job.
        /// </summary>
        private void p_BeginPrint(object sender, PrintEventArgs e)
        {
            lines = rtxt_Edit.Lines;
        }
        /// <summary>
        /// Called once per page. Text carried over from the previous page is drawn first, then
        /// lines from linesPrinted onward until the margin bottom is reached. linesPrinted and
        /// overflow_buffer keep their values between pages. Setting HasMorePages to true asks for
        /// another call.
        /// </summary>
        private void p_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            bool hasPrintedFirstPass = false;

            int x = e.MarginBounds.Left;
            int y = e.MarginBounds.Top;

            int right = e.MarginBounds.Right;
            int bottom = e.MarginBounds.Bottom;

            RectangleF rectangle;
            SizeF sizeText;

            Brush textBrush = new SolidBrush(rtxt_Edit.ForeColor);
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap);

            // The remainder of a line split at the previous page break is drawn at the top of this
            // page, and y moves down by its measured height.
            if (overflow_buffer.Length > 0)
            {
                rectangle = new RectangleF(x, y, e.MarginBounds.Width, e.MarginBounds.Height);
                sizeText = e.Graphics.MeasureString(overflow_buffer, rtxt_Edit.Font, new Size(e.MarginBounds.Width, e.MarginBounds.Height), format);

                e.Graphics.DrawString(overflow_buffer, rtxt_Edit.Font, textBrush, rectangle);
                y += Convert.ToInt32(sizeText.Height);
                overflow_buffer = "";
            }

            while (linesPrinted < lines.Length)
            {
                // A new page is started before a leader line when this page already holds printed
                // lines and leader position 06 is not u, v, x or y. Those records therefore begin
                // at the top of a page rather than leaving their leader at the bottom. The first
                // line drawn on a page never triggers this break.
                if (linesPrinted > 0)
                {
                    if (lines[linesPrinted].StartsWith("=LDR"))
                    {
                        //need to make sure that we aren't leaving the leader hanging at the bottom...
                        if (hasPrintedFirstPass)
                        {
                            if (Regex.IsMatch(lines[linesPrinted].Substring(12, 1), "[^uvxy]"))
                            {
                                e.HasMorePages = true;
                                return;
                            }
                        }
                    }
                }

                // Blank lines are measured as a single space so they still take up one line's
                // height.
                if (lines[linesPrinted].Trim().Length == 0)
                {
                    rectangle = new RectangleF(x, y, e.MarginBounds.Width, e.MarginBounds.Height);
                    sizeText = e.Graphics.MeasureString(" ", rtxt_Edit.Font, new Size(e.MarginBounds.Width, e.MarginBounds.Height), format);
                }
                else
                {
                    rectangle = new RectangleF(x, y, e.MarginBounds.Width, e.MarginBounds.Height);
                    sizeText = e.Graphics.MeasureString(lines[linesPrinted], rtxt_Edit.Font, new Size(e.MarginBounds.Width, e.MarginBounds.Height), format);

                }
                y += Convert.ToInt32(sizeText.Height);


                // When a line runs past the bottom margin, chars per line is estimated from the
                // width of "A", and the line is cut at the last space before
                // linePos*maxCharPerLine. Example: a 600-wide margin with a 10-wide "A" gives 60
                // chars. Overrunning by 45 with height 15 gives linePos 3. A top offset of 100 is
                // about 6 lines, and 3-6 is not positive, so linePos stays 3 and the search starts
                // at index 180.
                if (y > e.MarginBounds.Bottom)
                {
                    // The integer width of "A" must be above zero because it is used as a divisor.
                    // If it is zero, no split is tried and the whole line is drawn.
                    if ((int)e.Graphics.MeasureString("A", rtxt_Edit.Font).Width > 0)
                    {
                        SizeF AverageSize = e.Graphics.MeasureString("A", rtxt_Edit.Font);
                        int maxCharPerLine = e.MarginBounds.Width / (int)AverageSize.Width;

                        overflow_buffer = lines[linesPrinted];
                        int reciprocalCountOfLines = (int)sizeText.Height / (int)AverageSize.Height;


                        int inverso = ((int)e.MarginBounds.Top - e.PageBounds.Top);
                        int linePos = (int)((y - e.MarginBounds.Bottom) / AverageSize.Height);

                        if (linePos - (int)(inverso / AverageSize.Height) > 0)
                        {
                            linePos = linePos - (int)(inverso / AverageSize.Height);
                        }
                        int space = overflow_buffer.LastIndexOf(" ", linePos * maxCharPerLine);
                        // When a space is found, the text before it is drawn on this page and the
                        // rest stays in overflow_buffer for the next page. linesPrinted advances
                        // past the whole line. When no space is found, the full line is drawn
                        // below.
                        if (space > -1)
                        {
                            string tmp = overflow_buffer.Substring(0, space);
                            overflow_buffer = overflow_buffer.Substring(space);
                            e.Graphics.DrawString(tmp, rtxt_Edit.Font, textBrush, rectangle);
                            linesPrinted++;
                            e.HasMorePages = true;
                            return;
                        }
                    }
                }
                e.Graphics.DrawString(lines[linesPrinted++], rtxt_Edit.Font, textBrush, rectangle);

                // Reaching or passing the bottom margin ends this page, and the following lines
                // wait for the next PrintPage call.
                if (y >= e.MarginBounds.Bottom)
                {
                    e.HasMorePages = true;
                    return;
                }
                hasPrintedFirstPass = true;
            }

            // Once every line is printed, linesPrinted goes back to 0 so that a later print job
            // starts from the first line.
            linesPrinted = 0;
            e.HasMorePages = false;
        }

        /// <summary>
        /// A click counts as a triple-click only while the flag set by the last double-click is
        /// still true.
        /// </summary>
        private void rtxt_Edit_MouseClick(object sender, MouseEventArgs e)
        {
            if (TripleClickPossible)
                this.TripleClick(sender, e);
        }
        /// <summary>
        /// Acts only when cglobal.IsWindows is true. It selects the whole line that holds the
        /// caret, from that line's first character for the length of its text in the Lines array.
        /// </summary>
        private void TripleClick(object sender, MouseEventArgs e)
        {
            if (cglobal.IsWindows)
            {
                int start = this.rtxt_Edit.GetFirstCharIndexOfCurrentLine();
                int lineNum = rtxt_Edit.GetLineFromCharIndex(start);
                int length = rtxt_Edit.Lines[lineNum].Length;
                if (length == -1)
                {
                    length = this.rtxt_Edit.TextLength;
                }
                rtxt_Edit.SelectionStart = start;
                rtxt_Edit.SelectionLength = length;
            }
        }
        /// <summary>
        /// Each double-click creates a timer that lasts the system double-click interval. Until it
        /// fires, the next single click is treated as a triple-click.
        /// </summary>
        private void rtxt_Edit_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            System.Timers.Timer t = new System.Timers.Timer(SystemInformation.DoubleClickTime);
            TripleClickPossible = true;
            t.Elapsed += new ElapsedEventHandler(t_Elapsed);
            t.Start();
        }

        /// <summary>
        /// The timer is stopped on its first Elapsed event, so it acts once, clearing the flag
        /// after the double-click interval.
        /// </summary>
        private void t_Elapsed(object sender, ElapsedEventArgs e)
        {
            TripleClickPossible = false;
            ((System.Timers.Timer)sender).Stop();
        }

        /// <summary>
        /// Works the same way as ISBN validation, but passes "issn", so values are checked with
        /// TryValidateISSN and the header and confirmation name ISSNs.
        /// </summary>
        private void validateISSNSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Hashtable problem = new Hashtable();
            string sfield = "";
            if (InputBox.ShowInputBox("Enter ISSN field (example: 022) or a Field and Subfield combination (example: 022$a)", "ISBN Field Selection", out sfield) == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            problem = ValidateControlNumbers(sfield, "issn");

            if (problem.Count > 0)
            {
                frmResults f = new frmResults();
                string message_data = "ISSNs failing Validation:" + System.Environment.NewLine + System.Environment.NewLine;

                Object[] oe = new Object[problem.Count];
                problem.Keys.CopyTo(oe, 0);
                Array.Sort(oe);

                foreach (object o in oe)
                {
                    message_data = message_data + Regex.Replace(o.ToString(), "#0+", "# ") + System.Environment.NewLine + problem[o.ToString()] + System.Environment.NewLine + System.Environment.NewLine;
                }
                f.rEdit.Text = message_data;
                f.Show();
            }
            else
            {
                cglobal.mglobal.RaiseMessage("All ISSN data validates.");
            }
        }

        private void mnuObj_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Opens the RDA Toolkit site through mglobal.OpenURL.
        /// </summary>
        private void mnuHelpRDAToolkit_Click(object sender, EventArgs e)
        {
            mglobal.OpenURL("https://access.rdatoolkit.org/");
        }

        /// <summary>
        /// The headings window opens at once, and UpdatePrepStatus(false) is called on it right
        /// away. Saving the editor to a temp file and repaging run on a background Task, which
        /// calls UpdatePrepStatus(true) on the window once they finish.
        /// </summary>
        private void validateHeadingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmvalidator fValidate = new frmvalidator(false);
            string sfile = cglobal.mglobal.GenerateTempFile();

            frmValidateHeadings objV = new frmValidateHeadings();
            objV.MarcEditor_Window = this;
            objV.gMarcEditor = true;
            objV.txt_Source.Text = "[MarcEditor]";
            objV.txt_Source.Enabled = false;
            objV.Show();
            objV.UpdatePrepStatus(false);

            Task task = new Task(() =>
            {
                SaveFile(sfile, false, false, true, false);
                if (cglobal.mglobal.UpdateModFile(this, sfile))
                {
                    RePageDocument(sfile);
                }

                objV.UpdatePrepStatus(true);
                return;
            });
            task.Start();
        }

        /// <summary>
        /// The proxy form gets this editor as pCaller and is shown with the editor as its owner.
        /// </summary>
        private void mnuFieldEditsBuildProxy_Click_1(object sender, EventArgs e)
        {
            frmProxy f = new frmProxy();
            f.pCaller = this;
            f.Show(this);
        }

        /// <summary>
        /// Each task shortcut clears tasks_in_process before calling RunTask with its own number.
        /// The hex literals are plain integers, for example 0xb is 11 and 0x10 is 16, so the
        /// handlers run tasks 11 through 20.
        /// </summary>
        private void task11_Click(object sender, EventArgs e)
        {
            this.tasks_in_process.Clear();
            this.RunTask(0xb);
        }

        private void task12_Click(object sender, EventArgs e)
        {
            this.tasks_in_process.Clear();
            this.RunTask(0xc);
        }

        private void task13_Click(object sender, EventArgs e)
        {
            this.tasks_in_process.Clear();
            this.RunTask(13);
        }

        private void task14_Click(object sender, EventArgs e)
        {
            this.tasks_in_process.Clear();
            this.RunTask(14);
        }

        private void task15_Click(object sender, EventArgs e)
        {
            this.tasks_in_process.Clear();
            this.RunTask(15);
        }

        private void task16_Click(object sender, EventArgs e)
        {
            this.tasks_in_process.Clear();
            this.RunTask(0x10);
        }

        private void task17_Click(object sender, EventArgs e)
        {
            this.tasks_in_process.Clear();
            this.RunTask(0x11);
        }

        private void task18_Click(object sender, EventArgs e)
        {
            this.tasks_in_process.Clear();
            this.RunTask(0x12);
        }

        private void task19_Click(object sender, EventArgs e)
        {
            this.tasks_in_process.Clear();
            this.RunTask(0x13);
        }

        private void task20_Click(object sender, EventArgs e)
        {
            this.tasks_in_process.Clear();
            this.RunTask(20);
        }
    }
}
