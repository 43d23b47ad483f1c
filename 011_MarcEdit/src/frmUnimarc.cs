using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// UNIMARC tools: converts a MARC file between UNIMARC and MARC21 by reading it as MARCXML,
    /// running the chosen crosswalk stylesheet over it and compiling the result back to MARC.
    /// </summary>
    public class frmUnimarc : Form
    {
        private const string UNI2MARC21 = "UNIMARC2MARC21.xsl";
        private const string MARC212UNI = "MARC21slim2UNIMARC.xsl";

        private RadioButton rdToMARC21, rdToUNIMARC;
        private Label label1, label2, label3;
        private TextBox txtSource, txtDest, txtXSLT;
        private Button cmdSource, cmdDest, cmdXSLT, cmdProcess, cmdClose;

        public frmUnimarc()
        {
            InitializeComponent();
            // Matches rdToMARC21, which starts checked.
            txtXSLT.Text = cglobal.mglobal.XSLTPath() + UNI2MARC21;
        }

        private void rd_CheckedChanged(object sender, EventArgs e)
        {
            // Only rdToMARC21 is wired, but it changes whenever either button is picked. Switching
            // direction replaces any stylesheet the user chose.
            txtXSLT.Text = cglobal.mglobal.XSLTPath() + (rdToMARC21.Checked ? UNI2MARC21 : MARC212UNI);
        }

        private void cmdSource_Click(object sender, EventArgs e)
        {
            string s = cglobal.mglobal.OpenFile("", "MARC Files (*.mrc)|*.mrc|All Files (*.*)|*.*", ".mrc", "Source File");
            if (!string.IsNullOrEmpty(s)) txtSource.Text = s;
        }

        private void cmdDest_Click(object sender, EventArgs e)
        {
            string s = cglobal.mglobal.SaveFile("", "MARC Files (*.mrc)|*.mrc|All Files (*.*)|*.*", ".mrc", "Save File");
            if (!string.IsNullOrEmpty(s)) txtDest.Text = s;
        }

        private void cmdXSLT_Click(object sender, EventArgs e)
        {
            string s = cglobal.mglobal.OpenFile(cglobal.mglobal.XSLTPath(), "XSLT Files (*.xsl)|*.xsl|All Files (*.*)|*.*", ".xsl", "Crosswalk");
            if (!string.IsNullOrEmpty(s)) txtXSLT.Text = s;
        }

        private void cmdProcess_Click(object sender, EventArgs e)
        {
            // All three paths are checked before the engine or temp file is created.
            if (!File.Exists(txtSource.Text) || txtDest.Text.Trim().Length == 0 || !File.Exists(txtXSLT.Text))
            {
                cglobal.mglobal.RaiseMessage("Please select a source file, a save file and an existing crosswalk stylesheet.");
                return;
            }

            mengine60.mengine60 me = cglobal.mglobal.CreateMARCEngine();
            string source = txtSource.Text;
            string dest = txtDest.Text;
            string xslt = txtXSLT.Text;
            string none = "";
            string marcxml = cglobal.mglobal.GenerateTempFile("");
            int status = 0;
            this.Cursor = Cursors.WaitCursor;
            // Step one writes the source as MARCXML to a temp file.
            me.ReadMARCtoXML(ref source, ref marcxml, ref none, ref status);
            // The stylesheet is applied while compiling back to MARC; if step one set status, this
            // step is skipped and count stays 0.
            int count = status == 0 ? me.ReadXMLtoMARC(ref marcxml, ref dest, ref xslt, ref none, ref status) : 0;
            this.Cursor = Cursors.Default;
            // The temp MARCXML is deleted whatever the outcome.
            cglobal.mglobal.DeleteFile(marcxml, true);

            // A nonzero status from either step is reported together with the engine's XSLTError
            // text.
            if (status != 0)
                cglobal.mglobal.RaiseError("The conversion failed (error " + status.ToString() + "). " + me.XSLTError);
            else
                cglobal.mglobal.RaiseMessage(count.ToString() + " records have been converted.");
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.rdToMARC21 = new RadioButton(); this.rdToUNIMARC = new RadioButton();
            this.label1 = new Label(); this.label2 = new Label(); this.label3 = new Label();
            this.txtSource = new TextBox(); this.txtDest = new TextBox(); this.txtXSLT = new TextBox();
            this.cmdSource = new Button(); this.cmdDest = new Button(); this.cmdXSLT = new Button();
            this.cmdProcess = new Button(); this.cmdClose = new Button();
            this.SuspendLayout();
            this.rdToMARC21.Location = new Point(12, 12); this.rdToMARC21.Size = new Size(180, 20); this.rdToMARC21.Text = "UNIMARC to MARC21";
            this.rdToMARC21.Checked = true;
            this.rdToMARC21.CheckedChanged += new EventHandler(this.rd_CheckedChanged);
            this.rdToUNIMARC.Location = new Point(200, 12); this.rdToUNIMARC.Size = new Size(180, 20); this.rdToUNIMARC.Text = "MARC21 to UNIMARC";
            this.label1.Location = new Point(12, 45); this.label1.Size = new Size(90, 20); this.label1.Text = "Source File:";
            this.txtSource.Location = new Point(105, 42); this.txtSource.Size = new Size(300, 22); this.txtSource.Name = "txtSource";
            this.cmdSource.Location = new Point(410, 41); this.cmdSource.Size = new Size(30, 24); this.cmdSource.Text = "...";
            this.cmdSource.Click += new EventHandler(this.cmdSource_Click);
            this.label2.Location = new Point(12, 75); this.label2.Size = new Size(90, 20); this.label2.Text = "Save File:";
            this.txtDest.Location = new Point(105, 72); this.txtDest.Size = new Size(300, 22); this.txtDest.Name = "txtDest";
            this.cmdDest.Location = new Point(410, 71); this.cmdDest.Size = new Size(30, 24); this.cmdDest.Text = "...";
            this.cmdDest.Click += new EventHandler(this.cmdDest_Click);
            this.label3.Location = new Point(12, 105); this.label3.Size = new Size(90, 20); this.label3.Text = "Crosswalk:";
            this.txtXSLT.Location = new Point(105, 102); this.txtXSLT.Size = new Size(300, 22); this.txtXSLT.Name = "txtXSLT";
            this.cmdXSLT.Location = new Point(410, 101); this.cmdXSLT.Size = new Size(30, 24); this.cmdXSLT.Text = "...";
            this.cmdXSLT.Click += new EventHandler(this.cmdXSLT_Click);
            this.cmdProcess.Location = new Point(284, 135); this.cmdProcess.Size = new Size(75, 25); this.cmdProcess.Text = "Process";
            this.cmdProcess.Click += new EventHandler(this.cmdProcess_Click);
            this.cmdClose.Location = new Point(365, 135); this.cmdClose.Size = new Size(75, 25); this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.ClientSize = new Size(452, 172);
            this.Controls.AddRange(new Control[] { this.rdToMARC21, this.rdToUNIMARC, this.label1, this.txtSource, this.cmdSource,
                this.label2, this.txtDest, this.cmdDest, this.label3, this.txtXSLT, this.cmdXSLT, this.cmdProcess, this.cmdClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmUnimarc";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "UNIMARC Tools";
            this.ResumeLayout(false);
        }
    }
}
