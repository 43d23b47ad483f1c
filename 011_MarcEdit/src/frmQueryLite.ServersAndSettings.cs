/*
 * Manages the query form's server and settings side: choosing, adding, editing and deleting
 * databases, ordering several chosen servers, saving download, save-file and proxy preferences,
 * and finding duplicate records by their configured control fields. Every setting is read from and
 * written to the "config" section of the file at cglobal.mglobal.MEBatchPath() through
 * cglobal.cxmlini. When rows in listView1 are selected they are mirrored into lstPreference as
 * "id: <id>: <name>" strings, and cmdSelectDatabase_Click parses them back into a
 * semicolon-separated current_id value. While cmdDelete_db is visible, the same select button
 * edits a database instead; toolStripMenuItem3_Click turns that mode on and cmdDeleteClose_Click
 * turns it off. CheckForDuplicate fills a shared Hashtable, so the first record carrying a control
 * value counts as the original.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Path = System.IO.Path;
using File = System.IO.File;
using FolderBrowserDialog = MarcEdit.BrowseForFolder;


#pragma warning disable CA1416

namespace MarcEdit
{
    public partial class frmQueryLite : Form
    {
        /// <summary>
        /// Has two modes, chosen by whether cmdDelete_db is visible: edit one database, or save the
        /// queued selection as the current ids.
        /// </summary>
        private void cmdSelectDatabase_Click(object sender, EventArgs e)
        {
            // Edit mode is single-select, so only one row can be selected; without a selection it
            // asks for one and stops.
            if (this.cmdDelete_db.Visible == true)
            {
                // Asks for a selection when nothing is selected, then edits the first selected
                // item.
                if (this.listView1.SelectedIndices.Count == 0)
                {
                    MessageBox.Show("Please select and item from your list.");
                    return;
                }
                // The database id is the item's Text, the first column of the row, and it is
                // passed as both _id and the LoadRecord key.
                string @strid = this.listView1.Items[this.listView1.SelectedIndices[0]].Text;
                frm_z3950_preferences form_preferences = new frm_z3950_preferences();
                form_preferences._id = strid;
                form_preferences.LoadRecord(strid, "");
                form_preferences.ShowDialog();
                return;
            }
            // Select mode turns the entries of lstPreference into the saved current_id value, in
            // the order they are displayed, so the move up and move down buttons decide the saved
            // order.
            if (this.lstPreference.Items.Count > 0)
            {
                string @string = "";
                int index = 0;
                // A do-while runs its body before testing, but the Count > 0 guard means it only
                // runs when there is at least one entry.
                do
                {
                    // For "id: 12: Main" the "id:" prefix is cut and the rest trimmed to "12:
                    // Main", and the text before the first colon gives "12"; entries 12 and 7
                    // build "12;7;".
                    string text = this.lstPreference.Items[index].ToString().Substring("id:".Length).TrimStart();
                    @string = @string + text.Substring(0, text.IndexOf(":")).Trim(": ".ToCharArray()) + ";";
                    index++;
                } while (index <= this.lstPreference.Items.Count - 1);
                // Removes the trailing separator, so "12;7;" is saved as "12;7".
                @string = @string.TrimEnd(";".ToCharArray());
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "current_id", @string);
                this.LoadDefault();
                // The queued list is emptied only after the value has been saved.
                this.lstPreference.Items.Clear();
                this.PSingle.BringToFront();
                return;
            }
            // Reached when not in edit mode and no entries are queued.
            MessageBox.Show("Please select and item from your list.");
        }
        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Makes a new database entry with the Z39.50 page of the preferences dialog open.
        /// </summary>
        private void addNewZ3950ServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            string str = "";

            // When the batch file is missing, it is first copied from the shadow config folder;
            // any copy failure is ignored, and the read below then falls back to its default.
            if (!File.Exists(cglobal.mglobal.MEBatchPath()))
            {
                try
                {
                    File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + Path.GetFileName(cglobal.mglobal.MEBatchPath()), cglobal.mglobal.MEBatchPath(), true);
                }
                catch
                {

                }
            }

            // The "id" key holds the next free database id; the default "-100" makes a missing key
            // fail the check below. For a stored "5", the new database gets id 5 and the key
            // becomes "6".
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "id", "-100", ref str);
            if (Convert.ToInt32(str) < 0)
            {
                MessageBox.Show("Unable to create new databases.");
                return;
            }

            // The counter is moved on before the dialog is shown, so the id is reserved as soon as
            // the dialog opens.
            cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "id", (Convert.ToInt32(str) + 1).ToString());
            frm_z3950_preferences form_preferences = new frm_z3950_preferences();
            form_preferences._id = str;
            form_preferences.pZ3950.BringToFront();
            form_preferences.ShowDialog();
            // After the dialog closes, defaults and the database list are reloaded so the new
            // entry shows up.
            this.LoadDefault();
            this.ReadDbs(cglobal.mglobal.MEBatchPath(), null);


        }

        /// <summary>
        /// Same steps as the Z39.50 handler, but it opens the SRU page and afterward reloads only
        /// the database list, not the defaults.
        /// </summary>
        private void addNewSRUServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!File.Exists(cglobal.mglobal.MEBatchPath()))
            {
                try
                {
                    File.Copy(cglobal.mglobal.ShadowConfigsDataPath() + Path.GetFileName(cglobal.mglobal.MEBatchPath()), cglobal.mglobal.MEBatchPath(), true);
                }
                catch
                {

                }
            }

            string str = "";

            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "id", "-100", ref str);
            if (Convert.ToInt32(str) < 0)
            {
                MessageBox.Show("Unable to create new databases.");
                return;
            }

            cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "id", (Convert.ToInt32(str) + 1).ToString());
            frm_z3950_preferences form_preferences = new frm_z3950_preferences();
            form_preferences._id = str;
            form_preferences.PSRU.BringToFront();
            form_preferences.ShowDialog();
            this.ReadDbs(cglobal.mglobal.MEBatchPath(), null);
        }
        
        /// <summary>
        /// Saves the window state when the form closes; any error is swallowed so closing always
        /// goes ahead.
        /// </summary>
        private void frmQueryLite_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // A groupBox1 shorter than encoding_group_height means the encoding options are
                // collapsed, which is stored as open_settings "false".
                if (this.groupBox1.Height < this.encoding_group_height)
                { 
                    cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "open_settings", "false");
                }
                else 
                    cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "open_settings", "true");

                // The options are collapsed only after their state has been recorded, so the saved
                // flag reflects what the user left open.
                this.SetEncodingOptions(false);

                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "width", this.Width.ToString());
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "height", this.Height.ToString());
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "left", this.Left.ToString());
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "top", this.Top.ToString());
            }
            catch
            {
            }
        }
        /// <summary>
        /// Loads the batch preferences into the settings panel and then brings that panel to the
        /// front.
        /// </summary>
        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
        { 
            string str = "";

            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "batch_download", "0", ref str);
            // Stored codes map 0 to all records, 1 to preferred and 2 to most complete; any other
            // value falls back to all records.
            switch (str)
            {
                case ("0"):
                    this.rdAllRecords.Checked = true;
                    break;
                case ("1"):
                    this.rdDownloadPreferred.Checked = true;
                    break;
                case ("2"):
                    this.rdDownloadMostComplete.Checked = true;
                    break;
                default:
                    this.rdAllRecords.Checked = true;
                    break;
            }

            // Both a missing key and a blank stored value fall back to pcontrol_fields.
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "batch_control_fields", this.pcontrol_fields, ref str );

            if (str.Trim().Length == 0)
            {
                str = this.pcontrol_fields;
            }

            this.txtControlfields.Text = str;

            // Only "1" selects the append/overwrite box; any other value selects the prompt
            // option.
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "save_behavior", "0", ref str);
            
            if (str == "1")
            {
                this.ckAppendOverwrite.Checked = true;
            }
            else
            {
                this.ckPromptOverwrite.Checked = true;
            }
            
            // A blank stored save path leaves the textbox's current text in place.
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "save", "", ref str);
            
            if (str != "") {
                this.txt_global_savefile.Text = str;
            }

            System.Windows.Forms.Application.DoEvents();

            this.PPreferences.BringToFront();
        }
        /// <summary>
        /// Moves the selected preference up one place. Selected index 2 is removed and reinserted
        /// at 1, and the selection follows it; index 0 gets a message, and no selection does
        /// nothing.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            string str = "";
            int i = this.lstPreference.SelectedIndex;

            if (i > -1)
            {
                if (i > 0)
                {
                    str = this.lstPreference.Items[i].ToString();
                    this.lstPreference.Items.RemoveAt(i);
                    this.lstPreference.Items.Insert((i - 1), str);
                    this.lstPreference.SelectedIndex = (i - 1);
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("Item cannot be raised higher.");
                }
            }
        }
        /// <summary>
        /// Keeps lstPreference in step with listView1. Removal looks up the same "id: {col0}:
        /// {col1}" string that was added, so both sides must format it identically, and
        /// cmdSelectDatabase_Click relies on that format when it parses the id.
        /// </summary>
        private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        { 
            bool focus = false;

            if (e.IsSelected)
            {
                lstPreference.Items.Add("id: " + e.Item.SubItems[0].Text + ": " + e.Item.SubItems[1].Text);
            }
            else
            {
                int location = lstPreference.Items.IndexOf("id: " + e.Item.SubItems[0].Text + ": " + e.Item.SubItems[1].Text);
                if (location > -1)
                {
                    lstPreference.Items.RemoveAt(location);
                }        
            }

            // The ordering controls are shown only when more than one row is selected, because
            // order matters only then.
            if (listView1.SelectedIndices.Count > 1)
            {
                focus = true;
            }

            label3.Visible = focus;
            lstPreference.Visible = focus;
            cmdMoveUp.Visible = focus;
            cmdMoveDown.Visible = focus;

            System.Windows.Forms.Application.DoEvents();

        }
        /// <summary>
        /// Moves the selected preference down one place; the last entry stays where it is and
        /// reports a message.
        /// </summary>
        private void cmdMoveDown_Click(object sender, EventArgs e)
        {
            string str = "";
            int i = this.lstPreference.SelectedIndex;
            
            if (i > -1)
            {
                if (i != (this.lstPreference.Items.Count - 1))
                {
                    str = this.lstPreference.Items[i].ToString();
                    this.lstPreference.Items.RemoveAt(i);
                    this.lstPreference.Items.Insert((i + 1), str);
                    this.lstPreference.SelectedIndex = (i + 1);
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("Item cannot be moved lower");
                }
            }
        }
        /// <summary>
        /// Records needle as seen on first sight and reports it as a duplicate on every later
        /// sight. A duplicate result carries the record length stored on first sight, a first
        /// sighting carries 0. Blank or whitespace-only needles are never stored and never count
        /// as duplicates.
        /// </summary>
        internal Tuple<bool, int> IsDuplicate(string needle, ref Hashtable haystack, int reclength)
        {
            // ContainsKey is checked before Add because Hashtable.Add throws on a key that is
            // already present; the stored value is the int reclength.
            if (needle.Trim().Length > 0)
            {
                if (haystack.ContainsKey(needle))
                    return Tuple.Create(true, (int)haystack[needle]);

                haystack.Add(needle, reclength);
                return Tuple.Create(false, 0);
            }

            return Tuple.Create(false, 0);

        }
        /// <summary>
        /// Returns whether any configured control field of this record was already seen in ids,
        /// plus the length of the record that first had it when it was. The hashtable fills as
        /// records are checked, so call order decides which copy counts as the original.
        /// </summary>
        private Tuple<bool, int> CheckForDuplicate(string line, ref Hashtable ids, int db_index)
        {
            string[] lines = null;
            int reclength = line.Length;

            // Reads the textbox on every call, so field specs that have been edited but not saved
            // still apply.
            pcontrol_fields = this.txtControlfields.Text;

            //Skip the from file, as we don't have a good DB control format.
            if (db_index == 1) {
                return Tuple.Create(false, 0);
            }

            // A MARC string is broken into mnemonic lines with MarcBreak; any other input is
            // checked as a single line.
            if (cglobal.mglobal.IsMARCString(line))
            {
                int length = 0;
                var engine = cglobal.mglobal.CreateMARCEngine();

                lines = engine.MarcBreak(line, 1, ref length).Split("\n".ToCharArray());
            }
            else
            {
                lines = new string[1];
                lines[0] = line;
            }

            string[] controlFields = pcontrol_fields.Split(",".ToCharArray());
            var result = Tuple.Create(false, 0);

            foreach (var item in lines)
            {
                //Lets log a record as a dup and skip future processing
                if (result.Item1)
                    break;

                if (item.Trim().Length > 0)
                {
                    // Characters 1 to 3 of a mnemonic line such as "=035  ..." hold the tag, and
                    // this quick substring test against the whole spec string filters out
                    // unrelated tags.
                    if (pcontrol_fields.IndexOf(item.Substring(1, 3)) > -1)
                    {
                        foreach (var cfield in controlFields)
                        {
                            // Spec entries shorter than three characters cannot name a tag and are
                            // skipped.
                            if (cfield.Length < 3)
                                continue;
                            if (item.Substring(1, 3) == cfield.Substring(0, 3))
                            {
                                //We have a control field - 
                                if (cfield.IndexOf("$") > -1)
                                {
                                    //We have subfields to deal with - 
                                    string subfields = cfield.Substring(4);
                                    // Piece 0 is the tag and indicators, so the inner loop starts
                                    // at 1.
                                    string[] subfield = item.Split("$".ToCharArray());
                                    string new_test = "";

                                    for (int j = 0; j < subfields.Length; j++)
                                    {

                                        for (int i = 1; i < subfield.Length; i++)
                                        {
                                            if (subfield[i].StartsWith(subfields[j].ToString()))
                                            {
                                                new_test += subfield[i].Substring(1);
                                                break;
                                            }
                                        }

                                    }
                                    try
                                    {
                                        result = IsDuplicate(new_test, ref ids, reclength);
                                    }
                                    catch { }
                                }
                                else
                                {
                                    //no subfield
                                    if (item.Length > 7)
                                    {
                                        // For "=035  \\$a123", index 6 starts the indicators and 8
                                        // to 9 hold "$a", so the value taken from index 10 is
                                        // "123". A control field such as "=001  123" has no "$",
                                        // so its value starts at index 6.
                                        if (item.Substring(6).IndexOf("$") > -1)
                                        {
                                            try
                                            {
                                                result = IsDuplicate(item.Substring(10), ref ids, reclength);
                                                if (result.Item1)
                                                    break;
                                            }
                                            catch { }
                                        }
                                        else
                                        {
                                            try
                                            {
                                                result = IsDuplicate(item.Substring(6), ref ids, reclength);
                                                if (result.Item1)
                                                    break;
                                            }
                                            catch { }

                                        }
                                    }

                                }

                            }

                            // Stops at the first duplicate, so the result keeps that match's
                            // stored length.
                            if (result.Item1)
                                break;

                        }

                    }

                }

            }

            // Returns (false, 0) when nothing matched or every checked value was new.
            return result;
        }
        /// <summary>
        /// Writes the panel back to the batch settings, using the same codes that
        /// preferencesToolStripMenuItem_Click reads.
        /// </summary>
        private void cmdSaveSettings_Click(object sender, EventArgs e)
        {
            string str = "";
            
            if (rdAllRecords.Checked)
            {
                str = "0";
            }
            else if (rdDownloadPreferred.Checked)
            {
                str = "1";
            }
            else if (rdDownloadMostComplete.Checked)
            {
                str = "2";
            }
            else
            {
                str = "0";
            }

            cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "batch_download", str);
            str = this.txtControlfields.Text;
            
            // Only an empty box falls back to the default fields; a whitespace-only value is
            // saved, and the next load then replaces it with the default.
            if (string.IsNullOrEmpty(str))
            {
                str = this.pcontrol_fields;
            }

            cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "batch_control_fields", str);

            if (this.ckPromptOverwrite.Checked)
            {
                str = "0";
            }
            else
            {
                str = "1";
            }

            cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "save_behavior", str);
            cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "save", this.txt_global_savefile.Text);
            cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "batch_log_save_path", this.txt_batch_save_file.Text);
            
            // With the system proxy, the manual proxy is cleared and auto_detect is set to 1. A
            // manual proxy is saved only when it is not blank; otherwise both keys keep their old
            // values.
            if (ckSystemProxy.Checked)
            {
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "proxy", "");
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "auto_detect", "1");
            }
            else if (!ckSystemProxy.Checked && this.txtLocalProxy.Text.Trim().Length > 0)
            {
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "proxy", txtLocalProxy.Text);
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "auto_detect", "0");
            }

            this.PSingle.BringToFront();
        }
        private void cmdCloseSettings_Click(object sender, EventArgs e)
        {
            this.PSingle.BringToFront();
        }

        /// <summary>
        /// Toggles the encoding options: an expanded group is collapsed and a collapsed one
        /// expanded.
        /// </summary>
        private void pictOpenClose_Click(object sender, EventArgs e)
        {

            if (this.groupBox1.Height >= this.encoding_group_height)
            {
                this.SetEncodingOptions(true);
            }
            else
            {
                this.SetEncodingOptions(false);
            }

        }

        /// <summary>
        /// Keeps the form at least 600 pixels tall after a resize, and also sets that height if
        /// reading it fails.
        /// </summary>
        private void frmQueryLite_ResizeEnd(object sender, EventArgs e)
        {

            try
            {
                if (this.Height < 600)
                {
                    this.Height = 600;
                }
            }
            catch
            {
                this.Height = 600;
            }
        }

        

        /// <summary>
        /// Enters edit/delete mode: it reloads the list, allows one selection, relabels the select
        /// button "Edit" and shows the delete controls.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            this.ReadDbs(cglobal.mglobal.MEBatchPath(), null);
            this.listView1.MultiSelect = false;
            this.cmdSelectDatabase.Text = "Edit";
            this.cmdDelete_db.Visible = true;
            this.cmdDeleteClose.Visible = true;
            this.PModify.BringToFront();
        }

    

        /// <summary>
        /// Deletes the database whose id is in the first selected row, only after the user
        /// confirms; failures are reported through RaiseError, and with no selection nothing
        /// happens.
        /// </summary>
        private void cmdDelete_db_Click(object sender, EventArgs e)
        {
            if (this.listView1.SelectedIndices.Count > 0)
            {
                string strid = this.listView1.Items[this.listView1.SelectedIndices[0]].Text;

                try
                {

                    if (MessageBox.Show("Are you should you want to delete this database?", "Selection Error", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        cglobal.cxmlini.BatchDeleteDatabase(cglobal.mglobal.MEBatchPath(), strid);
                        this.LoadDefault();
                        this.ReadDbs(cglobal.mglobal.MEBatchPath(), null);
                    }
                }
                catch
                {
                    cglobal.mglobal.RaiseError("Unable to delete the selected value.");
                }

            }


        }
        /// <summary>
        /// Leaves edit mode by undoing each change from toolStripMenuItem3_Click, with the button
        /// text restored from pEditButton_Default.
        /// </summary>
        private void cmdDeleteClose_Click(object sender, EventArgs e)
        {
            this.PSingle.BringToFront();
            this.cmdDeleteClose.Visible = false;
            this.cmdDelete_db.Visible = false;
            this.listView1.MultiSelect = true;
            this.cmdSelectDatabase.Text = this.pEditButton_Default;
        }

        private void actionsToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The dialog only chooses a path to store in the textbox, so no file is written here and
        /// OverwritePrompt is off.
        /// </summary>
        private void cmd_set_save_file_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1;

            saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.OverwritePrompt = false;
            saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            saveFileDialog1.SupportMultiDottedExtensions = true;
            saveFileDialog1.DefaultExt = ".mrc";
            saveFileDialog1.Filter = "MARC File (*.mrc)|*.mrc|Mnemonic File (*.mrk)|*.mrk|All Files (*.*)|*.*";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.txt_global_savefile.Text = saveFileDialog1.FileName;
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void cmd_batch_save_file_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fb = new FolderBrowserDialog();

            string strTemp = fb.browseDialog("Select Batch Save Directory");

            // Appends a directory separator if missing, so the stored batch directory always ends
            // with one.
            if (!strTemp.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                strTemp = strTemp + Path.DirectorySeparatorChar;
            }

            this.txt_batch_save_file.Text = strTemp;
        }


        private void LnkClearResults_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }

        /// <summary>
        /// The manual proxy box is usable only while the system proxy is not chosen.
        /// </summary>
        private void CkSystemProxy_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckSystemProxy.Checked)
            {
                this.txtLocalProxy.Enabled = false;
            }
            else
            {
                this.txtLocalProxy.Enabled = true;
            }
        }

        /// <summary>
        /// Removes the previous log file before a new query; a failed delete is ignored.
        /// </summary>
        private void cmdSearch_new_Click(object sender, EventArgs e)
        {
            if (this.str_Log_String_Path.Length > 0 && File.Exists(this.str_Log_String_Path))
            {
                try
                {
                    File.Delete(this.str_Log_String_Path);
                }
                catch { }
            }

            DoQuery(0);
        }

        /// <summary>
        /// Gives the conditional list a default as soon as an attribute is picked.
        /// </summary>
        private void lstAttributes2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbConditional.SelectedIndex == -1)
            {
                this.cmbConditional.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// Opens a browser window with its menu and the copy-data item visible, and loads a fixed
        /// search page.
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            frmBrowser browser = new frmBrowser();
            browser.menuStrip1.Visible = true;
            browser.copyZ3950SRUDataToolStripMenuItem.Visible = true;
            browser.Show();
            browser.NavigateToPage("http://irspy.indexdata.com/find.html");
        }

        private void lnkSetOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.PSearchOptions.BringToFront();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.PSingle.BringToFront();
        }

        /// <summary>
        /// Resets the multi-criteria search, creating list_search when it is null so
        /// cmdAddNewElement_Click has a list to add to.
        /// </summary>
        private void cmdClearSearch_Click(object sender, EventArgs e)
        {
            if (list_search != null)
            {
                list_search.Clear();
            }
            else
            {
                list_search = new List<Z3950CRITERIA>();
            }

            lb_criteria.Text = "";
            lb_criteria.Visible = false;
            this.txtKeyword.Text = "";
            this.txtKeyword2.Text = "";
        }

        /// <summary>
        /// The conditional gets its default even when no attribute is selected and the method
        /// returns early.
        /// </summary>
        private void cmdAddNewElement_Click(object sender, EventArgs e)
        {
            if (this.cmbConditionalEx.SelectedIndex == -1)
            {
                this.cmbConditionalEx.SelectedIndex = 0;
            }

            if (this.lstAttributes2.SelectedIndex == -1)
            {
                return;
            }
            else
            {
                // ConditionalType stores the combo box index, not its text.
                Z3950CRITERIA criteria = new Z3950CRITERIA();
                criteria.SearchType = lstAttributes2.Items[this.lstAttributes2.SelectedIndex].ToString();
                criteria.QueryString = this.txtKeyword2.Text;
                criteria.ConditionalType = this.cmbConditionalEx.SelectedIndex;

                this.list_search.Add(criteria);
                // After each add, the inputs are reset to their first entries, ready for the next
                // criterion.
                this.lstAttributes2.SelectedIndex = 0;
                this.txtKeyword2.Text = "";
                this.cmbConditionalEx.SelectedIndex = 0;

                lb_criteria.Text = "Multiple criteria has been added.";
                lb_criteria.Visible = true;
                Application.DoEvents();
            }
        }

        private void frmQueryLite_FormClosed(object sender, FormClosedEventArgs e)
        {
            System.GC.Collect();
            // When pb_taskbar is set, closing this form ends the whole application.
            if (this.pb_taskbar)
            {
                Application.Exit();
            }

        }

        /// <summary>
        /// Disposes the designer components before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
