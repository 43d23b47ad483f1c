/*
 * Runs a find/replace dialog over an editor's rich text box, or turns a replace setup into a
 * tab-separated REPLACE task line. Two panels share the form, and the nav buttons bring one
 * forward and disable the other's controls. Single Find and Replace work directly on
 * pCaller.rtxt_Edit and keep the last hit in pf_lfound or pr_lfound; the text-changed handlers
 * reset both. Replace All and Find All first save the editor to a temp file and pass it to a
 * meedit60 object, then reload the editor or fill a results window. Recent find and replace
 * strings are stored through cxmlini settings and loaded back into the combo boxes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// The constructor used decides what the form can do. Only the meEditor constructor sets
    /// pCaller, and only the frmTaskEditor constructor sets pTEditor, so each handler that
    /// dereferences one of them needs the matching constructor.
    /// </summary>
    public class FindReplace : System.Windows.Forms.Form
    {
        /// <summary>
        /// Start index of the last single-Find hit. Zero means no hit is being tracked. The
        /// line-by-line regex search reads a value above zero as a prior hit and looks for a second
        /// match on the current line. The field is reset when the find text changes or nothing is
        /// found.
        /// </summary>
        int pf_lfound;
        /// <summary>
        /// Index where the last single Replace wrote its text. While it is above zero, the next
        /// Replace starts at this value plus one instead of at the caret. Editing either the find
        /// box or the replace box puts it back to zero.
        /// </summary>
        int pr_lfound;
        /// <summary>
        /// Editor whose rtxt_Edit is searched and changed. It stays null when the form is built by
        /// the task-editor or parameterless constructor.
        /// </summary>
        meEditor pCaller;
        /// <summary>
        /// Task editor that receives the finished REPLACE line through SetTask when ReplaceAll runs
        /// in task mode.
        /// </summary>
        frmTaskEditor pTEditor;
        /// <summary>
        /// Task mode. On load it disables single Replace and hides the Add To Task link. ReplaceAll
        /// then builds a task line instead of changing the editor.
        /// </summary>
        public bool bTask = false;
        /// <summary>
        /// Set by the Add To Task link. ReplaceAll copies the task line to the task clipboard and
        /// clears this flag, and the form stays open.
        /// </summary>
        internal bool bCopyTask = false;
        /// <summary>
        /// Encoding passed to CreateMEditObject for the regex checks. It comes from the editor, or
        /// is UTF-8 without a BOM for the parameterless constructor. The task-editor constructor
        /// does not assign it.
        /// </summary>
        private Encoding pEncoding;
        /// <summary>
        /// When not null, Find All clears and refills this results window instead of creating a new
        /// one. The closing handler also closes it.
        /// </summary>
        private frmFindAllResults pfrmFindAll = null;
        /// <summary>
        /// Progress window shown during Replace All unless messages are suppressed. It is recreated
        /// whenever it is null or already disposed.
        /// </summary>
        private frmStatus pobjStatus = null;
        /// <summary>
        /// Backing field for SuppressMessages. PopulateReplaceTask turns it on so a scripted
        /// Replace All shows no status window or popup.
        /// </summary>
        private bool pSuppressMessages = false;
        /// <summary>
        /// Records which panel a nav click last brought forward.
        /// </summary>
        internal Visible_Form whichForm;
        /// <summary>
        /// PFind and PReplace have the same size and almost the same location, so only the panel in
        /// front is visible.
        /// </summary>
        internal Panel PFind;
        private GroupBox groupBox3;
        private RadioButton rd_down;
        private RadioButton rd_up;
        public Button btn_findall;
        private GroupBox groupBox1;
        private CheckBox ck_f_whole_word;
        internal CheckBox ck_find_regex;
        internal CheckBox ck_f_match_case;
        private Button cmdFClose;
        public Button cmdFFind;
        private Label lb_FindWhat;
        internal Button cmdNav_Find;
        internal Button cmdReplaceNav;
        internal Panel PReplace;
        internal CheckBox ckReplaceConditional;
        /// <summary>
        /// Holds HAS and REGEX. ReplaceAll lowercases the text and checks for "regex"; any other
        /// entry gives a plain-text condition.
        /// </summary>
        private ComboBox cmbCondOpt;
        private TextBox txtFindConditional;
        private Label label1;
        internal ComboBox txt_R_Replace;
        internal ComboBox txt_R_Find;
        private Button cmd_R_Close;
        internal Button cmd_R_All;
        internal Button cmd_R_Replace;
        private GroupBox groupBox2;
        internal CheckBox ck_R_RegExp;
        internal CheckBox ck_R_Case;
        private Label lb_ReplaceWith;
        private Label lb_R_FindWhat;
        private PictureBox cmdOpenConditional;
        private PictureBox cmdOpenReplace;
        private PictureBox cmdOpenFind;
        /// <summary>
        /// When checked, the replace find box holds the path of a list file instead of a pattern.
        /// Replace All then uses the batch call, and in task mode it copies the list into the task
        /// cache.
        /// </summary>
        private CheckBox ckFile;
        /// <summary>
        /// Starts disabled. It is enabled by checking regex in the replace panel or by loading a
        /// task pattern that ends in "/m".
        /// </summary>
        internal CheckBox ckMultiLine;
        internal ComboBox txt_F_Find;
        internal CheckBox ck_Replace_ExactWordMatch;
        /// <summary>
        /// Read only by Find All. Checking it disables the single Find button.
        /// </summary>
        internal CheckBox ck_find_ordinal;
        private LinkLabel cp4Task;
        private Button cmdReplacePreview;
        private ContextMenuStrip mnuContextReplaceAllPreview;
        private ToolStripMenuItem mnuPreviewAction;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// When checked, Find All wraps the search text in a field/subfield regex built from the
        /// two limit boxes.
        /// </summary>
        internal CheckBox ck_f_limit_to_subfield;
        private GroupBox g_find_limits;
        private TextBox txt_f_subfield_limit;
        private TextBox txt_f_field_limit;
        private Label label3;
        private Label label2;
        /// <summary>
        /// Starts disabled. The regex click enables it, and unchecking regex disables and clears
        /// it. It is read only by Find All.
        /// </summary>
        private CheckBox ck_find_multi_line_search;

        /// <summary>
        /// Task-editor constructor. pCaller and pEncoding stay unset, so this form is meant for
        /// building task lines rather than searching an editor.
        /// </summary>
        public FindReplace(frmTaskEditor frm)
        {
            this.pTEditor = frm;
            InitializeComponent();
            LoadForm();
        }

        /// <summary>
        /// Editor constructor. If the editor has a selection, the selected text is copied into both
        /// find boxes, so Find or Replace starts with it.
        /// </summary>
        public FindReplace(meEditor frm)
        {
            this.pCaller = frm;
            InitializeComponent();
            LoadForm();

            if (this.pCaller.rtxt_Edit.SelectedText.Length > 0)
            {
                this.txt_F_Find.Text = this.pCaller.rtxt_Edit.SelectedText;
                this.txt_R_Find.Text = this.pCaller.rtxt_Edit.SelectedText;
            }
            pEncoding = frm.pEncoding;
        }

        /// <summary>
        /// Builds the form with no editor or task editor. Regex checks use UTF-8 without a BOM.
        /// </summary>
        public FindReplace()
        {
            InitializeComponent();
            LoadForm();
            pEncoding = new UTF8Encoding(false);
        }

        /// <summary>
        /// Shared by all constructors. It hooks the opacity handlers and closing cleanup in code,
        /// then sizes labels through the global helper.
        /// </summary>
        internal void LoadForm()
        {
            this.Activated += new EventHandler(this.FindReplace_Activated);
            this.Deactivate += new EventHandler(this.FindReplace_Deactivate);
            this.FormClosing += new FormClosingEventHandler(this.FindReplace_FormClosing);
            cglobal.mglobal.SizeLabels(this);
        }

        /// <summary>
        /// Removes the Deactivate handler once closing begins, so the opacity change no longer runs
        /// for this form.
        /// </summary>
        private void FindReplace_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Deactivate -= new EventHandler(this.FindReplace_Deactivate);
        }

        /// <summary>
        /// While true, ReplaceAll skips the status window and the completion popup. It appends a
        /// summary to the editor's TaskStatusMessage instead.
        /// </summary>
        internal bool SuppressMessages
        {
            get { return pSuppressMessages; }
            set { pSuppressMessages = value; }
        }

        /// <summary>
        /// In task mode, single Replace is disabled because only Replace All produces a task line.
        /// In editor mode, the Add To Task link is shown. The recent-query history is then loaded
        /// into the combo boxes.
        /// </summary>
        private void FindReplace_Load(object sender, System.EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this);

            if (this.bTask == true)
            {
                cmd_R_Replace.Enabled = false;
                cp4Task.Visible = false;
            }
            else
                cp4Task.Visible = true;

            LoadReplaceCriteria();
        }

        /// <summary>
        /// Overload that runs the replace right away, with no condition and no file list.
        /// </summary>
        internal void PopulateReplaceTask(string sFind, string sReplace, int loption)
        {
            PopulateReplaceTask(sFind, sReplace, loption, true);
        }

        /// <summary>
        /// Passes an empty condition with option -1, which the full overload treats as no
        /// condition.
        /// </summary>
        internal void PopulateReplaceTask(string sFind, string sReplace, int loption, bool brun)
        {
            PopulateReplaceTask(sFind, sReplace, loption, string.Empty, -1, brun);
        }

        /// <summary>
        /// Passes useFile as false, so the find text is used as a pattern, not as a list-file path.
        /// </summary>
        internal void PopulateReplaceTask(string sFind, string sReplace, int loption, string sCon, int loption2, bool brun)
        {
            PopulateReplaceTask(sFind, sReplace, loption, sCon, loption2, false, brun);
        }

        /// <summary>
        /// Sets the replace panel from stored task values and can run it. loption picks the
        /// checkbox state. For example, RegEx with sFind "^=245/m" leaves "^=245" in the box with
        /// ckMultiLine checked, and ReplaceAll later appends "/m" again. The condition is applied
        /// only when loption2 is zero or more and sCon is not blank. A RegEx loption2 selects
        /// REGEX; any other selects HAS.
        /// </summary>
        internal void PopulateReplaceTask(string sFind, string sReplace, int loption, string sCon, int loption2, bool useFile,  bool brun)
        {
            txt_R_Find.Text = sFind;
            txt_R_Replace.Text = sReplace;

            // Always set here, so a scripted run reports into TaskStatusMessage instead of raising
            // popups.
            this.SuppressMessages = true;
            cmd_R_Replace.Enabled = false;
            ckFile.Checked = useFile;

            // The open-file picture button appears only for list-file tasks.
            cmdOpenFind.Visible = useFile;

            if (loption == Convert.ToInt32(meedit60.meedit60.TextCompare.BinaryCompare))
            {
                ck_R_Case.Checked = true;
                ck_R_RegExp.Checked = false;
            }
            else if (loption == Convert.ToInt32(meedit60.meedit60.TextCompare.TextCompare))
            {
                ck_R_Case.Checked = false;
                ck_R_RegExp.Checked = false;
            }
            else if (loption == Convert.ToInt32(meedit60.meedit60.TextCompare.RegEx))
            {
                ck_R_RegExp.Checked = true;
                ck_R_Case.Checked = false;
                if (sFind.EndsWith("/m") == true)
                {
                    ckMultiLine.Enabled = true;
                    ckMultiLine.Checked = true;
                    sFind = sFind.Substring(0, (sFind.Length - 2));
                    txt_R_Find.Text = sFind;
                }
            }
            else if (loption == Convert.ToInt32(meedit60.meedit60.TextCompare.ExactWordMatch))
            {
                ck_Replace_ExactWordMatch.Checked = true;
                ck_R_RegExp.Checked = false;
            }
            else
            {
                // Unknown option values fall back to a case-sensitive match. The regex and
                // exact-word boxes keep whatever state they already had.
                ck_R_Case.Checked = true;
            }

            if (loption2 >= 0 && sCon.Trim().Length > 0)
            {
                this.txtFindConditional.Text = sCon;
                ckReplaceConditional.Checked = true;
                if (loption2 == Convert.ToInt32(meedit60.meedit60.TextCompare.RegEx))
                {
                    cmbCondOpt.Text = "REGEX";
                }
                else
                {
                    cmbCondOpt.Text = "HAS";
                }
            }

            if (brun == true)
            {
                // The click handler does not read its arguments, so placeholder objects are
                // passed. The form closes once the replace has run.
                cmd_R_All_Click(new object(), new System.EventArgs());
                Close();
            }
        }

        /// <summary>
        /// In editor mode, clears the editor's reference to this dialog before closing. In task
        /// mode pCaller is null, so that step is skipped.
        /// </summary>
        private void cmdFClose_Click(object sender, System.EventArgs e)
        {
            if (!bTask)
            {
                pCaller.gFindReplace = null;
            }
            this.Close();
        }

        /// <summary>
        /// Trailing CR/LF is trimmed from the find text before the search. The text is then stored
        /// at the top of the recent list, and "find" is saved as the find_session setting.
        /// </summary>
        public void cmdFFind_Click(object sender, System.EventArgs e)
        {
            txt_F_Find.Text = txt_F_Find.Text.ToString(System.Globalization.CultureInfo.InvariantCulture).TrimEnd('\r', '\n');
            SaveReplaceCriteria(txt_F_Find);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "find_session", "find");
            ProcessFindRequest();
        }

        /// <summary>
        /// Uses the full overload with SuppressError false, so a miss is reported.
        /// </summary>
        public void ProcessFindRequest()
        {
            ProcessFindRequest(true, false);
        }

        /// <summary>
        /// Same default as the overload above: a miss shows the not-found message.
        /// </summary>
        public void ProcessFindRequest(bool startTop)
        {
            ProcessFindRequest(startTop, false);
        }

        /// <summary>
        /// Searches from just past the current selection in the chosen direction and selects the
        /// hit. Plain text goes through RichTextBox.Find. A pattern ending in "/m" runs as one
        /// multiline Regex over the text. Other patterns are matched line by line and turned into
        /// character offsets with GetLinePosition.
        /// </summary>
        public void ProcessFindRequest(bool startTop, Boolean SuppressError)
        {
            // Starting one character away from the caret keeps a repeated Find from returning the
            // match that is already selected. For example, a hit selected at 10 makes the next
            // downward search start at 11.
            int lstart = 0;
            if (rd_up.Checked)
            {
                lstart = (pCaller.rtxt_Edit.SelectionStart - 1);
            }
            else
            {
                lstart = (pCaller.rtxt_Edit.SelectionStart + 1);
            }


            // Upward from caret 1 gives 0, which is raised to 1. Upward from caret 0 gives -1,
            // which the next check clamps to 0.
            if (lstart == 0)
                lstart++;

            if (lstart < 0)
                lstart = 0;


            int lfound = 0;
            // Flags combine: Reverse for Up, plus WholeWord and MatchCase from the checkboxes. The
            // plain-text search passes all of them in one value.
            RichTextBoxFinds roptions = 0;



            if (rd_up.Checked)
                roptions = RichTextBoxFinds.Reverse;


            if (ck_f_whole_word.Checked)
                roptions |= RichTextBoxFinds.WholeWord;


            if (ck_f_match_case.Checked == true)
                roptions |= RichTextBoxFinds.MatchCase;


            try
            {
                if (txt_F_Find.Text.Length != 0)
                {
                    if (!ck_find_regex.Checked)
                    {
                        // Both branches make the same call, because MatchCase is already part of
                        // roptions.
                        if (ck_f_match_case.Checked == true)
                        {
                            lfound = FindText(pCaller.rtxt_Edit, txt_F_Find.Text, lstart, roptions);
                        }
                        else
                        {
                            lfound = FindText(pCaller.rtxt_Edit, txt_F_Find.Text, lstart, roptions);
                        }

                        // On a miss, the message, the caret reset and the pf_lfound reset happen
                        // only when errors are not suppressed. The method returns either way.
                        if (lfound < 0)
                        {
                            if (SuppressError == false)
                            {
                                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/text_not_found", "Text not found on the current page."));

                                pCaller.rtxt_Edit.SelectionStart = 0;
                                pCaller.rtxt_Edit.SelectionLength = 0;
                                pf_lfound = 0;
                            }
                            return;
                        }
                        pf_lfound = lfound;

                        // A plain-text hit has the same length as the search text, so that length
                        // is used as the selection length.
                        pCaller.rtxt_Edit.SelectionStart = pf_lfound;
                        pCaller.rtxt_Edit.SelectionLength = txt_F_Find.Text.Length;
                        pCaller.rtxt_Edit.ScrollToCaret();
                    }
                    else
                    {
                        bool isvalid = false;
                        int plen = -1;

                        // The "/m" suffix marks a multiline pattern. It is removed before the
                        // Regex is built. A bad pattern throws here and is reported by the catch
                        // at the end.
                        if (txt_F_Find.Text.EndsWith("/m"))
                        {
                            Regex re = new Regex(txt_F_Find.Text.Substring(0, txt_F_Find.Text.Length - 2), RegexOptions.Multiline);

                            string t;
                            if (rd_up.Checked)
                            {
                                // For Up, only the text before lstart is kept, so the last match
                                // in that slice is the nearest one above the caret.
                                t = pCaller.rtxt_Edit.Text.Substring(0, lstart);
                                lstart = 0;
                            }
                            else
                            {
                                t = pCaller.rtxt_Edit.Text;
                            }

                            // For an upward search lstart has just been reset to 0, so every match
                            // before the caret is collected and the last one is used. A downward search
                            // collects matches from lstart on and uses the first.
                            MatchCollection mc = re.Matches(t, lstart);

                            if (mc.Count > 0)
                            {
                                if (rd_up.Checked)
                                {
                                    pf_lfound = mc[mc.Count - 1].Index;
                                    isvalid = true;
                                    plen = mc[mc.Count - 1].Length;
                                }
                                else
                                {
                                    pf_lfound = mc[0].Index;
                                    isvalid = true;
                                    plen = mc[0].Length;
                                }
                            }
                        }
                        else
                        {
                            // Width of a line break used when adding up line lengths: 2 when the
                            // text contains both CR and LF, otherwise 1.
                            int modifier = 1;
                            if (pCaller.rtxt_Edit.Text.IndexOf("\r") > -1 && pCaller.rtxt_Edit.Text.IndexOf("\n") > -1)
                            {
                                modifier = 2;
                            }


                            string pattern = txt_F_Find.Text;
                            // Line patterns use the default RegexOptions, so this branch ignores
                            // the match-case box.
                            int linenr = pCaller.rtxt_Edit.GetLineFromCharIndex(lstart);

                            // After an earlier hit, a second match on the current line (mn[1]) is
                            // tried first. If the line has none, the search moves one line in the
                            // chosen direction.
                            if (pf_lfound > 0)
                            {
                                MatchCollection mn = Regex.Matches(pCaller.rtxt_Edit.Lines[linenr], pattern);
                                if (mn.Count > 1)
                                {
                                    pf_lfound = mn[1].Index;
                                    // A match index counts from the start of its line. Adding the
                                    // line's start offset gives a position in the whole text.
                                    pf_lfound += GetLinePosition(linenr, pCaller.rtxt_Edit, modifier);
                                    isvalid = true;
                                    plen = mn[1].Length;
                                }
                                else
                                {
                                    if (rd_up.Checked)
                                        linenr--;
                                    else
                                        linenr++;
                                }
                            }

                            if (!isvalid)
                            {
                                string[] lines = pCaller.rtxt_Edit.Lines;
                                if (this.rd_down.Checked)
                                {
                                    for (int i = linenr; i < lines.Length; i++)
                                    {
                                        MatchCollection mn = Regex.Matches(lines[i], pattern);
                                        if (mn.Count > 0)
                                        {
                                            pf_lfound = mn[0].Index;
                                            pf_lfound += GetLinePosition(i, pCaller.rtxt_Edit, modifier);

                                            isvalid = true;
                                            plen = mn[0].Length;
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    for (int i = linenr; i > 0; i--)
                                    {
                                        MatchCollection mn = Regex.Matches(lines[i], pattern);
                                        if (mn.Count > 0)
                                        {
                                            pf_lfound = mn[mn.Count - 1].Index;
                                            pf_lfound += GetLinePosition(i, pCaller.rtxt_Edit, modifier);

                                            isvalid = true;
                                            plen = mn[mn.Count - 1].Length;
                                            break;
                                        }
                                    }
                                }
                            }
                        }


                        // isvalid is set only where pf_lfound and plen were filled from a real
                        // match.
                        if (isvalid == true)
                        {
                            pCaller.rtxt_Edit.SelectionStart = pf_lfound;
                            if (!txt_F_Find.Text.EndsWith("$"))
                                pCaller.rtxt_Edit.SelectionLength = plen;
                            else
                                pCaller.rtxt_Edit.SelectionLength = plen;

                            // Layout is suspended around the scroll so the scroll triggers no
                            // layout pass in between.
                            pCaller.rtxt_Edit.SuspendLayout();
                            pCaller.rtxt_Edit.ScrollToCaret();
                            pCaller.rtxt_Edit.ResumeLayout();
                        }
                        else
                        {
                            // This branch shows the not-found message even when SuppressError is
                            // set. It then moves the caret to the top and clears pf_lfound.
                            cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/text_not_found", "Text not found on the current page."));

                            pCaller.rtxt_Edit.SelectionStart = 0;
                            pCaller.rtxt_Edit.SelectionLength = 0;
                            pCaller.SuspendLayout();
                            pCaller.rtxt_Edit.ScrollToCaret();
                            pCaller.ResumeLayout();
                            pf_lfound = 0;
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Any failure is reported through RaiseError, including a bad regex or a null
                // pCaller.
                cglobal.mglobal.RaiseError(e.ToString());
            }
        }

        
        private int GetLinePosition(int linenr, RichTextBox rbox, int pmodifier)
        {
            int cnt = 1;
            int position = 0;
            foreach (string s in rbox.Lines)
            {
                position += s.Length + pmodifier;
                if (cnt == linenr)
                    return position;

                cnt++;
            }
            return 1;

        }

        /// <summary>
        /// Clears pf_lfound so the next regex search does not look for a second match on a line.
        /// Exceptions, such as pCaller being null, are reported as a lost editor reference.
        /// </summary>
        private void txt_F_Find_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                pf_lfound = 0;
                if (pCaller.rtxt_Edit.SelectionLength < 0)
                {
                    pCaller.rtxt_Edit.SelectionStart = 0;
                    pCaller.rtxt_Edit.SelectionLength = 0;
                }
            }
            catch
            {
                cglobal.mglobal.RaiseError("Reference to the MarcEditor has been lost.  Close the windows and reopen the find/replace window");
            }

        }

        /// <summary>
        /// pCaller is checked for null here, and any failure is ignored, so this Close works in
        /// every mode.
        /// </summary>
        private void cmd_R_Close_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (pCaller != null)
                    pCaller.gFindReplace = null;
            }
            catch { }
            Close();
        }

        /// <summary>
        /// Replaces the next literal occurrence of the find text, then selects the inserted text.
        /// It uses the bool FindText overload, which follows the direction buttons. The pattern
        /// check only blocks when both match case and regex are checked. The search itself stays
        /// literal.
        /// </summary>
        public void cmd_R_Replace_Click(object sender, System.EventArgs e)
        {
            SaveReplaceCriteria(txt_R_Find);

            int lstart = pCaller.rtxt_Edit.SelectionStart;
            int lfound = 0;
            RichTextBoxFinds roptions = 0;

            // Resumes one character past the last replacement. For example, a replacement written
            // at 10 makes the next search start at 11.
            if (pr_lfound > 0)
                lstart = pr_lfound + 1;


            if (ck_R_Case.Checked)
                roptions |= RichTextBoxFinds.MatchCase;


            if (txt_R_Find.Text.Length != 0)
            {
                if (ck_R_Case.Checked)
                {
                    (bool isValid, string error) = cglobal.mglobal.CreateMEditObject(pEncoding).IsValidRegexPattern(txt_R_Find.Text);
                    if (!isValid && ck_R_RegExp.Checked)
                    {
                        cglobal.mglobal.RaiseError(error);
                        return;
                    }

                    lfound = FindText(pCaller.rtxt_Edit, txt_R_Find.Text, lstart, true);
                }
                else
                {
                    lfound = FindText(pCaller.rtxt_Edit, txt_R_Find.Text, lstart, false);
                }

                if (lfound < 0)
                {
                    cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/text_not_found", "Text not found."));
                    return;
                }

                pCaller.rtxt_Edit.SelectionStart = lfound;
                pCaller.rtxt_Edit.SelectionLength = this.txt_R_Find.Text.Length;
                // Setting SelectedText replaces the selected hit. The code then reselects the new
                // text using the replacement's length, which can differ from the find text's
                // length.
                pCaller.rtxt_Edit.SelectedText = this.txt_R_Replace.Text;
                pCaller.rtxt_Edit.SelectionStart = lfound;
                pCaller.rtxt_Edit.SelectionLength = this.txt_R_Replace.Text.Length;
                pCaller.rtxt_Edit.ScrollToCaret();
                // DoEvents lets the editor repaint before the next click. pr_lfound then records
                // where this replacement began.
                System.Windows.Forms.Application.DoEvents();
                pr_lfound = lfound;
            }
            // Reloads the combo boxes so the entry just saved appears first.
            LoadReplaceCriteria();
        }

        /// <summary>
        /// A new find string invalidates the saved resume point.
        /// </summary>
        private void txt_R_Find_TextChanged(object sender, System.EventArgs e)
        {
            pr_lfound = 0;
        }

        /// <summary>
        /// Editing the replacement text also clears the resume point.
        /// </summary>
        private void txt_R_Replace_TextChanged(object sender, System.EventArgs e)
        {
            pr_lfound = 0;
        }

        /// <summary>
        /// Checking regex disables single Replace, because that path only matches literally. It
        /// also clears match case and exact word, and enables multiline. Unchecking regex enables
        /// Replace again but leaves ckMultiLine enabled.
        /// </summary>
        private void ck_R_RegExp_Click(object sender, System.EventArgs e)
        {
            if (ck_R_RegExp.Checked)
            {
                cmd_R_Replace.Enabled = false;
                this.ck_R_Case.Checked = false;
                ckMultiLine.Enabled = true;
                this.ck_Replace_ExactWordMatch.Checked = false;
            }
            else
                cmd_R_Replace.Enabled = true;
        }

        /// <summary>
        /// The history is saved before the run and reloaded after it, so the combo lists include
        /// this query.
        /// </summary>
        private void cmd_R_All_Click(object sender, System.EventArgs e)
        {
            SaveReplaceCriteria(txt_R_Find);
            ReplaceAll();
            LoadReplaceCriteria();
        }

        /// <summary>
        /// Builds the option codes from the checkboxes. Then it either emits a task line (task or
        /// copy mode) or runs the replace over a saved copy of the editor. With IsPreview, the
        /// meedit60 log is written to a temp file and shown in a report, and the editor is not
        /// updated.
        /// </summary>
        public void ReplaceAll(bool IsPreview = false)
        {

            meedit60.meedit60 objEdit = cglobal.mglobal.CreateMEditObject();
            // temp1 receives the editor contents and is handed to meedit60 by ref.
            // preview_file_path is used only in preview mode.
            string temp1 = cglobal.mglobal.GenerateTempFile("");
            StreamWriter srt = null;
            string preview_file_path = cglobal.mglobal.GenerateTempFile();

            string result = "";


            string sFind = this.txt_R_Find.Text;
            string sReplace = this.txt_R_Replace.Text;
            string Qualifier = string.Empty;
            int TextCompare = 0, Options = 0, result_change_count = 0, regex_options = 0;


            // Precedence: match case gives BinaryCompare; no case and no regex give TextCompare;
            // otherwise RegEx. The exact-word check below overrides all three. For example, case
            // and exact word together end as ExactWordMatch.
            if (ck_R_Case.Checked)
            {
                Options = Convert.ToInt32(meedit60.meedit60.TextCompare.BinaryCompare);
            }
            else if (!ck_R_Case.Checked && !ck_R_RegExp.Checked)
            {
                Options = Convert.ToInt32(meedit60.meedit60.TextCompare.TextCompare);
            }
            else if (ck_R_RegExp.Checked)
            {

                // The syntax check is skipped in list-file mode, because the find box then holds a
                // file path rather than a pattern.
                if (!ckFile.Checked)
                {
                    // REGEX SYNTAX CHECK
                    (bool isValid, string error) = objEdit.IsValidRegexPattern(this.txt_R_Find.Text);
                    if (!isValid)
                    {
                        cglobal.mglobal.RaiseError(error);
                        return;
                    }
                }


                // "/m" is added as a flag on the pattern string. PopulateReplaceTask removes it
                // when it loads the task back.
                if (ckMultiLine.Enabled == true && ckMultiLine.Checked == true && sFind.EndsWith("/m") == false)
                    sFind += "/m";

                Options = Convert.ToInt32(meedit60.meedit60.TextCompare.RegEx);
                if (!ckFile.Checked)
                {
                    // Only the replacement is passed through fixRegEx here. sFind is passed as
                    // typed, apart from the "/m" flag.
                    sReplace = objEdit.fixRegEx(this.txt_R_Replace.Text);
                }
            }


            // regex_options stays 0 when no condition is set. Otherwise it is RegEx when the combo
            // says "regex" in any case, and TextCompare for anything else. Only the RegEx case
            // passes the qualifier through fixRegEx.
            if (ckReplaceConditional.Checked)
            {
                Qualifier = this.txtFindConditional.Text;

                if (cmbCondOpt.Text.ToLower() == "regex")
                {
                    regex_options = Convert.ToInt32(meedit60.meedit60.TextCompare.RegEx);
                    if (!ckFile.Checked)
                    {
                        Qualifier = objEdit.fixRegEx(this.txtFindConditional.Text);
                    }
                }
                else
                {
                    regex_options = Convert.ToInt32(meedit60.meedit60.TextCompare.TextCompare);
                }
            }


            if (ck_Replace_ExactWordMatch.Checked)
            {
                Options = Convert.ToInt32(meedit60.meedit60.TextCompare.ExactWordMatch);
            }


            // Both flags lead to the same task line. They differ only in where the line is sent at
            // the end.
            if ((bTask == true) | (bCopyTask == true))
            {
                // In list-file mode the list and the definition files it names are copied into the
                // task list folder. The task then points at those cached copies, not at the user's
                // originals.
                if (this.ckFile.Checked == true)
                {
                    //Copy Old File The Old File
                    if (!Directory.Exists(cglobal.mglobal.TaskListPath()))
                    {

                        try
                        {
                            // The source file's existence is checked only when the task folder is
                            // missing. Otherwise a missing file surfaces as an exception in the
                            // block below.
                            if (File.Exists(sFind) == false)
                            {
                                cglobal.mglobal.RaiseError("The specified file cannot be located.  Unable to save task.");
                                return;
                            }
                            else

                                Directory.CreateDirectory(cglobal.mglobal.TaskListPath());
                        }
                        catch (Exception ex)
                        {
                            cglobal.mglobal.RaiseError("Unable to process this task with a list.  Unable to move the specified list to the task list location: " + cglobal.mglobal.TaskListPath());
                            return;
                        }
                    }

                    string sPath = "";
                    try
                    {
                        sPath = cglobal.mglobal.TaskListPath() + new FileInfo(sFind).Name;

                        // A cached list with this name already exists. Its content is split on
                        // tabs into two or three definition-file paths. Each original is compared
                        // with its cached copy by file length only.
                        if (File.Exists(sPath))
                        {


                            string[] vals = File.ReadAllText(sPath).Split('\t');
                            long taskSourceFile_Original = new FileInfo(sFind).Length;
                            long taskSourceFile_Cache = new FileInfo(sPath).Length;

                            long defFile1_Orig = 0;
                            long defFile1_Cache = 0;

                            // When the first cached entry is not an existing file, the cached list
                            // is overwritten with the source and used without any size check.
                            if (File.Exists(vals[0]) == false)
                            {
                                File.Copy(sFind, sPath, true);
                                sFind = sPath;
                            }
                            else
                            {
                                defFile1_Orig = new FileInfo(vals[0]).Length;
                                defFile1_Cache = 0;

                                if (File.Exists(cglobal.mglobal.TaskListPath() + new FileInfo(vals[0]).Name))
                                {
                                    defFile1_Cache = new FileInfo(cglobal.mglobal.TaskListPath() + new FileInfo(vals[0]).Name).Length;
                                }

                                // A cached list with a valid first path but no second element
                                // throws here. The catch below reports it.
                                long defFile2_Orig = new FileInfo(vals[1]).Length;
                                long defFile2_Cache = 0;

                                if (File.Exists(cglobal.mglobal.TaskListPath() + new FileInfo(vals[1]).Name))
                                {
                                    defFile2_Cache = new FileInfo(cglobal.mglobal.TaskListPath() + new FileInfo(vals[1]).Name).Length;
                                }

                                long defFile3_Orig = 0;
                                long defFile3_Cache = 0;

                                // The third path counts only when there are exactly three parts
                                // and the last is not blank.
                                if (vals.Length == 3 && vals[2].Trim().Length != 0)
                                {
                                    defFile3_Orig = new FileInfo(vals[2]).Length;
                                    defFile3_Cache = 0;

                                    if (File.Exists(cglobal.mglobal.TaskListPath() + new FileInfo(vals[2]).Name))
                                    {
                                        defFile3_Cache = new FileInfo(cglobal.mglobal.TaskListPath() + new FileInfo(vals[2]).Name).Length;
                                    }
                                }

                                // Any length difference prompts the user. Equal lengths keep the
                                // cache as it is with no copying.
                                if (taskSourceFile_Original != taskSourceFile_Cache || defFile1_Orig != defFile1_Cache || defFile2_Orig != defFile2_Cache || defFile3_Orig != defFile3_Cache)
                                {
                                    // Yes overwrites the cached copies with the originals. The
                                    // cached list is then rewritten to hold the cached paths,
                                    // joined by tabs.
                                    if (MessageBox.Show("A batch file of the same name has been found in the task cache and appears to have been changed.  Would you like to update this file?", "Task Cache", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                    {
                                        //Copy Files

                                        if (this.txt_R_Find.Text.ToLower() != sPath.ToLower())
                                        {
                                            File.Copy(this.txt_R_Find.Text, sPath, true);
                                        }

                                        if (vals[0].ToLower() != cglobal.mglobal.TaskListPath() + new FileInfo(vals[0]).Name.ToLower())
                                        {
                                            File.Copy(vals[0], cglobal.mglobal.TaskListPath() + new FileInfo(vals[0]).Name, true);
                                        }

                                        string NewPath = cglobal.mglobal.TaskListPath() + new FileInfo(vals[0]).Name + "\t";

                                        if (vals[1].ToLower() != cglobal.mglobal.TaskListPath() + new FileInfo(vals[1]).Name.ToLower())
                                        {
                                            File.Copy(vals[1], cglobal.mglobal.TaskListPath() + new FileInfo(vals[1]).Name, true);
                                        }
                                        NewPath = NewPath + cglobal.mglobal.TaskListPath() + new FileInfo(vals[1]).Name;

                                        if (defFile3_Orig != 0)
                                        {
                                            if (vals[2].ToLower() != cglobal.mglobal.TaskListPath() + new FileInfo(vals[2]).Name.ToLower())
                                            {
                                                File.Copy(vals[2], cglobal.mglobal.TaskListPath() + new FileInfo(vals[2]).Name, true);
                                            }

                                            NewPath = NewPath + "\t" + cglobal.mglobal.TaskListPath() + new FileInfo(vals[2]).Name;
                                        }

                                        File.WriteAllText(sPath, NewPath, new UTF8Encoding(false));
                                    }
                                    else
                                    {
                                        //Write an alternate path.

                                        //Step one.. look for available file.
                                        sPath = cglobal.mglobal.NextAvailableFilename(sPath);


                                        if (this.txt_R_Find.Text.ToLower() != sPath.ToLower())
                                        {
                                            File.Copy(this.txt_R_Find.Text, sPath, true);
                                        }

                                        string newFilePath = cglobal.mglobal.TaskListPath() + new FileInfo(vals[0]).Name;
                                        newFilePath = cglobal.mglobal.NextAvailableFilename(newFilePath);
                                        if (vals[0].ToLower() != newFilePath.ToLower())
                                        {
                                            File.Copy(vals[0], newFilePath, true);
                                        }

                                        string NewPath = newFilePath + "\t";
                                        newFilePath = cglobal.mglobal.TaskListPath() + new FileInfo(vals[1]).Name;
                                        newFilePath = cglobal.mglobal.NextAvailableFilename(newFilePath);
                                        if (vals[1].ToLower() != newFilePath.ToLower())
                                        {
                                            File.Copy(vals[1], newFilePath, true);
                                        }
                                        NewPath = NewPath + newFilePath;

                                        if (defFile3_Orig != 0)
                                        {
                                            newFilePath = cglobal.mglobal.TaskListPath() + new FileInfo(vals[2]).Name;
                                            newFilePath = cglobal.mglobal.NextAvailableFilename(newFilePath);
                                            if (vals[2].ToLower() != newFilePath.ToLower())
                                            {
                                                // This copy is made with overwrite false. If the
                                                // target exists, File.Copy throws and the catch
                                                // below stops the task.
                                                File.Copy(vals[2], newFilePath, false);
                                            }

                                            NewPath = NewPath + "\t" + newFilePath;
                                        }

                                        File.WriteAllText(sPath, NewPath, new UTF8Encoding(false));
                                    }
                                }
                            }
                        }
                        else
                        {
                            // No cached list yet. A free name is chosen and the source list is
                            // read to find the definition files it names.
                            sPath = cglobal.mglobal.NextAvailableFilename(sPath);

                            //The path doesn't exist.  It should.  We should need to just move and replace the files with new sPath
                            string NewPath = "";
                            string defFile1 = "";
                            string defFile2 = "";
                            string defFile3 = "";

                            string[] vals = File.ReadAllText(sFind).Split('\t');

                            defFile1 = vals[0];

                            // If the first entry is not an existing file, the list is copied as
                            // is.
                            if (!File.Exists(defFile1))
                            {
                                File.Copy(sFind, sPath, true);

                            }
                            else
                            {
                                defFile2 = vals[1];

                                if (vals.Length == 3 && vals[2].Trim().Length != 0)
                                {
                                    defFile3 = vals[2];
                                }

                                // These copies are made with overwrite false, so a name already in
                                // the task folder throws and is reported by the catch. The user is
                                // then told the task uses the moved copy.
                                File.Copy(this.txt_R_Find.Text, sPath, false);
                                File.Copy(defFile1, cglobal.mglobal.TaskListPath() + new FileInfo(defFile1).Name, false);
                                File.Copy(defFile2, cglobal.mglobal.TaskListPath() + new FileInfo(defFile2).Name, false);

                                NewPath = cglobal.mglobal.TaskListPath() + new FileInfo(defFile1).Name + "\t" + cglobal.mglobal.TaskListPath() + new FileInfo(defFile2).Name;


                                if (defFile3 != "")
                                {
                                    File.Copy(defFile3, cglobal.mglobal.TaskListPath() + new FileInfo(defFile3).Name, false);
                                    NewPath = NewPath + "\t" + cglobal.mglobal.TaskListPath() + new FileInfo(defFile3).Name;
                                }

                                File.WriteAllText(sPath, NewPath, new UTF8Encoding(false));

                                cglobal.mglobal.RaiseMessage("List at: " + this.txt_R_Find.Text + " and associated files have been moved to: \n" + sPath + "\nin order to be used with the task.  If you want to edit the list, please make sure you edit the file found in this location.");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        cglobal.mglobal.LogError(ex.Message);
                        cglobal.mglobal.RaiseMessage("Unable to resolve one of the defined replacement files.  Stopping.");
                        return;
                    }
                    // The task line refers to the cached list path. In the branches where no copy
                    // was made, sPath is still TaskListPath plus the file name.
                    sFind = sPath;
                }
                // Fields joined by tabs: REPLACE, find (possibly with "/m" or a cached path), the
                // replace text as typed, the option code, the qualifier, the condition option, and
                // ckFile as "True" or "False".
                string val = "REPLACE\t" + sFind + "\t" + this.txt_R_Replace.Text + "\t" + Options.ToString() + "\t" + Qualifier + "\t" + regex_options.ToString() + "\t" + this.ckFile.Checked.ToString();

                if (bCopyTask)
                {
                    cglobal._TaskClipboard.CopyData(val);
                    bCopyTask = false;
                    cglobal.mglobal.RaiseMessage("Task as been copied to clipboard.  Select your task and paste into the task editor.");
                }
                else
                {
                    // Hands the line to the task editor and closes. This path dereferences
                    // pTEditor.
                    pTEditor.SetTask = val;
                    this.Close();
                }
            }
            else
            {

                // Editor mode: an empty find string stops here, before any temp file is written.
                if (sFind.Length == 0)
                {
                    cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/fielddata_undefined", "Field data cannot be left undefined."));
                    return;
                }

                if (SuppressMessages == false)
                {
                    if (pobjStatus == null || pobjStatus.IsDisposed)
                        pobjStatus = new frmStatus();

                    pobjStatus.lbCaption.Text = "Processing file...please wait.";
                    this.pobjStatus.Show();
                    System.Windows.Forms.Application.DoEvents();
                }

                try
                {
                    //convert the record to a binary file...
                    pCaller.SaveFile(temp1);

                    objEdit.FileEncoding = pCaller.pEncoding;

                    // A normal run logs to the editor's log handle. A preview logs to a fresh
                    // UTF-8 file that the report later reads.
                    if (IsPreview == false)
                    {
                        objEdit.LogFileHandle = pCaller.logfilehandle;
                    }
                    else
                    {
                        //Need to create a preview file...
                        srt = new StreamWriter(preview_file_path, false, new UTF8Encoding(false));
                        objEdit.LogFileHandle = srt;
                    }


                    // List-file mode uses the batch call with a status subscription; otherwise the
                    // single call runs. Both fill result_change_count and return a result string
                    // for UpdateEditor.
                    if (ckFile.Checked == true)
                    {
                        objEdit.UpdateStatus += this.ObjEdit_UpdateStatus;
                        result = objEdit.Replace_Special_Batch(ref temp1, ref sFind, ref sReplace, Options, ref Qualifier, regex_options, ref result_change_count, true);
                    }
                    else
                        result = objEdit.Replace_Special(ref temp1, ref sFind, ref sReplace, Options, ref Qualifier, regex_options, ref result_change_count, true);

                    if (this.SuppressMessages == false)
                    {
                        if (pobjStatus != null)
                            pobjStatus.Close();
                    }

                    if (IsPreview == false)
                    {
                        // The processed temp1 and result are loaded back into the editor together
                        // with the change count.
                        cglobal.mglobal.UpdateEditor(pCaller, temp1, result, result_change_count);
                        if (SuppressMessages == false)
                        {
                            string messageText = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/changes_made", result_change_count.ToString() + " modifications were made.");
                            // The dictionary text may contain {record_number}, which is replaced
                            // with the count. The fallback text already includes the number.
                            messageText = messageText.Replace("{record_number}", result_change_count.ToString());
                            cglobal.mglobal.RaiseMessage(messageText);
                        }
                        else
                        {
                            // In silent runs, a summary is appended to the editor's task log.
                            // sFind here may carry the "/m" suffix.
                            pCaller.TaskStatusMessage = pCaller.TaskStatusMessage + "Replace Results:\n" + "Find: " + sFind + "\n" + "Replace: " + txt_R_Replace.Text + "\n" + "Results: " + result_change_count.ToString() + " modifications were made.\n\n";
                        }
                    }
                    else
                    {
                        //need to close the preview file..
                        if (srt != null)
                        {
                            srt.Close();
                        }

                        if (result_change_count > 0)
                        {
                            frmPreviewReport prev = new frmPreviewReport();
                            prev.Show();
                            prev.LoadGrid(preview_file_path, result_change_count, 0);
                        }
                        else
                        {
                            cglobal.mglobal.RaiseMessage("No changes were identified.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The status window is closed only if it exists and has not been disposed, so
                    // an error raised after it closed does not reach it again.
                    if (pobjStatus != null && !pobjStatus.IsDisposed)
                        pobjStatus.Close();
                    cglobal.mglobal.RaiseError(ex.ToString());
                }


            }
        }

        /// <summary>
        /// Subscribed during list-file runs. It takes no action on status events.
        /// </summary>
        private void ObjEdit_UpdateStatus(object sender, EventArgs e)
        {
        }

        private void tbFind_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Checking match case clears regex, so the two replace modes are not left on together.
        /// </summary>
        private void ck_R_Case_Click(object sender, System.EventArgs e)
        {
            if (ck_R_Case.Checked == true)
                ck_R_RegExp.Checked = false;
        }

        private void ck_R_RegExp_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Enter or Ctrl+F in the find box runs the same path as the Find button, including the
        /// history save.
        /// </summary>
        private void txt_F_Find_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                cmdFFind_Click(sender, new System.EventArgs());
            }
            else if (e.Modifiers == Keys.Control && e.KeyCode == Keys.F)
            {
                cmdFFind_Click(sender, new System.EventArgs());
            }
        }

        /// <summary>
        /// KeyPreview is on, so Escape closes the form from any control.
        /// </summary>
        private void FindReplace_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        private void FindReplace_Closed(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closes the Find All results window and clears the editor's reference to this dialog.
        /// Every failure here is ignored so closing cannot be blocked.
        /// </summary>
        private void FindReplace_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                if (pCaller != null)
                {
                    try
                    {
                        if (pfrmFindAll != null)
                            pfrmFindAll.Close();
                    }
                    catch
                    { }

                    pCaller.gFindReplace = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Unchecking regex also turns off multi-line search, because that option only applies to
        /// regex Find All.
        /// </summary>
        private void ck_find_regex_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ck_find_regex.Checked == false)
            {
                this.ck_find_multi_line_search.Enabled = false;
                this.ck_find_multi_line_search.Checked = false;
            }
        }

        private void ck_f_match_case_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void ck_f_whole_word_CheckedChanged(object sender, EventArgs e)
        {
            ck_find_regex.Checked = false;
        }

        /// <summary>
        /// Thin wrapper so that Find passes its combined RichTextBoxFinds straight through. With
        /// Reverse it looks in the range 0 to lstart, so the nearest match before the start is returned.
        /// </summary>
        private int FindText(RichTextBox t, string find, int lstart, RichTextBoxFinds roptions)
        {
            if ((roptions & RichTextBoxFinds.Reverse) == RichTextBoxFinds.Reverse)
                return t.Find(find, 0, lstart, roptions);
            // Without Reverse, the search runs from lstart to the end of the text.
            return t.Find(find, lstart, roptions);
        }

        /// <summary>
        /// Direction comes from the radio buttons. Going up searches the range 0 to lstart with
        /// Reverse, so the nearest earlier hit is returned.
        /// </summary>
        private int FindText(RichTextBox t, string find, int lstart, bool matchcase)
        {
            if (rd_down.Checked)
            {
                if (matchcase)
                    return t.Find(find, lstart, RichTextBoxFinds.MatchCase);
                else
                    return t.Find(find, lstart, RichTextBoxFinds.None);
            }
            else
            {
                if (matchcase)
                    return t.Find(find, 0, lstart, RichTextBoxFinds.MatchCase | RichTextBoxFinds.Reverse);
                else
                    return t.Find(find, 0, lstart, RichTextBoxFinds.Reverse);
            }
        }

        /// <summary>
        /// Plain string search on a TextBox. Going up uses LastIndexOf, searching backward from
        /// lstart. The case-insensitive branches search the lowercased text.
        /// </summary>
        private int FindText(TextBox t, string find, int lstart, bool matchcase)
        {
            if (matchcase)
            {
                if (rd_up.Checked)
                {
                    return t.Text.LastIndexOf(find, lstart);
                }
                else
                {
                    return t.Text.IndexOf(find, lstart);
                }
            }
            else
            {
                if (rd_up.Checked)
                {
                    return t.Text.ToLower().LastIndexOf(find, lstart);
                }
                else
                {
                    return t.Text.ToLower().IndexOf(find.ToLower(), lstart);
                }
            }
        }

        /// <summary>
        /// Runs the search over the whole file through meedit60 and lists every hit with its record
        /// number in a frmFindAllResults window. The find checkboxes are checked in a fixed order,
        /// and the first one set decides the option code and any rewriting of the pattern.
        /// </summary>
        internal void btn_findall_Click(object sender, System.EventArgs e)
        {
            SaveReplaceCriteria(txt_F_Find);
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "find_session", "findall");

            // LoadOverride is set on the editor before anything else, even when the empty-string
            // check below returns early.
            this.pCaller.LoadOverride = true;
            int Options = 0;
            int mcount = 0;
            meedit60.meedit60 objEdit = cglobal.mglobal.CreateMEditObject();
            string sFind = this.txt_F_Find.Text;
            string temp1 = cglobal.mglobal.GenerateTempFile("");

            if (sFind.Length == 0)
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/fielddata_undefined", "Field data cannot be left undefined."));

                return;
            }

            try
            {
                // With unsaved edits, the temp copy becomes the editor's mod file and is reloaded
                // silently. txt_change is then set back to its value from before the save.
                bool ipsave = pCaller.txt_change;
                pCaller.SaveFile(temp1);
                if (ipsave)
                {
                    cglobal.mglobal.UpdateModFile(pCaller, temp1);
                    pCaller.loadSilent = true;
                    pCaller.LoadFile(temp1, false, false);
                    pCaller.loadSilent = false;
                }
                pCaller.txt_change = ipsave;

                ArrayList Results;

                if (ck_f_match_case.Checked == true)
                {
                    Options = Convert.ToInt32(meedit60.meedit60.TextCompare.BinaryCompare);
                }
                else if (ck_find_ordinal.Checked == true)
                {
                    Options = Convert.ToInt32(meedit60.meedit60.TextCompare.ordinal);
                }
                else if (ck_f_whole_word.Checked == true)
                {
                    //I need to set it up to be treated as a regular expression... Boo Hoo..
                    //it is cleaner since it prevents two find passes..
                    meedit60.meedit60 re = cglobal.mglobal.CreateMEditObject(pEncoding);

                    (bool isValid, string error) = re.IsValidRegexPattern(sFind);

                    if (!isValid)
                    {
                        //Sheesh..is it a regexp...
                        sFind = re.fixRegEx(sFind);
                    }

                    sFind = @"\b" + sFind + @"\b";
                    Options = Convert.ToInt32(meedit60.meedit60.TextCompare.RegEx);
                }
                else if (this.ck_f_limit_to_subfield.Checked == true)
                {
                    meedit60.meedit60 re = cglobal.mglobal.CreateMEditObject(pEncoding);

                    (bool isValid, string error) = re.IsValidRegexPattern(sFind);

                    if (!isValid)
                    {
                        //Sheesh..is it a regexp...
                        sFind = re.fixRegEx(sFind);
                    }

                    // The subfield text has '$' trimmed from both ends. For example, field 245,
                    // subfield "$a" and "cat" give =245.*\$a.*cat[^$], which needs one non-'$'
                    // character after the hit.
                    sFind = "=" + this.txt_f_field_limit.Text + ".*\\$" + this.txt_f_subfield_limit.Text.Trim('$') + ".*" + sFind + "[^$]";
                    Options = Convert.ToInt32(meedit60.meedit60.TextCompare.RegEx);
                }
                else if (ck_f_match_case.Checked == false && ck_find_regex.Checked == false)
                {
                    Options = Convert.ToInt32(meedit60.meedit60.TextCompare.TextCompare);
                }
                else if (ck_find_regex.Checked == true)
                {
                    (bool isValid, string error) = cglobal.mglobal.CreateMEditObject(pEncoding).IsValidRegexPattern(this.txt_F_Find.Text);
                    if (!isValid)
                    {
                        cglobal.mglobal.RaiseError(error);
                        return;
                    }

                    Options = Convert.ToInt32(meedit60.meedit60.TextCompare.RegEx);
                    if (this.ck_find_multi_line_search.Checked == true)
                        Options = Convert.ToInt32(meedit60.meedit60.TextCompare.RegEx_MultiLine);
                }

                objEdit.FileEncoding =pCaller.pEncoding;

                // Returns Find_Enum items, each holding the found line and its record number.
                // mcount is filled by ref.
                Results = objEdit.Find_Special(ref temp1, ref sFind, Options, ref mcount);

                if (mcount > 0)
                {
                    frmFindAllResults ff = null;

                    // A results window already held in pfrmFindAll has its list and find_objects
                    // cleared before refilling, so old hits do not mix with new ones.
                    if (pfrmFindAll != null)
                    {
                        ff = pfrmFindAll;
                        ff.lstresults.Clear();
                        if (ff.find_objects != null)
                        {
                            ff.find_objects.Clear();
                        }
                        else
                            ff.find_objects = new List<string>();
                    }
                    else
                    {
                        ff = new frmFindAllResults(pCaller);
                        ff.find_objects = new List<string>();
                    }

                    ff.isRegEx = ck_find_regex.Checked;
                    ff.isMatch = ck_f_match_case.Checked;

                    
                    foreach (meedit60.meedit60.Find_Enum s in Results)
                    {
                        ListViewItem myItem = new ListViewItem();
                        ListViewItem.ListViewSubItem sub = new ListViewItem.ListViewSubItem();

                        myItem.Text = s.found_line;
                        sub.Text = "Jump to Record #: " + s.record_number.ToString();
                        // The sub-item's Name carries the record number as text. find_objects
                        // keeps each row as line, tab, and the jump label.
                        sub.Name = s.record_number.ToString();
                        ff.find_objects.Add(s.found_line + "\t" + "Jump to Record #: " + s.record_number.ToString());
                        myItem.SubItems.Add(sub);
                        ff.lstresults.Items.Add(myItem);
                    }

                    // Fills the {search_string} and {#} placeholders. If any "{" is left, for
                    // example because the search text contains one, a fixed English sentence is
                    // used instead.
                    ff.lb_result_num.Text = ff.lb_result_num.Text.Replace("{search_string}", sFind).Replace("{#}", mcount.ToString());
                    if (ff.lb_result_num.Text.IndexOf("{") > -1)
                        ff.lb_result_num.Text = sFind + " was found " + mcount.ToString() + " times.";
                    Application.DoEvents();

                    // gFindString gets the box text as typed, while the label shows sFind, which
                    // may be the rewritten pattern.
                    ff.gFindString = this.txt_F_Find.Text;
                    ff.Show();
                    this.Close();
                }
                else
                {
                    cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/text_not_found", "Text not found in file."));
                }

                try
                {
                    // The temp file is deleted unless the reload step made it the editor's loaded
                    // file or mod file. Delete errors are ignored.
                    if (temp1.ToLower() != pCaller.Loaded_File.ToLower() && temp1.ToLower() != pCaller.ModFile.ToLower())
                    {
                        File.Delete(temp1);
                    }
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                cglobal.mglobal.RaiseError(ex.ToString());
            }
        }

        /// <summary>
        /// Builds a newline-joined history with the current text first, followed by the existing
        /// items, skipping blanks and the current text. For example, text "b" with items a, b, c
        /// saves "b\na\nc". Both find boxes share the recentfindqueries key. The replace history is
        /// saved only when box is txt_R_Find.
        /// </summary>
        private void SaveReplaceCriteria(ComboBox box)
        {
            string SearchSql = "";

            try
            {
                string val = "";
                val = box.Text;

                if (val.Trim().Length > 0)
                {
                    foreach (object ob in box.Items)
                    {
                        SearchSql = ob.ToString();
                        if (SearchSql.Length == 0)
                            continue;
                        else if (SearchSql != box.Text)
                            val = val + "\n" + SearchSql;
                    }

                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "recentfindqueries", val);
                }

                if (box != txt_R_Find)
                {
                    return;
                }

                val = txt_R_Replace.Text;

                if (val.Trim().Length > 0)
                {
                    foreach (object ob in txt_R_Replace.Items)
                    {
                        SearchSql = ob.ToString();
                        if (SearchSql.Length == 0)
                            continue;
                        else if (SearchSql != this.txt_R_Replace.Text)
                            val = val + "\n" + SearchSql;
                    }

                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "recentreplacequeries", val);
                }
            }
            catch (Exception ex)
            {
                cglobal.mglobal.RaiseError(ex.ToString());
            }
        }

        /// <summary>
        /// Fills both find combos from the shared history and the replace combo from its own, with
        /// at most the first ten entries each. An empty setting leaves the current items unchanged.
        /// </summary>
        private void LoadReplaceCriteria()
        {
            string SearchSql = "";

            try
            {
                //Load Find query information
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "recentfindqueries", "", ref SearchSql);

                if (SearchSql.Length != 0)
                {
                    txt_R_Find.Items.Clear();
                    txt_F_Find.Items.Clear();
                    string[] values = SearchSql.Split('\n');
                    int MaxVal = 0;
                    if (values.Length > 10)
                    {
                        MaxVal = 10;
                    }
                    else
                    {
                        MaxVal = values.Length;
                    }

                    for (int i = 0; i < MaxVal; i++)
                    {
                        txt_R_Find.Items.Add(values[i]);
                        txt_F_Find.Items.Add(values[i]);
                    }
                }

                SearchSql = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "recentreplacequeries", "", ref SearchSql);

                if (SearchSql.Length != 0)
                {
                    txt_R_Replace.Items.Clear();
                    string[] values = SearchSql.Split('\n');
                    int MaxVal = 0;
                    if (values.Length > 10)
                    {
                        MaxVal = 10;
                    }
                    else
                    {
                        MaxVal = values.Length;
                    }

                    for (int i = 0; i < MaxVal; i++)
                        txt_R_Replace.Items.Add(values[i]);
                }
            }
            catch (Exception ex)
            {
                cglobal.mglobal.RaiseError(ex.ToString());
            }
        }

        /// <summary>
        /// Turning the condition on shows its controls and disables single Replace. Turning it off
        /// hides the controls and enables single Replace again.
        /// </summary>
        private void ckReplaceConditional_CheckedChanged(object sender, EventArgs e)
        {
            if (ckReplaceConditional.Checked == true)
            {
                cmd_R_Replace.Enabled = false;
                txtFindConditional.Enabled = true;
                txtFindConditional.Visible = true;
                cmbCondOpt.Enabled = true;
                cmbCondOpt.Visible = true;
                label1.Enabled = true;
                label1.Visible = true;
            }
            else
            {
                cmd_R_Replace.Enabled = true;
                txtFindConditional.Enabled = false;
                txtFindConditional.Visible = false;
                cmbCondOpt.Enabled = false;
                cmbCondOpt.Visible = false;
                label1.Enabled = false;
                label1.Visible = false;
            }
        }

        /// <summary>
        /// Carries a non-blank replace find string over to the find box before showing the Find
        /// panel.
        /// </summary>
        internal void cmdNav_Find_Click(object sender, EventArgs e)
        {
            whichForm = Visible_Form.Find;
            if (txt_R_Find.Text.Trim().Length > 0)
            {
                txt_F_Find.Text = txt_R_Find.Text;
            }
            PFind.BringToFront();
            SetTabstopToFalse(PReplace);
        }

        /// <summary>
        /// pPanel is the panel being hidden. Passing PReplace enables the Find controls, disables
        /// the Replace ones, and sets the title to "Find Text". Passing PFind does the reverse and
        /// sets the title to "Replace Text". The active nav button is dimmed to half brightness
        /// after the other button takes its old color. Any other panel leaves both flags false and
        /// disables both panels.
        /// </summary>
        private void SetTabstopToFalse(Panel pPanel)
        {
            bool val = false;
            bool val2 = false;
            if (pPanel == PReplace)
            {
                val = false;
                val2 = true;
                this.Text = "Find Text";
                cmdReplaceNav.BackColor = cmdNav_Find.BackColor;
                cmdNav_Find.BackColor = cglobal.mglobal.ChangeColorBrightness(this.cmdNav_Find.BackColor, 0.5f);
            }
            else if (pPanel == PFind)
            {
                val = true;
                val2 = false;
                this.Text = "Replace Text";
                cmdNav_Find.BackColor = cmdReplaceNav.BackColor;
                cmdReplaceNav.BackColor = cglobal.mglobal.ChangeColorBrightness(this.cmdReplaceNav.BackColor, 0.5f);
            }

            foreach (var c in PFind.Controls)
            {
                ((Control)c).Enabled = val2;
            }

            foreach (var c in PReplace.Controls)
            {
                ((Control)c).Enabled = val;
            }
        }

        /// <summary>
        /// Mirror of the Find nav click. A non-blank find string is copied into the replace find
        /// box.
        /// </summary>
        internal void cmdReplaceNav_Click(object sender, EventArgs e)
        {
            whichForm = Visible_Form.Replace;
            if (txt_F_Find.Text.Trim().Length > 0)
            {
                txt_R_Find.Text = txt_F_Find.Text;
            }
            PReplace.BringToFront();
            SetTabstopToFalse(PFind);
        }

        private void ckFile_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens a file dialog in the last saved folder and puts the chosen path in the replace
        /// find box. The box is overwritten even when the dialog returns nothing. The folder part
        /// of a non-blank path is saved as the next start folder.
        /// </summary>
        private void cmdOpenFind_Click(object sender, EventArgs e)
        {
            string fpath = "";
            string fname = "";

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref fpath);
            fname = cglobal.mglobal.OpenFile(fpath, "Text File (*.txt)|*.txt|All Files (*.*)|*.*", "txt", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"), false, true);


            txt_R_Find.Text = fname;

            if (fname.Trim().Length > 0)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", fname.Substring(0, fname.LastIndexOf(System.IO.Path.DirectorySeparatorChar)));
            }
        }

        /// <summary>
        /// Same dialog flow as the find-file button, but the path goes into the replace box.
        /// </summary>
        private void cmdOpenReplace_Click(object sender, EventArgs e)
        {
            string fpath = "";
            string fname = "";

            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref fpath);
            fname = cglobal.mglobal.OpenFile(fpath, "Text File (*.txt)|*.txt|All Files (*.*)|*.*", "txt", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"), false, true);


            txt_R_Replace.Text = fname;

            if (fname.Trim().Length > 0)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", fname.Substring(0, fname.LastIndexOf(System.IO.Path.DirectorySeparatorChar)));
            }
        }

        /// <summary>
        /// Same dialog flow, writing the chosen path into the condition box.
        /// </summary>
        private void cmdOpenConditional_Click(object sender, EventArgs e)
        {
            string fpath = "";
            string fname = "";
            
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref fpath);
            fname = cglobal.mglobal.OpenFile(fpath, "Text File (*.txt)|*.txt|All Files (*.*)|*.*", "txt", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"), false, true);


            txtFindConditional.Text = fname;

            if (fname.Trim().Length > 0)
            {
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", fname.Substring(0, fname.LastIndexOf(System.IO.Path.DirectorySeparatorChar)));
            }
        }

        private void ck_R_Case_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void ck_Replace_ExactWordMatch_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When the transparency setting is "1", the form is fully opaque while active. The default
        /// "0" leaves opacity unchanged, and errors are ignored.
        /// </summary>
        private void FindReplace_Activated(object sender, EventArgs e)
        {
            try
            {
                string val = "-1"; 
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "transparency", "0", ref val);
                if (val == "1")
                {
                    this.Opacity = 1;
                }
            }
            catch { }
        }

        /// <summary>
        /// With the same setting, the form drops to half opacity while another window has focus.
        /// </summary>
        private void FindReplace_Deactivate(object sender, EventArgs e)
        {
            try
            {
                string val = "-1";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "transparency", "0", ref val);
                if (val == "1")
                {
                    this.Opacity = .5;
                }
            }
            catch { }
        }

        private void ck_find_ordinal_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs the task-line path, which copies the line to the task clipboard and clears
        /// bCopyTask again.
        /// </summary>
        private void Cp4Task_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            bCopyTask = true;
            ReplaceAll();
        }

        /// <summary>
        /// Shows the preview context menu for the arrow button. Its only item runs ReplaceAll in
        /// preview mode.
        /// </summary>
        private void cmdReplacePreview_Click(object sender, EventArgs e)
        {
            cglobal.mglobal.HandleButtonContextClickEvent(sender as Button, this.mnuContextReplaceAllPreview);
        }

        private void mnuPreviewAction_Click(object sender, EventArgs e)
        {
            ReplaceAll(true);
        }

        /// <summary>
        /// Keyboard presses route to the click logic, so the option rules also apply without a
        /// mouse.
        /// </summary>
        private void ck_R_Case_KeyPress(object sender, KeyPressEventArgs e)
        {
            ck_R_Case_Click(this, new System.EventArgs());
        }

        private void ck_Replace_ExactWordMatch_KeyPress(object sender, KeyPressEventArgs e)
        {
            ck_Replace_ExactWordMatch_Click(sender, new System.EventArgs());
        }

        private void ck_R_RegExp_KeyPress(object sender, KeyPressEventArgs e)
        {
            ck_R_RegExp_Click(sender, new System.EventArgs());
        }

        /// <summary>
        /// Any key press that reaches this box flips its Checked state directly.
        /// </summary>
        private void ckMultiLine_KeyPress(object sender, KeyPressEventArgs e)
        {
            bool r = ((CheckBox)sender).Checked;
            ((CheckBox)sender).Checked = !r;
        }

        /// <summary>
        /// List-file mode shows the open button and disables the replace box and single Replace,
        /// because the list file supplies the replacements.
        /// </summary>
        private void ckFile_Click(object sender, EventArgs e)
        {
            if (ckFile.Checked == true)
            {
                cmdOpenFind.Visible = true;
                txt_R_Replace.Enabled = false;
                cmd_R_Replace.Enabled = false;
            }
            else
            {
                cmdOpenFind.Visible = false;
                txt_R_Replace.Enabled = true;
                cmd_R_Replace.Enabled = true;
            }
        }

        private void ckFile_KeyPress(object sender, KeyPressEventArgs e)
        {
            ckFile_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Any key press flips the box and then applies the same exclusive-option rules as a click.
        /// The regex, ordinal, whole-word and subfield boxes repeat this pattern below.
        /// </summary>
        private void ck_f_match_case_KeyPress(object sender, KeyPressEventArgs e)
        {
            bool v = ((CheckBox)sender).Checked;
            ((CheckBox)sender).Checked = !v;
            ck_f_match_case_Click(sender, e);
        }

        /// <summary>
        /// Clears every other find option whatever this box's new state is. It then enables Find
        /// and hides the limits group.
        /// </summary>
        private void ck_f_match_case_Click(object sender, EventArgs e)
        {
            this.ck_find_regex.Checked = false;
            this.ck_find_ordinal.Checked = false;
            this.ck_f_whole_word.Checked = false;
            this.ck_f_limit_to_subfield.Checked = false;
            this.cmdFFind.Enabled = true;
            this.g_find_limits.Visible = false;
        }

        /// <summary>
        /// Ordinal is supported only by Find All, so single Find is disabled while it is checked.
        /// </summary>
        private void ck_find_ordinal_Click(object sender, EventArgs e)
        {
            this.ck_find_regex.Checked = false;
            ck_f_match_case.Checked = false;
            ck_f_whole_word.Checked = false;
            ck_f_limit_to_subfield.Checked = false;

            if (ck_find_ordinal.Checked == true)
                this.cmdFFind.Enabled = false;
            else
                this.cmdFFind.Enabled = true;

            g_find_limits.Visible = false;
        }

        /// <summary>
        /// Checking regex clears the other options and offers multi-line search, unchecked by
        /// default. Find is enabled in either case.
        /// </summary>
        private void ck_find_regex_Click(object sender, EventArgs e)
        {
            if (ck_find_regex.Checked == true)
            {
                ck_f_match_case.Checked = false;
                ck_f_whole_word.Checked = false;
                ck_find_ordinal.Checked = false;
                ck_f_limit_to_subfield.Checked = false;
                this.ck_find_multi_line_search.Enabled = true;
                this.ck_find_multi_line_search.Checked = false;
            }

            cmdFFind.Enabled = true;
            this.g_find_limits.Visible = false;
        }

        private void ck_find_ordinal_KeyPress(object sender, KeyPressEventArgs e)
        {
            bool v = ((CheckBox)sender).Checked;
            ((CheckBox)sender).Checked = !v;

            ck_find_ordinal_Click(sender, e);
        }

        private void ck_find_regex_KeyPress(object sender, KeyPressEventArgs e)
        {
            bool v = ((CheckBox)sender).Checked;
            ((CheckBox)sender).Checked = !v;

            ck_find_regex_Click(sender, e);
        }

        private void ck_f_whole_word_CheckedChanged_1(object sender, EventArgs e)
        {

        }

        private void ck_f_whole_word_KeyPress(object sender, KeyPressEventArgs e)
        {
            bool v = ((CheckBox)sender).Checked;
            ((CheckBox)sender).Checked = !v;
            ck_f_whole_word_Click(sender, e);
        }

        /// <summary>
        /// Checking whole word clears the other options. Find stays enabled, and the limits group
        /// is hidden.
        /// </summary>
        private void ck_f_whole_word_Click(object sender, EventArgs e)
        {
            if (ck_f_whole_word.Checked == true)
            {
                ck_f_match_case.Checked = false;
                ck_find_ordinal.Checked = false;
                ck_find_regex.Checked = false;
                ck_f_limit_to_subfield.Checked = false;
            }

            cmdFFind.Enabled = true;
            g_find_limits.Visible = false;
        }

        private void ck_f_limit_to_subfield_KeyPress(object sender, KeyPressEventArgs e)
        {
            bool v = ((CheckBox)sender).Checked;
            ((CheckBox)sender).Checked = !v;
            ck_f_limit_to_subfield_Click(sender, e);
        }

        /// <summary>
        /// The field/subfield pattern is built only in Find All, so single Find is disabled and the
        /// limits group is shown while this is checked.
        /// </summary>
        private void ck_f_limit_to_subfield_Click(object sender, EventArgs e)
        {

            this.ck_find_regex.Checked = false;
            this.ck_f_match_case.Checked = false;
            this.ck_f_whole_word.Checked = false;
            this.ck_find_ordinal.Checked = false;

            if (this.ck_f_limit_to_subfield.Checked == true)
            {
                this.cmdFFind.Enabled = false;
                this.g_find_limits.Visible = true;
            }
            else
            {
                this.cmdFFind.Enabled = true;
                this.g_find_limits.Visible = false;
            }
        }

        private void ck_f_limit_to_subfield_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer components container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // If disposing equals true, dispose all managed
            // and unmanaged resources.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            // Call the base class implementation.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Values stored in whichForm by the nav clicks. None is the default value until a nav
        /// button is clicked.
        /// </summary>
        internal enum Visible_Form
        {
            None = 0,
            Find = 1,
            Replace = 2
        }

        /// <summary>
        /// Builds the controls and wires most event handlers. The defaults set here matter
        /// elsewhere: Down and replace match case start checked, both multi-line boxes start
        /// disabled, the condition controls start hidden with REGEX selected, and KeyPreview is on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindReplace));
            this.PFind = new System.Windows.Forms.Panel();
            this.g_find_limits = new System.Windows.Forms.GroupBox();
            this.txt_f_subfield_limit = new System.Windows.Forms.TextBox();
            this.txt_f_field_limit = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ck_find_multi_line_search = new System.Windows.Forms.CheckBox();
            this.ck_f_limit_to_subfield = new System.Windows.Forms.CheckBox();
            this.ck_find_ordinal = new System.Windows.Forms.CheckBox();
            this.ck_f_whole_word = new System.Windows.Forms.CheckBox();
            this.ck_find_regex = new System.Windows.Forms.CheckBox();
            this.ck_f_match_case = new System.Windows.Forms.CheckBox();
            this.txt_F_Find = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rd_down = new System.Windows.Forms.RadioButton();
            this.rd_up = new System.Windows.Forms.RadioButton();
            this.btn_findall = new System.Windows.Forms.Button();
            this.cmdFClose = new System.Windows.Forms.Button();
            this.cmdFFind = new System.Windows.Forms.Button();
            this.lb_FindWhat = new System.Windows.Forms.Label();
            this.cmdNav_Find = new System.Windows.Forms.Button();
            this.cmdReplaceNav = new System.Windows.Forms.Button();
            this.PReplace = new System.Windows.Forms.Panel();
            this.cmdReplacePreview = new System.Windows.Forms.Button();
            this.cp4Task = new System.Windows.Forms.LinkLabel();
            this.cmdOpenConditional = new System.Windows.Forms.PictureBox();
            this.cmdOpenReplace = new System.Windows.Forms.PictureBox();
            this.cmdOpenFind = new System.Windows.Forms.PictureBox();
            this.ckReplaceConditional = new System.Windows.Forms.CheckBox();
            this.cmbCondOpt = new System.Windows.Forms.ComboBox();
            this.txtFindConditional = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_R_Replace = new System.Windows.Forms.ComboBox();
            this.txt_R_Find = new System.Windows.Forms.ComboBox();
            this.cmd_R_Close = new System.Windows.Forms.Button();
            this.cmd_R_All = new System.Windows.Forms.Button();
            this.cmd_R_Replace = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ck_Replace_ExactWordMatch = new System.Windows.Forms.CheckBox();
            this.ckMultiLine = new System.Windows.Forms.CheckBox();
            this.ckFile = new System.Windows.Forms.CheckBox();
            this.ck_R_RegExp = new System.Windows.Forms.CheckBox();
            this.ck_R_Case = new System.Windows.Forms.CheckBox();
            this.lb_ReplaceWith = new System.Windows.Forms.Label();
            this.lb_R_FindWhat = new System.Windows.Forms.Label();
            this.mnuContextReplaceAllPreview = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPreviewAction = new System.Windows.Forms.ToolStripMenuItem();
            this.PFind.SuspendLayout();
            this.g_find_limits.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.PReplace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpenConditional)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpenReplace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpenFind)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.mnuContextReplaceAllPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // PFind
            // 
            this.PFind.Controls.Add(this.g_find_limits);
            this.PFind.Controls.Add(this.groupBox1);
            this.PFind.Controls.Add(this.txt_F_Find);
            this.PFind.Controls.Add(this.groupBox3);
            this.PFind.Controls.Add(this.btn_findall);
            this.PFind.Controls.Add(this.cmdFClose);
            this.PFind.Controls.Add(this.cmdFFind);
            this.PFind.Controls.Add(this.lb_FindWhat);
            this.PFind.Location = new System.Drawing.Point(13, 47);
            this.PFind.Margin = new System.Windows.Forms.Padding(2);
            this.PFind.Name = "PFind";
            this.PFind.Size = new System.Drawing.Size(646, 304);
            this.PFind.TabIndex = 1;
            // 
            // g_find_limits
            // 
            this.g_find_limits.BackColor = System.Drawing.Color.Ivory;
            this.g_find_limits.Controls.Add(this.txt_f_subfield_limit);
            this.g_find_limits.Controls.Add(this.txt_f_field_limit);
            this.g_find_limits.Controls.Add(this.label3);
            this.g_find_limits.Controls.Add(this.label2);
            this.g_find_limits.Location = new System.Drawing.Point(243, 172);
            this.g_find_limits.Name = "g_find_limits";
            this.g_find_limits.Size = new System.Drawing.Size(177, 105);
            this.g_find_limits.TabIndex = 17;
            this.g_find_limits.TabStop = false;
            this.g_find_limits.Text = "Limit to:";
            this.g_find_limits.Visible = false;
            // 
            // txt_f_subfield_limit
            // 
            this.txt_f_subfield_limit.Location = new System.Drawing.Point(81, 52);
            this.txt_f_subfield_limit.Name = "txt_f_subfield_limit";
            this.txt_f_subfield_limit.Size = new System.Drawing.Size(80, 21);
            this.txt_f_subfield_limit.TabIndex = 19;
            // 
            // txt_f_field_limit
            // 
            this.txt_f_field_limit.Location = new System.Drawing.Point(81, 26);
            this.txt_f_field_limit.Name = "txt_f_field_limit";
            this.txt_f_field_limit.Size = new System.Drawing.Size(80, 21);
            this.txt_f_field_limit.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 15);
            this.label3.TabIndex = 18;
            this.label3.Text = "Subfield:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "Field:";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Ivory;
            this.groupBox1.Controls.Add(this.ck_find_multi_line_search);
            this.groupBox1.Controls.Add(this.ck_f_limit_to_subfield);
            this.groupBox1.Controls.Add(this.ck_find_ordinal);
            this.groupBox1.Controls.Add(this.ck_f_whole_word);
            this.groupBox1.Controls.Add(this.ck_find_regex);
            this.groupBox1.Controls.Add(this.ck_f_match_case);
            this.groupBox1.Location = new System.Drawing.Point(12, 113);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(225, 164);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Search Options:";
            // 
            // ck_find_multi_line_search
            // 
            this.ck_find_multi_line_search.AutoSize = true;
            this.ck_find_multi_line_search.Enabled = false;
            this.ck_find_multi_line_search.Location = new System.Drawing.Point(38, 139);
            this.ck_find_multi_line_search.Name = "ck_find_multi_line_search";
            this.ck_find_multi_line_search.Size = new System.Drawing.Size(112, 19);
            this.ck_find_multi_line_search.TabIndex = 18;
            this.ck_find_multi_line_search.Text = "Multi-line Mode";
            this.ck_find_multi_line_search.UseVisualStyleBackColor = true;
            // 
            // ck_f_limit_to_subfield
            // 
            this.ck_f_limit_to_subfield.AutoSize = true;
            this.ck_f_limit_to_subfield.Location = new System.Drawing.Point(16, 95);
            this.ck_f_limit_to_subfield.Name = "ck_f_limit_to_subfield";
            this.ck_f_limit_to_subfield.Size = new System.Drawing.Size(122, 19);
            this.ck_f_limit_to_subfield.TabIndex = 17;
            this.ck_f_limit_to_subfield.Text = "Limit to a subfield";
            this.ck_f_limit_to_subfield.CheckedChanged += new System.EventHandler(this.ck_f_limit_to_subfield_CheckedChanged);
            this.ck_f_limit_to_subfield.Click += new System.EventHandler(this.ck_f_limit_to_subfield_Click);
            this.ck_f_limit_to_subfield.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ck_f_limit_to_subfield_KeyPress);
            // 
            // ck_find_ordinal
            // 
            this.ck_find_ordinal.AutoSize = true;
            this.ck_find_ordinal.Location = new System.Drawing.Point(16, 44);
            this.ck_find_ordinal.Name = "ck_find_ordinal";
            this.ck_find_ordinal.Size = new System.Drawing.Size(95, 19);
            this.ck_find_ordinal.TabIndex = 3;
            this.ck_find_ordinal.Text = "Ordinal case";
            this.ck_find_ordinal.CheckedChanged += new System.EventHandler(this.ck_find_ordinal_CheckedChanged);
            this.ck_find_ordinal.Click += new System.EventHandler(this.ck_find_ordinal_Click);
            this.ck_find_ordinal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ck_find_ordinal_KeyPress);
            // 
            // ck_f_whole_word
            // 
            this.ck_f_whole_word.Location = new System.Drawing.Point(16, 67);
            this.ck_f_whole_word.Name = "ck_f_whole_word";
            this.ck_f_whole_word.Size = new System.Drawing.Size(203, 24);
            this.ck_f_whole_word.TabIndex = 2;
            this.ck_f_whole_word.Text = "Find whole word only";
            this.ck_f_whole_word.CheckedChanged += new System.EventHandler(this.ck_f_whole_word_CheckedChanged_1);
            this.ck_f_whole_word.Click += new System.EventHandler(this.ck_f_whole_word_Click);
            this.ck_f_whole_word.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ck_f_whole_word_KeyPress);
            // 
            // ck_find_regex
            // 
            this.ck_find_regex.AutoSize = true;
            this.ck_find_regex.Location = new System.Drawing.Point(16, 118);
            this.ck_find_regex.Name = "ck_find_regex";
            this.ck_find_regex.Size = new System.Drawing.Size(159, 19);
            this.ck_find_regex.TabIndex = 4;
            this.ck_find_regex.Text = "Use regular expressions";
            this.ck_find_regex.CheckedChanged += new System.EventHandler(this.ck_find_regex_CheckedChanged);
            this.ck_find_regex.Click += new System.EventHandler(this.ck_find_regex_Click);
            this.ck_find_regex.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ck_find_regex_KeyPress);
            // 
            // ck_f_match_case
            // 
            this.ck_f_match_case.AutoSize = true;
            this.ck_f_match_case.Location = new System.Drawing.Point(16, 21);
            this.ck_f_match_case.Name = "ck_f_match_case";
            this.ck_f_match_case.Size = new System.Drawing.Size(89, 19);
            this.ck_f_match_case.TabIndex = 2;
            this.ck_f_match_case.Text = "Match case";
            this.ck_f_match_case.CheckedChanged += new System.EventHandler(this.ck_f_match_case_CheckedChanged);
            this.ck_f_match_case.Click += new System.EventHandler(this.ck_f_match_case_Click);
            this.ck_f_match_case.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ck_f_match_case_KeyPress);
            // 
            // txt_F_Find
            // 
            this.txt_F_Find.Location = new System.Drawing.Point(111, 46);
            this.txt_F_Find.Name = "txt_F_Find";
            this.txt_F_Find.Size = new System.Drawing.Size(311, 23);
            this.txt_F_Find.TabIndex = 1;
            this.txt_F_Find.TextChanged += new System.EventHandler(this.txt_F_Find_TextChanged);
            this.txt_F_Find.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_F_Find_KeyDown);
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Ivory;
            this.groupBox3.Controls.Add(this.rd_down);
            this.groupBox3.Controls.Add(this.rd_up);
            this.groupBox3.Location = new System.Drawing.Point(243, 113);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(177, 50);
            this.groupBox3.TabIndex = 16;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Direction:";
            // 
            // rd_down
            // 
            this.rd_down.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rd_down.AutoSize = true;
            this.rd_down.Checked = true;
            this.rd_down.Location = new System.Drawing.Point(69, 23);
            this.rd_down.Name = "rd_down";
            this.rd_down.Size = new System.Drawing.Size(57, 19);
            this.rd_down.TabIndex = 6;
            this.rd_down.TabStop = true;
            this.rd_down.Text = "Down";
            this.rd_down.UseVisualStyleBackColor = true;
            // 
            // rd_up
            // 
            this.rd_up.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rd_up.AutoSize = true;
            this.rd_up.Location = new System.Drawing.Point(21, 22);
            this.rd_up.Name = "rd_up";
            this.rd_up.Size = new System.Drawing.Size(41, 19);
            this.rd_up.TabIndex = 5;
            this.rd_up.TabStop = true;
            this.rd_up.Text = "Up";
            this.rd_up.UseVisualStyleBackColor = true;
            // 
            // btn_findall
            // 
            this.btn_findall.Location = new System.Drawing.Point(469, 82);
            this.btn_findall.Name = "btn_findall";
            this.btn_findall.Size = new System.Drawing.Size(96, 28);
            this.btn_findall.TabIndex = 8;
            this.btn_findall.Text = "Find &All";
            this.btn_findall.Click += new System.EventHandler(this.btn_findall_Click);
            // 
            // cmdFClose
            // 
            this.cmdFClose.Location = new System.Drawing.Point(469, 118);
            this.cmdFClose.Name = "cmdFClose";
            this.cmdFClose.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdFClose.Size = new System.Drawing.Size(96, 28);
            this.cmdFClose.TabIndex = 9;
            this.cmdFClose.Text = "&Close";
            this.cmdFClose.Click += new System.EventHandler(this.cmdFClose_Click);
            // 
            // cmdFFind
            // 
            this.cmdFFind.Location = new System.Drawing.Point(469, 46);
            this.cmdFFind.Name = "cmdFFind";
            this.cmdFFind.Size = new System.Drawing.Size(96, 28);
            this.cmdFFind.TabIndex = 7;
            this.cmdFFind.Text = "&Find";
            this.cmdFFind.Click += new System.EventHandler(this.cmdFFind_Click);
            // 
            // lb_FindWhat
            // 
            this.lb_FindWhat.Location = new System.Drawing.Point(9, 46);
            this.lb_FindWhat.Name = "lb_FindWhat";
            this.lb_FindWhat.Size = new System.Drawing.Size(96, 21);
            this.lb_FindWhat.TabIndex = 9;
            this.lb_FindWhat.Text = "Find what:";
            // 
            // cmdNav_Find
            // 
            this.cmdNav_Find.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightSteelBlue;
            this.cmdNav_Find.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSteelBlue;
            this.cmdNav_Find.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdNav_Find.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.cmdNav_Find.Location = new System.Drawing.Point(13, 10);
            this.cmdNav_Find.Margin = new System.Windows.Forms.Padding(2);
            this.cmdNav_Find.Name = "cmdNav_Find";
            this.cmdNav_Find.Size = new System.Drawing.Size(68, 30);
            this.cmdNav_Find.TabIndex = 2;
            this.cmdNav_Find.TabStop = false;
            this.cmdNav_Find.Text = "Find";
            this.cmdNav_Find.UseVisualStyleBackColor = true;
            this.cmdNav_Find.Click += new System.EventHandler(this.cmdNav_Find_Click);
            // 
            // cmdReplaceNav
            // 
            this.cmdReplaceNav.BackColor = System.Drawing.SystemColors.Control;
            this.cmdReplaceNav.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightSteelBlue;
            this.cmdReplaceNav.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSteelBlue;
            this.cmdReplaceNav.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdReplaceNav.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.cmdReplaceNav.Location = new System.Drawing.Point(86, 10);
            this.cmdReplaceNav.Margin = new System.Windows.Forms.Padding(2);
            this.cmdReplaceNav.Name = "cmdReplaceNav";
            this.cmdReplaceNav.Size = new System.Drawing.Size(86, 30);
            this.cmdReplaceNav.TabIndex = 3;
            this.cmdReplaceNav.TabStop = false;
            this.cmdReplaceNav.Text = "Replace";
            this.cmdReplaceNav.UseVisualStyleBackColor = false;
            this.cmdReplaceNav.Click += new System.EventHandler(this.cmdReplaceNav_Click);
            // 
            // PReplace
            // 
            this.PReplace.Controls.Add(this.cmdReplacePreview);
            this.PReplace.Controls.Add(this.cp4Task);
            this.PReplace.Controls.Add(this.cmdOpenConditional);
            this.PReplace.Controls.Add(this.cmdOpenReplace);
            this.PReplace.Controls.Add(this.cmdOpenFind);
            this.PReplace.Controls.Add(this.ckReplaceConditional);
            this.PReplace.Controls.Add(this.cmbCondOpt);
            this.PReplace.Controls.Add(this.txtFindConditional);
            this.PReplace.Controls.Add(this.label1);
            this.PReplace.Controls.Add(this.txt_R_Replace);
            this.PReplace.Controls.Add(this.txt_R_Find);
            this.PReplace.Controls.Add(this.cmd_R_Close);
            this.PReplace.Controls.Add(this.cmd_R_All);
            this.PReplace.Controls.Add(this.cmd_R_Replace);
            this.PReplace.Controls.Add(this.groupBox2);
            this.PReplace.Controls.Add(this.lb_ReplaceWith);
            this.PReplace.Controls.Add(this.lb_R_FindWhat);
            this.PReplace.Location = new System.Drawing.Point(13, 49);
            this.PReplace.Margin = new System.Windows.Forms.Padding(2);
            this.PReplace.Name = "PReplace";
            this.PReplace.Size = new System.Drawing.Size(646, 304);
            this.PReplace.TabIndex = 4;
            // 
            // cmdReplacePreview
            // 
            this.cmdReplacePreview.BackColor = System.Drawing.SystemColors.Control;
            this.cmdReplacePreview.BackgroundImage = global::MarcEdit.Properties.Resources.triangle_down_arrow_icon_65004_small;
            this.cmdReplacePreview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.cmdReplacePreview.Location = new System.Drawing.Point(604, 46);
            this.cmdReplacePreview.Name = "cmdReplacePreview";
            this.cmdReplacePreview.Size = new System.Drawing.Size(30, 29);
            this.cmdReplacePreview.TabIndex = 14;
            this.cmdReplacePreview.Tag = "right";
            this.cmdReplacePreview.UseVisualStyleBackColor = false;
            this.cmdReplacePreview.Click += new System.EventHandler(this.cmdReplacePreview_Click);
            // 
            // cp4Task
            // 
            this.cp4Task.AutoSize = true;
            this.cp4Task.Location = new System.Drawing.Point(138, 76);
            this.cp4Task.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cp4Task.Name = "cp4Task";
            this.cp4Task.Size = new System.Drawing.Size(74, 15);
            this.cp4Task.TabIndex = 32;
            this.cp4Task.TabStop = true;
            this.cp4Task.Text = "Add To Task";
            this.cp4Task.Visible = false;
            this.cp4Task.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Cp4Task_LinkClicked);
            // 
            // cmdOpenConditional
            // 
            this.cmdOpenConditional.Image = ((System.Drawing.Image)(resources.GetObject("cmdOpenConditional.Image")));
            this.cmdOpenConditional.Location = new System.Drawing.Point(455, 118);
            this.cmdOpenConditional.Margin = new System.Windows.Forms.Padding(2);
            this.cmdOpenConditional.Name = "cmdOpenConditional";
            this.cmdOpenConditional.Size = new System.Drawing.Size(21, 21);
            this.cmdOpenConditional.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdOpenConditional.TabIndex = 31;
            this.cmdOpenConditional.TabStop = false;
            this.cmdOpenConditional.Visible = false;
            this.cmdOpenConditional.Click += new System.EventHandler(this.cmdOpenConditional_Click);
            // 
            // cmdOpenReplace
            // 
            this.cmdOpenReplace.Image = ((System.Drawing.Image)(resources.GetObject("cmdOpenReplace.Image")));
            this.cmdOpenReplace.Location = new System.Drawing.Point(455, 46);
            this.cmdOpenReplace.Margin = new System.Windows.Forms.Padding(2);
            this.cmdOpenReplace.Name = "cmdOpenReplace";
            this.cmdOpenReplace.Size = new System.Drawing.Size(21, 21);
            this.cmdOpenReplace.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdOpenReplace.TabIndex = 30;
            this.cmdOpenReplace.TabStop = false;
            this.cmdOpenReplace.Visible = false;
            this.cmdOpenReplace.Click += new System.EventHandler(this.cmdOpenReplace_Click);
            // 
            // cmdOpenFind
            // 
            this.cmdOpenFind.Image = ((System.Drawing.Image)(resources.GetObject("cmdOpenFind.Image")));
            this.cmdOpenFind.Location = new System.Drawing.Point(455, 11);
            this.cmdOpenFind.Margin = new System.Windows.Forms.Padding(2);
            this.cmdOpenFind.Name = "cmdOpenFind";
            this.cmdOpenFind.Size = new System.Drawing.Size(21, 21);
            this.cmdOpenFind.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdOpenFind.TabIndex = 29;
            this.cmdOpenFind.TabStop = false;
            this.cmdOpenFind.Visible = false;
            this.cmdOpenFind.Click += new System.EventHandler(this.cmdOpenFind_Click);
            // 
            // ckReplaceConditional
            // 
            this.ckReplaceConditional.AutoSize = true;
            this.ckReplaceConditional.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.ckReplaceConditional.Location = new System.Drawing.Point(16, 95);
            this.ckReplaceConditional.Name = "ckReplaceConditional";
            this.ckReplaceConditional.Size = new System.Drawing.Size(186, 19);
            this.ckReplaceConditional.TabIndex = 3;
            this.ckReplaceConditional.Text = "Perform Find/Replace If..";
            this.ckReplaceConditional.CheckedChanged += new System.EventHandler(this.ckReplaceConditional_CheckedChanged);
            // 
            // cmbCondOpt
            // 
            this.cmbCondOpt.Enabled = false;
            this.cmbCondOpt.FormattingEnabled = true;
            this.cmbCondOpt.Items.AddRange(new object[] {
            "HAS",
            "REGEX"});
            this.cmbCondOpt.Location = new System.Drawing.Point(368, 121);
            this.cmbCondOpt.Margin = new System.Windows.Forms.Padding(2);
            this.cmbCondOpt.Name = "cmbCondOpt";
            this.cmbCondOpt.Size = new System.Drawing.Size(71, 23);
            this.cmbCondOpt.TabIndex = 5;
            this.cmbCondOpt.Text = "REGEX";
            this.cmbCondOpt.Visible = false;
            // 
            // txtFindConditional
            // 
            this.txtFindConditional.Enabled = false;
            this.txtFindConditional.Location = new System.Drawing.Point(51, 121);
            this.txtFindConditional.Margin = new System.Windows.Forms.Padding(2);
            this.txtFindConditional.Name = "txtFindConditional";
            this.txtFindConditional.Size = new System.Drawing.Size(296, 21);
            this.txtFindConditional.TabIndex = 4;
            this.txtFindConditional.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Enabled = false;
            this.label1.Location = new System.Drawing.Point(22, 123);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 15);
            this.label1.TabIndex = 28;
            this.label1.Text = "If:";
            this.label1.Visible = false;
            // 
            // txt_R_Replace
            // 
            this.txt_R_Replace.FormattingEnabled = true;
            this.txt_R_Replace.Location = new System.Drawing.Point(134, 46);
            this.txt_R_Replace.Name = "txt_R_Replace";
            this.txt_R_Replace.Size = new System.Drawing.Size(306, 23);
            this.txt_R_Replace.TabIndex = 2;
            this.txt_R_Replace.TextChanged += new System.EventHandler(this.txt_R_Replace_TextChanged);
            // 
            // txt_R_Find
            // 
            this.txt_R_Find.FormattingEnabled = true;
            this.txt_R_Find.Location = new System.Drawing.Point(134, 11);
            this.txt_R_Find.Name = "txt_R_Find";
            this.txt_R_Find.Size = new System.Drawing.Size(306, 23);
            this.txt_R_Find.TabIndex = 1;
            this.txt_R_Find.TextChanged += new System.EventHandler(this.txt_R_Find_TextChanged);
            // 
            // cmd_R_Close
            // 
            this.cmd_R_Close.BackColor = System.Drawing.SystemColors.Control;
            this.cmd_R_Close.Location = new System.Drawing.Point(509, 81);
            this.cmd_R_Close.Name = "cmd_R_Close";
            this.cmd_R_Close.Size = new System.Drawing.Size(125, 29);
            this.cmd_R_Close.TabIndex = 13;
            this.cmd_R_Close.Text = "&Close";
            this.cmd_R_Close.UseVisualStyleBackColor = false;
            this.cmd_R_Close.Click += new System.EventHandler(this.cmd_R_Close_Click);
            // 
            // cmd_R_All
            // 
            this.cmd_R_All.BackColor = System.Drawing.SystemColors.Control;
            this.cmd_R_All.Location = new System.Drawing.Point(509, 46);
            this.cmd_R_All.Name = "cmd_R_All";
            this.cmd_R_All.Size = new System.Drawing.Size(95, 29);
            this.cmd_R_All.TabIndex = 12;
            this.cmd_R_All.Text = "Replace &All";
            this.cmd_R_All.UseVisualStyleBackColor = false;
            this.cmd_R_All.Click += new System.EventHandler(this.cmd_R_All_Click);
            // 
            // cmd_R_Replace
            // 
            this.cmd_R_Replace.BackColor = System.Drawing.SystemColors.Control;
            this.cmd_R_Replace.Location = new System.Drawing.Point(509, 12);
            this.cmd_R_Replace.Name = "cmd_R_Replace";
            this.cmd_R_Replace.Size = new System.Drawing.Size(125, 29);
            this.cmd_R_Replace.TabIndex = 11;
            this.cmd_R_Replace.Text = "&Replace";
            this.cmd_R_Replace.UseVisualStyleBackColor = false;
            this.cmd_R_Replace.Click += new System.EventHandler(this.cmd_R_Replace_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Ivory;
            this.groupBox2.Controls.Add(this.ck_Replace_ExactWordMatch);
            this.groupBox2.Controls.Add(this.ckMultiLine);
            this.groupBox2.Controls.Add(this.ckFile);
            this.groupBox2.Controls.Add(this.ck_R_RegExp);
            this.groupBox2.Controls.Add(this.ck_R_Case);
            this.groupBox2.Location = new System.Drawing.Point(16, 152);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(568, 145);
            this.groupBox2.TabIndex = 21;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Search Options:";
            // 
            // ck_Replace_ExactWordMatch
            // 
            this.ck_Replace_ExactWordMatch.AutoSize = true;
            this.ck_Replace_ExactWordMatch.Location = new System.Drawing.Point(17, 41);
            this.ck_Replace_ExactWordMatch.Name = "ck_Replace_ExactWordMatch";
            this.ck_Replace_ExactWordMatch.Size = new System.Drawing.Size(125, 19);
            this.ck_Replace_ExactWordMatch.TabIndex = 7;
            this.ck_Replace_ExactWordMatch.Text = "Exact Word Match";
            this.ck_Replace_ExactWordMatch.Click += new System.EventHandler(this.ck_Replace_ExactWordMatch_Click);
            this.ck_Replace_ExactWordMatch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ck_Replace_ExactWordMatch_KeyPress);
            // 
            // ckMultiLine
            // 
            this.ckMultiLine.AutoSize = true;
            this.ckMultiLine.Enabled = false;
            this.ckMultiLine.Location = new System.Drawing.Point(34, 83);
            this.ckMultiLine.Name = "ckMultiLine";
            this.ckMultiLine.Size = new System.Drawing.Size(137, 19);
            this.ckMultiLine.TabIndex = 9;
            this.ckMultiLine.Text = "MultiLine Evaluation";
            this.ckMultiLine.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ckMultiLine_KeyPress);
            // 
            // ckFile
            // 
            this.ckFile.AutoSize = true;
            this.ckFile.Location = new System.Drawing.Point(17, 104);
            this.ckFile.Margin = new System.Windows.Forms.Padding(2);
            this.ckFile.Name = "ckFile";
            this.ckFile.Size = new System.Drawing.Size(229, 19);
            this.ckFile.TabIndex = 10;
            this.ckFile.Text = "Use External Search/Replace Criteria";
            this.ckFile.UseVisualStyleBackColor = true;
            this.ckFile.CheckedChanged += new System.EventHandler(this.ckFile_CheckedChanged);
            this.ckFile.Click += new System.EventHandler(this.ckFile_Click);
            this.ckFile.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ckFile_KeyPress);
            // 
            // ck_R_RegExp
            // 
            this.ck_R_RegExp.AutoSize = true;
            this.ck_R_RegExp.Location = new System.Drawing.Point(17, 62);
            this.ck_R_RegExp.Name = "ck_R_RegExp";
            this.ck_R_RegExp.Size = new System.Drawing.Size(159, 19);
            this.ck_R_RegExp.TabIndex = 8;
            this.ck_R_RegExp.Text = "Use regular expressions";
            this.ck_R_RegExp.CheckedChanged += new System.EventHandler(this.ck_R_RegExp_CheckedChanged);
            this.ck_R_RegExp.Click += new System.EventHandler(this.ck_R_RegExp_Click);
            this.ck_R_RegExp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ck_R_RegExp_KeyPress);
            // 
            // ck_R_Case
            // 
            this.ck_R_Case.AutoSize = true;
            this.ck_R_Case.Checked = true;
            this.ck_R_Case.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ck_R_Case.Location = new System.Drawing.Point(17, 18);
            this.ck_R_Case.Name = "ck_R_Case";
            this.ck_R_Case.Size = new System.Drawing.Size(89, 19);
            this.ck_R_Case.TabIndex = 6;
            this.ck_R_Case.Text = "Match case";
            this.ck_R_Case.CheckedChanged += new System.EventHandler(this.ck_R_Case_CheckedChanged);
            this.ck_R_Case.Click += new System.EventHandler(this.ck_R_Case_Click);
            this.ck_R_Case.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ck_R_Case_KeyPress);
            // 
            // lb_ReplaceWith
            // 
            this.lb_ReplaceWith.Location = new System.Drawing.Point(9, 48);
            this.lb_ReplaceWith.Name = "lb_ReplaceWith";
            this.lb_ReplaceWith.Size = new System.Drawing.Size(118, 21);
            this.lb_ReplaceWith.TabIndex = 20;
            this.lb_ReplaceWith.Text = "Replace:";
            // 
            // lb_R_FindWhat
            // 
            this.lb_R_FindWhat.Location = new System.Drawing.Point(9, 14);
            this.lb_R_FindWhat.Name = "lb_R_FindWhat";
            this.lb_R_FindWhat.Size = new System.Drawing.Size(108, 21);
            this.lb_R_FindWhat.TabIndex = 19;
            this.lb_R_FindWhat.Text = "Find:";
            // 
            // mnuContextReplaceAllPreview
            // 
            this.mnuContextReplaceAllPreview.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPreviewAction});
            this.mnuContextReplaceAllPreview.Name = "mnuContextReplaceAllPreview";
            this.mnuContextReplaceAllPreview.Size = new System.Drawing.Size(156, 26);
            // 
            // mnuPreviewAction
            // 
            this.mnuPreviewAction.Name = "mnuPreviewAction";
            this.mnuPreviewAction.Size = new System.Drawing.Size(155, 22);
            this.mnuPreviewAction.Text = "Preview Results";
            this.mnuPreviewAction.Click += new System.EventHandler(this.mnuPreviewAction_Click);
            // 
            // FindReplace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(668, 357);
            this.Controls.Add(this.PReplace);
            this.Controls.Add(this.PFind);
            this.Controls.Add(this.cmdReplaceNav);
            this.Controls.Add(this.cmdNav_Find);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindReplace";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Find/Replace:";
            this.Activated += new System.EventHandler(this.FindReplace_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FindReplace_Closing);
            this.Closed += new System.EventHandler(this.FindReplace_Closed);
            this.Load += new System.EventHandler(this.FindReplace_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FindReplace_KeyDown);
            this.PFind.ResumeLayout(false);
            this.g_find_limits.ResumeLayout(false);
            this.g_find_limits.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.PReplace.ResumeLayout(false);
            this.PReplace.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpenConditional)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpenReplace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpenFind)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.mnuContextReplaceAllPreview.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
