using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Manages the saved tasks: the index _tasks.txt in the task folder ("name&lt;TAB&gt;file&lt;TAB&gt;shortcut"
    /// per line) and the task files it names. New, Edit (in the task editor), Delete and the
    /// shortcut (Shift+F1..F10, Shift+Control+F1..F10) of the selected task.
    /// </summary>
    public class frmTaskManager : Form
    {
        private ListView lstTasks;
        private ComboBox cboShortcut;
        private Button cmdNew, cmdEdit, cmdDelete, cmdClose;

        /// <summary>
        /// The path is joined by plain concatenation, so TaskDataPath must end with a directory
        /// separator.
        /// </summary>
        private string IndexFile { get { return cglobal.mglobal.TaskDataPath(false) + "_tasks.txt"; } }

        public frmTaskManager()
        {
            InitializeComponent();
            cboShortcut.Items.Add("");
            // 21 items: a blank (no shortcut), then Shift+F1..F10 and Shift+Control+F1..F10.
            for (int i = 1; i <= 10; i++) cboShortcut.Items.Add("Shift+F" + i);
            for (int i = 1; i <= 10; i++) cboShortcut.Items.Add("Shift+Control+F" + i);
            LoadTasks();
        }

        private void LoadTasks()
        {
            lstTasks.Items.Clear();
            if (!File.Exists(IndexFile)) return;
            foreach (string line in File.ReadAllLines(IndexFile, Encoding.UTF8))
            {
                if (line.Trim().Length == 0) continue;
                // Blank lines are skipped; missing file or shortcut columns read as empty.
                string[] cols = line.Split('\t');
                var item = new ListViewItem(cols[0]);
                item.SubItems.Add(cols.Length > 1 ? cols[1] : "");
                item.SubItems.Add(cols.Length > 2 ? cols[2] : "");
                lstTasks.Items.Add(item);
            }
        }

        private void SaveTasks()
        {
            var lines = new List<string>();
            foreach (ListViewItem item in lstTasks.Items)
                lines.Add(item.Text + "\t" + item.SubItems[1].Text + "\t" + item.SubItems[2].Text);
            if (File.Exists(IndexFile))
                File.Copy(IndexFile, cglobal.mglobal.TaskDataPath(false) + "_tasks.bak", true);
            File.WriteAllLines(IndexFile, lines, Encoding.UTF8);
        }

        private void cmdNew_Click(object sender, EventArgs e)
        {
            string name = "";
            if (InputBox.ShowInputBox("Enter Task Name", "MarcEdit", out name, "") != DialogResult.OK || name.Trim().Length == 0)
                return;
            // Tab separates the index columns, so it can't stay in a name.
            name = name.Replace("\t", " ");
            DateTime d = DateTime.Now;
            // Named from the current time to the millisecond.
            string file = "tasksfile-" + d.ToString("yyyy_MM_dd_HHmmssfff") + ".txt";
            File.WriteAllText(cglobal.mglobal.TaskDataPath(false) + file, "#DESCRIPTION#" + Environment.NewLine, new UTF8Encoding(false));
            var item = new ListViewItem(name);
            item.SubItems.Add(file);
            item.SubItems.Add("");
            lstTasks.Items.Add(item);
            // The index is saved before the editor opens, so the task stays listed whatever
            // happens in the editor.
            SaveTasks();
            new frmTaskEditor(cglobal.mglobal.TaskDataPath(false) + file, name).ShowDialog(this);
        }

        private void cmdEdit_Click(object sender, EventArgs e)
        {
            if (lstTasks.SelectedItems.Count == 0) return;
            ListViewItem item = lstTasks.SelectedItems[0];
            new frmTaskEditor(cglobal.mglobal.TaskDataPath(false) + item.SubItems[1].Text, item.Text).ShowDialog(this);
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            if (lstTasks.SelectedItems.Count == 0) return;
            ListViewItem item = lstTasks.SelectedItems[0];
            if (MessageBox.Show("Delete the task " + item.Text + "?", "MarcEdit", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            string file = cglobal.mglobal.TaskDataPath(false) + item.SubItems[1].Text;
            // The entry is removed and the index saved before the task file is deleted.
            lstTasks.Items.Remove(item);
            SaveTasks();
            if (File.Exists(file)) File.Delete(file);
        }

        private void lstTasks_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstTasks.SelectedItems.Count > 0)
                cboShortcut.Text = lstTasks.SelectedItems[0].SubItems[2].Text;
        }

        private void cboShortcut_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (lstTasks.SelectedItems.Count == 0) return;
            string key = (string)cboShortcut.SelectedItem;
            // A shortcut belongs to one task only.
            foreach (ListViewItem item in lstTasks.Items)
                if (key.Length > 0 && string.Equals(item.SubItems[2].Text, key, StringComparison.OrdinalIgnoreCase))
                    item.SubItems[2].Text = "";
            // Choosing the blank item clears only the selected task.
            lstTasks.SelectedItems[0].SubItems[2].Text = key;
            SaveTasks();
        }

        private void InitializeComponent()
        {
            this.lstTasks = new ListView();
            this.cboShortcut = new ComboBox();
            this.cmdNew = new Button();
            this.cmdEdit = new Button();
            this.cmdDelete = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            this.lstTasks.Columns.Add("Task", 260);
            this.lstTasks.Columns.Add("File", 200);
            this.lstTasks.Columns.Add("Shortcut", 100);
            this.lstTasks.FullRowSelect = true;
            this.lstTasks.MultiSelect = false;
            this.lstTasks.HideSelection = false;
            this.lstTasks.View = View.Details;
            this.lstTasks.Location = new Point(12, 12);
            this.lstTasks.Size = new Size(580, 300);
            this.lstTasks.Name = "lstTasks";
            this.lstTasks.SelectedIndexChanged += new EventHandler(this.lstTasks_SelectedIndexChanged);
            this.lstTasks.DoubleClick += new EventHandler(this.cmdEdit_Click);
            this.cboShortcut.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboShortcut.Location = new Point(12, 322);
            this.cboShortcut.Size = new Size(140, 21);
            this.cboShortcut.Name = "cboShortcut";
            this.cboShortcut.SelectionChangeCommitted += new EventHandler(this.cboShortcut_SelectionChangeCommitted);
            this.cmdNew.Location = new Point(275, 320);
            this.cmdNew.Size = new Size(75, 23);
            this.cmdNew.Text = "New";
            this.cmdNew.Click += new EventHandler(this.cmdNew_Click);
            this.cmdEdit.Location = new Point(356, 320);
            this.cmdEdit.Size = new Size(75, 23);
            this.cmdEdit.Text = "Edit";
            this.cmdEdit.Click += new EventHandler(this.cmdEdit_Click);
            this.cmdDelete.Location = new Point(437, 320);
            this.cmdDelete.Size = new Size(75, 23);
            this.cmdDelete.Text = "Delete";
            this.cmdDelete.Click += new EventHandler(this.cmdDelete_Click);
            this.cmdClose.Location = new Point(518, 320);
            this.cmdClose.Size = new Size(75, 23);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += (s, e) => this.Close();
            this.ClientSize = new Size(604, 355);
            this.Controls.Add(this.lstTasks);
            this.Controls.Add(this.cboShortcut);
            this.Controls.Add(this.cmdNew);
            this.Controls.Add(this.cmdEdit);
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.cmdClose);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmTaskManager";
            this.Text = "Manage Tasks";
            this.ResumeLayout(false);
        }
    }
}
