using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Exports the chosen parts of the user's settings (configs, xslt, macros, templates) to an
    /// .export file that "Import Settings" reads. With MigrateData set, all parts of the previous
    /// version's folders go silently to pSaveFile and the window closes by itself.
    /// </summary>
    public class frmExportSettings : Form
    {
        public string pSaveFile = "";
        public bool MigrateData = false;

        private CheckBox ckConfig, ckXSLT, ckMacros, ckTemplates;
        private Label label1;
        private TextBox txtSave;
        private Button cmdBrowse, cmdExport, cmdClose;

        public frmExportSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on Shown rather than in the constructor, because the caller sets pSaveFile and
        /// MigrateData after construction.
        /// </summary>
        private void frmExportSettings_Shown(object sender, EventArgs e)
        {
            txtSave.Text = pSaveFile;
            if (MigrateData)
            {
                // Migration exports all four parts whatever the check boxes say. It passes true
                // for both flags, where the interactive export passes false.
                new import_settings_class().ExportShareSettings(pSaveFile, new string[] { "config", "xslt", "macros", "templates" }, true, true);
                // Closing from Shown leaves the window visible only briefly.
                this.Close();
            }
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            string s = cglobal.mglobal.SaveFile("", "Export File (*.export)|*.export", ".export", "Save Export File");
            if (!string.IsNullOrEmpty(s)) txtSave.Text = s;
        }

        private void cmdExport_Click(object sender, EventArgs e)
        {
            if (txtSave.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("Please select a file to save the settings to.");
                return;
            }
            // The part names must be the same ones the migration call passes. With nothing
            // checked, an empty list is still exported.
            List<string> options = new List<string>();
            if (ckConfig.Checked) options.Add("config");
            if (ckXSLT.Checked) options.Add("xslt");
            if (ckMacros.Checked) options.Add("macros");
            if (ckTemplates.Checked) options.Add("templates");
            // Kept in pSaveFile so the caller can read the chosen path after the window closes.
            pSaveFile = txtSave.Text;
            new import_settings_class().ExportShareSettings(pSaveFile, options.ToArray(), false, false);
            this.Close();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.ckConfig = new CheckBox(); this.ckXSLT = new CheckBox(); this.ckMacros = new CheckBox(); this.ckTemplates = new CheckBox();
            this.label1 = new Label();
            this.txtSave = new TextBox();
            this.cmdBrowse = new Button(); this.cmdExport = new Button(); this.cmdClose = new Button();
            this.SuspendLayout();
            this.ckConfig.Location = new Point(12, 12); this.ckConfig.Size = new Size(200, 20); this.ckConfig.Text = "Configuration files"; this.ckConfig.Checked = true;
            this.ckXSLT.Location = new Point(12, 36); this.ckXSLT.Size = new Size(200, 20); this.ckXSLT.Text = "XSLT stylesheets"; this.ckXSLT.Checked = true;
            this.ckMacros.Location = new Point(12, 60); this.ckMacros.Size = new Size(200, 20); this.ckMacros.Text = "Tasks"; this.ckMacros.Checked = true;
            this.ckTemplates.Location = new Point(12, 84); this.ckTemplates.Size = new Size(200, 20); this.ckTemplates.Text = "Templates"; this.ckTemplates.Checked = true;
            this.label1.Location = new Point(12, 115); this.label1.Size = new Size(70, 20); this.label1.Text = "Save to:";
            this.txtSave.Location = new Point(85, 112); this.txtSave.Size = new Size(280, 22); this.txtSave.Name = "txtSave";
            this.cmdBrowse.Location = new Point(370, 111); this.cmdBrowse.Size = new Size(30, 24); this.cmdBrowse.Text = "...";
            this.cmdBrowse.Click += new EventHandler(this.cmdBrowse_Click);
            this.cmdExport.Location = new Point(244, 145); this.cmdExport.Size = new Size(75, 25); this.cmdExport.Text = "Export";
            this.cmdExport.Click += new EventHandler(this.cmdExport_Click);
            this.cmdClose.Location = new Point(325, 145); this.cmdClose.Size = new Size(75, 25); this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.ClientSize = new Size(412, 182);
            this.Controls.AddRange(new Control[] { this.ckConfig, this.ckXSLT, this.ckMacros, this.ckTemplates, this.label1, this.txtSave, this.cmdBrowse, this.cmdExport, this.cmdClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmExportSettings";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Export Settings";
            this.Shown += new EventHandler(this.frmExportSettings_Shown);
            this.ResumeLayout(false);
        }
    }
}
