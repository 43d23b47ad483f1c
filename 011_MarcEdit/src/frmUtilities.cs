/*
 * Runs a three-step wizard that merges the records of one MARC mnemonic file into another and
 * writes the result to a save file. The first panel takes the source, merge and save paths and a
 * record identifier; the second picks the fields to carry over and the match switches; the final
 * panel reports completion, and SetPanelVisible switches between the three stacked panels.
 * button2_Click turns the chosen identifier into private_merge_options flags, shows a frmStatus
 * window and hands the paths and settings to objEdit.Merge_MARC21_Records, converting .mrc files
 * to mnemonic temp files on the way in and back on the way out. Both engines report progress
 * through UpdateStatus handlers that share rec_count and objStatus, so objStatus has to exist
 * before either engine raises that event. The scoring helpers compare two record property sets
 * field by field, and the preprocessor splits a mnemonic file into first-seen and duplicate
 * records by identifier.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MarcEdit;

public partial class frmUtilities : Form
{
    /// <summary>
    /// MARC engine from the global factory. Its UpdateStatus is hooked once in the constructor, its
    /// normalization and MARC21 flags are copied from the globals on Load, and after a merge it
    /// compiles the mnemonic temp output into a .mrc save file through ReadMnemonic.
    /// </summary>
    private readonly mengine60.mengine60 objMARC = cglobal.mglobal.CreateMARCEngine();

    internal int charEncoding = 0;
    private int glret = 0;

    private bool gShow = false;

    /// <summary>
    /// Starting denominator for the match ratio in IsMatchedRecord. Each enabled field that is
    /// missing on either side lowers a per-candidate copy of it, so absent data does not count
    /// against a candidate; with every field present the ratio is score / 22.75.
    /// </summary>
    private const double SCORE_CONSTANT = 22.75;
    private ArrayList xmllist = new ArrayList();
    private SortedList sortedList = new SortedList();
    /// <summary>
    /// Set to true by objStatus_UpdateStatus.
    /// </summary>
    private bool bcancel_process = false;
    /// <summary>
    /// Field switches that decide which fields IsMatchedRecord scores and which button2_Click
    /// passes to objEdit.MergeOptions. The constructor turns them on, the identifier switch in
    /// button2_Click overwrites them, and the form is handed to frm_merge_options through its
    /// constructor.
    /// </summary>
    internal meedit60.meedit60.Merge_Options private_merge_options;

    /// <summary>
    /// Editing engine that runs the actual merge in button2_Click and raises UpdateStatus once per
    /// processed record.
    /// </summary>
    private readonly meedit60.meedit60 objEdit = cglobal.mglobal.CreateMEditObject(null);

    /// <summary>
    /// Stays null until button2_Click creates it. Both status handlers write to objStatus.lbCaption
    /// without a null check, so an engine event raised before a merge starts would throw
    /// NullReferenceException.
    /// </summary>
    private frmStatus objStatus = null;
    /// <summary>
    /// Progress counter shared by both status handlers; button2_Click resets it to 0 before each
    /// merge so the caption counts from 1.
    /// </summary>
    private int rec_count = 0;
    private const int BUFFER_SIZE = 100000;
    public enum PANEL_STYLES : int
    {
        TABBED = 0,
        JOIN = 1,
        SPLIT = 2,
        MARC82UTF8 = 3,
        UTF82MARC8 = 4
    }

    private bool pFilled = false;
    /// <summary>
    /// Passed as the position argument of Merge_MARC21_Records; the form only ever holds -1 in it.
    /// </summary>
    private int g_merge_position = -1;
    private string pJoinedFiles = "";
    private readonly ToolTip objTip = new ToolTip();


    /// <summary>
    /// The options are filled before InitializeComponent so that a frm_merge_options dialog opened
    /// from the first panel already sees these defaults.
    /// </summary>
    public frmUtilities()
    {
        // Every switch starts on except f035_z, so the MARC21 identifier path scores every field
        // that IsMatchedRecord knows, apart from 035$z.
        private_merge_options.b_ldr6 = true;
        private_merge_options.b_ldr7 = true;
        private_merge_options.f008_dates = true;
        private_merge_options.f008_lang = true;
        private_merge_options.f1xx = true;
        private_merge_options.f245_a = true;
        private_merge_options.f245_b = true;
        private_merge_options.f245_c = true;
        private_merge_options.f245_h = true;
        private_merge_options.f245_n = true;
        private_merge_options.f245_p = true;
        private_merge_options.f250_a = true;
        private_merge_options.f260_b = true;
        private_merge_options.f300_a = true;
        private_merge_options.f776_w = true;
        private_merge_options.f001 = true;
        private_merge_options.f008_form = true;
        private_merge_options.f010_a = true;
        private_merge_options.f019_a = true;
        private_merge_options.f020_a = true;
        private_merge_options.f022_a = true;
        private_merge_options.f035_a = true;
        private_merge_options.f035_z = false;
        private_merge_options.f086_a = true;
        private_merge_options.f856_u = true;

        InitializeComponent();
        LoadForm();
        // Subscribed once here, unlike objEdit.UpdateStatus, which button2_Click subscribes on
        // each click.
        objMARC.UpdateStatus += objMARC_UpdateStatus;
    }

    internal void LoadForm()
    {
    }

    private void cmdCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Opens a save dialog that starts in the folder stored under settings/save in the XML settings
    /// file. When that value is non-empty the same value is written back before the dialog opens;
    /// the returned path is whatever SaveFile gives back.
    /// </summary>
    private string pSave(string s, string e)
    {
        string defPath = "";
        cxmlini xmload = new cxmlini();
        xmload.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", "", ref defPath);
        if (defPath.Length != 0)
        {
            xmload.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", defPath);
        }

        return cglobal.mglobal.SaveFile(defPath, s, e, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File"));
    }

    /// <summary>
    /// Opens an open dialog that starts in the folder stored under settings/open and remembers the
    /// folder of the chosen file for the next call. CheckFileExists is not forwarded: OpenFile
    /// always receives false for both flags.
    /// </summary>
    private string pOpen(string s, string e, bool CheckFileExists)
    {
        string defPath = "";
        cxmlini xmload = new cxmlini();
        xmload.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", "", ref defPath);

        defPath = cglobal.mglobal.OpenFile(defPath, s, e, cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"), false, false);

        // When OpenFile returns an empty string nothing is stored and the empty string goes back
        // to the caller.
        if (defPath.Length != 0)
        {
            // The chosen file's folder is stored as the default open path.
            xmload.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", defPath[..defPath.LastIndexOf(mglobal.gslash)]);
        }

        return defPath;
    }

    /// <summary>
    /// Lets engine callbacks or other threads write to a TextBox. Off the UI thread the method
    /// re-invokes itself through a SetTextCallback delegate with the same arguments, and the return
    /// stops the off-thread call from also writing Text.
    /// </summary>
    private void SetText(TextBox t, string text)
    {
        if (t.InvokeRequired)
        {
            SetTextCallback callback = new SetTextCallback(SetText);
            Invoke(callback, new object[] { t, text });
            return;
        }

        t.Text = text;
    }

    /// <summary>
    /// Same marshalling as the TextBox overload, for a Label, through SetLabelCallback.
    /// </summary>
    private void SetText(Label t, string text)
    {
        if (t.InvokeRequired)
        {
            SetLabelCallback callback = new SetLabelCallback(SetText);
            Invoke(callback, new object[] { t, text });
            return;
        }

        t.Text = text;
    }

    //event handlers
    private void frmUtilities_Load(object sender, EventArgs e)
    {
        // Passes the form's Name and title to SaveRecentPrograms and lets SizeLabels adjust the
        // labels.
        cglobal.mglobal.SaveRecentPrograms(new string[] { Name, Text });
        cglobal.mglobal.SizeLabels(this, false);
        // Copied here so that the ReadMnemonic call at the end of a merge compiles with the
        // current global normalization and MARC21 setting.
        objMARC.UTFNormalization = cglobal.UTFNormalization;
        objMARC.IsMARC21 = cglobal.IsMARC21Format;
    }

    private void frmUtilities_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Escape)
        {
            Close();
        }
    }

    /// <summary>
    /// Counts the records reported by objMARC and shows the count after the localized status
    /// caption; the third event, for instance, shows "Processing File...Please wait...3". DoEvents
    /// lets the status window repaint while the work runs on the UI thread.
    /// </summary>
    private void objMARC_UpdateStatus(object sender, EventArgs e)
    {
        rec_count = rec_count + 1;
        objStatus.lbCaption.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmVURL/status_window", "Processing File...Please wait.") + ".." + rec_count.ToString();
        Application.DoEvents();
    }

    /// <summary>
    /// Marks the running process as cancelled by setting bcancel_process.
    /// </summary>
    private void objStatus_UpdateStatus(object sender, EventArgs e)
    {
        bcancel_process = true;
    }

    /// <summary>
    /// All three panels sit at nearly the same spot with the same size, so showing one means hiding
    /// the other two. A panel outside the list leaves all three hidden and only p shown;
    /// BringToFront puts p on top of its siblings in z-order.
    /// </summary>
    public void SetPanelVisible(Panel p)
    {
        Panel[] objPanels = { PMerge1, P_Merge_SelectFields, P_Merge_Final };
        foreach (Panel obj in objPanels)
        {
            if (obj == p)
            {
                obj.Visible = true;
            }
            else
            {
                obj.Visible = false;
            }
        }

        p.BringToFront();
    }

    private void cmd_merge_cancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// When the identifier is MARC21 this box is labelled "Customize Fields", and checking it opens
    /// frm_merge_options modally with this form as owner data. Unchecking does nothing, and for any
    /// other identifier the box is hidden.
    /// </summary>
    private void ck_merge_repeatable_CheckedChanged(object sender, EventArgs e)
    {
        if (cmb_merge_id.Text.ToLower() == "marc21" && ck_merge_repeatable.Checked)
        {
            frm_merge_options f = new frm_merge_options(this);
            f.ShowDialog();
        }
    }

    private void cmd_merge_cancel_2_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void groupBox3_Enter(object sender, EventArgs e)
    {

    }

    private void textBox4_TextChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Cancel on the field-selection panel closes the whole form, not just the panel.
    /// </summary>
    private void button1_Click_1(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Validates the first panel in a fixed order, source blank, source missing, merge blank, merge
    /// missing, and stops at the first failure with a message. The save path is not checked here.
    /// </summary>
    private void cmd_merge_next_Click(object sender, EventArgs e)
    {
        // The {merge_results_file} token in the final panel's text is filled with the save path at
        // this point, before any of the checks.
        label15.Text = label15.Text.Replace("{merge_results_file}", txt_merge_save.Text);

        if (txt_merge_Source.Text.Length == 0)
        {
            MessageBox.Show("Source file cannot be left blank.", "MarcEdit", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        if (!File.Exists(txt_merge_Source.Text))
        {
            MessageBox.Show("Source file doesn't exist", "MarcEdit", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        if (txt_merge_merge.Text.Length == 0)
        {
            MessageBox.Show("Merge file cannot be left blank.", "MarcEdit", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        if (!File.Exists(txt_merge_merge.Text))
        {
            MessageBox.Show("Merge file doesn't exist", "MarcEdit", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        // The available-field list is loaded only after both files pass, then the field-selection
        // panel is shown.
        cglobal.mglobal.LoadList(lst_merge_select_field);

        SetPanelVisible(P_Merge_SelectFields);
    }

    /// <summary>
    /// Lowercases and strips the listed punctuation and spaces from both ends only; inner
    /// characters stay. "The Cat /" becomes "the cat".
    /// </summary>
    private string Normalize(string t)
    {
        return t.ToLower().Trim('.', ':', '/', '\\', ' ', '{', '}', '-', '?', '!', ';');
    }

    /// <summary>
    /// Removes every character that is not a word character, a dot, an at sign or a hyphen, keeping
    /// case; null becomes "". "Moby-Dick : or, the whale" becomes "Moby-Dickorthewhale".
    /// </summary>
    private string Normalize_all(string t)
    {
        return t == null ? "" : Regex.Replace(t, @"[^\w\.@-]", "");
    }

    /// <summary>
    /// Compares one field of two records and returns 0.01 when either side is null, val when they
    /// match and 0 when they differ. Callers treat 0.01 as "field absent" and lower the denominator
    /// instead of scoring, so val should never be 0.01.
    /// </summary>
    private double CalcScore(string s, string m, double val)
    {
        if (s == null || m == null)
        {
            return 0.01;
        }

        // Trailing tabs are trimmed first so that a single value followed by a tab is not treated
        // as a list.
        s = s.TrimEnd('\t');
        m = m.TrimEnd('\t');

        // Tab-separated values are lists of repeated field values; any pair that is equal after
        // Normalize_all counts as a match. s "123\t456" against m "456" returns val.
        if (s.IndexOf('\t') > -1 || m.IndexOf('\t') > -1)
        {
            string[] S = s.Split('\t');
            string[] M = m.Split('\t');
            foreach (string p in S)
            {
                foreach (string Q in M)
                {
                    if (Normalize_all(p) == Normalize_all(Q))
                    {
                        return val;
                    }
                }
            }

            return 0;
        }
        s = Normalize_all(s);
        m = Normalize_all(m);

        if (s == m)
        {
            return val;
        }

        // Normalize_all keeps case, so this second test is what makes the comparison
        // case-insensitive: "ABC" and "abc" match.
        if (s.ToLower() == m.ToLower())
        {
            return val;
        }

        return 0;
    }

    /// <summary>
    /// Finds which merge record, if any, matches the record described by tProps, and returns its
    /// pIndex or -1. Candidates are found through four lookups tried in order, 001, 020$a, 245$a
    /// and 035$a, each of which runs only while nothing has been found yet. The hashtables map keys
    /// whose text starts with a record position to field values, and merge_record_list maps that
    /// position to the record's properties. Candidates are then scored field by field.
    /// </summary>
    private int IsMatchedRecord(Hashtable merge_record_list, Hashtable merge_title, Hashtable merge_isbn, Hashtable merge_001, Hashtable merge_035, meedit60.meedit60.Merge_Properties tProps)
    {
        // These locals hold the running totals for one candidate and are reset at the top of the
        // scoring loop.
        double score_constant = SCORE_CONSTANT;
        double score = 0;
        double rejscore = 0;
        int position = -1;
        object[] keys, values;
        string Value = "";
        ArrayList searchList = new ArrayList();
        ArrayList proceedingList = new ArrayList();
        // For a tab-separated 001 the values are tried in order, and the first one present in
        // merge_001 ends the search, whether or not a key is found for it.
        if (tProps.field_001 != null)
        {
            if (tProps.field_001.Trim().IndexOf("\t") > -1)
            {
                string[] p = tProps.field_001.Trim().Split('\t');
                for(int i = 0; i < p.Length; i++)
                {
                    string q = p[i];
                    if (merge_001.ContainsValue(q))
                    {
                        // Keys and Values of a Hashtable enumerate in the same order, so the same
                        // index pairs a key with its value in the two copies.
                        keys = new object[merge_001.Count];
                        values = new object[merge_001.Count];
                        merge_001.Keys.CopyTo(keys, 0);
                        merge_001.Values.CopyTo(values, 0);
                        // Array.IndexOf finds only the first key holding this value, so for 001,
                        // 020$a and 035$a a single candidate is taken even when several merge
                        // records share the value.
                        position = Array.IndexOf(values, q);
                        if (position > -1)
                        {
                            Value = keys[position].ToString();
                            break;
                        }
                        else
                            break;
                    }
                }
            } 

            else if (merge_001.ContainsValue(tProps.field_001.Trim()))
            {
                keys = new object[merge_001.Count];
                values = new object[merge_001.Count];
                merge_001.Keys.CopyTo(keys, 0);
                merge_001.Values.CopyTo(values, 0);
                position = Array.IndexOf(values, tProps.field_001.Trim());
                if (position > -1)
                    Value = keys[position].ToString();
            }
        }

        // The ISBN lookup runs only when the 001 lookup produced no key.
        if (Value.Trim().Length == 0 && tProps.field_020_a != null)
        {
            if (tProps.field_020_a.Trim().IndexOf("\t") > -1)
            {
                string[] p = tProps.field_020_a.Trim().Split('\t');
                for(int i = 0; i < p.Length; i++)
                {
                    string q = p[i];
                    if (merge_isbn.ContainsValue(q))
                    {
                        keys = new object[merge_isbn.Count];
                        values = new object[merge_isbn.Count];
                        merge_isbn.Keys.CopyTo(keys, 0);
                        merge_isbn.Values.CopyTo(values, 0);
                        position = Array.IndexOf(values, q);
                        if (position > -1)
                        {
                            Value = keys[position].ToString();
                            break;
                        }
                        break;
                    }
                }
            }
            
            else if (merge_isbn.ContainsValue(tProps.field_020_a.Trim()))
            {
                keys = new object[merge_isbn.Count];
                values = new object[merge_isbn.Count];
                merge_isbn.Keys.CopyTo(keys, 0);
                merge_isbn.Values.CopyTo(values, 0);
                position = Array.IndexOf(values, tProps.field_020_a.Trim());
                if (position > -1)
                    Value = keys[position].ToString();
            }
        }

        // Titles are compared after Normalize_all, so the values in merge_title are expected in
        // that same form. Unlike the other lookups, every key with the title is collected into
        // searchList, and Value becomes the marker "foundtitle" so that the 035 lookup is skipped.
        if (Value.Trim().Length == 0)
        {
            if (tProps.field_245_a != null && tProps.field_245_a.Trim().IndexOf("\t") > - 1)
            {
                string[] p = tProps.field_245_a.Trim().Split('\t');
                for(int i = 0; i < p.Length; i++)
                {
                    string q = p[i];
                    // Each value of a tab-separated title is looked up, and matches from all of
                    // them are added, not just those of the first.
                    if (merge_title.ContainsValue(Normalize_all(q)))
                    {
                        keys = new object[merge_title.Count];
                        values = new object[merge_title.Count];
                        merge_title.Keys.CopyTo(keys, 0);
                        merge_title.Values.CopyTo(values, 0);
                        position = Array.IndexOf(values, Normalize_all(q));
                        // Searching again from position + 1 walks through every duplicate value
                        // until IndexOf returns -1.
                        while (position > -1)
                        {
                            searchList.Add(keys[position].ToString());
                            Value = "foundtitle";
                            if(position > -1)
                            {
                                position = Array.IndexOf(values, Normalize_all(q), position + 1);
                            }
                        }
                        
                    }
                }
            }
            
            else if (tProps.field_245_a != null && merge_title.ContainsValue(Normalize_all(tProps.field_245_a.Trim())))
            {
                keys = new object[merge_title.Count];
                values = new object[merge_title.Count];
                merge_title.Keys.CopyTo(keys, 0);
                merge_title.Values.CopyTo(values, 0);
                position = Array.IndexOf(values, Normalize_all(tProps.field_245_a.Trim()));
                while (position > -1)
                {
                    searchList.Add(keys[position].ToString());
                    Value = "foundtitle";
                    if( position > -1)
                    {
                        position = Array.IndexOf(values, Normalize_all(tProps.field_245_a.Trim()), position + 1);
                    }
                }
            }
        }

        // Reached only when none of the earlier lookups found anything, since "foundtitle" also
        // counts as a non-empty Value.
        if (Value.Trim().Length == 0 && tProps.field_035_a != null)
        {
            if (tProps.field_035_a.Trim().IndexOf("\t") > -1)
            {
                string[] p = tProps.field_035_a.Trim().Split('\t');
                for(int i = 0; i < p.Length; i++)
                {
                    string q = p[i];
                    if (merge_035.ContainsValue(q))
                    {
                        keys = new object[merge_035.Count];
                        values = new object[merge_035.Count];
                        merge_035.Keys.CopyTo(keys, 0);
                        merge_035.Values.CopyTo(values, 0);
                        position = Array.IndexOf(values, q);
                        if (position > -1)
                        {
                            Value = keys[position].ToString();
                            break;
                        }
                        else
                            break;
                    }
                }
            }
            
            else if (merge_035.ContainsValue(tProps.field_035_a.Trim()))
            {
                keys = new object[merge_035.Count];
                values = new object[merge_035.Count];
                merge_035.Keys.CopyTo(keys, 0);
                merge_035.Values.CopyTo(values, 0);
                position = Array.IndexOf(values, tProps.field_035_a.Trim());
                if (position > -1)
                    Value = keys[position].ToString();
            }
        }

        // Title matches can name several candidates, and each key is turned into a position and
        // its record added to proceedingList in turn.
        if (Value == "foundtitle")
        {
            foreach(var item in searchList)
            {
                Value = (string)item;
                
                if (Value != "")
                {
                    // The title branch, like the branch below, uses the part before the first "_".
                    if( Value.IndexOf("_") > 0)
                    {
                        // A key such as "15_2" gives position 15, and a key "15" gives 15 through
                        // the else branch; a prefix that is not a number makes Convert.ToInt32
                        // throw FormatException.
                        position = Convert.ToInt32(Value.Substring(0, Value.IndexOf("_")).Trim(new Char[] {'_'}));
                    }
                    else
                    {
                        position = Convert.ToInt32(Value.Trim());
                    }
                        
                }

                // The Hashtable indexer returns null for a missing key, which skips positions with
                // no stored record.
                if (position > -1 && merge_record_list[position] != null)
                {
                    proceedingList.Add((meedit60.meedit60.Merge_Properties)merge_record_list[position]);
                }
            }   
        }
        else
        {
            // For a single identifier match the key is parsed the same way and at most one
            // candidate is added.
            if (Value != "")
            {
                if( Value.IndexOf("_") > 0)
                {
                    position = Convert.ToInt32(Value.Substring(0, Value.IndexOf("_")).Trim(new Char[] {'_'}));
                }
                else
                {
                    position = Convert.ToInt32(Value.Trim());
                }
                    
            }

            if (position > -1 && merge_record_list[position] != null)
            {
                proceedingList.Add((meedit60.meedit60.Merge_Properties)merge_record_list[position]);
            }
        }
        
        // Scores each candidate in turn. score sums the weights of matching fields plus penalties
        // for some mismatches, score_constant is lowered by the weight each missing field would
        // have had, Trarray counts compared identifier and title fields, and score2 counts the
        // mismatches among them. The first candidate with a ratio above 0.70 ends the loop.
        double score2 = 0;
        double Trarray = 0;
        foreach(var node in proceedingList)
        {
            score = 0;
            score_constant = SCORE_CONSTANT;
            score2 = 0;
            Trarray = 0;

            meedit60.meedit60.Merge_Properties testprop = (meedit60.meedit60.Merge_Properties)node;
            position++;

            // A 776$w match returns the candidate before the f776_w switch is checked, so it
            // applies even with that switch off.
            rejscore = CalcScore(testprop.field_776_w, tProps.field_776_w, 1);

            if (rejscore == 1)
            {
                return testprop.pIndex;
            }

            // Fields guarded by a switch only affect score and score_constant when the switch is
            // on; CalcScore still runs for them.
            if(private_merge_options.f776_w)
            {
                // Each missing field lowers the denominator; here 776$w takes away 1, so a record
                // lacking 776$w on either side is judged against 21.75.
                if (rejscore == 0.01)
                {
                    score_constant -= 1;
                }
                else
                {
                    score += rejscore;
                    Trarray++;
                    if (rejscore <= 0)
                        score2++;
                }
            }

            // A 001 match with f001 on returns at once; with the identifier set to 001, this is
            // the only scored field apart from the fixed 008 publication place.
            rejscore = CalcScore(testprop.field_001, tProps.field_001, 2);

            if (private_merge_options.f001)
            {
                if (rejscore == 2)
                {
                    return testprop.pIndex;
                }
                
                if (rejscore == 0.01)
                {
                    score_constant -= 2;
                }
                    
                else
                {
                    score += rejscore;
                    Trarray++;
                    if (rejscore <= 0)
                        score2++;
                }
            }

            // A 035$a match returns at once too, but a missing 035$a only takes away 1 from the
            // denominator although a match is worth 2.
            rejscore = CalcScore(testprop.field_035_a, tProps.field_035_a, 2);
            
            if (private_merge_options.f035_a)
            {
                if (rejscore == 2)
                {
                    return testprop.pIndex;
                }

                if (rejscore == 0.01)
                {
                    score_constant -= 1;
                }
                else
                {
                    score += rejscore;
                    Trarray++;
                    if (rejscore <= 0)
                        score2++;
                }
            }

            // Dates from 008 add to score but never to Trarray or score2, so a date mismatch
            // cannot push a candidate over the 0.47 rejection ratio; 008 form and language and the
            // two leader bytes work the same way.
            rejscore = CalcScore(testprop.dates_008, tProps.dates_008, 2);

            if (private_merge_options.f008_dates)
            {
                if (rejscore == 0.01)
                {
                    score_constant -= 2;
                }
                else
                {
                    score += rejscore;
                }
            }

            // Title 245$a carries the largest weight, 10, yet a missing title only takes 4 off the
            // denominator.
            rejscore = CalcScore(testprop.field_245_a, tProps.field_245_a, 10);

            if (private_merge_options.f245_a)
            {
                if(rejscore == 0.01)
                {
                    score_constant -= 4;
                }
                else
                {
                    score += rejscore;
                    Trarray++;
                    if (rejscore <= 0)
                        score2++;
                }
            }
            
            rejscore = CalcScore(testprop.field_245_c, tProps.field_245_c, 0.25);
            if (private_merge_options.f245_c)
            {
                if (rejscore == 0.01)
                {
                    score_constant -= 0.25;
                }
                else
                {
                    score += rejscore;
                    Trarray++;
                    if (rejscore <= 0)
                        score2++;
                }
            }
            
            rejscore = CalcScore(testprop.field_245_h, tProps.field_245_h, 0.25);
            if (private_merge_options.f245_h)
            {
                if (rejscore == 0.01)
                {
                    score_constant -= 0.25;
                }
                else
                {
                    score += rejscore;
                    Trarray++;
                    if (rejscore <= 0)
                        score2++;
                }
            }

            // A 245$b mismatch is turned into a penalty of -8 and also counted in score2, so
            // differing subtitles can outweigh a matching title.
            rejscore = CalcScore(testprop.field_245_b, tProps.field_245_b, 5);
            if (private_merge_options.f245_b)
            {
                if (rejscore == 0.01)
                {
                    score_constant -= 2;
                }
                else
                {
                    if (rejscore == 0)
                    {
                        rejscore = -8;
                        score2 += 1;
                    }
                    score += rejscore;
                    Trarray++;
                }
            }

            rejscore = CalcScore(testprop.field_245_n, tProps.field_245_n, 0.25);
            if(private_merge_options.f245_n)
            {
                if (rejscore == 0.01)
                {
                    score_constant -= 0.25;
                }
                else
                {
                    score += rejscore;
                    Trarray++;
                    if (rejscore <= 0)
                        score2++;
                }
            }

            rejscore = CalcScore(testprop.field_245_p, tProps.field_245_p, 0.25);
            if(private_merge_options.f245_p)
            {
                if (rejscore == 0.01)
                {
                    score_constant -= 0.25;
                }
                else
                {
                    score += rejscore;
                    Trarray++;
                    if (rejscore <= 0)
                        score2++;
                }
            }

            // The edition uses CalcScoreEdition, which also accepts editions whose digits agree; a
            // mismatch becomes -2 and counts in score2.
            rejscore = CalcScoreEdition(testprop.field_250_a, tProps.field_250_a, 2.00);

            if(private_merge_options.f250_a)
            {
                if (rejscore == 0.01)
                {
                    score_constant -= 2;
                }
                else
                {
                    // A value of 0 here means both editions were present and differed; absent
                    // editions came back as 0.01 and were handled above.
                    if (rejscore == 0)
                    {
                        rejscore = -2;
                        score2 += 1;
                    }
                    Trarray++;
                    score += rejscore;
                }
            }

            rejscore = CalcScore(testprop.field_260_b, tProps.field_260_b, 0.25);
            if(private_merge_options.f260_b)
            {
                if (rejscore == 0.01)
                {
                    score_constant -= 0.25;
                }
                else
                {
                    score += rejscore;
                    Trarray++;
                    if (rejscore <= 0)
                        score2++;
                }
            }

            // A 1xx author mismatch is a -5 penalty plus one score2 mismatch; a match adds 3.
            rejscore = CalcScore(testprop.field_author, tProps.field_author, 3.00);

            if (private_merge_options.f1xx)
            {
                if (rejscore == 0.01)
                {
                    score_constant -= 1;
                }
                else
                {
                    if (rejscore == 0)
                    {
                        rejscore = -5;
                        score2 += 1;
                    }
                    score += rejscore;
                    Trarray++;
                }
            }

            // Each of these four small 0.15 weights only nudges the ratio; all four together move
            // score by 0.6.
            rejscore = CalcScore(testprop.form_008, tProps.form_008, 0.15);
            if(private_merge_options.f008_form)
            {
                if (rejscore == 0.01)
                {
                    score_constant -= 0.15;
                }
                else
                {
                    score += rejscore;
                }
            }
            rejscore = CalcScore(testprop.lang_008, tProps.lang_008, 0.15);
            if(private_merge_options.f008_lang)
            {
                if (rejscore == 0.01)
                {
                    score_constant -= 0.15;
                }
                else
                {
                    score += rejscore;
                }
            }

            rejscore = CalcScore(testprop.LDR_6, tProps.LDR_6, 0.15);
            if(private_merge_options.b_ldr6)
            {
                if (rejscore == 0.01)
                {
                    score_constant -= 0.15;
                }
                else
                {
                    score += rejscore;
                }
            }
            rejscore = CalcScore(testprop.LDR_7, tProps.LDR_7, 0.15);
            if(private_merge_options.b_ldr7)
            {
                if (rejscore == 0.01)
                {
                    score_constant -= 0.15;
                }
                else
                {
                    score += rejscore;
                }
            }

            // The 008 publication place has no switch, so it is scored for every identifier
            // choice.
            rejscore = CalcScore(testprop.pub_008, tProps.pub_008, 0.75);
            if (rejscore == 0.01)
            {
                score_constant -= 0.75;
            }
            else
            {
                score += rejscore;
            }

            rejscore = CalcScore(testprop.field_010_a, tProps.field_010_a, 1);

            if (private_merge_options.f010_a)
            {
                if (rejscore == 0.01)
                {
                    score_constant -= 1;
                }
                else
                {
                    score += rejscore;
                    Trarray++;
                    if (rejscore <= 0)
                        score2++;
                }
            }

            // An ISBN match returns at once when f020_a is on, which covers the 020$a identifier
            // and any identifier text outside the switch cases.
            rejscore = CalcScore(testprop.field_020_a, tProps.field_020_a, 1);

            if (private_merge_options.f020_a)
            {
                if(rejscore == 1)
                {
                    return testprop.pIndex;
                }

                if (rejscore == 0.01)
                {
                    score_constant -= 1;
                }
                else
                {
                    score += rejscore;
                    Trarray++;
                    if (rejscore <= 0)
                        score2++;
                }
            }

            rejscore = CalcScore(testprop.field_022_a, tProps.field_022_a, 1);

            if (private_merge_options.f022_a)
            {
                if (rejscore == 0.01)
                {
                    score_constant -= 1;
                }
                else
                {
                    score += rejscore;
                    Trarray++;
                    if (rejscore <= 0)
                        score2++;
                }
            }
            rejscore = CalcScore(testprop.field_086_a, tProps.field_086_a, 0.25);

            if (private_merge_options.f086_a)
            {
                if (rejscore == 0.01)
                {
                    score_constant -= 0.25;
                }
                else
                {
                    score += rejscore;
                    Trarray++;
                    if (rejscore <= 0)
                        score2++;
                }
            }
            rejscore = CalcScore(testprop.field_856_u, tProps.field_856_u, 1);

            if (private_merge_options.f856_u)
            {
                if (rejscore == 0.01)
                {
                    score_constant -= 1;
                }
                else
                {
                    score += rejscore;
                    Trarray++;
                    if (rejscore <= 0)
                        score2++;
                }
            }

            // With every field present the candidate needs score above 0.70 × 22.75 = 15.925;
            // 245$a (10), 001 (2), dates (2) and 1xx (3) give 17 and pass. A passing score is
            // still refused when score2 / Trarray reaches 0.47, for example 2 mismatches out of 4
            // compared fields (0.5).
            if (score / score_constant > 0.70)
            {
                // With Trarray at 0, 0/0 is NaN, the comparison is false and the candidate is
                // accepted. A refusal here returns -1 at once without scoring the remaining
                // candidates.
                if (score2 / Trarray >= 0.47)
                    return -1;
                else
                {
                    return testprop.pIndex;
                }
            }
        }

        // Reached when no lookup found a candidate or no candidate passed the ratio test.
        return -1;
    }

    /// <summary>
    /// Same rules and results as CalcScore, with one more chance to match: editions whose
    /// digit-only forms agree.
    /// </summary>
    private double CalcScoreEdition(string s, string m, double val)
    {
        if (s == null || m == null)
        {
            return 0.01;
        }

        s = s.TrimEnd('\t');
        m = m.TrimEnd('\t');

        if (s.IndexOf('\t') > -1 || m.IndexOf('\t') > -1)
        {
            string[] S = s.Split('\t');
            string[] M = m.Split('\t');
            foreach (string p in S)
            {
                foreach (string Q in M)
                {
                    if (Normalize_all(p) == Normalize_all(Q))
                    {
                        return val;
                    }
                }
            }

            return 0;
        }
        s = Normalize_all(s);
        m = Normalize_all(m);

        if (s == m)
        {
            return val;
        }

        if (s.ToLower() == m.ToLower())
        {
            return val;
        }

        // The digit fallback only applies to single values; tab-separated lists were decided
        // above.
        string strings = "";
        string strM = "";

        // Both sides keep their digits in order. "2nd ed." gives "2" and "2 ed" gives "2", so they
        // match; "Rev. ed." has no digits and never matches by this rule.
        strings = new string(s.Where(t => char.IsDigit(t)).ToArray());
        strM =  new string(m.Where(t => char.IsDigit(t)).ToArray());

        if ((strM.Trim().Length > 0) && (strings.Trim().Length > 0) && ((strings.Trim() == strM.Trim())))
        {
            return val;
        }
        else
            return 0;
    }

    /// <summary>
    /// Removes everything from the first "(" to the last ")" and trims. "0123456789 (pbk.)" becomes
    /// "0123456789"; because the match is greedy, "a (x) b (y)" becomes "a".
    /// </summary>
    private string strip_qualifier(string p)
    {
        return Regex.Replace(p, @"\(.*\)", "").Trim();
    }

    /// <summary>
    /// Splits a mnemonic file, read as code page 1252, into records separated by blank lines and
    /// sorts them by identifier into two temp files: the first record seen for each identifier goes
    /// to the first file, later ones to the second. It returns both paths in that order; the caller
    /// owns the temp files.
    /// </summary>
    private string[] PreProcess_With_Identifier(string sSource, string identifier, int position)
    {
        StreamReader objReader = new StreamReader(sSource, Encoding.GetEncoding(1252), false);
        string tFilePath = cglobal.mglobal.GenerateTempFile("");
        string tDirtyFilePath = cglobal.mglobal.GenerateTempFile("");

        StreamWriter objWriter = new StreamWriter(tFilePath, false, Encoding.GetEncoding(1252));
        StreamWriter dirtyWriter = new StreamWriter(tDirtyFilePath, false, Encoding.GetEncoding(1252));

        string s = "";
        string Buffer = "";
        string subfield = "";

        ArrayList CIDs = new ArrayList();
        string CutID = "";
        string[] subarray = null;
        Hashtable BaseIDs = new Hashtable();

        // The loop runs one extra pass with s null so the last record is flushed even when the
        // file does not end with a blank line.
        while (s != null)
        {
            s = objReader.ReadLine();
            // A blank line or the end of the file ends a record.
            if (s == null || s.Trim().Length == 0)
            {
                if (Buffer.Length > 0)
                {
                    // A record with no line matching the identifier tag collects no IDs and is
                    // written to neither file.
                    if (CIDs.Count > 0)
                    {
                        subarray = new string[CIDs.Count];
                        CIDs.CopyTo(subarray);

                        bool tSkip = false;
                        // Only a record's first ID is registered. A record is kept when its first
                        // ID is new and none of its other IDs is already registered; with A
                        // holding [x] and B holding [y, x], B goes to the duplicate file because x
                        // was registered by A.
                        if (!BaseIDs.ContainsKey(subarray[0]))
                        {
                            for (int i = 1; i < subarray.Length; i++)
                            {
                                if (BaseIDs.ContainsKey(subarray[i]))
                                {
                                    dirtyWriter.WriteLine(Buffer + Environment.NewLine);
                                    tSkip = true;
                                    break;
                                }
                            }

                            if (!tSkip)
                            {
                                BaseIDs.Add(subarray[0], Buffer);
                                objWriter.WriteLine(Buffer + Environment.NewLine);
                            }
                        }
                        else
                        {
                            dirtyWriter.WriteLine(Buffer + Environment.NewLine);
                        }
                    }

                    Buffer = "";
                    CutID = "";
                    CIDs.Clear();
                }
            }
            else
            {
                // Lines are matched by their first four characters against the identifier's first
                // four, so the identifier starts with the tag in the line's own form; every line,
                // matched or not, stays in the record buffer.
                if (s[..4] == identifier[..4])
                {
                    Buffer = Buffer + s + Environment.NewLine;

                    if (identifier.Length > 4)
                    {
                        // The rest of the identifier names the subfield: identifier[4..] "$a"
                        // gives "a", and the part of the line after "$a" becomes the ID. The first
                        // part of the split is the tag and indicators, which can also start with
                        // the subfield letter.
                        subfield = identifier[4..].Replace("$", "").Trim();
                        subarray = s.Split('$');
                        foreach (string p in subarray)
                        {
                            if (p[..1] == subfield)
                            {
                                CutID = p[1..];
                                break;
                            }
                        }
                    }
                    else
                    {
                        // With no subfield the ID is the text after the first six characters, the
                        // tag plus two characters of spacing in a control field line.
                        CutID = s[6..];
                    }

                    // Each ID is normalized before comparison so that trailing qualifiers or
                    // punctuation do not make the same identifier look different.
                    CutID = Normalize_Id(CutID);

                    CIDs.Add(CutID);
                }
                else
                {
                    Buffer = Buffer + s + Environment.NewLine;
                }
            }
        }

        objReader.Close();
        objWriter.Close();
        dirtyWriter.Close();

        return new string[] { tFilePath, tDirtyFilePath };
    }

    /// <summary>
    /// Reduces an identifier to a comparable key. A value such as "0123456789 (pbk.)" is cut at the
    /// first non-word character because the part before it is longer than 5 characters, giving
    /// "0123456789"; "ab-12345" keeps its tail and loses only the hyphen, giving "ab12345".
    /// </summary>
    private string Normalize_Id(string id)
    {
        string oid = id;
        // If a '$' is present, the '$' and the subfield code after it are dropped along with
        // everything before them.
        if (id.IndexOf('$') > -1)
            id = id[(id.IndexOf('$') + 2)..];

        Regex m = new Regex(@"[\W]");
        MatchCollection M = m.Matches(id);

        // IndexOf of the first match's character finds that match's position, since no earlier
        // non-word character exists.
        if (M.Count > 0 && id[..(id.IndexOf(M[0].Value))].Length > 5)
            id = id[..(id.IndexOf(M[0].Value))];

        // Remaining non-word characters, including inner spaces and hyphens, are removed.
        id = m.Replace(id, "");
        // An ID made only of non-word characters would become empty, so the original text is
        // returned instead.
        if (id.Trim().Length == 0)
            return oid;

        return id;
    }

    private void button5_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void rd_merge_overlay_CheckedChanged(object sender, EventArgs e)
    {

    }

    private void lnk_Merge_Records_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        SetPanelVisible(PMerge1);
    }

    /// <summary>
    /// Sets the source path from an open dialog and shows the full path as the box's tooltip; a new
    /// ToolTip is created on each click.
    /// </summary>
    private void cmd_merge_open_Click(object sender, EventArgs e)
    {
        string defaultPath = "";
        ToolTip ObjSaveFile = new ToolTip();
        txt_merge_Source.Text = cglobal.mglobal.OpenFile(defaultPath, "MARC Text Files (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|All Files (*.*)|*.*", "*.mrk", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"), false);
        ObjSaveFile.SetToolTip(txt_merge_Source, txt_merge_Source.Text);
    }

    private void cmd_merge_save_Click(object sender, EventArgs e)
    {
        string defaultPath = "";
        ToolTip ObjSaveFile = new ToolTip();
        txt_merge_merge.Text = cglobal.mglobal.OpenFile(defaultPath, "MARC Text Files (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|All Files (*.*)|*.*", "*.mrk", "Merge File", false);
        ObjSaveFile.SetToolTip(txt_merge_merge, txt_merge_merge.Text);
    }

    private void lst_merge_select_field_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Moves fields to the merge list in one of three ways. Text with a hyphen is taken as a
    /// numeric range: "500-502" adds "500", "501" and "502" and removes any of them from the
    /// available list. Other text is added as given. With the box empty, the selected available
    /// field moves instead.
    /// </summary>
    private void pictureBox1_Click(object sender, EventArgs e)
    {
        if (txt_merge_select_field.Text != "")
        {
            // A range whose parts are not both numeric is ignored and the text stays in the box.
            if (txt_merge_select_field.Text.IndexOf('-') > -1)
            {
                string[] a = txt_merge_select_field.Text.Split('-');
                if (cglobal.mglobal.IsNumeric(a[0], "") && cglobal.mglobal.IsNumeric(a[1], ""))
                {
                    for (int i = Convert.ToInt32(a[0]); i <= Convert.ToInt32(a[1]); i++)
                    {
                        lst_merge_merge_field.Items.Add(i.ToString());
                        for (int j = 0; j < lst_merge_select_field.Items.Count; j++)
                        {
                            if (lst_merge_select_field.Items[j].ToString() == i.ToString())
                            {
                                lst_merge_select_field.Items.RemoveAt(j);
                                break;
                            }
                        }
                    }

                    txt_merge_select_field.Text = "";
                }
            }
            else
            {
                // A single typed value is added even when it is not in the available list; the box
                // is cleared only when the value was found and removed there.
                lst_merge_merge_field.Items.Add(txt_merge_select_field.Text);
                for (int j = 0; j < lst_merge_select_field.Items.Count; j++)
                {
                    if (lst_merge_select_field.Items[j].ToString() == txt_merge_select_field.Text)
                    {
                        lst_merge_select_field.Items.RemoveAt(j);
                        txt_merge_select_field.Text = "";
                        break;
                    }
                }
            }
        }
        else
        {
            // Removing at SelectedIndex after reading SelectedItem keeps the two lists in step;
            // with nothing selected nothing moves.
            if (lst_merge_select_field.SelectedIndex > -1)
            {
                lst_merge_merge_field.Items.Add(lst_merge_select_field.SelectedItem.ToString());
                lst_merge_select_field.Items.RemoveAt(lst_merge_select_field.SelectedIndex);
            }
        }
    }

    /// <summary>
    /// Moves the selected merge field back to the available list, appended at the end rather than
    /// at its old place.
    /// </summary>
    private void pictureBox2_Click_1(object sender, EventArgs e)
    {
        if (lst_merge_merge_field.SelectedIndex > -1)
        {
            lst_merge_select_field.Items.Add(lst_merge_merge_field.SelectedItem.ToString());
            lst_merge_merge_field.Items.RemoveAt(lst_merge_merge_field.SelectedIndex);
        }
    }

    /// <summary>
    /// Runs the merge. It builds the field list, sets the match switches from the identifier, shows
    /// the status window, reads encoding and confidence, converts .mrc paths, calls
    /// Merge_MARC21_Records, compiles the output when needed and moves to the final panel.
    /// </summary>
    private void button2_Click(object sender, EventArgs e)
    {        
        // This subscription is added on every click, so each run after the first calls
        // objEdit_UpdateStatus once more per event.
        objEdit.UpdateStatus += objEdit_UpdateStatus;
        string mergeFields = "";
        string mergeID = null;

        // Fields are joined with a trailing comma, for example "245,500,"; an empty merge list
        // gives "".
        if (lst_merge_merge_field.Items.Count > 0)
        {
            for (int i = 0; i < lst_merge_merge_field.Items.Count; i++)
            {
                mergeFields = mergeFields + lst_merge_merge_field.Items[i].ToString() + ",";
            }
        }

        // The identifier text, lowercased, chooses which switches are on: "001" turns on f001 and
        // f019_a, "020$a" only f020_a, "035$a" f035_a and f035_z. "marc21" leaves the switches as
        // they are, and any other text, including "010$a" and "022$a" from the list, is passed as
        // mergeID with only f020_a on.
        switch (cmb_merge_id.Text.ToLower())
        {
            // Each case sets every switch, so the outcome does not depend on the previous run,
            // except in the marc21 case.
            case "001":
                private_merge_options.b_ldr6 = false;
                private_merge_options.b_ldr7 = false;
                private_merge_options.f008_dates = false;
                private_merge_options.f008_lang = false;
                private_merge_options.f1xx = false;
                private_merge_options.f245_a = false;
                private_merge_options.f245_b = false;
                private_merge_options.f245_c = false;
                private_merge_options.f245_h = false;
                private_merge_options.f245_n = false;
                private_merge_options.f245_p = false;
                private_merge_options.f250_a = false;
                private_merge_options.f260_b = false;
                private_merge_options.f300_a = false;
                private_merge_options.f776_w = false;
                private_merge_options.f001 = true;
                private_merge_options.f008_form = false;
                private_merge_options.f010_a = false;
                private_merge_options.f019_a = true;
                private_merge_options.f020_a = false;
                private_merge_options.f022_a = false;
                private_merge_options.f035_a = false;
                private_merge_options.f035_z = false;
                private_merge_options.f086_a = false;
                private_merge_options.f856_u = false;
                break;
            case "020$a":
                private_merge_options.b_ldr6 = false;
                private_merge_options.b_ldr7 = false;
                private_merge_options.f008_dates = false;
                private_merge_options.f008_lang = false;
                private_merge_options.f1xx = false;
                private_merge_options.f245_a = false;
                private_merge_options.f245_b = false;
                private_merge_options.f245_c = false;
                private_merge_options.f245_h = false;
                private_merge_options.f245_n = false;
                private_merge_options.f245_p = false;
                private_merge_options.f250_a = false;
                private_merge_options.f260_b = false;
                private_merge_options.f300_a = false;
                private_merge_options.f776_w = false;
                private_merge_options.f001 = false;
                private_merge_options.f008_form = false;
                private_merge_options.f010_a = false;
                private_merge_options.f019_a = false;
                private_merge_options.f020_a = true;
                private_merge_options.f022_a = false;
                private_merge_options.f035_a = false;
                private_merge_options.f035_z = false;
                private_merge_options.f086_a = false;
                private_merge_options.f856_u = false;
                break;

            case "035$a":
                private_merge_options.b_ldr6 = false;
                private_merge_options.b_ldr7 = false;
                private_merge_options.f008_dates = false;
                private_merge_options.f008_lang = false;
                private_merge_options.f1xx = false;
                private_merge_options.f245_a = false;
                private_merge_options.f245_b = false;
                private_merge_options.f245_c = false;
                private_merge_options.f245_h = false;
                private_merge_options.f245_n = false;
                private_merge_options.f245_p = false;
                private_merge_options.f250_a = false;
                private_merge_options.f260_b = false;
                private_merge_options.f300_a = false;
                private_merge_options.f776_w = false;
                private_merge_options.f001 = false;
                private_merge_options.f008_form = false;
                private_merge_options.f010_a = false;
                private_merge_options.f019_a = false;
                private_merge_options.f020_a = false;
                private_merge_options.f022_a = false;
                private_merge_options.f035_a = true;
                private_merge_options.f035_z = true;
                private_merge_options.f086_a = false;
                private_merge_options.f856_u = false;
                break;

            // MARC21 keeps whatever the switches hold now: the constructor defaults, whatever
            // another identifier set on an earlier run in this form, or changes left by
            // frm_merge_options.
            case "marc21":
                break;

            // mergeID stays null for the named cases and only carries the identifier text here.
            default:
                mergeID = cmb_merge_id.Text;

                private_merge_options.b_ldr6 = false;
                private_merge_options.b_ldr7 = false;
                private_merge_options.f008_dates = false;
                private_merge_options.f008_lang = false;
                private_merge_options.f1xx = false;
                private_merge_options.f245_a = false;
                private_merge_options.f245_b = false;
                private_merge_options.f245_c = false;
                private_merge_options.f245_h = false;
                private_merge_options.f245_n = false;
                private_merge_options.f245_p = false;
                private_merge_options.f250_a = false;
                private_merge_options.f260_b = false;
                private_merge_options.f300_a = false;
                private_merge_options.f776_w = false;
                private_merge_options.f001 = false;
                private_merge_options.f008_form = false;
                private_merge_options.f010_a = false;
                private_merge_options.f019_a = false;
                private_merge_options.f020_a = true;
                private_merge_options.f022_a = false;
                private_merge_options.f035_a = false;
                private_merge_options.f035_z = false;
                private_merge_options.f086_a = false;
                private_merge_options.f856_u = false;
                break;
        }

        // The counter is reset and the options copied before the merge so that both status
        // handlers start counting from 1.
        rec_count = 0;
        objEdit.MergeOptions = private_merge_options;
        // The status window is shown non-modally and DoEvents paints it before the long merge call
        // blocks the UI thread.
        objStatus = new frmStatus
        {
            ShowInTaskbar = true
        };
        objStatus.lbCaption.Text = "Preprocessing Records...Please Wait.";
        objStatus.Show();
        Application.DoEvents();

        // Unicode input is read as UTF-8 without a byte order mark; otherwise code page 1252 is
        // used.
        if (ckIsUTF8.Checked)
            objEdit.FileEncoding = new UTF8Encoding(false);
        else
            objEdit.FileEncoding = Encoding.GetEncoding(1252);

        double scoreval = 0.70;
        if (cglobal.mglobal.IsNumeric(txt_merge_confidence.Text, "."))
        {
            try
            {
                scoreval = Convert.ToDouble(txt_merge_confidence.Text.Trim());
            }
            catch
            {
                scoreval = 0.70;
            }
        }

        // .mrc files are read as the other tools read them: broken into a mnemonic temp file
        // first. A .mrc save file is made from the merged mnemonic records at the end.
        int iStatus = 0;
        // The extension check is case-insensitive; any path not ending in .mrc is used as it is.
        string Break(string f) => f.ToLower().EndsWith(".mrc") ? cglobal.mglobal.BreakToTempFile(f) : f;
        // For a .mrc save file the merge writes to a fresh temp file, and the real save path is
        // reached only through the compile step below.
        string saveFile = txt_merge_save.Text.ToLower().EndsWith(".mrc") ? cglobal.mglobal.GenerateTempFile("") : txt_merge_save.Text;
        int retval = objEdit.Merge_MARC21_Records(Break(txt_merge_Source.Text), saveFile, Break(txt_merge_merge.Text), "=marc21", g_merge_position, mergeFields, ck_mergeUnique.Checked, mergeID, scoreval, ck_overlayexisting.Checked, ck_merge_subfields.Checked);
        // The two strings differ only when a temp save file was generated, so only then is the
        // mnemonic output compiled to the chosen path; iStatus receives the compile status.
        if (saveFile != txt_merge_save.Text)
        {
            string dest = txt_merge_save.Text;
            objMARC.ReadMnemonic(ref saveFile, ref dest, ref iStatus);
        }

        objStatus.Close();
        // A negative merge result raises an error message, but the Edit Records button and the
        // final panel are still shown.
        if (retval < 0)
            cglobal.mglobal.RaiseError("Error Processing Merge");
        cmdEditRecords.Visible = true;

        SetPanelVisible(P_Merge_Final);
    }

    /// <summary>
    /// Counts records reported by objEdit; the second event shows "Processing Record 2.  Please
    /// wait.".
    /// </summary>
    private void objEdit_UpdateStatus(object sender, EventArgs e)
    {
        rec_count += 1;
        objStatus.lbCaption.Text = "Processing Record " + rec_count.ToString() + ".  Please wait.";
        Application.DoEvents();
    }

    private void cmd_merge_select_fields_back_Click(object sender, EventArgs e)
    {
        SetPanelVisible(PMerge1);
    }

    /// <summary>
    /// Checking copies the source path into the merge path. Unchecking clears the merge path only
    /// when it equals the save path; otherwise the copied source path stays.
    /// </summary>
    private void ck_SameFile_CheckedChanged(object sender, EventArgs e)
    {
        if (ck_SameFile.Checked)
        {
            txt_merge_merge.Text = txt_merge_Source.Text;
        }
        else
        {
            // The merge path is compared with the save path here, not with the source path that
            // checking copied into it.
            if (txt_merge_merge.Text == txt_merge_save.Text)
            {
                txt_merge_merge.Text = "";
            }
        }
    }

    /// <summary>
    /// Relabels the repeatable box once the identifier reads MARC21; other text does not change the
    /// label back.
    /// </summary>
    private void cmb_merge_id_TextChanged(object sender, EventArgs e)
    {
        if (cmb_merge_id.Text.ToLower() == "marc21")
        {
            ck_merge_repeatable.Text = "Customize Fields";
        }
    }

    /// <summary>
    /// Merging into the source makes the save path the source path and locks the box; unchecking
    /// unlocks it and clears it.
    /// </summary>
    private void ck_merge_to_source_CheckedChanged(object sender, EventArgs e)
    {
        if (ck_merge_to_source.Checked)
        {
            txt_merge_save.Text = txt_merge_Source.Text;
            txt_merge_save.Enabled = false;
        }
        else
        {
            txt_merge_save.Enabled = true;
            txt_merge_save.Text = "";
        }
    }

    private void cmd_merge_save_dialog_Click(object sender, EventArgs e)
    {
        string defaultPath = "";
        ToolTip ObjSaveFile = new ToolTip();
        txt_merge_save.Text = cglobal.mglobal.SaveFile(defaultPath, "MARC Text Files (*.mrk)|*.mrk|MARC UTF-8 Text File (*.mrk8)|*.mrk8|All Files (*.*)|*.*", "*.mrk", "Save File");
        ObjSaveFile.SetToolTip(txt_merge_save, txt_merge_save.Text);
    }

    /// <summary>
    /// The repeatable box is visible only while MARC21 is the selected identifier.
    /// </summary>
    private void cmb_merge_id_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (cmb_merge_id.Text.ToLower() == "marc21")
        {
            ck_merge_repeatable.Visible = true;
        }
        else
        {
            ck_merge_repeatable.Visible = false;
        }
    }


    /// <summary>
    /// Every drag is accepted as a copy, whatever data it carries.
    /// </summary>
    private void txt_merge_save_DragEnter(object sender, DragEventArgs e)
    {
        e.Effect = DragDropEffects.Copy;
    }

    /// <summary>
    /// Takes the first path of the dropped "FileName" data; other dropped files are ignored. On
    /// Windows the path is passed through ToLongName before it is shown.
    /// </summary>
    private void txt_merge_save_DragDrop(object sender, DragEventArgs e)
    {
        string filename2 = ((string[])e.Data.GetData("FileName"))[0];
        if (cglobal.IsWindows)
        {
            filename2 = cglobal.mglobal.ToLongName(filename2);
        }
        txt_merge_save.Text = filename2;
    }

    private void txt_merge_merge_DragEnter(object sender, DragEventArgs e)
    {
        e.Effect = DragDropEffects.Copy;
    }

    private void txt_merge_merge_DragDrop(object sender, DragEventArgs e)
    {
        string filename2 = ((string[])e.Data.GetData("FileName"))[0];
        if (cglobal.IsWindows)
        {
            filename2 = cglobal.mglobal.ToLongName(filename2);
        }
        txt_merge_merge.Text = filename2;
    }

    private void txt_merge_Source_DragEnter(object sender, DragEventArgs e)
    {
        e.Effect = DragDropEffects.Copy;
    }

    private void txt_merge_Source_DragDrop(object sender, DragEventArgs e)
    {
        string filename2 = ((string[])e.Data.GetData("FileName"))[0];
        if (cglobal.IsWindows)
        {
            filename2 = cglobal.mglobal.ToLongName(filename2);
        }
        txt_merge_Source.Text = filename2;
    }

    /// <summary>
    /// Overlay, unique and subfield merging are mutually exclusive: checking one clears the other
    /// two. Click fires after the box toggles, so Checked already holds the new state, and
    /// unchecking leaves the others alone.
    /// </summary>
    private void ck_overlayexisting_Click(object sender, EventArgs e)
    {
        if (ck_overlayexisting.Checked)
        {
            ck_mergeUnique.Checked = false;
            ck_merge_subfields.Checked = false;
        }
    }

    private void ck_mergeUnique_Click(object sender, EventArgs e)
    {
        if (ck_mergeUnique.Checked)
        {
            ck_overlayexisting.Checked = false;
            ck_merge_subfields.Checked = false;
        }
    }

    private void cmd_help_delimiter_Click(object sender, EventArgs e)
    {

    }

    private void cmd_second_delimiter_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Writes the merge settings as four UTF-8 lines: the merge fields comma-separated, the overlay
    /// flag, the unique flag and the confidence text, for example "245,500", "True", "False",
    /// "0.70". loadSettingsToolStripMenuItem_Click reads the lines back by position.
    /// </summary>
    private void saveSettingsToolStripMenuItem_Click(object sender, EventArgs e)
    {
        string sPath = "";
        sPath = cglobal.mglobal.SaveFile(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "MarcEdit Merge File Settings *.mrg (*.mrg)|*.mrg|All Files (*.*)|*.*", "*.mrg", "Save Merge File Settings");

        string sContent = "";


        string s = "";


        for (int i = 0; i < lst_merge_merge_field.Items.Count; i++)
        {
            s += lst_merge_merge_field.Items[i].ToString() + ",";
        }
        // Trailing commas and spaces are trimmed, so the field line carries no closing comma.
        s = s.TrimEnd(", ".ToCharArray());

        // Booleans are written through ToString, giving "True" or "False", which Convert.ToBoolean
        // reads back.
        sContent = s + Environment.NewLine + ck_overlayexisting.Checked.ToString() + Environment.NewLine + ck_mergeUnique.Checked.ToString() + Environment.NewLine + txt_merge_confidence.Text + Environment.NewLine;

        File.WriteAllText(sPath, sContent, new UTF8Encoding(false));

        cglobal.mglobal.RaiseMessage("Settings have been saved to: " + sPath);
    }

    private void loadSettingsToolStripMenuItem_Click(object sender, EventArgs e)
    {
        string sPath = "";
        sPath = cglobal.mglobal.OpenFile(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "MarcEdit Merge File Settings *.mrg (*.mrg)|*.mrg|All Files (*.*)|*.*", "*.mrg", "Save Merge File Settings");

        if (!File.Exists(sPath))
        {
            cglobal.mglobal.RaiseError("Specified Path doesn't appear to exist: \n" + sPath);
            return;
        }

        string[] lines = File.ReadAllLines(sPath, new UTF8Encoding(false));

        // The merge list is cleared before loading, so loaded fields replace the current list
        // instead of adding to it.
        lst_merge_merge_field.Items.Clear();

        int x = 0;
        foreach (string s in lines)
        {
            switch (x)
            {
                case 0:
                    {
                        foreach (string y in s.Split(','))
                        {
                            if (y.Trim().Length > 0)
                            {
                                lst_merge_merge_field.Items.Add(y);
                            }
                        }

                        break;
                    }

                case 1:
                    {
                        // Setting Checked here does not raise Click, so the mutual exclusion
                        // between the boxes is not applied to loaded values; text other than
                        // "True" or "False", ignoring case, throws FormatException.
                        ck_overlayexisting.Checked = Convert.ToBoolean(s);
                        break;
                    }

                case 2:
                    {
                        ck_mergeUnique.Checked = Convert.ToBoolean(s);
                        break;
                    }

                case 3:
                    {
                        txt_merge_confidence.Text = s;
                        break;
                    }
            }

            x++;
        }

        cglobal.mglobal.RaiseMessage("Settings have been loaded");
    }

    /// <summary>
    /// Clears only the merge list; fields moved there are not returned to the available list.
    /// </summary>
    private void lnkclear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        lst_merge_merge_field.Items.Clear();
    }

    private void lnkSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        // The menu opens at the cursor position, converted to the link label's client coordinates
        // as Show expects.
        contextMenuStrip1.Show(lnkSettings, lnkSettings.PointToClient(Cursor.Position));
    }

    /// <summary>
    /// Opens the save file in a new editor window and closes the wizard; when the save file does
    /// not exist the button does nothing.
    /// </summary>
    private void cmdEditRecords_Click(object sender, EventArgs e)
    {
        if (File.Exists(txt_merge_save.Text))
        {
            meEditor frm = new meEditor(null);
            // A main window is constructed when none is registered, and the Show call after it
            // relies on cglobal.gfrmMain being set by then.
            if (cglobal.gfrmMain is null)
                new frmMain(false);
            cglobal.gfrmMain.Show();
            frm.Show();
            frm.LoadFile(txt_merge_save.Text, true, true, false);

            this.Close();
        }
    }

    /// <summary>
    /// Adding subfields to existing fields excludes the unique and overlay modes, matching the rule
    /// in ck_overlayexisting_Click.
    /// </summary>
    private void ck_merge_subfields_Click(object sender, EventArgs e)
    {
        if (ck_merge_subfields.Checked)
        {
            ck_mergeUnique.Checked = false;
            ck_overlayexisting.Checked = false;
        }
    }
}
