using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Lists the daily settings backups (setting_backup/*.zip) and restores the chosen one the way
    /// "Import Settings" does.
    /// </summary>
    public class frmRestoreBackup : Form
    {
        private Label label1;
        private ListBox lstBackups;
        private Button cmdRestore, cmdClose;

        public frmRestoreBackup()
        {
            InitializeComponent();
        }

        private void frmRestoreBackup_Load(object sender, EventArgs e)
        {
            // File names are sorted ordinally and reversed, so the last name in that order is
            // listed first and preselected.
            string[] files = Directory.GetFiles(cglobal.mglobal.BackUpDataPath(), "*.zip");
            Array.Sort(files);
            Array.Reverse(files);
            foreach (string f in files)
                lstBackups.Items.Add(Path.GetFileName(f));
            if (lstBackups.Items.Count > 0)
                lstBackups.SelectedIndex = 0;
        }

        private void cmdRestore_Click(object sender, EventArgs e)
        {
            if (lstBackups.SelectedIndex < 0)
            {
                cglobal.mglobal.RaiseMessage("Please select a backup to restore.");
                return;
            }
            // The list holds only file names; the folder path is joined without a separator, so
            // BackUpDataPath is expected to end with one.
            new import_settings_class().ImportSharedSettings(cglobal.mglobal.BackUpDataPath() + lstBackups.SelectedItem.ToString(), false);
            this.Close();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.lstBackups = new ListBox();
            this.cmdRestore = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            this.label1.Location = new Point(12, 12); this.label1.Size = new Size(300, 20); this.label1.Text = "Select a backup to restore:";
            this.lstBackups.Location = new Point(12, 36); this.lstBackups.Size = new Size(388, 160); this.lstBackups.Name = "lstBackups";
            this.cmdRestore.Location = new Point(244, 204); this.cmdRestore.Size = new Size(75, 25); this.cmdRestore.Text = "Restore";
            this.cmdRestore.Click += new EventHandler(this.cmdRestore_Click);
            this.cmdClose.Location = new Point(325, 204); this.cmdClose.Size = new Size(75, 25); this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.ClientSize = new Size(412, 241);
            this.Controls.AddRange(new Control[] { this.label1, this.lstBackups, this.cmdRestore, this.cmdClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmRestoreBackup";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Restore Configuration Data";
            this.Load += new EventHandler(this.frmRestoreBackup_Load);
            this.ResumeLayout(false);
        }
    }
}
