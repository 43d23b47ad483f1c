/*
 * Runs a two-step wizard that exports MARC records to a delimited text file. The first panel,
 * PTabbed, collects the source and destination paths and three delimiters; cmdTNext_Click checks
 * them and calls SetPanelVisible to show PTab2. On PTab2 the user builds an ordered list of
 * field/subfield specs, which can be reordered by dragging and saved to or loaded from a text
 * file. cmdTExport_Click joins the list into one comma-separated argument, turns the delimiter
 * choices into a four-element option array, and passes both to the engine's Delimited_Output. The
 * last-used open and save folders are read from and written to the XML settings file.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace MarcEdit
{
    public partial class frmExportTabDelimited : System.Windows.Forms.Form
    {
        /// <summary>
        /// Control fields built and placed by InitializeComponent; those marked internal can be
        /// reached from elsewhere in the assembly.
        /// </summary>
        internal System.Windows.Forms.Panel PTabbed;
        private PictureBox pictureBox3;
        private ComboBox cmb_third_del;
        private Label label8;
        internal System.Windows.Forms.Label lb_Tab_Header;
        private PictureBox cmd_second_delimiter;
        private PictureBox cmd_help_delimiter;
        private ComboBox cmb_sec_del;
        private Label label18;
        private ComboBox cmbdel;
        private Label lbdelimiter;
        private Button cmdTClose2;
        private Button cmdTNext;
        private Label label1;
        internal TextBox txtTDest;
        internal PictureBox cmdTSave;
        internal TextBox txtTSource;
        internal PictureBox cmdTOpen;
        private ToolTip toolTip1;
        private Panel PTab2;
        internal Button cmd_tab2_back;
        private GroupBox groupBox1;
        private LinkLabel lnkDeleteField;
        private LinkLabel lnkAddField;
        private Label label14;
        private TextBox txtTabSubfield;
        private Label label11;
        private ComboBox cmbTMARC;
        internal Button cmdTClose;
        internal Button cmdTExport;
        private Label label2;
        internal Label label3;
        private CheckBox ck_normalize;
        internal ListBox lst_args;
        private MenuStrip mnuSettings;
        private ToolStripMenuItem mnuSettingsHolder;
        private ToolStripMenuItem mnuLoadData;
        private ToolStripMenuItem mnuSaveData;
        private ToolStripMenuItem mnuClearData;

        public frmExportTabDelimited()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void cmdTClose2_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checks only that the two paths are non-empty, not that the files exist, before moving to
        /// the field list panel.
        /// </summary>
        private void cmdTNext_Click(object sender, System.EventArgs e)
        {
            if (this.txtTSource.Text.Length == 0)
            {
                MessageBox.Show("Source File cannot be left blank", "MarcEdit", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (this.txtTDest.Text.Length == 0)
            {
                MessageBox.Show("Destination File cannot be left blank", "MarcEdit", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // A blank delimiter box defaults to index 1, which is "Tab (\t)" in cmbdel's item
            // list.
            if (this.cmbdel.Text.Trim().Length == 0)
            {
                this.cmbdel.SelectedIndex = 1;
            }

            SetPanelVisible(PTab2);
            return;
        }

        /// <summary>
        /// Both panels share almost the same location, so besides toggling visibility the chosen
        /// one is brought to the front of the z-order.
        /// </summary>
        public void SetPanelVisible(Panel p)
        {
            Panel[] panels = { PTabbed, PTab2 };
            foreach (Panel panel in panels)
            {
                if (panel == p)
                    panel.Visible = true;
                else
                    panel.Visible = false;
            }
            p.BringToFront();
        }

        /// <summary>
        /// Builds one spec string from the field box and the subfield box and appends it to
        /// lst_args. For example, field 245 with subfield a gives "245$a".
        /// </summary>
        private void lnkAddField_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            string strFld = this.cmbTMARC.Text;
            // Only the exact text "880" prompts for a linking tag. Entering 245 gives "880$6245",
            // and adding subfield a then gives "880$6245$a".
            if (strFld == "880")
            {
                string num1 = "";
                InputBox.ShowInputBox("What is the Linking field", "880 Linking Field", out num1, "");

                // If the prompt is cancelled or left empty, the plain "880" is kept.
                if (!string.IsNullOrEmpty(num1))
                {
                    strFld = strFld + "$6" + num1;
                }
            }

            // An empty field adds nothing, but both inputs are still cleared below.
            if ((strFld.Length > 0))
            {
                if ((this.txtTabSubfield.Text.Length > 0))
                {
                    // A failed check shows the error and returns early, so the inputs keep their
                    // text for correction.
                    if (!this.ValidateSubfield(strFld, this.txtTabSubfield.Text, out string tempLet2))
                    {
                        cglobal.mglobal.RaiseError(tempLet2);
                        return;
                    }
                    strFld = strFld + "$" + this.txtTabSubfield.Text;
                }
                this.lst_args.Items.Add(strFld);
            }
            this.cmbTMARC.Text = "";
            this.txtTabSubfield.Text = "";
        }

        /// <summary>
        /// Applies a rule only to numeric tags below 10 whose subfield text contains a colon, read
        /// as "position:length". In that case the parts before and after the first colon must both
        /// be numeric. So 008 with "35:3" passes and 008 with "35:x" fails. Every other input,
        /// including a non-numeric tag such as LDR, passes.
        /// </summary>
        private bool ValidateSubfield(string sfield, string subfield, out string err)
        {
            err = "";

            if (cglobal.mglobal.IsNumeric(sfield, "") && (Convert.ToInt32(sfield) < 10 && subfield.IndexOf(":") > -1))
            {
                string[] temparray = subfield.Split(":".ToCharArray());

                if (cglobal.mglobal.IsNumeric(temparray[0], "") == false)
                {
                    err = "Subfield text is incorrect.  When specifying position and length -- both values must be numeric";
                    return false;
                }
                else if (cglobal.mglobal.IsNumeric(temparray[1], "") == false)
                {
                    err = "Subfield text is incorrect.  When specifying position and length -- both values must be numeric";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Removes the selected entry; a blank or whitespace-only entry is not removed and a
        /// message is shown instead.
        /// </summary>
        private void lnkDeleteField_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (this.lst_args.SelectedItem.ToString().Trim().Length != 0)
            {
                this.lst_args.Items.RemoveAt(this.lst_args.SelectedIndex);
            }
            else
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/item_undefined", "Operation cannot be completed.  No item was selected."));
            }
        }

        /// <summary>
        /// Relabels the subfield box as "Position:" for numeric tags below 10, matching the
        /// position:length form that ValidateSubfield accepts for them. Non-numeric text leaves the
        /// label as it was.
        /// </summary>
        private void cmbTMARC_Leave(object sender, System.EventArgs e)
        {
            if (cglobal.mglobal.IsNumeric(this.cmbTMARC.Text, ""))
            {
                if (System.Convert.ToInt32(cmbTMARC.Text) < 10)
                {
                    this.label14.Text = "Position:";
                }
                else
                {
                    this.label14.Text = "Subfield:";
                }
            }
        }

        private void cmdTClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void cmd_tab2_back_Click(object sender, System.EventArgs e)
        {
            SetPanelVisible(PTabbed);
        }

        /// <summary>
        /// Validates the paths, then builds the engine arguments from the list and the delimiter
        /// boxes; the engine is created before validation.
        /// </summary>
        private void cmdTExport_Click(object sender, System.EventArgs e)
        {
            mengine60.mengine60 mengine = cglobal.mglobal.CreateMARCEngine();
            string strS = this.txtTSource.Text;
            string strD = this.txtTDest.Text;
            string strArg = "";

            bool marc = false;

            if (strS.Length == 0)
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/source_undefined", "Source/Input file cannot be left undefined."));
                return;
            }
            if (strD.Length == 0)
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/output_undefined", "Destination/Output file cannot be left undefined."));
                return;
            }

            // The result of IsMARC on the source path is passed to Delimited_Output as its marc
            // flag.
            if (cglobal.mglobal.IsMARC(strS))
            {
                marc = true;
            }

            // With an empty field list nothing is exported and no message is shown.
            if (this.lst_args.Items.Count > 0)
            {
                string tempArg = "";
                for (int i = 0; i < this.lst_args.Items.Count; i++)
                {
                    tempArg = this.lst_args.GetItemText(this.lst_args.Items[i]);
                    // A leading "ldr" in any case is replaced by "000" and the rest is kept, so
                    // "LDR" becomes "000".
                    if (tempArg.ToLower().StartsWith("ldr"))
                    {
                        //This formatting allows users to export the 
                        //leader without having to perform odd work-a-rounds
                        tempArg = "000" + tempArg.Substring(3);
                    }
                    strArg = strArg + tempArg + ",";
                }

                // Drops the trailing comma, so "245$a,100$a," becomes "245$a,100$a". The list is
                // non-empty here, so there is always a comma to remove.
                strArg = strArg.Substring(0, strArg.Length - 1);

                // Layout of the array: [0] is the primary delimiter character, [1] is the
                // normalize flag as "True" or "False", [2] is the in-field delimiter, [3] is the
                // contextual delimiter.
                string[] arrDelimited = new string[4];

                // Accepts both the listed item text and a bare word typed by the user, compared
                // case-insensitively.
                if (this.cmbdel.Text.ToLower() == "comma (,)" || this.cmbdel.Text.ToLower() == "comma")
                {
                    arrDelimited[0] = ",";
                }
                else if (this.cmbdel.Text.ToLower() == "tab (\\t)" || this.cmbdel.Text.ToLower() == "tab")
                {
                    arrDelimited[0] = "\t";
                }
                else if (this.cmbdel.Text.ToLower() == "pipe (|)" || this.cmbdel.Text.ToLower() == "pipe")
                {
                    arrDelimited[0] = "|";
                }
                else
                {
                    // Any other typed text is used as the delimiter exactly as entered.
                    arrDelimited[0] = this.cmbdel.Text;
                }

                arrDelimited[1] = this.ck_normalize.Checked.ToString();
                arrDelimited[2] = this.cmb_sec_del.Text;
                arrDelimited[3] = this.cmb_third_del.Text;

                mengine.Delimited_Output(ref strS, ref strD, ref strArg, marc, ref arrDelimited, true);
                string message = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "general/export_items_success", "Items have been exported to " + strD);
                // The localized message may contain a {file_path} placeholder; the fallback text
                // already includes the path and has no placeholder.
                message = message.Replace("{file_path}", strD);
                cglobal.mglobal.RaiseMessage(message);
            }
        }

        private void mnuLoad_Click(object sender, System.EventArgs e)
        {
            // The list is cleared only once a file is chosen, so cancelling leaves it as it was.

            try
            {
                // Reads a spec file in the format that mnusave_Click writes. Any exception is
                // swallowed, so a failed load leaves no message.
                string displayer = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File");
                string tmp1 = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref tmp1);

                string response = cglobal.mglobal.OpenFile(tmp1, "Text File (*.txt)|*.txt|All Files (*.*)|*.*", "*.txt", displayer);

                if (response != "")
                {
                    this.lst_args.Items.Clear();
                    // Remembers the chosen file's folder as the next starting folder for opening
                    // files.
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", response.Substring(0, response.LastIndexOf(mglobal.gslash)));

                    StreamReader sr = new StreamReader(response, System.Text.Encoding.UTF8);

                    string temp = "";

                    while (sr.Peek() > -1)
                    {
                        temp = sr.ReadLine();
                        // The #NORMAL:# line checks the box only when the remaining text is
                        // exactly "true"; any other value unchecks it.
                        if (temp.IndexOf("#NORMAL:#") > -1)
                        {
                            temp = temp.Replace("#NORMAL:#", "").Trim();
                            if (temp == "true")
                            {
                                ck_normalize.Checked = true;
                            }
                            else
                            {
                                ck_normalize.Checked = false;
                            }
                        }
                        else if (temp.IndexOf("#MARC:#") > -1)
                        { }
                        else if (temp.Trim().Length > 0)
                        {
                            this.lst_args.Items.Add(temp);
                        }
                    }

                    sr.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The drag payload is the source index as text, set in lst_args_MouseDown.
        /// </summary>
        private void lst_args_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                int r = Convert.ToInt32(e.Data.GetData(DataFormats.Text));

                // Because the source may differ from the destination, this will
                // be the index from which to insert.

                int indexToInsert = this.lst_args.IndexFromPoint(this.lst_args.PointToClient(new Point(e.X, e.Y)));

                // A drop below the last item matches no index and leaves the list unchanged.
                if (indexToInsert != ListBox.NoMatches)
                {
                    // Removes the entry and then inserts it at the target index. Moving index 0 to
                    // 2 in [a,b,c] gives [b,c] and then [b,c,a].
                    object o = this.lst_args.Items[r];
                    this.lst_args.Items.Remove(o);
                    this.lst_args.Items.Insert(indexToInsert, o);
                }
            }
        }

        private void lst_args_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Starts a move drag on each mouse-down over an item, so a plain click is also a
        /// zero-distance drag carrying that item's index.
        /// </summary>
        private void lst_args_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.lst_args.SelectedIndex > -1)
            {
                this.lnkDeleteField.Enabled = true;
            }

            int i;

            i = lst_args.IndexFromPoint(e.Location);

            if (i != ListBox.NoMatches)
            {
                this.lst_args.DoDragDrop(i.ToString(), DragDropEffects.Move);
            }
        }

        private void lst_args_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.lst_args.SelectedIndex > -1)
            {
                this.lnkDeleteField.Enabled = true;
            }
            else
            {
                this.lnkDeleteField.Enabled = false;
            }
        }

        /// <summary>
        /// Writes the #NORMAL:# line first and then one spec per line, in UTF-8; this is the format
        /// mnuLoad_Click reads back. Errors are reported, unlike on load.
        /// </summary>
        private void mnusave_Click(object sender, System.EventArgs e)
        {
            try
            {
                string displayer = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/save", "Save File");
                string tmp1 = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref tmp1);

                string response = cglobal.mglobal.SaveFile(tmp1, "Text File (*.txt)|*.txt|All Files (*.*)|*.*", "*.txt", displayer);

                if (response != "")
                {
                    // Remembers the chosen file's folder as the next starting folder for saving
                    // files.
                    cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", response.Substring(0, response.LastIndexOf(mglobal.gslash)));

                    StreamWriter sw = new StreamWriter(response, false, System.Text.Encoding.UTF8);
                    if (this.ck_normalize.Checked)
                    {
                        sw.WriteLine("#NORMAL:#true");
                    }
                    else
                    {
                        sw.WriteLine("#NORMAL:#false");
                    }

                    for (int i = 0; i < this.lst_args.Items.Count; i++)
                    {
                        sw.WriteLine(this.lst_args.Items[i].ToString());
                    }

                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                cglobal.mglobal.RaiseError(ex.Message);
            }
        }

        private void menuItem3_Click(object sender, System.EventArgs e)
        {
            this.lst_args.Items.Clear();
        }

        /// <summary>
        /// Registers the form in the recent-programs list, fills the tag combo, and resizes labels.
        /// It then selects Tab as the default primary delimiter.
        /// </summary>
        private void frmExportTabDelimited_Load(object sender, System.EventArgs e)
        {
            cglobal.mglobal.SaveRecentPrograms(new string[] { this.Name, this.Text });

            cglobal.mglobal.LoadList(this.cmbTMARC);
            cglobal.mglobal.SizeLabels(this, false);

            this.cmbdel.SelectedIndex = 1;
        }

        private void txtTSource_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is used.
            string[] s = (string[])e.Data.GetData("FileName");
            string source = s[0].ToString();

            // The conversion to the long path name runs only on Windows.
            if (cglobal.IsWindows)
            {
                //we'll only check on windows...
                source = cglobal.mglobal.ToLongName(source);
            }

            this.txtTSource.Text = source;
        }

        private void txtTSource_DragEnter(object sender, DragEventArgs e)
        {
            // Allows copy for every drag, whatever data it carries.
            e.Effect = DragDropEffects.Copy;
        }

        private void txtTDest_DragDrop(object sender, DragEventArgs e)
        {
            string[] s = (string[])e.Data.GetData("FileName");
            string dest = s[0].ToString();
            
            if (cglobal.IsWindows)
            {
                //we'll only check on windows...
                dest = cglobal.mglobal.ToLongName(dest);
            }
            
            this.txtTDest.Text = dest;
        }

        private void txtTDest_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void cmdTSave_Click(object sender, System.EventArgs e)
        {
            string tmp = "";
            // Starts in the saved "save" folder but, unlike mnusave_Click, does not store the
            // chosen folder.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", cglobal.mglobal.UserDataPath(), ref tmp);
            string oResponse = cglobal.mglobal.SaveFile(tmp, "Tab Delimited Text (*.txt)|*.txt|Comma Delimited (*.csv)|*.csv|All Text (*.*)|*.*", "*.txt", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"));

            if (oResponse.Length != 0)
            {
                this.txtTDest.Text = oResponse;
            }
        }

        private void cmdTOpen_Click(object sender, System.EventArgs e)
        {
            string tmp = "";
            // Starts in the saved "open" folder; the default extension is .mrk. A cancelled dialog
            // leaves the path box unchanged.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref tmp);
            string oResponse = cglobal.mglobal.OpenFile(tmp, "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", "*.mrk", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"));

            if (oResponse.Length != 0)
            {
                this.txtTSource.Text = oResponse;
            }
        }
        private void mnuSettings_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }
    }
}
