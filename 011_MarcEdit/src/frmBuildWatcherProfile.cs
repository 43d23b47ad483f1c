using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Builds or edits a watcher profile, the "key: value" file the headless watcher reads
    /// (name, folder, subfolders, filenames, pattern, output, then the action lines after
    /// "processes:"). Saving hands the profile's name and path back to pCaller.
    /// </summary>
    public class frmBuildWatcherProfile : Form
    {
        internal frmOptions pCaller;
        private string profileFile = "";

        private Label lbName, lbFolder, lbUser, lbPassword, lbFilenames, lbOutput, lbTasks;
        private TextBox txtName, txtFolder, txtUser, txtPassword, txtFilenames, txtOutput;
        private CheckBox ckSubfolders, ckPattern, ckMARCXML;
        private CheckedListBox lstTasks;
        private Button cmdSave, cmdClose;

        /// <summary>Task name -> task file, from the task list.</summary>
        private Dictionary<string, string> tasks = new Dictionary<string, string>();

        public frmBuildWatcherProfile()
        {
            InitializeComponent();
            // Each list line is "name<TAB>path". Lines with fewer parts and repeated names are
            // skipped, so the first entry wins, and only the file name of the path is kept.
            string list = cglobal.mglobal.TaskDataPath(false) + "_tasks.txt";
            if (File.Exists(list))
            {
                foreach (string line in File.ReadAllLines(list, Encoding.UTF8))
                {
                    string[] a = line.Split('\t');
                    if (a.Length < 2 || tasks.ContainsKey(a[0])) continue;
                    tasks.Add(a[0], Path.GetFileName(a[1]));
                    lstTasks.Items.Add(a[0]);
                }
            }
        }

        /// <summary>Fills the form from an existing profile; saving writes back to it.</summary>
        public void LoadProfile(string sFile)
        {
            // The path is kept even when the file does not exist yet, so Save creates it there.
            profileFile = sFile;
            if (!File.Exists(sFile)) return;
            bool actions = false;
            foreach (string data in File.ReadAllLines(sFile, new UTF8Encoding(false)))
            {
                // Lines after "processes:" are actions: MARCXML, or TASK_LIST<TAB>name<TAB>file.
                // Tasks no longer in the list are dropped.
                if (actions)
                {
                    string[] q = data.Split('\t');
                    if (q[0] == "MARCXML") ckMARCXML.Checked = true;
                    else if (q[0] == "TASK_LIST" && q.Length > 1)
                    {
                        int i = lstTasks.Items.IndexOf(q[1]);
                        if (i > -1) lstTasks.SetItemChecked(i, true);
                    }
                }
                else if (data.StartsWith("name: ")) txtName.Text = data.Substring("name: ".Length);
                else if (data.StartsWith("folder: "))
                {
                    string[] s = data.Substring("folder: ".Length).Split('\t');
                    txtFolder.Text = s[0];
                    // User and password are read only when all three tab-separated parts are
                    // present.
                    if (s.Length >= 3) { txtUser.Text = s[1]; txtPassword.Text = s[2]; }
                }
                else if (data.StartsWith("subfolders: ")) ckSubfolders.Checked = data.Substring("subfolders: ".Length).ToLower() == "true";
                else if (data.StartsWith("filenames: ")) txtFilenames.Text = data.Substring("filenames: ".Length);
                else if (data.StartsWith("pattern: ")) ckPattern.Checked = data.Substring("pattern: ".Length).ToLower() == "true";
                else if (data.StartsWith("output: ")) txtOutput.Text = data.Substring("output: ".Length);
                else if (data.StartsWith("processes:")) actions = true;
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (txtName.Text.Trim().Length == 0 || txtFolder.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("A watcher needs a name and a folder.");
                return;
            }
            if (profileFile.Length == 0)
                profileFile = cglobal.mglobal.ConfigDataPath() + "watcher_" + string.Concat(txtName.Text.Trim().Split(Path.GetInvalidFileNameChars())) + ".txt";

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("name: " + txtName.Text.Trim());
            sb.AppendLine("folder: " + txtFolder.Text.Trim() + (txtUser.Text.Length > 0 ? "\t" + txtUser.Text + "\t" + txtPassword.Text : ""));
            // bool.ToString writes "True" or "False"; LoadProfile lowercases before comparing, so
            // both read back.
            sb.AppendLine("subfolders: " + ckSubfolders.Checked.ToString());
            sb.AppendLine("filenames: " + txtFilenames.Text);
            sb.AppendLine("pattern: " + ckPattern.Checked.ToString());
            sb.AppendLine("output: " + txtOutput.Text.Trim());
            sb.AppendLine("processes:");
            if (ckMARCXML.Checked) sb.AppendLine("MARCXML");
            foreach (object item in lstTasks.CheckedItems)
                sb.AppendLine("TASK_LIST\t" + item.ToString() + "\t" + tasks[item.ToString()]);
            // Written as UTF-8 without a BOM, the encoding LoadProfile reads with.
            File.WriteAllText(profileFile, sb.ToString(), new UTF8Encoding(false));

            pCaller.WatchName = txtName.Text.Trim();
            pCaller.Watchfile = profileFile;
            this.Close();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lbName = new Label(); this.lbFolder = new Label(); this.lbUser = new Label(); this.lbPassword = new Label();
            this.lbFilenames = new Label(); this.lbOutput = new Label(); this.lbTasks = new Label();
            this.txtName = new TextBox(); this.txtFolder = new TextBox(); this.txtUser = new TextBox(); this.txtPassword = new TextBox();
            this.txtFilenames = new TextBox(); this.txtOutput = new TextBox();
            this.ckSubfolders = new CheckBox(); this.ckPattern = new CheckBox(); this.ckMARCXML = new CheckBox();
            this.lstTasks = new CheckedListBox();
            this.cmdSave = new Button(); this.cmdClose = new Button();
            this.SuspendLayout();
            this.lbName.Location = new Point(12, 15); this.lbName.Size = new Size(120, 20); this.lbName.Text = "Name:";
            this.txtName.Location = new Point(135, 12); this.txtName.Size = new Size(300, 22); this.txtName.Name = "txtName";
            this.lbFolder.Location = new Point(12, 43); this.lbFolder.Size = new Size(120, 20); this.lbFolder.Text = "Folder or FTP:";
            this.txtFolder.Location = new Point(135, 40); this.txtFolder.Size = new Size(300, 22); this.txtFolder.Name = "txtFolder";
            this.lbUser.Location = new Point(12, 71); this.lbUser.Size = new Size(120, 20); this.lbUser.Text = "FTP user:";
            this.txtUser.Location = new Point(135, 68); this.txtUser.Size = new Size(110, 22); this.txtUser.Name = "txtUser";
            this.lbPassword.Location = new Point(250, 71); this.lbPassword.Size = new Size(70, 20); this.lbPassword.Text = "Password:";
            this.txtPassword.Location = new Point(325, 68); this.txtPassword.Size = new Size(110, 22); this.txtPassword.Name = "txtPassword";
            this.txtPassword.UseSystemPasswordChar = true;
            this.ckSubfolders.Location = new Point(135, 96); this.ckSubfolders.Size = new Size(200, 20); this.ckSubfolders.Text = "Include subfolders";
            this.lbFilenames.Location = new Point(12, 125); this.lbFilenames.Size = new Size(120, 20); this.lbFilenames.Text = "File names:";
            this.txtFilenames.Location = new Point(135, 122); this.txtFilenames.Size = new Size(200, 22); this.txtFilenames.Name = "txtFilenames";
            this.ckPattern.Location = new Point(340, 123); this.ckPattern.Size = new Size(100, 20); this.ckPattern.Text = "Regex";
            this.lbOutput.Location = new Point(12, 153); this.lbOutput.Size = new Size(120, 20); this.lbOutput.Text = "Output folder:";
            this.txtOutput.Location = new Point(135, 150); this.txtOutput.Size = new Size(300, 22); this.txtOutput.Name = "txtOutput";
            this.ckMARCXML.Location = new Point(135, 178); this.ckMARCXML.Size = new Size(300, 20); this.ckMARCXML.Text = "Files are MARCXML (translate first)";
            this.lbTasks.Location = new Point(12, 205); this.lbTasks.Size = new Size(120, 20); this.lbTasks.Text = "Tasks to run:";
            this.lstTasks.Location = new Point(135, 205); this.lstTasks.Size = new Size(300, 120); this.lstTasks.Name = "lstTasks";
            this.lstTasks.CheckOnClick = true;
            this.cmdSave.Location = new Point(279, 335); this.cmdSave.Size = new Size(75, 25); this.cmdSave.Text = "Save";
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            this.cmdClose.Location = new Point(360, 335); this.cmdClose.Size = new Size(75, 25); this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.ClientSize = new Size(447, 372);
            this.Controls.AddRange(new Control[] { this.lbName, this.txtName, this.lbFolder, this.txtFolder, this.lbUser, this.txtUser,
                this.lbPassword, this.txtPassword, this.ckSubfolders, this.lbFilenames, this.txtFilenames, this.ckPattern,
                this.lbOutput, this.txtOutput, this.ckMARCXML, this.lbTasks, this.lstTasks, this.cmdSave, this.cmdClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmBuildWatcherProfile";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Watcher Profile";
            this.ResumeLayout(false);
        }
    }
}
