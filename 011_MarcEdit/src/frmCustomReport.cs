using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Custom report over the records in the editor: one tab-delimited line per record holding the
    /// requested fields ("245", "245$a", "LDR"); repeated values are joined with "; ".
    /// </summary>
    public class frmCustomReport : Form
    {
        internal meEditor pCaller;

        private Label label1;
        private TextBox txtFields;
        private TextBox txtReport;
        private Button cmdRun, cmdSave, cmdClose;

        public frmCustomReport()
        {
            InitializeComponent();
        }

        private void cmdRun_Click(object sender, EventArgs e)
        {
            // Fields may be separated by commas, spaces or semicolons. Doubled separators give no
            // empty spec.
            string[] specs = txtFields.Text.Split(new char[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (specs.Length == 0)
            {
                cglobal.mglobal.RaiseMessage("Please enter the fields to report, e.g. 001,245$a.");
                return;
            }

            string temp = cglobal.mglobal.GenerateTempFile("");
            // The report reads the editor's text through a temporary file, which is deleted once
            // read.
            pCaller.SaveFile(temp);

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Join("\t", specs));
            List<string> rec = new List<string>();
            // A blank line ends a record. Only lines starting with "=" are kept as fields.
            foreach (string line in File.ReadAllLines(temp, pCaller.pEncoding))
            {
                if (line.Trim().Length == 0)
                {
                    if (rec.Count > 0) sb.AppendLine(ReportLine(rec, specs));
                    rec.Clear();
                }
                else if (line.StartsWith("="))
                {
                    rec.Add(line);
                }
            }
            // The last record need not end with a blank line.
            if (rec.Count > 0) sb.AppendLine(ReportLine(rec, specs));
            cglobal.mglobal.DeleteFile(temp, true);
            txtReport.Text = sb.ToString();
        }

        private static string ReportLine(List<string> rec, string[] specs)
        {
            string[] cells = new string[specs.Length];
            for (int i = 0; i < specs.Length; i++)
            {
                // The tag is the first three characters of the spec: "245$a" gives "245", and
                // "LDR" stays "LDR".
                string tag = specs[i].Length >= 3 ? specs[i].Substring(0, 3) : specs[i];
                // The code is the one character after '$', so "245$ab" reports only $a. "245$" has
                // no code and reports the whole field.
                string code = specs[i].IndexOf('$') > -1 && specs[i].Length > specs[i].IndexOf('$') + 1
                    ? specs[i].Substring(specs[i].IndexOf('$') + 1, 1) : null;
                List<string> values = new List<string>();
                foreach (string line in rec)
                {
                    // For "=245  10$aTitle", characters 1..3 are the tag and the data starts at
                    // index 6, giving "10$aTitle" with its indicators.
                    if (line.Length < 4 || !line.Substring(1, 3).Equals(tag, StringComparison.OrdinalIgnoreCase)) continue;
                    string data = line.Length > 6 ? line.Substring(6) : "";
                    if (code == null)
                    {
                        values.Add(data);
                        continue;
                    }
                    // "10$aTitle" splits into "10" and "aTitle"; each piece's first character is
                    // its subfield code.
                    foreach (string sub in data.Split('$'))
                    {
                        if (sub.Length > 0 && sub.Substring(0, 1) == code)
                            values.Add(sub.Substring(1));
                    }
                }
                // Repeated values are joined with "; ". No match leaves the cell empty, which
                // keeps the columns aligned.
                cells[i] = string.Join("; ", values);
            }
            return string.Join("\t", cells);
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            string s = cglobal.mglobal.SaveFile("", "Text Files (*.txt)|*.txt|All Files (*.*)|*.*", ".txt", "Save Report");
            if (!string.IsNullOrEmpty(s))
                File.WriteAllText(s, txtReport.Text, new UTF8Encoding(false));
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtFields = new TextBox();
            this.txtReport = new TextBox();
            this.cmdRun = new Button();
            this.cmdSave = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            this.label1.Location = new Point(12, 15); this.label1.Size = new Size(110, 20); this.label1.Text = "Report fields:";
            this.txtFields.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtFields.Location = new Point(125, 12); this.txtFields.Size = new Size(370, 22); this.txtFields.Name = "txtFields";
            this.txtFields.Text = "001,245$a";
            this.cmdRun.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmdRun.Location = new Point(501, 11); this.cmdRun.Size = new Size(75, 24); this.cmdRun.Text = "Run";
            this.cmdRun.Click += new EventHandler(this.cmdRun_Click);
            this.txtReport.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtReport.Location = new Point(12, 42); this.txtReport.Size = new Size(564, 300); this.txtReport.Name = "txtReport";
            this.txtReport.Multiline = true; this.txtReport.ReadOnly = true; this.txtReport.ScrollBars = ScrollBars.Both; this.txtReport.WordWrap = false;
            this.cmdSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdSave.Location = new Point(420, 350); this.cmdSave.Size = new Size(75, 25); this.cmdSave.Text = "Save";
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            this.cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdClose.Location = new Point(501, 350); this.cmdClose.Size = new Size(75, 25); this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.ClientSize = new Size(588, 387);
            this.Controls.AddRange(new Control[] { this.label1, this.txtFields, this.cmdRun, this.txtReport, this.cmdSave, this.cmdClose });
            this.Name = "frmCustomReport";
            this.Text = "Custom Report";
            this.ResumeLayout(false);
        }
    }
}
