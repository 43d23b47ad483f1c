using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Xsl;

namespace MarcEdit
{
    /// <summary>
    /// URL validation: checks the $u URLs of the chosen fields of a MARC or mnemonic file and
    /// writes a report, as HTML (through url_verify.xsl) or as the plain XML report.
    /// </summary>
    public class frmVURL : Form
    {
        private Label label1, label2, label3, label4;
        private TextBox txtSource, txtDest, txtFields, txtTitle;
        private Button cmdSource, cmdDest, cmdProcess, cmdClose;
        private RadioButton rdHTML, rdXML;
        private Label lbStatus;
        private int urlCount = 0;

        public frmVURL()
        {
            InitializeComponent();
        }

        private void cmdSource_Click(object sender, EventArgs e)
        {
            string s = cglobal.mglobal.OpenFile("", "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", ".mrc", "Source File");
            if (!string.IsNullOrEmpty(s)) txtSource.Text = s;
        }

        private void cmdDest_Click(object sender, EventArgs e)
        {
            string s = rdHTML.Checked
                ? cglobal.mglobal.SaveFile("", "HTML Files (*.html)|*.html|All Files (*.*)|*.*", ".html", "Save Report")
                : cglobal.mglobal.SaveFile("", "XML Files (*.xml)|*.xml|All Files (*.*)|*.*", ".xml", "Save Report");
            if (!string.IsNullOrEmpty(s)) txtDest.Text = s;
        }

        private void cmdProcess_Click(object sender, EventArgs e)
        {
            if (!File.Exists(txtSource.Text) || txtDest.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("Please select a source file and a report file.");
                return;
            }

            string xslt = cglobal.mglobal.XSLTPath() + "url_verify.xsl";
            var http = new check_url.HTTPClass();
            http.UpdateStatus += new check_url.ProcessedRecord(http_UpdateStatus);
            http.IsMARC = cglobal.mglobal.IsMARC(txtSource.Text);
            // An empty title box falls back to tag 245.
            http.MARC_Title = txtTitle.Text.Trim().Length > 0 ? txtTitle.Text.Trim() : "245";
            http.reportType = check_url.HTTPClass.REPORT_TYPE.XML_VALIDATION_REPORT;
            // Commas and spaces both separate tags, so "856, 857" gives the two entries "856" and
            // "857".
            string[] fields = txtFields.Text.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // An empty fields box is passed as the single entry "all".
            if (fields.Length == 0) fields = new string[] { "all" };

            // For HTML the validator writes its XML to a temp file that the stylesheet then turns
            // into txtDest; for XML it writes straight to txtDest.
            string report = rdHTML.Checked ? cglobal.mglobal.GenerateTempFile("") : txtDest.Text;
            int iReturned = 0;
            // Reset so the running count shown in the status label starts from zero on each run.
            urlCount = 0;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (!http.Validate_URLs(txtSource.Text, report, fields, ref iReturned))
                {
                    cglobal.mglobal.RaiseError("The source file could not be read.");
                    return;
                }
                // The transform runs only after Validate_URLs has returned, since it reads the
                // finished XML report.
                if (rdHTML.Checked)
                {
                    var transform = new XslCompiledTransform();
                    transform.Load(xslt);
                    transform.Transform(report, txtDest.Text);
                }
            }
            catch (Exception ex)
            {
                cglobal.mglobal.RaiseError(ex.Message);
                // Returning here skips the final count and the opening of the report; the finally
                // block still restores the cursor.
                return;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            lbStatus.Text = iReturned.ToString() + " URLs checked.";
            mglobal.OpenFileOrFolder(txtDest.Text);
        }

        private void http_UpdateStatus(object sender, EventArgs e)
        {
            urlCount++;
            lbStatus.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "messages", "frmVURL/status_window", "Processing File...Please wait.") + ".." + urlCount.ToString();
            // Pumps pending window messages so the label can repaint while Validate_URLs is still
            // running inside the click handler.
            Application.DoEvents();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label(); this.label2 = new Label(); this.label3 = new Label(); this.label4 = new Label();
            this.txtSource = new TextBox(); this.txtDest = new TextBox(); this.txtFields = new TextBox(); this.txtTitle = new TextBox();
            this.cmdSource = new Button(); this.cmdDest = new Button(); this.cmdProcess = new Button(); this.cmdClose = new Button();
            this.rdHTML = new RadioButton(); this.rdXML = new RadioButton();
            this.lbStatus = new Label();
            this.SuspendLayout();
            this.label1.Location = new Point(12, 15); this.label1.Size = new Size(90, 20); this.label1.Text = "Source File:";
            this.txtSource.Location = new Point(105, 12); this.txtSource.Size = new Size(300, 22); this.txtSource.Name = "txtSource";
            this.cmdSource.Location = new Point(410, 11); this.cmdSource.Size = new Size(30, 24); this.cmdSource.Text = "...";
            this.cmdSource.Click += new EventHandler(this.cmdSource_Click);
            this.label2.Location = new Point(12, 45); this.label2.Size = new Size(90, 20); this.label2.Text = "Report File:";
            this.txtDest.Location = new Point(105, 42); this.txtDest.Size = new Size(300, 22); this.txtDest.Name = "txtDest";
            this.cmdDest.Location = new Point(410, 41); this.cmdDest.Size = new Size(30, 24); this.cmdDest.Text = "...";
            this.cmdDest.Click += new EventHandler(this.cmdDest_Click);
            this.label3.Location = new Point(12, 75); this.label3.Size = new Size(90, 20); this.label3.Text = "URL Fields:";
            this.txtFields.Location = new Point(105, 72); this.txtFields.Size = new Size(120, 22); this.txtFields.Text = "856"; this.txtFields.Name = "txtFields";
            this.label4.Location = new Point(235, 75); this.label4.Size = new Size(90, 20); this.label4.Text = "Title Field:";
            this.txtTitle.Location = new Point(325, 72); this.txtTitle.Size = new Size(80, 22); this.txtTitle.Text = "245"; this.txtTitle.Name = "txtTitle";
            this.rdHTML.Location = new Point(105, 102); this.rdHTML.Size = new Size(120, 20); this.rdHTML.Text = "HTML report"; this.rdHTML.Checked = true;
            this.rdXML.Location = new Point(235, 102); this.rdXML.Size = new Size(120, 20); this.rdXML.Text = "XML report";
            this.lbStatus.Location = new Point(12, 135); this.lbStatus.Size = new Size(260, 20); this.lbStatus.Name = "lbStatus";
            this.cmdProcess.Location = new Point(284, 132); this.cmdProcess.Size = new Size(75, 25); this.cmdProcess.Text = "Validate";
            this.cmdProcess.Click += new EventHandler(this.cmdProcess_Click);
            this.cmdClose.Location = new Point(365, 132); this.cmdClose.Size = new Size(75, 25); this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.ClientSize = new Size(452, 170);
            this.Controls.AddRange(new Control[] { this.label1, this.txtSource, this.cmdSource, this.label2, this.txtDest, this.cmdDest,
                this.label3, this.txtFields, this.label4, this.txtTitle, this.rdHTML, this.rdXML, this.lbStatus, this.cmdProcess, this.cmdClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmVURL";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Validate URLs";
            this.ResumeLayout(false);
        }
    }
}
