using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// MARC compare: reads two MARC or mnemonic files record by record, in order, and reports for
    /// each record the fields only the first file has ("-") and those only the second has ("+").
    /// </summary>
    public class frmRobertCompare : Form
    {
        private Label label1, label2;
        private TextBox txtFile1, txtFile2, txtReport;
        private Button cmdFile1, cmdFile2, cmdCompare, cmdSave, cmdClose;

        public frmRobertCompare()
        {
            InitializeComponent();
        }

        private void cmdFile_Click(object sender, EventArgs e)
        {
            string s = cglobal.mglobal.OpenFile("", "MARC Files (*.mrc)|*.mrc|MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", ".mrc", "Open File");
            // Both browse buttons share this handler; the sender picks which box gets the path.
            if (!string.IsNullOrEmpty(s))
                (sender == cmdFile1 ? txtFile1 : txtFile2).Text = s;
        }

        /// <summary>The file's records as lists of mnemonic lines; MARC files are broken first.</summary>
        private static List<List<string>> ReadRecords(string sFile)
        {
            string source = sFile;
            // MARC files are first broken to a mnemonic temp file, which is then read as UTF-8.
            if (cglobal.mglobal.IsMARC(sFile))
                source = cglobal.mglobal.BreakToTempFile(sFile);
            List<List<string>> records = new List<List<string>>();
            List<string> rec = new List<string>();
            foreach (string line in File.ReadAllLines(source, Encoding.UTF8))
            {
                // Blank lines separate records and several in a row make no empty record. A last
                // record with no blank line after it is still added.
                if (line.Trim().Length == 0)
                {
                    if (rec.Count > 0) records.Add(rec);
                    rec = new List<string>();
                }
                else rec.Add(line);
            }
            if (rec.Count > 0) records.Add(rec);
            return records;
        }

        private void cmdCompare_Click(object sender, EventArgs e)
        {
            if (!File.Exists(txtFile1.Text) || !File.Exists(txtFile2.Text))
            {
                cglobal.mglobal.RaiseMessage("Please select the two files to compare.");
                return;
            }
            List<List<string>> a = ReadRecords(txtFile1.Text);
            List<List<string>> b = ReadRecords(txtFile2.Text);
            StringBuilder sb = new StringBuilder();
            int changed = 0;
            // Records are paired by position, not by control number, so one inserted or missing
            // record shifts every later pair. Records past the end of the shorter file are
            // compared with an empty list, so all their lines are reported.
            for (int i = 0; i < Math.Max(a.Count, b.Count); i++)
            {
                List<string> ra = i < a.Count ? a[i] : new List<string>();
                List<string> rb = i < b.Count ? b[i] : new List<string>();
                // Line order is ignored, and so are repeats. For example, two identical 650 lines
                // in one record and one in the other report nothing.
                List<string> onlyA = ra.FindAll(l => !rb.Contains(l));
                List<string> onlyB = rb.FindAll(l => !ra.Contains(l));
                if (onlyA.Count == 0 && onlyB.Count == 0) continue;
                changed++;
                sb.AppendLine("Record " + (i + 1).ToString() + ":");
                foreach (string l in onlyA) sb.AppendLine("- " + l);
                foreach (string l in onlyB) sb.AppendLine("+ " + l);
                sb.AppendLine();
            }
            // The summary needs the final count, so it is put in front only after the loop.
            sb.Insert(0, "Records in file 1: " + a.Count + ", in file 2: " + b.Count + ", differing: " + changed + Environment.NewLine + Environment.NewLine);
            txtReport.Text = sb.ToString();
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
            this.label1 = new Label(); this.label2 = new Label();
            this.txtFile1 = new TextBox(); this.txtFile2 = new TextBox(); this.txtReport = new TextBox();
            this.cmdFile1 = new Button(); this.cmdFile2 = new Button();
            this.cmdCompare = new Button(); this.cmdSave = new Button(); this.cmdClose = new Button();
            this.SuspendLayout();
            this.label1.Location = new Point(12, 15); this.label1.Size = new Size(70, 20); this.label1.Text = "File 1:";
            this.txtFile1.Location = new Point(85, 12); this.txtFile1.Size = new Size(420, 22); this.txtFile1.Name = "txtFile1";
            this.cmdFile1.Location = new Point(510, 11); this.cmdFile1.Size = new Size(30, 24); this.cmdFile1.Text = "...";
            this.cmdFile1.Click += new EventHandler(this.cmdFile_Click);
            this.label2.Location = new Point(12, 45); this.label2.Size = new Size(70, 20); this.label2.Text = "File 2:";
            this.txtFile2.Location = new Point(85, 42); this.txtFile2.Size = new Size(420, 22); this.txtFile2.Name = "txtFile2";
            this.cmdFile2.Location = new Point(510, 41); this.cmdFile2.Size = new Size(30, 24); this.cmdFile2.Text = "...";
            this.cmdFile2.Click += new EventHandler(this.cmdFile_Click);
            this.txtReport.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtReport.Location = new Point(12, 72); this.txtReport.Size = new Size(528, 280); this.txtReport.Name = "txtReport";
            this.txtReport.Multiline = true; this.txtReport.ReadOnly = true; this.txtReport.ScrollBars = ScrollBars.Both; this.txtReport.WordWrap = false;
            this.cmdCompare.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdCompare.Location = new Point(303, 360); this.cmdCompare.Size = new Size(75, 25); this.cmdCompare.Text = "Compare";
            this.cmdCompare.Click += new EventHandler(this.cmdCompare_Click);
            this.cmdSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdSave.Location = new Point(384, 360); this.cmdSave.Size = new Size(75, 25); this.cmdSave.Text = "Save";
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            this.cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdClose.Location = new Point(465, 360); this.cmdClose.Size = new Size(75, 25); this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.ClientSize = new Size(552, 397);
            this.Controls.AddRange(new Control[] { this.label1, this.txtFile1, this.cmdFile1, this.label2, this.txtFile2, this.cmdFile2,
                this.txtReport, this.cmdCompare, this.cmdSave, this.cmdClose });
            this.Name = "frmRobertCompare";
            this.Text = "MARC Compare";
            this.ResumeLayout(false);
        }
    }
}
