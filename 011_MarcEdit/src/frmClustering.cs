/*
 * Walks the user through three stacked panels: choose a source, index chosen fields into a
 * temporary database through clsqlite, then group the indexed values into clusters and show them
 * in a checkbox tree. The source is either the calling editor's text, saved to a temp file, or a
 * file the user picks. A tab-delimited .txt source is first converted to MARC text, with column i
 * mapped to field 100+i, and converted back on output. Checked tree nodes then become find/replace
 * pairs in saved_changes for ClusterReplace, or record ids to extract. The steps must run in order
 * (import, generate, add updates, process) because each one fills the state the next one reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using cluster_api;

namespace MarcEdit
{
    public class frmClustering : Form
    {
        /// <summary>
        /// The editor that opened this form, or null. When set, import clusters its current text
        /// and results go back to it through UpdateEditor. When null, the user picks both the
        /// source file and the save file.
        /// </summary>
        internal meEditor pCaller;
        /// <summary>
        /// Counts check events in the tree. It goes up on each check and down on each uncheck,
        /// including the ones cascaded to child nodes. lnkAddCriteria needs it to be at least 1.
        /// </summary>
        private int icheckCount = 0;
        /// <summary>
        /// Maps a record number to its find text and replacement text. Add2SavedList creates it on
        /// the first added update, and it is passed unchanged to ClusterReplace.
        /// </summary>
        private Dictionary<int, Dictionary<string, string>> saved_changes;
        /// <summary>
        /// The tags used by the last cluster run, kept so ClusterReplace works on the same fields
        /// that were clustered.
        /// </summary>
        private String[] ptag_list;
        /// <summary>
        /// Set by import when the source is a delimited .txt file, and not reset anywhere in this
        /// form. It makes field entry read column numbers and makes output go back through
        /// ExtractTabDelimited.
        /// </summary>
        private bool IsDelimited = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel PStart;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdCustom;
        private System.Windows.Forms.RadioButton rdControlData;
        private System.Windows.Forms.RadioButton rdAll;
        private System.Windows.Forms.Button cmdImport;
        private System.Windows.Forms.PictureBox cmdOpen;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel PGenerate;
        private System.Windows.Forms.ComboBox cmbClusterField;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button cmdGenerateCluster;
        private System.Windows.Forms.Panel PClusteredData;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbclusteringalgorithm;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtSource;
        private System.Windows.Forms.TextBox txtFields;
        private System.Windows.Forms.TextBox txtClusterSubfields;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TreeView tree_cluster;
        private System.Windows.Forms.ComboBox cmbClusterSize;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.LinkLabel lnkClose;
        private System.Windows.Forms.LinkLabel lnkEditCluster;
        private System.Windows.Forms.TextBox txtEditValue;
        private System.Windows.Forms.LinkLabel lnkAddCriteria;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.Label lbStatus2;
        private System.Windows.Forms.Label lbStatus3;
        private System.Windows.Forms.ComboBox cmbAlg;
        private System.Windows.Forms.ComboBox cmbSortBy;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox ckDisplayOnly;
        private System.Windows.Forms.LinkLabel lnkRecluster;
        private System.Windows.Forms.TextBox txtClusterSearch;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox ckExtractRecords;
        private System.Windows.Forms.CheckBox ckFingerPrintKey;

        /// <summary>
        /// Temp path used as clsqlite's connection string. Import creates it, and every later
        /// generate run reuses it, so reclustering does not reindex the source.
        /// </summary>
        private string pInternal_Cluster_Database = "";
        /// <summary>
        /// The MARC text file being clustered. For delimited input it is replaced by the converted
        /// temp file, so replace and extract work on the converted data.
        /// </summary>
        private string pSourceFile = "";
        /// <summary>
        /// Maps a GUID string to the child nodes of one cluster. Children wait here until their
        /// parent is first expanded, so the tree is built with one placeholder child per cluster.
        /// </summary>
        private Hashtable virtualList = new Hashtable();

        /// <summary>
        /// Tags of checked nodes gathered for extraction; a single item may hold several
        /// comma-separated record ids.
        /// </summary>
        private List<string> extraction_list = new List<string>();
        public frmClustering()
        {
            InitializeComponent();
        }
        private void textBoxCClass4_TextChanged(object sender, EventArgs e)
        {
        }
        private void pictureBox2_Click(object sender, EventArgs e)
        {
        }
        private void groupBox2_Enter(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Indexes the chosen fields of the source into a new temp database, then shows the
        /// generate panel with default choices. Errors stop the method before that panel appears.
        /// </summary>
        private void cmdImport_Click(object sender, EventArgs e)
        {
            // Each import gets a fresh database path, so an earlier index is never reused after
            // importing again.
            pInternal_Cluster_Database = cglobal.mglobal.GenerateTempFile("");
            if (pCaller != null)
            {
                this.pSourceFile = cglobal.mglobal.GenerateTempFile("");
                // Saving the editor's text to a temp file means unsaved edits in the editor are
                // what gets clustered.
                pCaller.SaveFile(this.pSourceFile, false, false);
            }
            else
            {
                this.pSourceFile = txtSource.Text;
            }

            // Can only be empty on the no-caller path, when the source text box is blank.
            if (String.IsNullOrEmpty(pSourceFile))
            {
                cglobal.mglobal.RaiseError("You must define an input file.");
                return;
            }


            string sSource = this.pSourceFile;
            String[] sFields;
            // Controlled data uses a fixed list of 17 name and subject tags. Custom splits
            // txtFields on commas without trimming, so "650, 700" gives " 700". Otherwise the
            // single marker "all" is passed.
            if (rdControlData.Checked)
            {
                //Process controlled data
                sFields = new String[] { "100", "110", "111", "130", "600", "610", "611", "630", "650", "651", "653", "654", "655", "700", "710", "711", "730" };
            }
            else if (rdCustom.Checked)
            {
                sFields = txtFields.Text.Split(",".ToCharArray());
            }
            else
            {
                sFields = new string[] { "all" };
            }

            meparsemarkup.delimitedText delimFile = new meparsemarkup.delimitedText();
            delimFile.UpdateStatus += new meparsemarkup.ProcessedRecord(this.ObjMarcUp_UpdateStatus);
            int column_count = -1;
            // The file must both end in .txt and pass the helper's delimiter check; that check
            // also fills column_count.
            if (sSource.ToLower().EndsWith(".txt") && meparsemarkup.helpers.IsDelimited(sSource, ref column_count) == true)
            {
                IsDelimited = true;
                string[] column_list = new string[column_count];
                for (int i = 0; i < column_list.Length; i++)
                {
                    // Column i becomes tag 100+i, so a file with 3 columns maps to 100, 101 and
                    // 102.
                    column_list[i] = (100 + i).ToString();
                }

                if (sFields[0] != "all")
                {
                    //Convert columns to 100 column
                    for (int i = 0; i < sFields.Length; i++)
                    {
                        try
                        {
                            // Columns are zero-based offsets, so "0,2" becomes 100 and 102.
                            // Convert.ToInt32 accepts surrounding spaces, but any non-number entry
                            // ends the import.
                            sFields[i] = (100 + System.Convert.ToInt32(sFields[i])).ToString();
                        }
                        catch
                        {
                            cglobal.mglobal.RaiseError("Column format is invalid.  Columns must be defined as comma delimited number (i.e.: 1,2,4)...stopping");
                            return;
                        }
                    }                    
                }
                else
                {
                    // With "all", every column's tag is listed explicitly instead of passing the
                    // marker.
                    sFields = new string [column_count];
                    for (int i = 0; i < column_count; i++)
                    {
                        sFields[i] = (100 + i).ToString();
                    }
                }

                // From here pSourceFile names the converted file; the original .txt is only read
                // by the conversion below.
                pSourceFile = cglobal.mglobal.GenerateTempFile("");

                // Builds one rule per column: tab index i, an indicator string of two backslash
                // characters, and subfield a of field 100+i.
                meparsemarkup.delimitedText.T_Fields[] delimRules = new meparsemarkup.delimitedText.T_Fields[column_list.Length];
                for (int i = 0; i < column_list.Length; i++)
                {
                    delimRules[i].lng_Tab = i;
                    delimRules[i].str_Indicators = "\\\\";
                    delimRules[i].str_MARC_Field = column_list[i] + "$a";
                }

                delimFile.TextQualifier = "\"";

                delimFile.processFile2MARC(sSource, pSourceFile, delimRules, null, false);
                sSource = pSourceFile;
            }

            lbStatus.Text = "Indexing File...please wait.";
            // Lets the status label repaint before the indexing call blocks the UI thread.
            System.Windows.Forms.Application.DoEvents();


            try
            {
                clsqlite objClustering = new clsqlite();

                bool has_been_checked = false;

                objClustering.TitleTag = "245$a";
                objClustering.global_connection_string = pInternal_Cluster_Database;
                objClustering.DoSQLite(sSource, sFields);

                // clsqlite reports failure through LastError instead of throwing; an empty string
                // means the index was built.
                String err = objClustering.LastError;
                has_been_checked = true;
                if (err.Length > 0)
                {
                    cglobal.mglobal.RaiseError(err);
                    return;
                }

                // Default choices are the first field option, Levenshtein (index 1), "cluster >
                // 1", and numeric sort.
                cmbClusterField.SelectedIndex = 0;
                cmbclusteringalgorithm.SelectedIndex = 1;
                cmbClusterSize.SelectedIndex = 1;
                cmbSortBy.SelectedIndex = 0;


                if (IsDelimited)
                {
                    // For delimited input the field box shows a prompt that must be replaced with
                    // column numbers, because generate parses this text as columns.
                    cmbClusterField.Text = "Enter column number to cluster (i.e. 0,1,2)";
                }

                PGenerate.BringToFront();
                cmbClusterField.Focus();
                System.Windows.Forms.Application.DoEvents();

                if (has_been_checked == false)
                {
                    cglobal.mglobal.RaiseError("Unabled to load dependency files...stopping.");
                }
            }
            catch (Exception ex)
            {
                cglobal.mglobal.RaiseError("Error Raised: \n\n" + ex.ToString());
            }
        }

        /// <summary>
        /// Receives progress events from the delimited conversion and takes no action on them.
        /// </summary>
        private void ObjMarcUp_UpdateStatus(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Queries the index for the selected tags and groups the rows into clusters. Each row is
        /// read as value, count and record ids separated by tabs. Each cluster is an ArrayList of
        /// cluster_data_structure variants, and new rows are compared only against variant 0. The
        /// clusters are then shown as tree nodes with lazily loaded children.
        /// </summary>
        private void cmdGenerateCluster_Click(object sender, EventArgs e)
        {
            String[] seltag;
            // The two named choices are matched case-insensitively to fixed lists of 8 name tags
            // and 9 subject tags; any other text is parsed below.
            switch (cmbClusterField.Text.ToLower())
            {
                case "names (1xx, 7xx)":
                    seltag = new String[] { "100", "110", "111", "130", "700", "710", "711", "730" };
                    break;
                case "subjects (6xx)":
                    seltag = new String[] { "600", "610", "611", "630", "650", "651", "653", "654", "655" };
                    break;
                default:
                    if (IsDelimited)
                    {
                        // Column numbers are converted the same way as on import, so "1" becomes
                        // tag 101.
                        seltag = cmbClusterField.Text.Split(",".ToCharArray());
                        for (int i = 0; i < seltag.Length; i++)
                        {
                            try
                            {
                                seltag[i] = (100 + System.Convert.ToInt32(seltag[i])).ToString();
                            }
                            catch
                            {
                                cglobal.mglobal.RaiseError("Value must be a set of delimited column numbers...stopping");
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Non-delimited input takes the typed text as raw comma-separated tags.
                        seltag = cmbClusterField.Text.Split(",".ToCharArray());
                    }

                    break;
            }

            ptag_list = seltag;

            string[] co = null;
            if (ckDisplayOnly.Checked)
            {
                string tstring = txtClusterSubfields.Text;
                co = new string[tstring.Length];
                for (int i = 0; i < tstring.Length; i++)
                {
                    co[i] = tstring[i].ToString();
                }
            }


            // Combo index 0 maps to composite and index 1 to Levenshtein. Any other index, such as
            // -1 when the typed text matches no item, keeps the Levenshtein default.
            CLUSTERING_ALGORITHMS cluster_algorithm = CLUSTERING_ALGORITHMS.levenshtein;
            int iint = cmbclusteringalgorithm.SelectedIndex;
            switch (iint)
            {
                case 0:
                    cluster_algorithm = CLUSTERING_ALGORITHMS.composite;
                    break;
                case 1:
                    cluster_algorithm = CLUSTERING_ALGORITHMS.levenshtein;
                    cmbclusteringalgorithm.SelectedIndex = 1;
                    break;
            }

            // In extraction mode the update controls are hidden and Process Selections is enabled
            // at once, since extraction needs only checked nodes.
            if (ckExtractRecords.Checked)
            {
                lnkAddCriteria.Visible = false;
                txtEditValue.Visible = false;
                lnkEditCluster.Enabled = true;
            }

            // Setting cmbAlg raises its SelectedIndexChanged. That handler reruns clustering only
            // while PClusteredData is frontmost, and it brings PGenerate forward before calling
            // here, so this assignment does not start a second run.
            cmbAlg.SelectedIndex = cmbclusteringalgorithm.SelectedIndex;

            lbStatus2.Text = "Extracting data...please wait.";
            System.Windows.Forms.Application.DoEvents();

            clsqlite objClustering = new clsqlite();
            bool bljia = false;
            objClustering.global_connection_string = pInternal_Cluster_Database;
            objClustering.TitleTag = "245$a";
            string[] l = objClustering.DoSQLiteQuery(seltag);
            bljia = true;
            string err = objClustering.LastError;
            if (err.Length > 0)
            {
                cglobal.mglobal.RaiseError(err);
                return;
            }

            tree_cluster.Nodes.Clear();
            lbStatus2.Text = "Generating Clusters...Please Wait";
            System.Windows.Forms.Application.DoEvents();

            // With no rows the form closes after the message.
            if (l.Length == 0)
            {
                cglobal.mglobal.RaiseMessage("No clusters created that meet your criteria.  Closing.");
                this.Close();
            }
            else
            {
                // start holds the index of the last cluster that matched or was created, and the
                // inner loop begins there, so clusters before it are not compared again.
                ArrayList container = new ArrayList();
                cluster_data_structure t = new cluster_data_structure();
                int start = 0;

                {
                    int lcount = l.Count();
                    for (int i = 0; i < lcount; i++)
                    {
                        String[] temporary = l[i].ToString().Split("\t".ToCharArray());
                        bool IsMatch = false;

                        // sdata holds only the chosen subfields, trimmed. For example, "$aSmith,
                        // John,$d1950-" with subfields "a" gives "$aSmith, John".
                        string sdata = ExtractClusterString(temporary[0], txtClusterSubfields.Text.ToCharArray());
                        if (ckFingerPrintKey.Checked)
                        {
                            // When fingerprint keys are on, the fingerprint is what gets compared
                            // and stored as MatchLabel. Label still comes from the raw value
                            // unless display-only is checked.
                            sdata = meedit60.FingerPrintExtensions.fingerprint(sdata);
                        }

                        int container_count = container.Count;
                        for (int a = start; a < container_count; a++)
                        {
                            ArrayList container_container = (ArrayList)container[a];
                            if (container_container.Count > 0)
                            {
                                cluster_data_structure newrecord = (cluster_data_structure)container_container[0];
                                // Allows about 10% of the cluster's first length. For length 20
                                // that is 20 - (int)18.0 = 2; for length 5 it is 5 - (int)4.5 = 1.
                                int allowed_variation = newrecord.StringLength - (int)(((double)newrecord.StringLength * .9));

                                // Two empty values are merged into variant 0: the counts are added
                                // and the ids appended after a comma.
                                if (newrecord.StringLength == 0 && sdata.Length == 0)
                                {
                                    t = (cluster_data_structure)container_container[0];
                                    t.ClusterCount = (Convert.ToInt32(t.ClusterCount) + Convert.ToInt32(temporary[1])).ToString();
                                    t.rec_ids += "," + temporary[2];
                                    container_container[0] = t;
                                    container[a] = container_container;
                                    start = a;
                                    IsMatch = true;
                                }
                                else if (newrecord.StringLength != 0 && ((newrecord.StringLength - sdata.Length) <= allowed_variation))
                                {
                                    if (cluster_algorithm == CLUSTERING_ALGORITHMS.levenshtein)
                                    {
                                        // Uses the same allowed_variation as its edit limit, so a
                                        // 20-character label accepts a value up to 2 edits away.
                                        if (meedit60.LevenshteinDistanceExtensions.LevenshteinDistance(sdata, newrecord.MatchLabel, false) <= allowed_variation)
                                        {
                                            //Need to get the proper index;
                                            int idx = -1;
                                            // An existing variant with identical text is looked up
                                            // only in display-only mode. Otherwise every matching
                                            // row is added as a new variant, even when its text
                                            // repeats an earlier one.
                                            if (ckDisplayOnly.Checked)
                                            {
                                                idx = FindCluterMatch(container_container, sdata);
                                            }

                                            if (idx > -1)
                                            {
                                                t = (cluster_data_structure)container_container[idx];
                                                t.rec_ids += "," + temporary[2];
                                                t.ClusterCount = (Convert.ToInt32(t.ClusterCount) + Convert.ToInt32(temporary[1])).ToString();
                                                container_container[idx] = t;
                                            }
                                            else
                                            {
                                                t = new cluster_data_structure();
                                                t.StringLength = sdata.Length;
                                                if (!ckDisplayOnly.Checked)
                                                {
                                                    t.Label = temporary[0];
                                                }
                                                else
                                                {
                                                    t.Label = sdata;
                                                }
                                                t.MatchLabel = sdata;
                                                t.rec_ids = temporary[2];
                                                t.ClusterCount = temporary[1];
                                                container_container.Add(t);
                                            }
                                            container[a] = container_container;
                                            start = a;
                                            IsMatch = true;
                                        }
                                    }

                                    else if (cluster_algorithm == CLUSTERING_ALGORITHMS.composite)
                                    {
                                        // Composite matching uses no edit limit; a FuzzyMatch
                                        // score above 0.97 against variant 0 joins the cluster.
                                        double distance = meedit60.StringExtensions.FuzzyMatch(sdata, newrecord.MatchLabel);
                                        if (distance > .97)
                                        {
                                            //Need to get the proper index;
                                            int idx = -1;
                                            if (ckDisplayOnly.Checked)
                                            {
                                                idx = FindCluterMatch(container_container, sdata);
                                            }
                                            if (idx > -1)
                                            {
                                                t = (cluster_data_structure)container_container[idx];
                                                t.rec_ids += "," + temporary[2];
                                                t.ClusterCount = (Convert.ToInt32(t.ClusterCount) + Convert.ToInt32(temporary[1])).ToString();
                                                container_container[idx] = t;
                                            }
                                            else
                                            {
                                                t = new cluster_data_structure();
                                                t.StringLength = sdata.Length;
                                                if (!ckDisplayOnly.Checked)
                                                {
                                                    t.Label = temporary[0];
                                                }
                                                else
                                                {
                                                    t.Label = sdata;
                                                }
                                                t.MatchLabel = sdata;
                                                t.rec_ids = temporary[2];
                                                t.ClusterCount = temporary[1];
                                                container_container.Add(t);
                                            }
                                            container[a] = container_container;
                                            start = a;
                                            IsMatch = true;
                                        }
                                    }
                                }
                            }
                            // The first cluster that accepts the row wins, and later clusters are
                            // not tried.
                            if (IsMatch)
                            {
                                break;
                            }
                        }
                        if (!IsMatch)
                        {
                            // container_count is the index the new cluster will take, so start
                            // points at it.
                            start = container_count;
                            //now we must add new data to the container
                            ArrayList container_object = new ArrayList();
                            t = new cluster_data_structure();
                            t.StringLength = sdata.Length;
                            if (!ckDisplayOnly.Checked)
                            {
                                t.Label = temporary[0];
                            }
                            else
                            {
                                t.Label = sdata;
                            }
                            t.MatchLabel = sdata;
                            t.rec_ids = temporary[2];
                            t.ClusterCount = temporary[1];
                            container_object.Add(t);
                            container.Add(container_object);
                        }
                    }
                }
                //Completed Gathering Clusters
                //Now I initialize the tree control and display the clusters...
                int clustersize = 1;

                // Cluster size counts variants, not records. Index 0 gives -1, so every cluster
                // passes Count > -1; index 1 needs at least 2 variants, and index 2 needs at least
                // 6.
                int iint2 = cmbClusterSize.SelectedIndex;
                switch (iint2)
                {
                    case 0:
                        clustersize = -1;
                        break;
                    case 1:
                        clustersize = 1;
                        break;
                    case 2:
                        clustersize = 5;
                        break;
                    default:
                        clustersize = 1;
                        break;
                }

                List<TreeNode> treenodelist = new List<TreeNode>();
                tree_cluster.BeginUpdate();
                TreeNode childnode = new TreeNode();
                foreach (ArrayList innercontainer in container)
                {
                    int container_index = 1;
                    //Miniature Node List
                    string virtalatenodeID = System.Guid.NewGuid().ToString();
                    TreeNode parent = new TreeNode();
                    List<TreeNode> minilist = new List<TreeNode>();
                    int cluster_count = 0;
                    if (innercontainer.Count > clustersize)
                    {
                        foreach (cluster_data_structure p in innercontainer)
                        {
                            // The first variant supplies the parent's text and adds the one
                            // placeholder child named VIRT, whose Text is the GUID that
                            // BeforeExpand reads.
                            if (container_index == 1)
                            {
                                parent.Text = p.Label;
                                parent.Tag = container_index;
                                TreeNode virtualnode = new TreeNode();
                                virtualnode.Text = virtalatenodeID;
                                virtualnode.Name = "VIRT";

                                parent.Nodes.Add(virtualnode);

                                // Child text is "count: label" and Tag holds the comma-separated
                                // record ids. Add2SavedList later strips the "count: " prefix to
                                // recover the find text.
                                childnode = new TreeNode(p.ClusterCount + ": " + p.Label);
                                childnode.Tag = p.rec_ids;
                                minilist.Add(childnode);
                                cluster_count += Convert.ToInt32(p.ClusterCount);
                            }
                            else
                            {
                                childnode = new TreeNode(p.ClusterCount + ": " + p.Label);
                                childnode.Tag = p.rec_ids;
                                minilist.Add(childnode);
                                cluster_count += Convert.ToInt32(p.ClusterCount);
                                // parent.Tag ends up as the number of variants in the cluster.
                                parent.Tag = container_index;
                            }

                            container_index = container_index + 1;
                        }

                        // Numeric sort puts the record total first, so variants counted 3 and 2
                        // under "Smith" give "(5) -- : Smith". Alphabetic sort puts the total
                        // last.
                        if (cmbSortBy.SelectedIndex == 0)
                        {
                            parent.Text = "(" + cluster_count.ToString() + ") -- : " + parent.Text;
                        }
                        else
                        {
                            parent.Text = parent.Text + " -- (" + cluster_count.ToString() + ")";
                        }

                        // The GUID is fresh for each cluster, so Hashtable.Add does not meet a
                        // duplicate key.
                        virtualList.Add(virtalatenodeID, minilist);
                        treenodelist.Add(parent);
                    }
                }

                // Nodes are added in one batch between BeginUpdate and EndUpdate, and the
                // comparator is set before EndUpdate repaints the tree.
                tree_cluster.Nodes.AddRange(treenodelist.ToArray());
                tree_cluster.TreeViewNodeSorter = new AlphanumComparator();
                tree_cluster.EndUpdate();
                tree_cluster.Invalidate();


                System.Windows.Forms.Application.DoEvents();
            }
            PClusteredData.BringToFront();

            if (bljia == false)
            {
                cglobal.mglobal.RaiseError("Unabled to load dependency files...stopping.");
            }
            return;
        }

        /// <summary>
        /// Returns the index of the first variant whose Label equals search_label, or -1. It is
        /// called only in display-only mode, where Label and MatchLabel are both sdata.
        /// </summary>
        private int FindCluterMatch(ArrayList t, String search_label)
        {
            int counter = 0;
            foreach (cluster_data_structure i in t)
            {
                if (i.Label == search_label)
                {
                    return counter;
                }
                counter += 1;
            }
            return -1;
        }

        /// <summary>
        /// Shows the start panel first. Without a caller, it clears the "[CURRENT FILE]"
        /// placeholder and lets the user type or browse for a source.
        /// </summary>
        private void frmClustering_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SaveRecentPrograms(new string[] { this.Name, this.Text});
            PStart.BringToFront();
            cglobal.mglobal.SizeLabels(this, false);

            if (pCaller == null)
            {
                this.txtSource.Text = "";
                this.txtSource.Enabled = true;
            }
        }
        /// <summary>
        /// Splits on "$" and skips the text before the first "$". It keeps the segments whose first
        /// character is one of the subfields, trims " .-,?!" from both ends, and adds "$" back. For
        /// "$aSmith.$d1950-" with "ad" the result is "$aSmith$d1950".
        /// </summary>
        private string ExtractClusterString(string s, char[] subfields)
        {
            string[] sarray = s.Split("$".ToCharArray());
            string return_string = "";
            int larray = sarray.Count();
            for (int i = 1; i < larray; i++)
            {
                if (Array.IndexOf(subfields, sarray[i][0]) > -1)
                {
                    return_string += "$" + sarray[i].Trim(" .-,?!".ToCharArray());
                }
            }
            return return_string;
        }

        private void rdCustom_CheckedChanged(object sender, EventArgs e)
        {
            if (rdCustom.Checked)
            {
                txtFields.Visible = true;
            }
            else
            {
                txtFields.Visible = false;
            }
        }

        private void frmClustering_FormClosing(object sender, FormClosingEventArgs e)
        {
            tree_cluster.Dispose();
            this.Dispose();
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// On first expansion the VIRT placeholder is swapped for the real children stored under
        /// its GUID. After that no VIRT node remains, so later expansions skip this. A missing key
        /// gives null from the Hashtable, the cast list's ToArray then throws, and the node is left
        /// empty.
        /// </summary>
        private void tree_cluster_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node.Nodes.ContainsKey("VIRT"))
            {
                try
                {
                    String hashID = e.Node.Nodes[0].Text;
                    e.Node.Nodes.Clear();
                    e.Node.Nodes.AddRange(((List<TreeNode>)virtualList[hashID]).ToArray());
                }
                catch (Exception ex)
                {
                    e.Node.Nodes.Clear();
                    System.Windows.Forms.MessageBox.Show("error loading virtual nodes\n" + ex.ToString());
                }
            }
        }

        private void lnkClose_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Applies saved updates or extracts checked records, then closes the form. It uses an edit
        /// object carrying the caller's encoding and log handle when there is a caller.
        /// </summary>
        private void lnkEditCluster_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            meedit60.meedit60 edit = cglobal.mglobal.CreateMEditObject(null);
            if (pCaller != null)
            {
                edit.FileEncoding = this.pCaller.pEncoding;
                edit.LogFileHandle = this.pCaller.logfilehandle;
            }
            int changes = 0;
            lbStatus3.Text = "Processing Changes....Please wait";
            System.Windows.Forms.Application.DoEvents();
            String sFileName = "";

            // A save path is asked for when there is no editor to receive results, or in
            // extraction mode. Its directory is stored as the next default.
            if (pCaller == null || ckExtractRecords.Checked == true)
            {
                //Get file name
                String pdir = "";
                cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "save", "", ref pdir);
                sFileName = cglobal.mglobal.SaveFile(pdir, "MarcEdit Mnemonic File (*.mrk)|*.mrk|Tab Delimited File (*.txt)|*.txt|All Files (*.*)|*.*", "mrk", "Save Cluster Changes To:");
                if (string.IsNullOrEmpty(sFileName))
                {
                    cglobal.mglobal.RaiseError("You must specify a source file to proceed.");
                    return;
                }
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "save", System.IO.Path.GetDirectoryName(sFileName));
            }




            if (!ckExtractRecords.Checked)
            {
                // ClusterReplace returns the path of its output file and reports the number of
                // changes through changes.
                string out_str = edit.ClusterReplace(this.pSourceFile, ptag_list, saved_changes, true, ref changes);
                if (IsDelimited)
                {
                    // Delimited sources are turned back into tab-separated lines before they are
                    // saved or handed back.
                    out_str = ExtractTabDelimited(out_str);
                }

                cglobal.mglobal.RaiseMessage(changes.ToString() + " changes have been made.");

                if (pCaller != null)
                {
                    cglobal.mglobal.UpdateEditor(pCaller, this.pSourceFile, out_str, changes, true, false);
                }
                else
                {
                    // Overwrites any existing file at the chosen path.
                    File.Copy(out_str, sFileName, true);
                    cglobal.mglobal.RaiseMessage("Updates saved to: " + sFileName);
                }
            }
            else
            {
                //Extract
                extraction_list = tree_cluster.Nodes.Descendants().Where(n => n.Checked == true).Select(n => n.Tag.ToString()).ToList();
                if (extraction_list != null && extraction_list.Count > 0)
                {
                    if (!this.IsDelimited)
                    {
                        edit.ClusterExtract(this.pSourceFile, sFileName, extraction_list, ref changes);
                    }
                    else
                    {
                        string extract_file = this.ExtractTabDelimited(this.pSourceFile, extraction_list);
                        File.Copy(extract_file, sFileName, true);
                        // Each extracted record is one tab-delimited line, so the count of lines
                        // is the count of records.
                        changes = File.ReadLines(extract_file).Count();
                    }
                    cglobal.mglobal.RaiseMessage(changes.ToString() + " records have been extracted.");
                }
                else
                {
                    cglobal.mglobal.RaiseError("No items have been selected for extraction.");
                }
            }


            // The form closes after processing, including when nothing was selected for
            // extraction.
            this.Close();
        }

        /// <summary>
        /// Reads MARC text in code page 1252 and writes one tab-joined line per record, in the same
        /// code page. Blank lines separate records; LDR and 008 lines are left out. When
        /// extraction_list is given, only the listed record numbers are written.
        /// </summary>
        private string ExtractTabDelimited(string sSource, List<string> extraction_list = null)
        {
            string temp_file = cglobal.mglobal.GenerateTempFile("");
            StreamReader sr = new StreamReader(sSource, Encoding.GetEncoding(1252), false);
            StreamWriter sw = new StreamWriter(temp_file, false, Encoding.GetEncoding(1252));
            if (extraction_list != null)
            {
                // A variant's ids come as one comma-separated item, such as "1,5".
                extraction_list = extraction_list.SelectMany(ids => ids.Split(',')).ToList();
                // Sorting is by string order; Contains below does not depend on the order.
                extraction_list.Sort();
            }

            List<string> temp_store = new List<string>();
            // Records are numbered from 1, as the cluster index numbers them.
            int record_count = 1;

            while (sr.Peek() > -1)
            {
                string rdata = sr.ReadLine();
                // A record is written only when a blank line follows it. Each blank line advances
                // record_count, including back-to-back blank lines.
                if (rdata.Trim().Length == 0)
                {
                    string rstring = String.Join("\t", temp_store);

                    if (extraction_list != null && !extraction_list.Contains(record_count.ToString()))
                    {
                        rstring = "";
                    }

                    if (!string.IsNullOrEmpty(rstring))
                    {
                        sw.WriteLine(rstring);
                    }
                    temp_store.Clear();
                    record_count++;
                }
                else if (!rdata.StartsWith("=LDR") && !rdata.StartsWith("=008"))
                {
                    // Drops the 10-character mnemonic prefix, so "=100  \\$aSmith" becomes
                    // "Smith". The prefix must match the layout the delimited conversion produced.
                    string val = rdata.Substring("=xxx    $a".Length);
                    temp_store.Add(val);
                }
            }
            sr.Close();
            sw.Close();
            return temp_file;
        }

        /// <summary>
        /// Checking a parent expands it before checking its children. Expanding first makes
        /// BeforeExpand load the real children, so they get checked instead of the placeholder.
        /// Each child check raises this handler again, so icheckCount also counts children.
        /// </summary>
        private void tree_cluster_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Checked)
            {
                icheckCount += 1;

                if (!ckExtractRecords.Checked)
                {
                    txtEditValue.Visible = true;
                    lnkAddCriteria.Visible = true;
                }
                if (e.Node.Nodes.Count > 0)
                {
                    e.Node.Expand();
                    for (int i = 0; i < e.Node.Nodes.Count; i++)
                    {
                        e.Node.Nodes[i].Checked = true;
                    }
                }
            }
            else
            {
                icheckCount -= 1;
                if (icheckCount <= 0 && ckExtractRecords.Visible == false)
                {
                    txtEditValue.Visible = false;
                    lnkAddCriteria.Visible = false;
                }
                if (e.Node.Nodes.Count > 0)
                {
                    for (int i = 0; i < e.Node.Nodes.Count; i++)
                    {
                        e.Node.Nodes[i].Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the selected text from its first "$" into the edit box, so "3: $aSmith" gives
        /// "$aSmith". Text with no "$" is copied whole.
        /// </summary>
        private void tree_cluster_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.IsSelected)
            {
                string sdata = e.Node.Text;
                if (sdata.IndexOf("$") > -1)
                {
                    sdata = sdata.Substring(sdata.IndexOf("$"));
                }
                txtEditValue.Text = sdata;
            }
        }

        /// <summary>
        /// Saves the edit text as the replacement for the selected variants, then removes them from
        /// the tree. A checked top-level node contributes all its children and is removed. An
        /// unchecked but expanded node contributes only its checked children, which are removed.
        /// </summary>
        private void lnkAddCriteria_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (icheckCount >= 1)
            {
                int cCount = tree_cluster.Nodes.Count;
                ArrayList y = new System.Collections.ArrayList();
                ArrayList y2 = new ArrayList();
                for (int i = 0; i < cCount; i++)
                {
                    if (tree_cluster.Nodes[i].Checked == true)
                    {
                        foreach (TreeNode n in tree_cluster.Nodes[i].Nodes)
                        {
                            Add2SavedList((string)n.Tag, n.Text, this.txtEditValue.Text);
                        }
                        y.Add(i);
                    }
                    else if (tree_cluster.Nodes[i].IsExpanded)
                    {
                        y2 = new ArrayList();
                        for (int j = 0; j < tree_cluster.Nodes[i].Nodes.Count; j++)
                        {
                            if (tree_cluster.Nodes[i].Nodes[j].Checked == true)
                            {
                                Add2SavedList((string)tree_cluster.Nodes[i].Nodes[j].Tag, tree_cluster.Nodes[i].Nodes[j].Text, this.txtEditValue.Text);

                                y2.Add(j);
                            }
                        }
                        //clean n.Nodes list
                        for (int k = y2.Count - 1; k >= 0; k--)
                        {
                            tree_cluster.Nodes[i].Nodes.RemoveAt((int)y2[k]);
                        }

                    }
                }
                //Now remove the nodes
                if (y.Count > 0)
                {
                    for (int x = y.Count - 1; x >= 0; x--)
                    {
                        tree_cluster.Nodes.RemoveAt((int)y[x]);
                    }
                }
                txtEditValue.Text = "";
                lnkEditCluster.Enabled = true;
            }
            else
            {
                cglobal.mglobal.RaiseError("No nodes have been selected.");
            }
        }

        /// <summary>
        /// Strips the "count: " prefix from the node text and records the replacement for every id
        /// in sid. A repeated find text for the same record overwrites the earlier replacement;
        /// different find texts build up.
        /// </summary>
        private void Add2SavedList(string sid, string sfind, string sreplace)
        {
            if (sfind.IndexOf(": ") > -1)
            {
                sfind = sfind.Substring(sfind.IndexOf(":") + 1).TrimStart();
            }
            string[] Record_IDs = sid.Split(",".ToCharArray());
            int lCount2 = Record_IDs.Length;
            for (int i = 0; i < lCount2; i++)
            {
                if (saved_changes == null)
                {
                    saved_changes = new Dictionary<int, Dictionary<string, string>>();
                }

                if (saved_changes.ContainsKey(Convert.ToInt32(Record_IDs[i])))
                {
                    //Data exists
                    //add value to inner dictionary
                    saved_changes[Convert.ToInt32(Record_IDs[i])][sfind] = sreplace;
                }
                else
                {
                    Dictionary<string, string> dct = new Dictionary<string, string>();
                    dct.Add(sfind, sreplace);
                    saved_changes.Add(Convert.ToInt32(Record_IDs[i]), dct);
                }
            }
        }

        /// <summary>
        /// Remembers the chosen directory for next time. A .txt choice disables the controlled-data
        /// option and switches the custom option to column numbers; nothing in this form enables it
        /// again.
        /// </summary>
        private void cmdOpen_Click(object sender, EventArgs e)
        {
            String pdir = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "open", cglobal.mglobal.UserDataPath(), ref pdir);

            String m = cglobal.mglobal.OpenFile(pdir, "MARC Text Files (*.mrk)|*.mrk|Tab Delimited File (*.txt)|*.txt|All Files (*.*)|*.*", "*.mrk", cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "global", "tooltip/open", "Open File"));
            if (m.Length != 0)
            {
                txtSource.Text = m;
                cglobal.cxmlini.SaveSettings(cglobal.mglobal.XMLPath(), "settings", "open", System.IO.Path.GetDirectoryName(m));
            }

            if (!String.IsNullOrEmpty(m) && m.ToLower().EndsWith(".txt"))
            {
                rdControlData.Enabled = false;
                rdCustom.Checked = true;
                rdCustom.Text = "Index Column Numbers (ex. 0,1,3,5)";
            }
        }

        /// <summary>
        /// BringToFront makes a control index 0 in Controls, so this reruns clustering only while
        /// the results panel is showing. PGenerate is brought forward before the call, which keeps
        /// cmdGenerateCluster_Click's own cmbAlg update from running it again.
        /// </summary>
        private void cmbAlg_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (base.Controls[0] == PClusteredData)
            {
                PGenerate.BringToFront();
                System.Windows.Forms.Application.DoEvents();
                cmbclusteringalgorithm.SelectedIndex = cmbAlg.SelectedIndex;
                cmdGenerateCluster_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// Returns to the options panel with the results panel's algorithm chosen, but does not run
        /// clustering.
        /// </summary>
        private void lnkRecluster_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PGenerate.BringToFront();
            cmbclusteringalgorithm.SelectedIndex = cmbAlg.SelectedIndex;
            System.Windows.Forms.Application.DoEvents();
        }

        private void txtClusterSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                cglobal.mglobal.RaiseMessage(DoClusterSearch(txtClusterSearch.Text).ToString() + " items found and selected.");
            }
        }

        /// <summary>
        /// Does a case-insensitive substring match on top-level nodes only and returns how many
        /// matched. Each match is checked, so AfterCheck also checks its children. Empty text
        /// matches every node.
        /// </summary>
        private int DoClusterSearch(string text)
        {
            int a = 0;
            for (int i = 0; i < tree_cluster.Nodes.Count; i++)
            {
                if (tree_cluster.Nodes[i].Text.ToLower().IndexOf(text.ToLower()) > -1)
                {
                    tree_cluster.Nodes[i].Checked = true;
                    a++;
                }
            }

            return a;
        }

        /// <summary>
        /// Disposes the designer's component container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three panels at nearly the same position; which one is visible depends only
        /// on BringToFront. It also wires the event handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmClustering));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.PStart = new System.Windows.Forms.Panel();
            this.lbStatus = new System.Windows.Forms.Label();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtFields = new System.Windows.Forms.TextBox();
            this.rdCustom = new System.Windows.Forms.RadioButton();
            this.rdControlData = new System.Windows.Forms.RadioButton();
            this.rdAll = new System.Windows.Forms.RadioButton();
            this.cmdImport = new System.Windows.Forms.Button();
            this.cmdOpen = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.PGenerate = new System.Windows.Forms.Panel();
            this.ckFingerPrintKey = new System.Windows.Forms.CheckBox();
            this.ckExtractRecords = new System.Windows.Forms.CheckBox();
            this.ckDisplayOnly = new System.Windows.Forms.CheckBox();
            this.cmbSortBy = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.lbStatus2 = new System.Windows.Forms.Label();
            this.cmbClusterSize = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtClusterSubfields = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbclusteringalgorithm = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbClusterField = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmdGenerateCluster = new System.Windows.Forms.Button();
            this.PClusteredData = new System.Windows.Forms.Panel();
            this.txtClusterSearch = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.lnkRecluster = new System.Windows.Forms.LinkLabel();
            this.cmbAlg = new System.Windows.Forms.ComboBox();
            this.lbStatus3 = new System.Windows.Forms.Label();
            this.lnkAddCriteria = new System.Windows.Forms.LinkLabel();
            this.txtEditValue = new System.Windows.Forms.TextBox();
            this.lnkClose = new System.Windows.Forms.LinkLabel();
            this.lnkEditCluster = new System.Windows.Forms.LinkLabel();
            this.tree_cluster = new System.Windows.Forms.TreeView();
            this.label5 = new System.Windows.Forms.Label();
            this.PStart.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).BeginInit();
            this.PGenerate.SuspendLayout();
            this.PClusteredData.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label1.Location = new System.Drawing.Point(10, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(165, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Data Clustering Tools";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 22);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(450, 79);
            this.label2.TabIndex = 1;
            this.label2.Text = "The data clustering tools provide a set of simplified clustering options for enhanced batch data cleanup.  For advanced clustering functionality, please consider using OpenRefine.";
            // 
            // PStart
            // 
            this.PStart.Controls.Add(this.lbStatus);
            this.PStart.Controls.Add(this.txtSource);
            this.PStart.Controls.Add(this.groupBox1);
            this.PStart.Controls.Add(this.cmdImport);
            this.PStart.Controls.Add(this.cmdOpen);
            this.PStart.Controls.Add(this.label3);
            this.PStart.Location = new System.Drawing.Point(5, 112);
            this.PStart.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.PStart.Name = "PStart";
            this.PStart.Size = new System.Drawing.Size(496, 316);
            this.PStart.TabIndex = 2;
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.Location = new System.Drawing.Point(14, 242);
            this.lbStatus.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(0, 17);
            this.lbStatus.TabIndex = 11;
            // 
            // txtSource
            // 
            this.txtSource.Enabled = false;
            this.txtSource.Location = new System.Drawing.Point(15, 41);
            this.txtSource.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtSource.Name = "txtSource";
            this.txtSource.Size = new System.Drawing.Size(413, 23);
            this.txtSource.TabIndex = 10;
            this.txtSource.Text = "[CURRENT FILE]";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Ivory;
            this.groupBox1.Controls.Add(this.txtFields);
            this.groupBox1.Controls.Add(this.rdCustom);
            this.groupBox1.Controls.Add(this.rdControlData);
            this.groupBox1.Controls.Add(this.rdAll);
            this.groupBox1.Location = new System.Drawing.Point(15, 76);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.groupBox1.Size = new System.Drawing.Size(439, 146);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // txtFields
            // 
            this.txtFields.Location = new System.Drawing.Point(30, 102);
            this.txtFields.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtFields.Name = "txtFields";
            this.txtFields.Size = new System.Drawing.Size(229, 23);
            this.txtFields.TabIndex = 11;
            this.txtFields.Visible = false;
            // 
            // rdCustom
            // 
            this.rdCustom.AutoSize = true;
            this.rdCustom.Location = new System.Drawing.Point(17, 78);
            this.rdCustom.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.rdCustom.Name = "rdCustom";
            this.rdCustom.Size = new System.Drawing.Size(151, 21);
            this.rdCustom.TabIndex = 2;
            this.rdCustom.Text = "Index Custom Fields";
            this.rdCustom.UseVisualStyleBackColor = true;
            this.rdCustom.CheckedChanged += new System.EventHandler(this.rdCustom_CheckedChanged);
            // 
            // rdControlData
            // 
            this.rdControlData.AutoSize = true;
            this.rdControlData.Checked = true;
            this.rdControlData.Location = new System.Drawing.Point(17, 54);
            this.rdControlData.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.rdControlData.Name = "rdControlData";
            this.rdControlData.Size = new System.Drawing.Size(251, 21);
            this.rdControlData.TabIndex = 1;
            this.rdControlData.TabStop = true;
            this.rdControlData.Text = "Index Controlled Data (1xx, 6xx, 7xx)";
            this.rdControlData.UseVisualStyleBackColor = true;
            // 
            // rdAll
            // 
            this.rdAll.AutoSize = true;
            this.rdAll.Location = new System.Drawing.Point(17, 30);
            this.rdAll.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.rdAll.Name = "rdAll";
            this.rdAll.Size = new System.Drawing.Size(112, 21);
            this.rdAll.TabIndex = 0;
            this.rdAll.Text = "Index All Data";
            this.rdAll.UseVisualStyleBackColor = true;
            // 
            // cmdImport
            // 
            this.cmdImport.Location = new System.Drawing.Point(323, 239);
            this.cmdImport.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.Size = new System.Drawing.Size(131, 33);
            this.cmdImport.TabIndex = 8;
            this.cmdImport.Text = "Import Data";
            this.cmdImport.UseVisualStyleBackColor = true;
            this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
            // 
            // cmdOpen
            // 
            this.cmdOpen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdOpen.Image = ((System.Drawing.Image)(resources.GetObject("cmdOpen.Image")));
            this.cmdOpen.Location = new System.Drawing.Point(432, 41);
            this.cmdOpen.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Size = new System.Drawing.Size(22, 22);
            this.cmdOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cmdOpen.TabIndex = 7;
            this.cmdOpen.TabStop = false;
            this.cmdOpen.Click += new System.EventHandler(this.cmdOpen_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 21);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 17);
            this.label3.TabIndex = 5;
            this.label3.Text = "Source File:";
            // 
            // PGenerate
            // 
            this.PGenerate.Controls.Add(this.ckFingerPrintKey);
            this.PGenerate.Controls.Add(this.ckExtractRecords);
            this.PGenerate.Controls.Add(this.ckDisplayOnly);
            this.PGenerate.Controls.Add(this.cmbSortBy);
            this.PGenerate.Controls.Add(this.label9);
            this.PGenerate.Controls.Add(this.lbStatus2);
            this.PGenerate.Controls.Add(this.cmbClusterSize);
            this.PGenerate.Controls.Add(this.label8);
            this.PGenerate.Controls.Add(this.txtClusterSubfields);
            this.PGenerate.Controls.Add(this.label7);
            this.PGenerate.Controls.Add(this.cmbclusteringalgorithm);
            this.PGenerate.Controls.Add(this.label6);
            this.PGenerate.Controls.Add(this.cmbClusterField);
            this.PGenerate.Controls.Add(this.label4);
            this.PGenerate.Controls.Add(this.cmdGenerateCluster);
            this.PGenerate.Location = new System.Drawing.Point(7, 112);
            this.PGenerate.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.PGenerate.Name = "PGenerate";
            this.PGenerate.Size = new System.Drawing.Size(496, 318);
            this.PGenerate.TabIndex = 3;
            // 
            // ckFingerPrintKey
            // 
            this.ckFingerPrintKey.AutoSize = true;
            this.ckFingerPrintKey.Checked = true;
            this.ckFingerPrintKey.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckFingerPrintKey.Location = new System.Drawing.Point(15, 102);
            this.ckFingerPrintKey.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ckFingerPrintKey.Name = "ckFingerPrintKey";
            this.ckFingerPrintKey.Size = new System.Drawing.Size(176, 21);
            this.ckFingerPrintKey.TabIndex = 22;
            this.ckFingerPrintKey.Text = "Use FingerPrint Tokens";
            this.ckFingerPrintKey.UseVisualStyleBackColor = true;
            // 
            // ckExtractRecords
            // 
            this.ckExtractRecords.AutoSize = true;
            this.ckExtractRecords.Location = new System.Drawing.Point(16, 198);
            this.ckExtractRecords.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ckExtractRecords.Name = "ckExtractRecords";
            this.ckExtractRecords.Size = new System.Drawing.Size(232, 21);
            this.ckExtractRecords.TabIndex = 21;
            this.ckExtractRecords.Text = "Activate Record Extraction Tools";
            this.ckExtractRecords.UseVisualStyleBackColor = true;
            // 
            // ckDisplayOnly
            // 
            this.ckDisplayOnly.AutoSize = true;
            this.ckDisplayOnly.Location = new System.Drawing.Point(16, 174);
            this.ckDisplayOnly.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.ckDisplayOnly.Name = "ckDisplayOnly";
            this.ckDisplayOnly.Size = new System.Drawing.Size(232, 21);
            this.ckDisplayOnly.TabIndex = 20;
            this.ckDisplayOnly.Text = "Only Display Clustered Subfields";
            this.ckDisplayOnly.UseVisualStyleBackColor = true;
            // 
            // cmbSortBy
            // 
            this.cmbSortBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSortBy.FormattingEnabled = true;
            this.cmbSortBy.Items.AddRange(new object[] {
            "Numerically [0-9]",
            "Alphabetically [A-Z]"});
            this.cmbSortBy.Location = new System.Drawing.Point(15, 288);
            this.cmbSortBy.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cmbSortBy.Name = "cmbSortBy";
            this.cmbSortBy.Size = new System.Drawing.Size(213, 25);
            this.cmbSortBy.TabIndex = 19;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 270);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(72, 17);
            this.label9.TabIndex = 18;
            this.label9.Text = "Sort Data:";
            // 
            // lbStatus2
            // 
            this.lbStatus2.AutoSize = true;
            this.lbStatus2.Location = new System.Drawing.Point(18, 289);
            this.lbStatus2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbStatus2.Name = "lbStatus2";
            this.lbStatus2.Size = new System.Drawing.Size(0, 17);
            this.lbStatus2.TabIndex = 17;
            // 
            // cmbClusterSize
            // 
            this.cmbClusterSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClusterSize.FormattingEnabled = true;
            this.cmbClusterSize.Items.AddRange(new object[] {
            "All",
            "cluster > 1",
            "cluster > 5"});
            this.cmbClusterSize.Location = new System.Drawing.Point(15, 242);
            this.cmbClusterSize.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cmbClusterSize.Name = "cmbClusterSize";
            this.cmbClusterSize.Size = new System.Drawing.Size(98, 25);
            this.cmbClusterSize.TabIndex = 16;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 224);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(113, 17);
            this.label8.TabIndex = 15;
            this.label8.Text = "Display Clusters:";
            // 
            // txtClusterSubfields
            // 
            this.txtClusterSubfields.Location = new System.Drawing.Point(15, 147);
            this.txtClusterSubfields.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtClusterSubfields.Name = "txtClusterSubfields";
            this.txtClusterSubfields.Size = new System.Drawing.Size(215, 23);
            this.txtClusterSubfields.TabIndex = 14;
            this.txtClusterSubfields.Text = "a";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 126);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(220, 17);
            this.label7.TabIndex = 13;
            this.label7.Text = "Cluster on the following Subfields:";
            // 
            // cmbclusteringalgorithm
            // 
            this.cmbclusteringalgorithm.FormattingEnabled = true;
            this.cmbclusteringalgorithm.Items.AddRange(new object[] {
            "Composite Coefficient",
            "Levenshtein Distance"});
            this.cmbclusteringalgorithm.Location = new System.Drawing.Point(15, 75);
            this.cmbclusteringalgorithm.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cmbclusteringalgorithm.Name = "cmbclusteringalgorithm";
            this.cmbclusteringalgorithm.Size = new System.Drawing.Size(215, 25);
            this.cmbclusteringalgorithm.TabIndex = 12;
            this.cmbclusteringalgorithm.Text = "Levenshtein Distance";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 55);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(181, 17);
            this.label6.TabIndex = 11;
            this.label6.Text = "Select Clustering Algorithm:";
            // 
            // cmbClusterField
            // 
            this.cmbClusterField.FormattingEnabled = true;
            this.cmbClusterField.Items.AddRange(new object[] {
            "Names (1xx, 7xx)",
            "Subjects (6xx)"});
            this.cmbClusterField.Location = new System.Drawing.Point(15, 26);
            this.cmbClusterField.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cmbClusterField.Name = "cmbClusterField";
            this.cmbClusterField.Size = new System.Drawing.Size(215, 25);
            this.cmbClusterField.TabIndex = 10;
            this.cmbClusterField.Text = "Names (1xx, 7xx)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 6);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(229, 17);
            this.label4.TabIndex = 9;
            this.label4.Text = "Select the data you want to cluster:";
            // 
            // cmdGenerateCluster
            // 
            this.cmdGenerateCluster.Location = new System.Drawing.Point(344, 272);
            this.cmdGenerateCluster.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cmdGenerateCluster.Name = "cmdGenerateCluster";
            this.cmdGenerateCluster.Size = new System.Drawing.Size(134, 33);
            this.cmdGenerateCluster.TabIndex = 8;
            this.cmdGenerateCluster.Text = "Generate Cluster";
            this.cmdGenerateCluster.UseVisualStyleBackColor = true;
            this.cmdGenerateCluster.Click += new System.EventHandler(this.cmdGenerateCluster_Click);
            // 
            // PClusteredData
            // 
            this.PClusteredData.Controls.Add(this.txtClusterSearch);
            this.PClusteredData.Controls.Add(this.label10);
            this.PClusteredData.Controls.Add(this.lnkRecluster);
            this.PClusteredData.Controls.Add(this.cmbAlg);
            this.PClusteredData.Controls.Add(this.lbStatus3);
            this.PClusteredData.Controls.Add(this.lnkAddCriteria);
            this.PClusteredData.Controls.Add(this.txtEditValue);
            this.PClusteredData.Controls.Add(this.lnkClose);
            this.PClusteredData.Controls.Add(this.lnkEditCluster);
            this.PClusteredData.Controls.Add(this.tree_cluster);
            this.PClusteredData.Controls.Add(this.label5);
            this.PClusteredData.Location = new System.Drawing.Point(5, 110);
            this.PClusteredData.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.PClusteredData.Name = "PClusteredData";
            this.PClusteredData.Size = new System.Drawing.Size(496, 315);
            this.PClusteredData.TabIndex = 4;
            // 
            // txtClusterSearch
            // 
            this.txtClusterSearch.Location = new System.Drawing.Point(84, 5);
            this.txtClusterSearch.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtClusterSearch.Name = "txtClusterSearch";
            this.txtClusterSearch.Size = new System.Drawing.Size(397, 23);
            this.txtClusterSearch.TabIndex = 16;
            this.txtClusterSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtClusterSearch_KeyDown);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(14, 7);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(57, 17);
            this.label10.TabIndex = 15;
            this.label10.Text = "Search:";
            // 
            // lnkRecluster
            // 
            this.lnkRecluster.AutoSize = true;
            this.lnkRecluster.Location = new System.Drawing.Point(18, 291);
            this.lnkRecluster.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkRecluster.Name = "lnkRecluster";
            this.lnkRecluster.Size = new System.Drawing.Size(68, 17);
            this.lnkRecluster.TabIndex = 14;
            this.lnkRecluster.TabStop = true;
            this.lnkRecluster.Text = "Recluster";
            this.lnkRecluster.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRecluster_LinkClicked);
            // 
            // cmbAlg
            // 
            this.cmbAlg.FormattingEnabled = true;
            this.cmbAlg.Items.AddRange(new object[] {
            "Composite Coefficient",
            "Levenshtein Distance"});
            this.cmbAlg.Location = new System.Drawing.Point(266, 38);
            this.cmbAlg.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cmbAlg.Name = "cmbAlg";
            this.cmbAlg.Size = new System.Drawing.Size(215, 25);
            this.cmbAlg.TabIndex = 13;
            this.cmbAlg.Text = "Levenshtein Distance";
            this.cmbAlg.SelectedIndexChanged += new System.EventHandler(this.cmbAlg_SelectedIndexChanged);
            // 
            // lbStatus3
            // 
            this.lbStatus3.AutoSize = true;
            this.lbStatus3.Location = new System.Drawing.Point(194, 291);
            this.lbStatus3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbStatus3.Name = "lbStatus3";
            this.lbStatus3.Size = new System.Drawing.Size(0, 17);
            this.lbStatus3.TabIndex = 11;
            // 
            // lnkAddCriteria
            // 
            this.lnkAddCriteria.AutoSize = true;
            this.lnkAddCriteria.Location = new System.Drawing.Point(194, 270);
            this.lnkAddCriteria.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkAddCriteria.Name = "lnkAddCriteria";
            this.lnkAddCriteria.Size = new System.Drawing.Size(83, 17);
            this.lnkAddCriteria.TabIndex = 10;
            this.lnkAddCriteria.TabStop = true;
            this.lnkAddCriteria.Text = "Add Update";
            this.lnkAddCriteria.Visible = false;
            this.lnkAddCriteria.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddCriteria_LinkClicked);
            // 
            // txtEditValue
            // 
            this.txtEditValue.Location = new System.Drawing.Point(192, 244);
            this.txtEditValue.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtEditValue.Name = "txtEditValue";
            this.txtEditValue.Size = new System.Drawing.Size(289, 23);
            this.txtEditValue.TabIndex = 9;
            this.txtEditValue.Visible = false;
            // 
            // lnkClose
            // 
            this.lnkClose.AutoSize = true;
            this.lnkClose.Location = new System.Drawing.Point(18, 267);
            this.lnkClose.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkClose.Name = "lnkClose";
            this.lnkClose.Size = new System.Drawing.Size(43, 17);
            this.lnkClose.TabIndex = 8;
            this.lnkClose.TabStop = true;
            this.lnkClose.Text = "Close";
            this.lnkClose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkClose_LinkClicked);
            // 
            // lnkEditCluster
            // 
            this.lnkEditCluster.AutoSize = true;
            this.lnkEditCluster.Enabled = false;
            this.lnkEditCluster.Location = new System.Drawing.Point(18, 244);
            this.lnkEditCluster.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkEditCluster.Name = "lnkEditCluster";
            this.lnkEditCluster.Size = new System.Drawing.Size(128, 17);
            this.lnkEditCluster.TabIndex = 7;
            this.lnkEditCluster.TabStop = true;
            this.lnkEditCluster.Text = "Process Selections";
            this.lnkEditCluster.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEditCluster_LinkClicked);
            // 
            // tree_cluster
            // 
            this.tree_cluster.CheckBoxes = true;
            this.tree_cluster.FullRowSelect = true;
            this.tree_cluster.Location = new System.Drawing.Point(17, 65);
            this.tree_cluster.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.tree_cluster.Name = "tree_cluster";
            this.tree_cluster.Size = new System.Drawing.Size(464, 172);
            this.tree_cluster.TabIndex = 6;
            this.tree_cluster.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tree_cluster_AfterCheck);
            this.tree_cluster.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tree_cluster_BeforeExpand);
            this.tree_cluster.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_cluster_AfterSelect);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 41);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(106, 17);
            this.label5.TabIndex = 5;
            this.label5.Text = "Clustered Data:";
            // 
            // frmClustering
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(514, 430);
            this.Controls.Add(this.PStart);
            this.Controls.Add(this.PGenerate);
            this.Controls.Add(this.PClusteredData);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "frmClustering";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Clustering Tools";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmClustering_FormClosing);
            this.Load += new System.EventHandler(this.frmClustering_Load);
            this.PStart.ResumeLayout(false);
            this.PStart.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmdOpen)).EndInit();
            this.PGenerate.ResumeLayout(false);
            this.PGenerate.PerformLayout();
            this.PClusteredData.ResumeLayout(false);
            this.PClusteredData.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The enum values are not the combo indexes: combo index 1 maps to levenshtein, which is
        /// 2. That mapping lives in the switch in cmdGenerateCluster_Click.
        /// </summary>
        private enum CLUSTERING_ALGORITHMS : int
        {
            composite = 0,
            dice = 1,
            levenshtein = 2,
        }
    }
}
