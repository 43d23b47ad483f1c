/*
 * Keeps a store of regular expressions as tab-separated lines in a text file under the config data
 * path, and can also search a remote store and post entries to it over HTTP. LoadExpressions fills
 * three parallel lists whose indexes match. The search methods fill lst_Results with "index: name"
 * entries, and the double-click handler parses that index back to load the editor fields. Saving
 * and deleting change the lists at current_expression, copy the file to a timestamped backup,
 * write the file again, then reload it and rerun an empty search. A public search replaces
 * list_expressions with remote results, and isPublic makes the next save append one line instead
 * of rewriting the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace MarcEdit
{
    public partial class frmExpressionStore : Form
    {
        /// <summary>
        /// Remote endpoint: the searches send GET requests with type and query parameters, and the
        /// save handler posts form data to it.
        /// </summary>
        private const string REGEX_URL = "https://expressions.example/software/regex_store.php";


        /// <summary>
        /// Set from ck_Public after each search. While true, LoadItem leaves Delete disabled and
        /// saving appends instead of rewriting. Every save resets it to false.
        /// </summary>
        internal bool isPublic = false;
        /// <summary>
        /// Holds entries in file order. Index i here matches index i in name_expressions and
        /// keyword_expressions, and it is the number shown before the colon in lst_Results.
        /// </summary>
        internal List<Expression_Structure> list_expressions = new List<Expression_Structure>();
        internal Dictionary<int, Expression_Structure> remote_expressions = new Dictionary<int, Expression_Structure>();
        /// <summary>
        /// Names only, searched by SearchName.
        /// </summary>
        internal List<string> name_expressions = new List<string>();
        /// <summary>
        /// Name, description and expression joined with tabs, so a metadata search matches text in
        /// any of the three.
        /// </summary>
        internal List<string> keyword_expressions = new List<string>();
        /// <summary>
        /// Index into list_expressions of the item in the editor, or -1 for a new or empty editor.
        /// Save replaces the entry at this index when it is not -1.
        /// </summary>
        internal int current_expression = -1;
        public frmExpressionStore()
        {
            InitializeComponent();
        }

        private void frmExpressionStore_Load(object sender, EventArgs e)
        {
            // The file must be loaded before the search. An empty query matches every entry
            // because IndexOf("") returns 0, and bsuppress hides the "Search Complete" message.
            LoadExpressions();
            SearchKeyword("", true);
            cglobal.mglobal.SizeLabels(this, false);
        }

        private void LoadExpressions()
        {
            // All three lists are cleared first so that repeated calls do not duplicate entries.
            // Any exception while reading is swallowed, which can leave the lists partly filled.
            list_expressions.Clear();
            name_expressions.Clear();
            keyword_expressions.Clear();

            try
            {
                if (File.Exists(cglobal.mglobal.ConfigDataPath() + "reg_expression_store.txt"))
                {
                    StreamReader sr = new StreamReader(cglobal.mglobal.ConfigDataPath() + "reg_expression_store.txt", new UTF8Encoding(false), false);
                    while (sr.Peek() > -1)
                    {
                        string line = sr.ReadLine();
                        if (line.Length > 0)
                        {
                            // Field order is expression, name, description, share flag, then an
                            // optional id. For example, "a+\tRun\tdesc\t1" gives expression "a+",
                            // name "Run", share true and id "".
                            string[] array_expression = line.Split("\t".ToCharArray());
                            Expression_Structure es = new Expression_Structure();
                            if (array_expression.Length >= 4)
                            {
                                es.name = array_expression[1];
                                // Reverses Normalize: the [\n] and [\r] markers become real line
                                // breaks again.
                                es.description = array_expression[2].Replace("[\\n]", "\n").Replace("[\\r]", "\r");
                                es.expression = array_expression[0];
                                // The flag is read as a number, so any nonzero value counts as
                                // shared. A non-numeric flag is read as not shared.
                                int share_flag;
                                es.share = int.TryParse(array_expression[3], out share_flag) && share_flag != 0;

                                if (array_expression.Length >= 5)
                                {
                                    es.id = array_expression[4];
                                }
                                else
                                {
                                    es.id = "";
                                }
                            }
                            else
                            {
                                // A line with fewer than four fields keeps only its first field as
                                // the expression, so a line with no tab becomes an unnamed,
                                // unshared entry.
                                es.expression = array_expression[0];
                                es.name = "";
                                es.description = "";
                                es.share = false;
                                es.id = "";
                            }

                            name_expressions.Add(es.name);
                            keyword_expressions.Add(es.name + "\t" + es.description + "\t" + es.expression);
                            // iposition records the entry's index in the lists.
                            es.iposition = name_expressions.Count - 1;
                            list_expressions.Add(es);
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
        /// Copies the entry at position into the editor fields. position must be a valid index into
        /// list_expressions, or the indexer throws.
        /// </summary>
        private void LoadItem(int position)
        {
            Expression_Structure es = list_expressions[position];
            txtid.Text = es.id;
            txt_ExpressionName.Text = es.name;
            txt_ExpressionDescription.Text = es.description;
            txt_Expression.Text = es.expression;
            ck_share.Checked = es.share;

            // Delete is enabled only for local entries. Remote results can still be copied and
            // saved.
            if (isPublic == false)
            {
                cmdDelete.Enabled = true;
            }

            cmdSave.Enabled = true;
            saveExpressionToolStripMenuItem.Enabled = true;
            cmdCopy.Enabled = true;
        }
        /// <summary>
        /// Runs when the Delete button is clicked. It removes the selected entry from all three
        /// lists together so their indexes stay aligned, then writes the file, reloads it and
        /// relists everything.
        /// </summary>
        private void cmdClose_Click(object sender, EventArgs e)
        {
            if (current_expression == -1 && lst_Results.SelectedIndex > -1)
            {
                // When no item is loaded, it takes the index from the text before the colon of the
                // selected row, for example "3: Trim spaces" gives 3.
                current_expression = Convert.ToInt32(lst_Results.SelectedItem.ToString().Split(":".ToCharArray())[0].Trim());
            }

            // An index of -1 or one past the end returns with nothing changed.
            if (current_expression < 0 || current_expression >= list_expressions.Count)
            {
                return;
            }

            list_expressions.RemoveAt(current_expression);
            name_expressions.RemoveAt(current_expression);
            keyword_expressions.RemoveAt(current_expression);

            current_expression = -1;
            // The file is written before LoadExpressions rereads it. In the other order, the
            // deleted line would come back.
            SaveExpressions();
            lst_Results.Items.Clear();
            LoadExpressions();
            ClearValues();
            SearchKeyword("", true);

        }

        /// <summary>
        /// Copies the expression text to the clipboard. Empty text and clipboard exceptions both
        /// report failure.
        /// </summary>
        private void cmdCopy_Click(object sender, EventArgs e)
        {
            try
            {
                if (!String.IsNullOrEmpty(txt_Expression.Text))
                {
                    Clipboard.SetText(txt_Expression.Text);
                    cglobal.mglobal.RaiseMessage("Data has been copied to the clipboard.");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("Data was unable to be copied to the clipboard.");
                }
            }
            catch
            {
                cglobal.mglobal.RaiseMessage("Data was unable to be copied to the clipboard.");
            }
        }

        /// <summary>
        /// In local mode the whole file is rewritten from list_expressions. In remote mode one line
        /// for remote_expression is appended. Remote mode with no value writes nothing, although
        /// the backup is still taken.
        /// </summary>
        private void SaveExpressions(bool remote = false, Expression_Structure? remote_expression = null)
        {
            BackUpLocalStore();

            if (!remote)
            {
                StreamWriter sw = new StreamWriter(cglobal.mglobal.ConfigDataPath() + "reg_expression_store.txt", false, new UTF8Encoding(false));
                for (int i = 0; i < list_expressions.Count; i++)
                {
                    string s = "";
                    Expression_Structure es = list_expressions[i];

                    // Convert.ToInt32 turns the share flag into 1 or 0, which LoadExpressions
                    // reads back as nonzero means shared. Name and description pass through
                    // Normalize so each record stays on one line.
                    s = es.expression + "\t" + Normalize(es.name) + "\t" + Normalize(es.description) + "\t" + Convert.ToInt32(es.share).ToString() + "\t" + es.id;
                    sw.WriteLine(s);
                }

                sw.Close();
            }
            else
            {
                if (remote_expression.HasValue)
                {
                    StreamWriter sw = new StreamWriter(cglobal.mglobal.ConfigDataPath() + "reg_expression_store.txt", true, new UTF8Encoding(false));
                    Expression_Structure es = remote_expression.Value;
                    // For an appended entry the share flag comes from the ck_share checkbox, not
                    // from the structure.
                    string s = es.expression + "\t" + Normalize(es.name) + "\t" + Normalize(es.description) + "\t" + Convert.ToInt32(ck_share.Checked).ToString() + "\t" + es.id;
                    sw.WriteLine(s);
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Prunes old backups, makes sure the backup folder exists, then copies the current store
        /// file into it under a timestamped name. Any exception is shown in a message box and the
        /// save continues.
        /// </summary>
        private void BackUpLocalStore()
        {
            string fname = cglobal.mglobal.ConfigDataPath() + "reg_expression_store.txt";
            string backup_path = cglobal.mglobal.ConfigDataPath() + "reg_expression_store_backup" + System.IO.Path.DirectorySeparatorChar;
            CleanBackups(backup_path);
            if (!System.IO.Directory.Exists(backup_path))
            {
                System.IO.Directory.CreateDirectory(backup_path);
            }

            try
            {
                string newName = backup_path + System.IO.Path.GetFileNameWithoutExtension(fname);
                // The stamp is year, day, unpadded month, then hour, minute and second. Two saves
                // within the same second produce the same name, and the copy overwrites the
                // earlier backup.
                newName = newName + DateTime.Now.ToString("yyyy-dd-M--HH-mm-ss") + ".bak";

                if (System.IO.File.Exists(fname))
                {
                    System.IO.File.Copy(fname, newName, true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Deletes every file in dir whose last access time is more than three days old. Any
        /// exception ends the pass without a message.
        /// </summary>
        private void CleanBackups(string dir)
        {
            try
            {
                if (System.IO.Directory.Exists(dir) == true)
                {
                    //3 Days seems like enough backup style
                    string[] files = System.IO.Directory.GetFiles(dir);
                    foreach (string file in files)
                    {
                        System.IO.FileInfo fi = new System.IO.FileInfo(file);
                        if (fi.LastAccessTime < DateTime.Now.AddDays(-3))
                        {
                            fi.Delete();
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Tabs become spaces because the tab is the field separator. Line breaks become markers,
        /// so "a\r\nb" is written as "a[\r][\n]b".
        /// </summary>
        private string Normalize(string s)
        {
            s = s.Replace("\t", " ")
                .Replace("\n", "[\\n]")
                .Replace("\r", "[\\r]");
            return s;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Drops ActionMenu down just below the Actions button.
            ActionMenu.Show(cmdSave, new System.Drawing.Point(0, cmdSave.Height));
        }

        /// <summary>
        /// Resets the editor and sets current_expression to -1, so the next save adds a new entry.
        /// Save Expression stays disabled until New Expression turns it back on.
        /// </summary>
        private void ClearValues()
        {
            txt_Expression.Text = "";
            txt_ExpressionDescription.Text = "";
            txt_ExpressionName.Text = "";
            ck_share.Checked = false;
            cmdCopy.Enabled = false;
            cmdSave.Enabled = true;
            txtid.Text = "";
            saveExpressionToolStripMenuItem.Enabled = false;
            cmdDelete.Enabled = false;
            current_expression = -1;
        }

        /// <summary>
        /// Search handler, also called when Enter is pressed in the search box. isPublic still
        /// holds the previous mode here and is updated only after the search.
        /// </summary>
        private void pictureBox3_Click(object sender, EventArgs e)
        {
            lst_Results.Items.Clear();
            if (isPublic == true)
            {
                // A public search empties the local lists, so returning to local mode reloads them
                // from the file before searching.
                if (ck_Public.Checked == false && name_expressions.Count == 0)
                {
                    LoadExpressions();
                }
            }
            // Search Metadata chooses the name, description and expression match over the
            // name-only match.
            if (ck_Metadata.Checked == true)
            {
                SearchKeyword(txt_Search.Text);
            }
            else
            {
                SearchName(txt_Search.Text);
            }
            if (ck_Public.Checked == true)
            {
                isPublic = true;
                cmdDelete.Enabled = false;
            }
            else
            {
                isPublic = false;
                cmdDelete.Enabled = true;
            }
        }

        /// <summary>
        /// Local mode lists case-insensitive substring matches with their list index. Public mode
        /// clears the local lists and rebuilds list_expressions from the remote JSON response.
        /// </summary>
        private void SearchKeyword(string s, bool bsuppress = false)
        {
            int n = 0;
            if (ck_Public.Checked == false)
            {
                pic_network.Visible = false;

                for (int i = 0; i < keyword_expressions.Count; i++)
                {
                    Expression_Structure es = list_expressions[i];

                    if (keyword_expressions[i].ToLowerInvariant().IndexOf(s.ToLowerInvariant()) > -1)
                    {
                        string display_name = es.name;
                        if (display_name.Trim().Length == 0)
                        {
                            display_name = es.expression;
                        }

                        lst_Results.Items.Add(i.ToString() + ": " + display_name);
                    }
                    n = i;
                }
            }

            if (ck_Public.Checked == true)
            {
                pic_network.Visible = true;
                list_expressions.Clear();
                name_expressions.Clear();
                keyword_expressions.Clear();
                // The query is URL-escaped, and type=all asks the remote store to search all
                // fields.
                string expressionData = cglobal.mglobal.GetURL(REGEX_URL + "?type=all&query=" + Uri.EscapeDataString(s));

                if (expressionData.Trim().Length > 0)
                {
                    // The response is parsed as a JSON array of objects, and each non-empty object
                    // becomes one entry. Properties other than the four named cases are ignored.
                    foreach (JObject o in JToken.Parse(expressionData))
                    {
                        Expression_Structure es = new Expression_Structure();
                        JObject main = o;
                        if (main.Count > 0)
                        {
                            foreach (JProperty jp in main.Children())
                            {
                                string name = "";
                                string val = "";

                                name = jp.Name;
                                val = jp.Value.ToString();

                                switch (name)
                                {
                                    case "id":
                                        es.id = ""; break;
                                    case "name":
                                        es.name = val; break;
                                    case "description":
                                        es.description = val; break;
                                    case "expression":
                                        es.expression = val; break;
                                }
                            }
                            // Remote entries are numbered in response order from 0, so the shown
                            // index matches list_expressions. name_expressions and
                            // keyword_expressions stay empty after this.
                            es.share = false;
                            es.iposition = n;
                            list_expressions.Add(es);
                            lst_Results.Items.Add(n.ToString() + ": " + es.name);
                            n++;
                        }
                    }
                }
            }

            if (!bsuppress)
            {
                cglobal.mglobal.RaiseMessage("Search Complete");
            }
        }

        /// <summary>
        /// Same flow as SearchKeyword, but local matching uses only the name and the remote request
        /// uses type=name. "Search Complete" is raised only in public mode.
        /// </summary>
        private void SearchName(string s)
        {
            int n = 0;
            if (ck_Public.Checked == false)
            {
                pic_network.Visible = false;
                for (int i = 0; i < keyword_expressions.Count; i++)
                {
                    Expression_Structure es = list_expressions[i];
                    if (name_expressions[i].ToLowerInvariant().IndexOf(s.ToLowerInvariant()) > -1)
                    {
                        {
                            string display_name = es.name;
                            if (display_name.Trim().Length == 0)
                            {
                                display_name = es.expression;
                            }

                            lst_Results.Items.Add(i + ": " + display_name);
                        }
                    }
                }
            }
            if (ck_Public.Checked == true)
            {
                pic_network.Visible = true;
                list_expressions.Clear();
                name_expressions.Clear();
                keyword_expressions.Clear();
                string expressionData = cglobal.mglobal.GetURL(REGEX_URL + "?type=name&query=" + Uri.EscapeDataString(s));

                if (expressionData.Trim().Length > 0)
                {
                    foreach (JObject o in JToken.Parse(expressionData))
                    {
                        Expression_Structure es = new Expression_Structure();
                        JObject main = o;
                        if (main.Count > 0)
                        {
                            foreach (JProperty jp in main.Children())
                            {
                                string name = "";
                                string val = "";

                                name = jp.Name;
                                val = jp.Value.ToString();

                                switch (name)
                                {
                                    case "id":
                                        es.id = ""; break;
                                    case "name":
                                        es.name = val; break;
                                    case "description":
                                        es.description = val; break;
                                    case "expression":
                                        es.expression = val; break;
                                }
                            }
                            es.share = false;
                            es.iposition = n;
                            list_expressions.Add(es);
                            lst_Results.Items.Add(n.ToString() + ": " + es.name);
                            n++;
                        }
                    }
                }
                cglobal.mglobal.RaiseMessage("Search Complete");
            }
        }

        /// <summary>
        /// Parses the number before the colon of the selected row and loads that entry into the
        /// editor. A row without a colon does nothing, and no selection raises an error.
        /// </summary>
        private void lst_Results_DoubleClick(object sender, EventArgs e)
        {
            if (lst_Results.SelectedIndex > -1)
            {
                string value = lst_Results.SelectedItem.ToString();

                if (value.IndexOf(":") > -1)
                {
                    int position = Convert.ToInt32(value.Split(":".ToCharArray())[0].Trim());
                    current_expression = position;
                    LoadItem(current_expression);
                    return;
                }
            }
            else
            {
                cglobal.mglobal.RaiseError("No item has been selected.");
            }
        }

        private void txt_Search_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter runs the same search as clicking the search icon.
                pictureBox3_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// Asks to save when an item is loaded or a name has been typed. Yes runs the save handler,
        /// and the form closes either way.
        /// </summary>
        private void cmdClose_Click_1(object sender, EventArgs e)
        {
            if (current_expression > -1 || txt_ExpressionName.Text.Length > 0)
            {
                if (MessageBox.Show("It appears you may have an unsaved expression.  Would you like to save?", "Save Expression?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    saveExpressionToolStripMenuItem_Click(this, new EventArgs());
                }
            }
            this.Close();
        }

        /// <summary>
        /// Builds an entry from the editor fields. It either replaces the entry at
        /// current_expression or appends a new one, posts shared entries to the remote store,
        /// writes the file, then returns the form to local mode.
        /// </summary>
        private void saveExpressionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Expression_Structure es = new Expression_Structure();
            es.name = txt_ExpressionName.Text;
            es.description = txt_ExpressionDescription.Text;
            es.expression = txt_Expression.Text;
            es.share = ck_share.Checked;
            es.id = txtid.Text;

            if (current_expression > -1)
            {
                // After a public search these two lists are empty, so the count checks skip them
                // and only list_expressions is updated.
                if (name_expressions != null && name_expressions.Count > 0)
                {
                    name_expressions[current_expression] = es.name;
                }

                if (keyword_expressions != null && keyword_expressions.Count > 0)
                {
                    keyword_expressions[current_expression] = es.name + "\t" + es.description + "\t" + es.expression;
                }

                // A shared entry that already has a public id is posted with that id. One without
                // an id gets a new 32-hex-digit GUID and the create flag.
                if (ck_share.Checked && txtid.Text.Length > 0)
                {
                    Dictionary<string, string> data = new Dictionary<string, string>();
                    data.Add("id", txtid.Text);
                    data.Add("name", txt_ExpressionName.Text);
                    data.Add("description", txt_ExpressionDescription.Text);
                    data.Add("expression", txt_Expression.Text);

                    cglobal.mglobal.PostURL(REGEX_URL, data);
                }
                else if (ck_share.Checked)
                {
                    Dictionary<string, string> data = new Dictionary<string, string>();
                    data.Add("name", txt_ExpressionName.Text);
                    data.Add("description", txt_ExpressionDescription.Text);
                    data.Add("expression", txt_Expression.Text);

                    es.id = Guid.NewGuid().ToString("N");
                    data.Add("id", es.id);
                    data.Add("create", "true");

                    cglobal.mglobal.PostURL(REGEX_URL, data);
                }

                // The struct is a value type, so the edited copy has to be written back at its
                // index.
                list_expressions[current_expression] = es;
            }
            else
            {
                // A new entry is appended to all three lists at once, keeping their indexes
                // aligned. Its iposition is the new last index.
                name_expressions.Add(es.name);
                keyword_expressions.Add(es.name + "\t" + es.description + "\t" + es.expression);
                es.iposition = name_expressions.Count - 1;

                // The entry is posted as a new remote entry when in public mode or when sharing is
                // checked.
                if (isPublic == true || ck_share.Checked == true)
                {
                    Dictionary<string, string> data = new Dictionary<string, string>();
                    data.Add("name", txt_ExpressionName.Text);
                    data.Add("description", txt_ExpressionDescription.Text);
                    data.Add("expression", txt_Expression.Text);

                    es.id = Guid.NewGuid().ToString("N");
                    data.Add("id", es.id);
                    data.Add("create", "true");

                    cglobal.mglobal.PostURL(REGEX_URL, data);
                }
                list_expressions.Add(es);
            }

            // In public mode only this entry is appended to the file. Otherwise the whole list is
            // rewritten.
            if (isPublic == true)
            {
                SaveExpressions(true, es);
            }
            else
            {
                SaveExpressions();
            }
            // After saving, the form returns to local mode, reloads the file and lists every local
            // entry.
            ClearValues();
            LoadExpressions();
            lst_Results.Items.Clear();
            ck_Public.Checked = false;
            ck_share.Checked = false;
            isPublic = false;
            SearchKeyword("", true);
        }

        private void newExpressionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears the editor so the next save appends, and turns Save back on.
            ClearValues();
            saveExpressionToolStripMenuItem.Enabled = true;
        }

        private void lst_Results_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stored by value: LoadItem and the search loops work on copies, so changes count only
        /// when written back into list_expressions.
        /// </summary>
        internal struct Expression_Structure
        {
            /// <summary>
            /// Index of the entry in the lists, or its position in the results for remote entries.
            /// </summary>
            internal int iposition;
            internal string id;
            internal string name;
            internal string description;
            internal string expression;
            internal bool share;
        }

        /// <summary>
        /// Uses the same unsaved-changes prompt as Close Window, but clears the editor instead of
        /// closing the form.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (current_expression > -1 || txt_ExpressionName.Text.Length > 0)
            {
                if (MessageBox.Show("It appears you may have an unsaved expression.  Would you like to save?", "Save Expression?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    saveExpressionToolStripMenuItem_Click(this, new EventArgs());
                }
            }

            ClearValues();
        }
    }
}
