using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Chooses the saved tasks the editor runs around the ILS of profile _ils_profile: "pre"
    /// tasks after a search has loaded records, "post" tasks before records are sent. Both are
    /// kept in the integration settings as tab-separated "name 'task file'" entries under the
    /// keys _ils_profile + "pre" and _ils_profile + "post".
    /// </summary>
    public class frmILS_Processing_Settings : Form
    {
        internal string _ils_profile = "";
        private CheckedListBox lstPre, lstPost;
        private Button cmdSave, cmdClose;
        private readonly List<string[]> tasks = new List<string[]>();

        public frmILS_Processing_Settings()
        {
            InitializeComponent();
            // Loading waits for Load, after InitializeComponent has created both lists.
            this.Load += frmILS_Processing_Settings_Load;
        }

        private void frmILS_Processing_Settings_Load(object sender, EventArgs e)
        {
            // The task index has one line per task: name, tab, task file. Lines with fewer than
            // two columns or a blank name are skipped.
            string index = cglobal.mglobal.TaskDataPath(false) + "_tasks.txt";
            if (File.Exists(index))
                foreach (string line in File.ReadAllLines(index, Encoding.UTF8))
                {
                    string[] cols = line.Split('\t');
                    if (cols.Length < 2 || cols[0].Trim().Length == 0) continue;
                    // tasks, lstPre and lstPost are filled in the same order, so list index i is
                    // tasks[i]. Check and Entries rely on this.
                    tasks.Add(cols);
                    lstPre.Items.Add(cols[0]);
                    lstPost.Items.Add(cols[0]);
                }
            Check(lstPre, "pre");
            Check(lstPost, "post");
        }

        private void Check(CheckedListBox list, string key)
        {
            string value = "";
            // The value looks like "Name 'file'<TAB>Name2 'file2'". A missing key leaves it "".
            cglobal.cxmlini.GetSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", _ils_profile + key, "", ref value);
            foreach (string entry in value.Split('\t'))
            {
                // parts[1] is the text between the first pair of apostrophes, the task file. Tasks
                // are matched by file, not by name.
                string[] parts = entry.Split('\'');
                if (parts.Length < 2) continue;
                // When two tasks share a file, only the first is checked.
                int i = tasks.FindIndex(t => t[1] == parts[1]);
                if (i > -1) list.SetItemChecked(i, true);
            }
        }

        private string Entries(CheckedListBox list)
        {
            var entries = new List<string>();
            foreach (int i in list.CheckedIndices)
                entries.Add(tasks[i][0] + " '" + tasks[i][1] + "'");
            return string.Join("\t", entries);
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", _ils_profile + "pre", Entries(lstPre));
            cglobal.cxmlini.SaveSettings(cglobal.mglobal.IntegrationConfigPath(), "integrations", _ils_profile + "post", Entries(lstPost));
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lstPre = new CheckedListBox();
            this.lstPost = new CheckedListBox();
            this.cmdSave = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            this.Controls.Add(new Label { Text = "Tasks run after records are loaded from the ILS:", Location = new Point(12, 12), Size = new Size(280, 20) });
            this.lstPre.Location = new Point(12, 35);
            this.lstPre.Size = new Size(280, 220);
            this.lstPre.CheckOnClick = true;
            this.Controls.Add(new Label { Text = "Tasks run before records are sent to the ILS:", Location = new Point(305, 12), Size = new Size(280, 20) });
            this.lstPost.Location = new Point(305, 35);
            this.lstPost.Size = new Size(280, 220);
            this.lstPost.CheckOnClick = true;
            this.cmdSave.Location = new Point(429, 265);
            this.cmdSave.Size = new Size(75, 23);
            this.cmdSave.Text = "Save";
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            this.cmdClose.Location = new Point(510, 265);
            this.cmdClose.Size = new Size(75, 23);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += (s, e) => this.Close();
            this.ClientSize = new Size(597, 300);
            this.Controls.AddRange(new Control[] { this.lstPre, this.lstPost, this.cmdSave, this.cmdClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmILS_Processing_Settings";
            this.Text = "ILS Processing Settings";
            this.ResumeLayout(false);
        }
    }
}
