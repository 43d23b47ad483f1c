using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Moves records to and from OpenRefine: export writes a MARC or mnemonic file as OpenRefine
    /// TSV or JSON; import turns an OpenRefine TSV export back into records (.mrk, or .mrc when
    /// the save file ends so).
    /// </summary>
    public class frmOpenRefine : Form
    {
        internal RadioButton rdExport;
        internal RadioButton rdImport;
        private Label label1, label2, label3;
        private TextBox txtSource, txtDest;
        private ComboBox cmbFormat;
        private Button cmdSource, cmdDest, cmdProcess, cmdClose;

        public frmOpenRefine()
        {
            InitializeComponent();
        }

        private void rd_CheckedChanged(object sender, EventArgs e)
        {
            // The format choice applies only to export. Import always reads OpenRefine TSV.
            cmbFormat.Enabled = rdExport.Checked;
        }

        private void cmdSource_Click(object sender, EventArgs e)
        {
            string s = rdExport.Checked
                ? cglobal.mglobal.OpenFile("", "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", ".mrc", "Source File")
                : cglobal.mglobal.OpenFile("", "OpenRefine TSV (*.tsv)|*.tsv|All Files (*.*)|*.*", ".tsv", "Source File");
            if (!string.IsNullOrEmpty(s)) txtSource.Text = s;
        }

        private void cmdDest_Click(object sender, EventArgs e)
        {
            string s = rdExport.Checked
                ? cglobal.mglobal.SaveFile("", "OpenRefine Files (*.tsv;*.json)|*.tsv;*.json|All Files (*.*)|*.*", cmbFormat.SelectedIndex == 0 ? ".tsv" : ".json", "Save File")
                : cglobal.mglobal.SaveFile("", "MARC Text Files (*.mrk)|*.mrk|MARC Files (*.mrc)|*.mrc|All Files (*.*)|*.*", ".mrk", "Save File");
            if (!string.IsNullOrEmpty(s)) txtDest.Text = s;
        }

        private void cmdProcess_Click(object sender, EventArgs e)
        {
            // The source must exist. The save file only has to be non-blank.
            if (!File.Exists(txtSource.Text) || txtDest.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("Please select a source file and a save file.");
                return;
            }

            var refine = new FormatHandler.OpenRefine();
            Exception err;
            string source = txtSource.Text;
            string dest = txtDest.Text;
            int status = 0;
            if (rdExport.Checked)
            {
                // A binary MARC source is replaced by the file BreakToTempFile returns, and that
                // file is exported. txtSource itself is not changed.
                if (cglobal.mglobal.IsMARC(source))
                    source = cglobal.mglobal.BreakToTempFile(source);
                refine.ExportData(source, dest, out err,
                    cmbFormat.SelectedIndex == 0 ? FormatHandler.OpenRefine.ExportFormats.TSV : FormatHandler.OpenRefine.ExportFormats.JSON);
            }
            else if (dest.ToLower().EndsWith(".mrc"))
            {
                // For ".mrc" output, matched in any case, the TSV is first imported into a
                // temporary mnemonic file. ReadMnemonic turns that file into dest only when the
                // import reported no error.
                string mnemonic = cglobal.mglobal.GenerateTempFile("");
                refine.ImportData(source, mnemonic, out err);
                if (err == null)
                    cglobal.mglobal.CreateMARCEngine().ReadMnemonic(ref mnemonic, ref dest, ref status);
            }
            else
            {
                refine.ImportData(source, dest, out err);
            }

            // Every branch assigns err through its out argument, so it is always set here. The
            // success message shows only when it is null.
            if (err != null)
                cglobal.mglobal.RaiseError(err.Message);
            else
                cglobal.mglobal.RaiseMessage("The file has been processed.");
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.rdExport = new RadioButton(); this.rdImport = new RadioButton();
            this.label1 = new Label(); this.label2 = new Label(); this.label3 = new Label();
            this.txtSource = new TextBox(); this.txtDest = new TextBox();
            this.cmbFormat = new ComboBox();
            this.cmdSource = new Button(); this.cmdDest = new Button(); this.cmdProcess = new Button(); this.cmdClose = new Button();
            this.SuspendLayout();
            this.rdExport.Location = new Point(12, 12); this.rdExport.Size = new Size(180, 20); this.rdExport.Text = "Export to OpenRefine"; this.rdExport.Name = "rdExport";
            this.rdExport.Checked = true;
            this.rdExport.CheckedChanged += new EventHandler(this.rd_CheckedChanged);
            this.rdImport.Location = new Point(200, 12); this.rdImport.Size = new Size(200, 20); this.rdImport.Text = "Import from OpenRefine"; this.rdImport.Name = "rdImport";
            this.label1.Location = new Point(12, 45); this.label1.Size = new Size(90, 20); this.label1.Text = "Source File:";
            this.txtSource.Location = new Point(105, 42); this.txtSource.Size = new Size(300, 22); this.txtSource.Name = "txtSource";
            this.cmdSource.Location = new Point(410, 41); this.cmdSource.Size = new Size(30, 24); this.cmdSource.Text = "...";
            this.cmdSource.Click += new EventHandler(this.cmdSource_Click);
            this.label2.Location = new Point(12, 75); this.label2.Size = new Size(90, 20); this.label2.Text = "Save File:";
            this.txtDest.Location = new Point(105, 72); this.txtDest.Size = new Size(300, 22); this.txtDest.Name = "txtDest";
            this.cmdDest.Location = new Point(410, 71); this.cmdDest.Size = new Size(30, 24); this.cmdDest.Text = "...";
            this.cmdDest.Click += new EventHandler(this.cmdDest_Click);
            this.label3.Location = new Point(12, 105); this.label3.Size = new Size(90, 20); this.label3.Text = "Format:";
            this.cmbFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFormat.Items.AddRange(new object[] { "TSV", "JSON" });
            this.cmbFormat.SelectedIndex = 0;
            this.cmbFormat.Location = new Point(105, 102); this.cmbFormat.Size = new Size(100, 22); this.cmbFormat.Name = "cmbFormat";
            this.cmdProcess.Location = new Point(284, 135); this.cmdProcess.Size = new Size(75, 25); this.cmdProcess.Text = "Process";
            this.cmdProcess.Click += new EventHandler(this.cmdProcess_Click);
            this.cmdClose.Location = new Point(365, 135); this.cmdClose.Size = new Size(75, 25); this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.ClientSize = new Size(452, 172);
            this.Controls.AddRange(new Control[] { this.rdExport, this.rdImport, this.label1, this.txtSource, this.cmdSource,
                this.label2, this.txtDest, this.cmdDest, this.label3, this.cmbFormat, this.cmdProcess, this.cmdClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmOpenRefine";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "OpenRefine Data Transfer";
            this.ResumeLayout(false);
        }
    }
}
