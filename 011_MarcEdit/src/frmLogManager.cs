using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Reads the editor's change logs ("record&lt;TAB&gt;action&lt;TAB&gt;before&lt;TAB&gt;after" lines). LoadLogs lists
    /// the logs in the log folder; the chosen log (txtLogFile) is shown in the grid, and choosing a
    /// row shows that record from the records file (txtRecords, or masked_file, a saved copy of the
    /// editor's records, when the log belongs to the open editor).
    /// </summary>
    public class frmLogManager : Form
    {
        internal string masked_file = "";
        internal TextBox txtLogFile;
        internal TextBox txtRecords;
        internal Button cmdOpen;
        private ListBox lstLogs;
        private DataGridView dgvLog;
        private TextBox txtRecord;
        private List<string> records = null;

        public frmLogManager()
        {
            InitializeComponent();
            // Loading waits for Shown so that a log path the caller sets after construction is
            // used. An empty or missing path loads nothing.
            this.Shown += (s, e) => { if (File.Exists(txtLogFile.Text)) LoadLog(txtLogFile.Text); };
        }

        /// <summary>Lists the log files in the log folder.</summary>
        public void LoadLogs()
        {
            lstLogs.Items.Clear();
            if (!Directory.Exists(cglobal.mglobal.LogDataPath())) return;
            foreach (string f in Directory.GetFiles(cglobal.mglobal.LogDataPath()))
                lstLogs.Items.Add(Path.GetFileName(f));
        }

        private void lstLogs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstLogs.SelectedItem == null) return;
            // LogDataPath is joined without a separator, so it must end with one.
            txtLogFile.Text = cglobal.mglobal.LogDataPath() + lstLogs.SelectedItem;
            LoadLog(txtLogFile.Text);
        }

        private void LoadLog(string file)
        {
            dgvLog.Rows.Clear();
            // The log may still be open for writing by an editor.
            using (var fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(fs, Encoding.UTF8))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Length == 0) continue;
                    string[] parts = line.Split('\t');
                    var row = new object[4];
                    // Every row gets exactly four cells. Missing fields become empty and fields
                    // after the fourth are dropped, so "-1<TAB>note" shows as -1, note and two
                    // empty cells.
                    for (int i = 0; i < 4; i++) row[i] = i < parts.Length ? parts[i] : "";
                    dgvLog.Rows.Add(row);
                }
            }
        }

        private void cmdOpen_Click(object sender, EventArgs e)
        {
            string file = cglobal.mglobal.OpenFile(cglobal.mglobal.UserDataPath(), "MARC Text Files (*.mrk)|*.mrk|MARC Files (*.mrc)|*.mrc|All Files (*.*)|*.*", ".mrk", "Records the log belongs to");
            if (file == "") return;
            txtRecords.Text = file;
            // Choosing the same file again raises no TextChanged, so the cache is cleared here as
            // well and the file is read afresh.
            records = null;
        }

        /// <summary>The records file as a list of records (MARC text), broken first when binary.</summary>
        private List<string> Records()
        {
            if (records != null) return records;
            string file = masked_file != "" ? masked_file : txtRecords.Text;
            records = new List<string>();
            if (!File.Exists(file)) return records;
            // masked_file is always read as text, whatever its extension. Any other file not
            // ending in .mrk, in any letter case, is first broken into a temporary text file.
            if (!file.ToLower().EndsWith(".mrk") && masked_file == "")
            {
                string broken = cglobal.mglobal.GenerateTempFile("");
                int status = 0;
                cglobal.mglobal.CreateMARCEngine().ReadMarc(ref file, ref broken, ref status);
                file = broken;
            }
            var sb = new StringBuilder();
            foreach (string line in File.ReadLines(file))
            {
                // Whitespace-only lines end a record, and a run of them adds no empty records.
                if (line.Trim().Length == 0)
                {
                    if (sb.Length > 0) records.Add(sb.ToString());
                    sb.Clear();
                }
                else sb.AppendLine(line);
            }
            // The last record needs no blank line after it.
            if (sb.Length > 0) records.Add(sb.ToString());
            return records;
        }

        private void dgvLog_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvLog.CurrentRow == null) return;
            int n;
            // Record numbers in the log count from 1; -1 marks a note about the whole file.
            if (int.TryParse(Convert.ToString(dgvLog.CurrentRow.Cells[0].Value), out n) && n > 0 && n <= Records().Count)
                txtRecord.Text = Records()[n - 1];
            else
                txtRecord.Text = "";
        }

        private void InitializeComponent()
        {
            this.txtLogFile = new TextBox();
            this.txtRecords = new TextBox();
            this.cmdOpen = new Button();
            this.lstLogs = new ListBox();
            this.dgvLog = new DataGridView();
            this.txtRecord = new TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLog)).BeginInit();
            this.SuspendLayout();
            this.Controls.Add(new Label { Text = "Log file:", Location = new Point(12, 15), Size = new Size(80, 20) });
            this.txtLogFile.Location = new Point(95, 12);
            this.txtLogFile.Size = new Size(560, 20);
            this.txtLogFile.ReadOnly = true;
            this.txtLogFile.Name = "txtLogFile";
            this.Controls.Add(new Label { Text = "Records:", Location = new Point(12, 43), Size = new Size(80, 20) });
            this.txtRecords.Location = new Point(95, 40);
            this.txtRecords.Size = new Size(520, 20);
            this.txtRecords.Name = "txtRecords";
            this.txtRecords.TextChanged += (s, e) => this.records = null;
            this.cmdOpen.Location = new Point(620, 38);
            this.cmdOpen.Size = new Size(35, 23);
            this.cmdOpen.Text = "...";
            this.cmdOpen.Name = "cmdOpen";
            this.cmdOpen.Click += new EventHandler(this.cmdOpen_Click);
            this.lstLogs.Location = new Point(12, 70);
            this.lstLogs.Size = new Size(150, 400);
            this.lstLogs.SelectedIndexChanged += new EventHandler(this.lstLogs_SelectedIndexChanged);
            this.dgvLog.AllowUserToAddRows = false;
            this.dgvLog.AllowUserToDeleteRows = false;
            this.dgvLog.ReadOnly = true;
            this.dgvLog.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvLog.MultiSelect = false;
            this.dgvLog.Location = new Point(170, 70);
            this.dgvLog.Size = new Size(485, 250);
            this.dgvLog.Columns.Add("colRecord", "Record");
            this.dgvLog.Columns.Add("colAction", "Action");
            this.dgvLog.Columns.Add("colBefore", "Original");
            this.dgvLog.Columns.Add("colAfter", "Modified");
            this.dgvLog.SelectionChanged += new EventHandler(this.dgvLog_SelectionChanged);
            this.txtRecord.Location = new Point(170, 328);
            this.txtRecord.Size = new Size(485, 142);
            this.txtRecord.Multiline = true;
            this.txtRecord.ReadOnly = true;
            this.txtRecord.ScrollBars = ScrollBars.Both;
            this.txtRecord.WordWrap = false;
            this.ClientSize = new Size(667, 482);
            this.Controls.AddRange(new Control[] { this.txtLogFile, this.txtRecords, this.cmdOpen, this.lstLogs, this.dgvLog, this.txtRecord });
            this.Name = "frmLogManager";
            this.Text = "Log Manager";
            ((System.ComponentModel.ISupportInitialize)(this.dgvLog)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
