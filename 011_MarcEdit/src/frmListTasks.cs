using System;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Task picker of the task editor: lists the saved tasks (name, file) the editor put in
    /// lstMacros; Select hands the chosen one back as a TASK_LIST step through pEditor.SetTask.
    /// </summary>
    public class frmListTasks : Form
    {
        internal frmTaskEditor pEditor = null;
        internal ListView lstMacros;
        private Button cmdSelect;
        private Button cmdCancel;

        public frmListTasks()
        {
            InitializeComponent();
        }

        private void cmdSelect_Click(object sender, EventArgs e)
        {
            if (lstMacros.SelectedItems.Count == 0)
            {
                cglobal.mglobal.RaiseMessage("Please select a task.");
                return;
            }
            // MultiSelect is off, so this is the only selected item, and a double-click runs this
            // same handler. Each item must carry its file name as a second column, or SubItems[1]
            // throws.
            ListViewItem item = lstMacros.SelectedItems[0];
            // The task editor holds TASK_LIST steps with the full path of the task file.
            pEditor.SetTask = "TASK_LIST\t" + item.Text + "\t" + cglobal.mglobal.TaskDataPath(false) + item.SubItems[1].Text;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lstMacros = new ListView();
            this.cmdSelect = new Button();
            this.cmdCancel = new Button();
            this.SuspendLayout();
            this.lstMacros.Columns.Add("Task", 250);
            this.lstMacros.Columns.Add("File", 200);
            this.lstMacros.FullRowSelect = true;
            this.lstMacros.MultiSelect = false;
            this.lstMacros.HideSelection = false;
            this.lstMacros.View = View.Details;
            this.lstMacros.Location = new Point(12, 12);
            this.lstMacros.Name = "lstMacros";
            this.lstMacros.Size = new Size(470, 280);
            this.lstMacros.DoubleClick += new EventHandler(this.cmdSelect_Click);
            this.cmdSelect.Location = new Point(326, 300);
            this.cmdSelect.Size = new Size(75, 23);
            this.cmdSelect.Text = "Select";
            this.cmdSelect.Click += new EventHandler(this.cmdSelect_Click);
            this.cmdCancel.Location = new Point(407, 300);
            this.cmdCancel.Size = new Size(75, 23);
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += (s, e) => this.Close();
            this.ClientSize = new Size(494, 335);
            this.Controls.Add(this.lstMacros);
            this.Controls.Add(this.cmdSelect);
            this.Controls.Add(this.cmdCancel);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmListTasks";
            this.Text = "Select a Task";
            this.ResumeLayout(false);
        }
    }
}
