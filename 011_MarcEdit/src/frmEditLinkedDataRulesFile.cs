using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>Edits the linked data rules file (linked_data_profile.xml) named by FileName.</summary>
    public class frmEditLinkedDataRulesFile : Form
    {
        public string FileName = "";

        private TextBox txtRules;
        private Button cmdSave, cmdClose;

        public frmEditLinkedDataRulesFile()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call after setting FileName. A missing file opens empty, and saving then creates it.
        /// </summary>
        public void LoadFile()
        {
            this.Text = "Edit Linked Data Rules File: " + FileName;
            txtRules.Text = File.Exists(FileName) ? File.ReadAllText(FileName, Encoding.UTF8) : "";
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Replaces the whole file, written as UTF-8 without a byte order mark.
            File.WriteAllText(FileName, txtRules.Text, new UTF8Encoding(false));
            cglobal.mglobal.RaiseMessage("The rules file has been saved.");
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.txtRules = new TextBox();
            this.cmdSave = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            this.txtRules.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtRules.Location = new Point(12, 12); this.txtRules.Size = new Size(660, 400); this.txtRules.Name = "txtRules";
            this.txtRules.Multiline = true; this.txtRules.ScrollBars = ScrollBars.Both; this.txtRules.WordWrap = false;
            this.txtRules.Font = new Font(FontFamily.GenericMonospace, 9F);
            this.cmdSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdSave.Location = new Point(516, 420); this.cmdSave.Size = new Size(75, 25); this.cmdSave.Text = "Save";
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            this.cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdClose.Location = new Point(597, 420); this.cmdClose.Size = new Size(75, 25); this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.ClientSize = new Size(684, 457);
            this.Controls.AddRange(new Control[] { this.txtRules, this.cmdSave, this.cmdClose });
            this.Name = "frmEditLinkedDataRulesFile";
            this.Text = "Edit Linked Data Rules File";
            this.ResumeLayout(false);
        }
    }
}
