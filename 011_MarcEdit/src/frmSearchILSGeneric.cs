using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Searches the ILS of the integration profile and puts the chosen records into the calling
    /// editor (pCaller). For the "local" ILS (TypeOfObject) HostName is its SQLite database file,
    /// whose Bib_db table holds the records as MARC text; a term matches the control number or
    /// any text of a record.
    /// </summary>
    public class frmSearchILSGeneric : Form
    {
        internal meEditor pCaller = null;
        internal object SearchObject = null;
        internal string HostName = "";
        internal string TypeOfObject = "";

        private TextBox txtSearch;
        private ListView lstResults;
        private Button cmdSearch, cmdLoad, cmdClose;
        private readonly List<string> found = new List<string>();

        public frmSearchILSGeneric()
        {
            InitializeComponent();
        }

        private DbConnection OpenLocal()
        {
            // Mono's own SQLite provider, registered in its machine.config.
            DbConnection conn = DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateConnection();
            conn.ConnectionString = "Data Source=" + HostName + ";Version=3";
            conn.Open();
            return conn;
        }

        private static void AddParameter(DbCommand cmd, string name, object value)
        {
            DbParameter p = cmd.CreateParameter();
            p.ParameterName = name;
            p.Value = value;
            cmd.Parameters.Add(p);
        }

        private void cmdSearch_Click(object sender, EventArgs e)
        {
            string term = txtSearch.Text.Trim();
            if (term.Length == 0) return;
            // Only the "local" type is searched; any other type, or a missing database file, gets
            // this error.
            if (TypeOfObject.ToLower() != "local" || !System.IO.File.Exists(HostName))
            {
                cglobal.mglobal.RaiseError("The ILS database could not be found: " + HostName);
                return;
            }
            lstResults.Items.Clear();
            // found and the list rows share indexes, since Load reads found through
            // SelectedIndices, so both are cleared and filled together.
            found.Clear();
            using (DbConnection conn = OpenLocal())
            using (DbCommand cmd = conn.CreateCommand())
            {
                // The term goes in as a parameter. Inside LIKE, a % or _ typed by the user still
                // acts as a wildcard. At most 200 rows come back.
                cmd.CommandText = "SELECT id, control_number, record FROM Bib_db WHERE control_number = @term OR record LIKE @like LIMIT 200";
                AddParameter(cmd, "@term", term);
                AddParameter(cmd, "@like", "%" + term + "%");
                using (DbDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        string record = Convert.ToString(r["record"]);
                        found.Add(record);
                        var item = new ListViewItem(Convert.ToString(r["id"]));
                        item.SubItems.Add(Convert.ToString(r["control_number"]));
                        item.SubItems.Add(Title(record));
                        lstResults.Items.Add(item);
                    }
                }
            }
            if (found.Count == 0) cglobal.mglobal.RaiseMessage("No records were found.");
        }

        private static string Title(string record)
        {
            foreach (string line in record.Split('\n'))
                if (line.StartsWith("=245") && line.Length > 8) return line.Substring(8).Trim();
            return "";
        }

        private void cmdLoad_Click(object sender, EventArgs e)
        {
            RichEdit80 edit = pCaller.rtxt_Edit;
            foreach (int i in lstResults.SelectedIndices)
            {
                // Leaves exactly one blank line before the new record: one more newline if the
                // text ends with one, otherwise two.
                if (edit.TextLength > 0 && !edit.Text.EndsWith("\n\n")) edit.AppendText(edit.Text.EndsWith("\n") ? "\n" : "\n\n");
                // CRLF becomes LF and trailing whitespace is trimmed, so each record ends with a
                // single blank line.
                edit.AppendText(found[i].Replace("\r\n", "\n").TrimEnd() + "\n\n");
            }
            this.Close();
        }

        private void InitializeComponent()
        {
            this.txtSearch = new TextBox();
            this.lstResults = new ListView();
            this.cmdSearch = new Button();
            this.cmdLoad = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            this.Controls.Add(new Label { Text = "Search:", Location = new Point(12, 15), Size = new Size(60, 20) });
            this.txtSearch.Location = new Point(75, 12);
            this.txtSearch.Size = new Size(320, 20);
            this.cmdSearch.Location = new Point(405, 10);
            this.cmdSearch.Size = new Size(75, 23);
            this.cmdSearch.Text = "Search";
            this.cmdSearch.Click += new EventHandler(this.cmdSearch_Click);
            this.lstResults.Columns.Add("Id", 60);
            this.lstResults.Columns.Add("Control number", 110);
            this.lstResults.Columns.Add("Title", 280);
            this.lstResults.View = View.Details;
            this.lstResults.FullRowSelect = true;
            this.lstResults.HideSelection = false;
            this.lstResults.Location = new Point(12, 42);
            this.lstResults.Size = new Size(468, 260);
            this.cmdLoad.Location = new Point(324, 310);
            this.cmdLoad.Size = new Size(75, 23);
            this.cmdLoad.Text = "Load";
            this.cmdLoad.Click += new EventHandler(this.cmdLoad_Click);
            this.cmdClose.Location = new Point(405, 310);
            this.cmdClose.Size = new Size(75, 23);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += (s, e) => this.Close();
            this.AcceptButton = this.cmdSearch;
            this.ClientSize = new Size(492, 345);
            this.Controls.AddRange(new Control[] { this.txtSearch, this.cmdSearch, this.lstResults, this.cmdLoad, this.cmdClose });
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmSearchILSGeneric";
            this.Text = "Search the ILS";
            this.ResumeLayout(false);
        }
    }
}
