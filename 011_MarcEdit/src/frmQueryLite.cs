/*
 * Runs a lightweight query window for configured Z39.50/SRU database services. On load it restores
 * its settings from the batch settings file at MEBatchPath(): record limit, last search index,
 * batch download mode, control fields, proxy, log path, window size and window position. ReadDbs
 * fills the database list from that same file's mebatch_db/service nodes. Choosing a database
 * writes its id back as current_id and reloads defaults through LoadDefault. The Panel controls
 * PSingle, PModify and the others share one area, and BringToFront switches between them.
 */
#pragma warning disable 1591

namespace MarcEdit {
    /// <summary>
    /// frmQueryLite class.
    /// </summary>
    public partial class frmQueryLite : System.Windows.Forms.Form {
        
        public  Current_DB  _DB;
        private int pfound;
        private int encoding_group_height;
        private int group3_top;
        private string p_overwrite;
        private string b_append2file;
        private string b_session_save_file;
        private bool _stop;
        private int _jumpto;
        private System.Collections.Generic.List<string> _record;
        public meEditor objEdit;
        internal bool isAlma;
        private sru.sru objSRU;
        private bool pb_taskbar;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel PSingle;
        private System.Windows.Forms.LinkLabel lnkGetNext;
        private System.Windows.Forms.LinkLabel lnkClearResults;
        private System.Windows.Forms.Label lbdbtitle;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lbResults;
        private System.Windows.Forms.ColumnHeader col1;
        private System.Windows.Forms.ColumnHeader col2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.LinkLabel rdEditDB;
        private System.Windows.Forms.ComboBox lstAttributes;
        private System.Windows.Forms.TextBox txtKeyword;
        private System.Windows.Forms.Label lbSearchb;
        private System.Windows.Forms.Label lbSearch;
        private System.Windows.Forms.Panel PModify;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader MCol3;
        private System.Windows.Forms.ColumnHeader MCol1;
        private System.Windows.Forms.ColumnHeader MCol2;
        private System.Windows.Forms.Label lb_PModifyTitle;
        private System.Windows.Forms.LinkLabel lnkDownload;
        private System.Windows.Forms.Label lb_encoding_single;
        internal System.Windows.Forms.ComboBox cmd_encoding;
        private System.Windows.Forms.CheckBox ckUnicode;
        private System.Windows.Forms.CheckBox ck_batch;
        private System.Windows.Forms.PictureBox cmd_open;
        internal System.Windows.Forms.LinkLabel rdEditSettings;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem downloadSelectedItemsToolStripMenuItem;
        private System.Windows.Forms.TextBox txtlimitrecords;
        private System.Windows.Forms.Label label4;
        internal System.Windows.Forms.ListView SlstResults;
        private System.Windows.Forms.LinkLabel lnkDownloadAllHoldings;
        private System.Windows.Forms.ToolStripMenuItem downloadSelectedHoldingsRecordsToolStripMenuItem;
        private System.Windows.Forms.PictureBox cmd_Debug_Search;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem viewSelectedRecordToolStripMenuItem;
        private System.Windows.Forms.Button cmdSelectDatabase;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem actionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addNewZ3950ServerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addNewSRUServerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Panel PPreferences;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdSaveSettings;
        private System.Windows.Forms.RadioButton rdDownloadPreferred;
        private System.Windows.Forms.RadioButton rdDownloadMostComplete;
        private System.Windows.Forms.RadioButton rdAllRecords;
        private System.Windows.Forms.TextBox txtBatchResults;
        private System.Windows.Forms.PictureBox cmdMoveUp;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox lstPreference;
        private System.Windows.Forms.PictureBox cmdMoveDown;
        private System.Windows.Forms.TextBox txtControlfields;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button cmdCloseSettings;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtCustom;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Button cmdDelete_db;
        private System.Windows.Forms.Button cmdDeleteClose;
        private System.Windows.Forms.RadioButton ckAppendOverwrite;
        private System.Windows.Forms.RadioButton ckPromptOverwrite;
        private System.Windows.Forms.PictureBox cmd_set_save_file;
        private System.Windows.Forms.TextBox txt_global_savefile;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.PictureBox cmd_batch_save_file;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txt_batch_save_file;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox ckSystemProxy;
        private System.Windows.Forms.TextBox txtLocalProxy;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox ckConvert2Marc;
        private System.Windows.Forms.Button cmdSearch_new;
        private System.Windows.Forms.ComboBox cmbConditional;
        private System.Windows.Forms.ComboBox lstAttributes2;
        private System.Windows.Forms.TextBox txtKeyword2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.LinkLabel lnkSetOptions;
        private System.Windows.Forms.Panel PSearchOptions;
        private System.Windows.Forms.Button cmdSendToSearch;
        private System.Windows.Forms.Button cmdClearSearch;
        private System.Windows.Forms.Label lb_criteria;
        private System.Windows.Forms.PictureBox cmdAddNewElement;
        private System.Windows.Forms.ComboBox cmbConditionalEx;
        /// <summary>
        /// Fallback control-field list, used when the saved batch_control_fields setting is missing
        /// or blank; each entry is a tag with optional subfield codes after "$".
        /// </summary>
        private string pcontrol_fields = "001,010$a,035$a,245$ab,856$u";
        private string pEditButton_Default = "Select";


        /// <summary>
        /// Holds Current_DB entries, while the list view is filled straight from the XML file by
        /// ReadDbs.
        /// </summary>
        public System.Collections.Generic.List<MarcEdit.frmQueryLite.Current_DB> DB_Array = new System.Collections.Generic.List<MarcEdit.frmQueryLite.Current_DB>();
        private System.Collections.Generic.List<string> _recordlist = new System.Collections.Generic.List<string>();
        internal string ils_profile  = "";
        private string internal_last_error  = "";
        internal bool bUpdateJump  = true;
        private string str_Log_String_Path  = "";


#pragma warning disable format
        
        /// <summary>
        /// InitializeComponent must run first so SizeLabels and LoadDefault find the designer
        /// controls in place.
        /// </summary>
        public frmQueryLite(bool btaskbar = false) {
            InitializeComponent();
            cglobal.mglobal.SizeLabels(this);

            this.LoadDefault();
            // Assigned only after LoadDefault has run, so anything LoadDefault reads from
            // pb_taskbar still sees false.
            this.pb_taskbar = btaskbar;
        }




        private void rdEditDB_LinkClicked(System.Object
                                              sender,
                                          System.Windows.Forms.LinkLabelLinkClickedEventArgs
                                              e)
        {
            // Multi-selection is turned on for the edit view, while lnkSelectList_LinkClicked acts
            // only on the first selected row.
            this.listView1.MultiSelect = true;
            this.ReadDbs(cglobal.mglobal.MEBatchPath());
            this.cmdDeleteClose.Visible = true;
            this.PModify.BringToFront();
        }

        private void ReadDbs(string sPath, string type_limit = null)
        {
            this.listView1.Items.Clear();
            System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
            // With no settings file there is nothing to list, so the user is offered to add a
            // Z39.50 server; both answers leave the method without reading any XML.
            if (!System.IO.File.Exists(sPath))
            {
                if (System.Windows.Forms.MessageBox.Show("It does not appear like you've added any databases yet.  Would you like to add a new Z39.50 Database?", "Select Database Error", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    this.addNewZ3950ServerToolStripMenuItem_Click(this, new System.EventArgs());
                    return;
                }
                return;
            }
            try
            {
                xml.Load(sPath);
            }
            catch (System.Xml.XmlException ex)
            {
                string str = "Database file: " + sPath + System.Environment.NewLine + ex.ToString();
                cglobal.mglobal.RaiseError(str);
                return;
            }
            catch (System.Exception eg)
            {                
                cglobal.mglobal.RaiseError(eg);
                return;
            }

            System.Xml.XmlNodeList xmlNodeList = xml.SelectNodes("mebatch_db/service");
            if (xmlNodeList != null)
            {
                // Counts only the rows actually added, so Items[index] addresses the row just
                // created even when filtered nodes are skipped; using the node loop position
                // instead would point past the end.
                int index = 0;
                foreach (System.Xml.XmlNode node in xmlNodeList)
                {
                    // A service node missing @id, name or type makes SelectSingleNode return null
                    // and the InnerText access throws; the empty catch skips that node and moves
                    // on to the rest.
                    try
                    {
                        if (!string.IsNullOrEmpty(type_limit))
                        {
                            if (node.SelectSingleNode("type").InnerText.ToLower() != type_limit)
                            {
                                this.listView1.Items.Add(node.SelectSingleNode("@id").InnerText);
                                this.listView1.Items[index].SubItems.Add(node.SelectSingleNode("name").InnerText);
                                this.listView1.Items[index].SubItems.Add(node.SelectSingleNode("type").InnerText);
                                index++;
                            }
                        }
                        else
                        {
                            this.listView1.Items.Add(node.SelectSingleNode("@id").InnerText);
                            this.listView1.Items[index].SubItems.Add(node.SelectSingleNode("name").InnerText);
                            this.listView1.Items[index].SubItems.Add(node.SelectSingleNode("type").InnerText);
                            index++;
                        }
                    }
                    catch
                    {
                        //Do Nothing
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Restores every saved setting from the batch settings file, each read with its own
        /// default. strData is passed by ref and reused from one setting to the next, so each value
        /// is tested right after its own read.
        /// </summary>
        private void frmQueryLite_Load(System.Object
                                           sender,
                                       System.EventArgs e)
        {
            // Replaces the search-criteria list made by the field initializer, so each load starts
            // with empty criteria.
            this.list_search = new System.Collections.Generic.List<MarcEdit.frmQueryLite.Z3950CRITERIA>();
            str_Log_String_Path = cglobal.mglobal.LogDataPath() + "z3950_sru_query.log";
            cglobal.mglobal.SaveRecentPrograms(new string[] { Name, Text });
            string strData = "";
            // Captures the designer's button caption, replacing the hard-coded "Select" default.
            pEditButton_Default = cmdSelectDatabase.Text;
            PSingle.BringToFront();
            cmd_Debug_Search.Visible = false;

            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "limit", "10", ref strData);
            // A non-numeric limit is ignored, and the limit text box keeps its designer value.
            if (cglobal.mglobal.IsNumeric(strData))
            {
                txtlimitrecords.Text = strData;
            }

            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "last_index", "0", ref strData);
            if (cglobal.mglobal.IsNumeric(strData))
            {
                // A saved index outside the combo box's item range makes SelectedIndex throw, and
                // the first attribute is chosen instead.
                try
                {
                    this.lstAttributes.SelectedIndex = System.Convert.ToInt32(strData);
                }
                catch
                {
                    this.lstAttributes.SelectedIndex = 0;
                }
            }

            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "batch_download", "0", ref strData);
            // Maps the stored mode to a radio button: "0" all records, "1" preferred, "2" most
            // complete; any other value falls back to all records.
            switch (strData)
            {
                case "0": // all records
                    rdAllRecords.Checked = true;
                    break;

                case "1": //preferred
                    rdDownloadPreferred.Checked = true;
                    break;

                case "2": //most complete
                    rdDownloadMostComplete.Checked = true;
                    break;

                default://all records
                    rdAllRecords.Checked = true;
                    break;
            }

            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "batch_control_fields", pcontrol_fields, ref strData);

            // A setting saved as blank would otherwise leave the text box empty, so
            // whitespace-only values fall back to the default list.
            if (strData.Trim().Length == 0)
                strData = pcontrol_fields;
            txtControlfields.Text = strData;

            string strProxy = "";
            string savedSetting = "";
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "proxy", "", ref strProxy);
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "auto_detect", "0", ref savedSetting);
            // auto_detect "1" means the system proxy is used, so the local proxy box is cleared
            // and locked. Otherwise a saved proxy is shown only when it is non-blank, and the box
            // stays editable.
            if (savedSetting == "1")
            {
                this.ckSystemProxy.Checked = true;
                this.txtLocalProxy.Text = "";
                this.txtLocalProxy.Enabled = false;
            }
            else
            {
                if (strProxy.Trim().Length > 0)
                    this.txtLocalProxy.Text = strProxy;
                this.txtLocalProxy.Enabled = true;
            }


            string strDocs = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            string strPath = "marcedit" + System.IO.Path.DirectorySeparatorChar + "batch_logs" + System.IO.Path.DirectorySeparatorChar;
            // Ensures exactly one separator before the subfolder; for example "/home/u/Documents"
            // becomes "/home/u/Documents/marcedit/batch_logs/". This built path is only the
            // default, used when batch_log_save_path is not saved.
            if (!strDocs.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                strDocs += System.IO.Path.DirectorySeparatorChar;

            string path = strDocs + strPath;
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "batch_log_save_path", path, ref strData);
            this.txt_batch_save_file.Text = strData;

            // The holdings download menu item and link stay hidden unless isAlma is true. The
            // field is checked only in this Load handler, so it has to be set before the form is
            // first shown.
            if (this.isAlma == true)
            {
                this.downloadSelectedHoldingsRecordsToolStripMenuItem.Visible = true;
                this.lnkDownloadAllHoldings.Visible = true;
            }

            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "width", "", ref strData);
            // An empty saved width keeps the designer width. Values under 100, or values that do
            // not parse, reset the width to 684.
            if (strData.Trim() != "")
            {
                try
                {
                    this.Width = System.Convert.ToInt32(strData);
                    if (this.Width < 100)
                        this.Width = 684;
                }
                catch
                {
                    this.Width = 684;
                }
            }

            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "height", "", ref strData);
            // Height follows the same pattern with a floor of 600, so a saved 450 becomes 600, and
            // an unparseable value also gives 600.
            if (strData.Trim() != "")
            {
                try
                {
                    this.Height = System.Convert.ToInt32(strData);
                    if (this.Height < 600)
                        this.Height = 600;
                }
                catch
                {
                    this.Height = 600;
                }
            }

            string strTop = "";
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "top", "", ref strTop);
            // The position is restored only when both top and left are saved. It is checked with
            // OnScreen against the already restored width and height, so size must be applied
            // before this block.
            if (strTop != "")
            {
                try
                {
                    string strLeft = "";
                    cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "left", "", ref strLeft);
                    if (strLeft != "")
                    {
                        // An off-screen position, for example one saved on a monitor that is no
                        // longer attached, falls back to centring the form rather than placing it
                        // out of view.
                        if (cglobal.mglobal.OnScreen(System.Convert.ToInt32(strTop), System.Convert.ToInt32(strLeft), this.Width, this.Height) == false)
                        {
                            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                        }
                        else
                        {
                            this.Left = System.Convert.ToInt32(strLeft);
                            this.Top = System.Convert.ToInt32(strTop);
                        }
                    }
                }
                catch
                {
                    //Do Nothing
                }
            }
            // Snapshots the group box height and the results group's top after the saved size has
            // been applied.
            this.encoding_group_height = this.groupBox1.Height;
            this.group3_top = this.groupBox3.Top;

            // The sense is inverted: open_settings "true" passes false as SetEncodingOptions'
            // bhide argument, and any other value passes true.
            bool bshowOptions = true;
            strData = "";
            cglobal.cxmlini.BatchGetSettings(cglobal.mglobal.MEBatchPath(), "config", "open_settings", "true", ref strData);
            if ((strData == "true"))
            {
                bshowOptions = false;
            }

            this.SetEncodingOptions(bshowOptions);
            // Lets pending window messages be processed before the Load handler returns.
            System.Windows.Forms.Application.DoEvents();
        }

        private void SetEncodingOptions(bool bhide)
        {
        }

        

        /// <summary>
        /// Persists the first selected service id as current_id in the settings file and only then
        /// calls LoadDefault, so the reload sees the new selection. After that it returns to the
        /// single-search panel.
        /// </summary>
        private void lnkSelectList_LinkClicked(System.Object
                                                   sender,
                                               System.Windows.Forms.LinkLabelLinkClickedEventArgs
                                                   e)
        {
            //get selected item
            if (this.listView1.SelectedIndices.Count > 0)
            {
                string str_id = "";
                str_id = this.listView1.Items[this.listView1.SelectedIndices[0]].Text;

                //write current index...
                cglobal.cxmlini.BatchSaveSettings(cglobal.mglobal.MEBatchPath(), "config", "current_id", str_id);
                this.LoadDefault();
                this.PSingle.BringToFront();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Please select and item from your list.");
            }
        }
        private void listView1_DoubleClick(System.Object
                                               sender,
                                           System.EventArgs
                                               e)
        {
            // Double-clicking empty space leaves nothing selected; selection is handled only when
            // a row is chosen, and cmdSelectDatabase_Click does the work.
            if (this.listView1.SelectedIndices.Count > 0)
            {
                this.cmdSelectDatabase_Click(this, new System.EventArgs());
            }
        }

        private void ScmdSingle_Click(System.Object
                                          sender,
                                      System.EventArgs
                                          e)
        {
            // Starts a query through DoQuery with 0 as its argument.
            this.DoQuery(0);
        }
        #region MarcEdit 7.0 Code
        /// <summary>
        /// Search criteria list; frmQueryLite_Load assigns it a fresh empty list every time the
        /// form loads.
        /// </summary>
        private System.Collections.Generic.List<MarcEdit.frmQueryLite.Z3950CRITERIA> list_search = new System.Collections.Generic.List<MarcEdit.frmQueryLite.Z3950CRITERIA>(); 

#pragma warning restore format
        #endregion
    }
}

#pragma warning restore 1591
