using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ris_to_marc
{
    /// <summary>
    /// Converts a RIS citation file into MARC mnemonic records (.mrk), one record per TY ... ER block.
    /// </summary>
    public class frmMain : Form
    {
        private TextBox txtSource;
        private TextBox txtSave;
        private Button cmdSource;
        private Button cmdSave;
        private Button cmdProcess;
        private Button cmdClose;
        private Label lblStatus;

        public frmMain()
        {
            InitializeComponent();
        }

        private void cmdSource_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "RIS Files (*.ris)|*.ris|All Files (*.*)|*.*";
            if (dlg.ShowDialog() == DialogResult.OK) txtSource.Text = dlg.FileName;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "MARC Mnemonic Files (*.mrk)|*.mrk|All Files (*.*)|*.*";
            if (dlg.ShowDialog() == DialogResult.OK) txtSave.Text = dlg.FileName;
        }

        private void cmdProcess_Click(object sender, EventArgs e)
        {
            if (!File.Exists(txtSource.Text) || txtSave.Text.Trim().Length == 0)
            {
                lblStatus.Text = "Select a RIS file and a save file.";
                return;
            }
            int count = ConvertFile(txtSource.Text, txtSave.Text);
            lblStatus.Text = count + " records converted.";
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public static int ConvertFile(string source, string dest)
        {
            int count = 0;
            using (StreamWriter sw = new StreamWriter(dest, false, new UTF8Encoding(false)))
            {
                foreach (List<KeyValuePair<string, string>> rec in ReadRecords(source))
                {
                    sw.Write(BuildRecord(rec));
                    sw.WriteLine();
                    count++;
                }
            }
            return count;
        }

        // A RIS line is "XX  - value"; a line without a tag continues the value before it.
        private static IEnumerable<List<KeyValuePair<string, string>>> ReadRecords(string source)
        {
            Regex tagLine = new Regex(@"^([A-Z][A-Z0-9])  -(?: (.*))?$");
            List<KeyValuePair<string, string>> rec = null;
            foreach (string raw in File.ReadLines(source, Encoding.UTF8))
            {
                string line = raw.TrimEnd();
                Match m = tagLine.Match(line);
                if (!m.Success)
                {
                    if (rec != null && rec.Count > 0 && line.Trim().Length > 0)
                    {
                        var last = rec[rec.Count - 1];
                        rec[rec.Count - 1] = new KeyValuePair<string, string>(last.Key, last.Value + " " + line.Trim());
                    }
                    continue;
                }
                string tag = m.Groups[1].Value;
                string val = m.Groups[2].Value.Trim();
                if (tag == "TY") rec = new List<KeyValuePair<string, string>>();
                if (rec == null) continue;
                if (tag == "ER")
                {
                    yield return rec;
                    rec = null;
                    continue;
                }
                rec.Add(new KeyValuePair<string, string>(tag, val));
            }
            if (rec != null && rec.Count > 0) yield return rec;
        }

        private static List<string> Values(List<KeyValuePair<string, string>> rec, params string[] tags)
        {
            List<string> list = new List<string>();
            foreach (var kv in rec)
                if (Array.IndexOf(tags, kv.Key) > -1 && kv.Value.Length > 0) list.Add(kv.Value);
            return list;
        }

        private static string First(List<KeyValuePair<string, string>> rec, params string[] tags)
        {
            List<string> list = Values(rec, tags);
            return list.Count > 0 ? list[0] : "";
        }

        // Mnemonic text keeps "$" as the subfield delimiter, so a literal dollar sign is written {dollar}.
        private static string Esc(string s)
        {
            return s.Replace("$", "{dollar}");
        }

        internal static string BuildRecord(List<KeyValuePair<string, string>> rec)
        {
            StringBuilder sb = new StringBuilder();
            string type = First(rec, "TY");
            bool part = type == "JOUR" || type == "JFULL" || type == "MGZN" || type == "NEWS" || type == "CHAP" || type == "ELEC";
            char bibLevel = (type == "CHAP") ? 'a' : (part ? 'b' : 'm');

            Match y = Regex.Match(First(rec, "PY", "Y1", "DA"), @"\d{4}");
            string year = y.Success ? y.Value : "uuuu";
            string lang = First(rec, "LA").ToLower();
            if (!Regex.IsMatch(lang, "^[a-z]{3}$")) lang = "und";

            sb.AppendLine("=LDR  00000na" + bibLevel + "  2200000uu 4500");
            sb.AppendLine("=008  " + DateTime.Now.ToString("yyMMdd") + "s" + year + new string('\\', 4) + "xx" + new string('\\', 18) + lang + "\\d");

            string doi = First(rec, "DO");
            if (doi.Length > 0) sb.AppendLine("=024  7\\$a" + Esc(doi) + "$2doi");
            foreach (string sn in Values(rec, "SN"))
                sb.AppendLine((part ? "=022  \\\\$a" : "=020  \\\\$a") + Esc(sn));

            List<string> authors = Values(rec, "AU", "A1");
            for (int i = 0; i < authors.Count; i++)
                sb.AppendLine((i == 0 ? "=100  1\\$a" : "=700  1\\$a") + Esc(authors[i]) + "$eauthor.");
            foreach (string ed in Values(rec, "A2", "ED"))
                sb.AppendLine("=700  1\\$a" + Esc(ed) + "$eeditor.");

            string title = First(rec, "TI", "T1", "CT", "BT");
            sb.AppendLine("=245  " + (authors.Count > 0 ? "1" : "0") + "0$a" + Esc(title.Length > 0 ? title : "[Untitled]") + ".");

            string place = First(rec, "CY");
            string pub = First(rec, "PB");
            string imprint = "";
            if (place.Length > 0) imprint += "$a" + Esc(place) + " :";
            if (pub.Length > 0) imprint += "$b" + Esc(pub) + ",";
            imprint += "$c" + (y.Success ? year : "[date of publication not identified]") + ".";
            sb.AppendLine("=264  \\1" + imprint);

            foreach (string ab in Values(rec, "AB", "N2"))
                sb.AppendLine("=520  \\\\$a" + Esc(ab));
            foreach (string note in Values(rec, "N1"))
                sb.AppendLine("=500  \\\\$a" + Esc(note));
            foreach (string kw in Values(rec, "KW"))
                sb.AppendLine("=653  \\\\$a" + Esc(kw));

            if (part)
            {
                string host = First(rec, "T2", "JO", "JF", "JA", "BT");
                List<string> g = new List<string>();
                string vl = First(rec, "VL"), iss = First(rec, "IS"), sp = First(rec, "SP"), ep = First(rec, "EP");
                if (vl.Length > 0) g.Add("Vol. " + vl);
                if (iss.Length > 0) g.Add("no. " + iss);
                if (sp.Length > 0) g.Add("p. " + sp + (ep.Length > 0 ? "-" + ep : ""));
                string f773 = "=773  0\\";
                if (host.Length > 0) f773 += "$t" + Esc(host);
                if (g.Count > 0) f773 += "$g" + Esc(string.Join(", ", g));
                if (host.Length > 0 || g.Count > 0) sb.AppendLine(f773);
            }

            foreach (string url in Values(rec, "UR", "L1", "L2"))
                sb.AppendLine("=856  40$u" + Esc(url));
            return sb.ToString();
        }

        private void InitializeComponent()
        {
            this.txtSource = new TextBox();
            this.txtSave = new TextBox();
            this.cmdSource = new Button();
            this.cmdSave = new Button();
            this.cmdProcess = new Button();
            this.cmdClose = new Button();
            this.lblStatus = new Label();
            this.SuspendLayout();
            this.txtSource.Location = new System.Drawing.Point(12, 12);
            this.txtSource.Size = new System.Drawing.Size(360, 23);
            this.cmdSource.Location = new System.Drawing.Point(380, 11);
            this.cmdSource.Size = new System.Drawing.Size(90, 25);
            this.cmdSource.Text = "RIS File...";
            this.cmdSource.Click += new EventHandler(this.cmdSource_Click);
            this.txtSave.Location = new System.Drawing.Point(12, 44);
            this.txtSave.Size = new System.Drawing.Size(360, 23);
            this.cmdSave.Location = new System.Drawing.Point(380, 43);
            this.cmdSave.Size = new System.Drawing.Size(90, 25);
            this.cmdSave.Text = "Save As...";
            this.cmdSave.Click += new EventHandler(this.cmdSave_Click);
            this.cmdProcess.Location = new System.Drawing.Point(284, 80);
            this.cmdProcess.Size = new System.Drawing.Size(90, 28);
            this.cmdProcess.Text = "Process";
            this.cmdProcess.Click += new EventHandler(this.cmdProcess_Click);
            this.cmdClose.Location = new System.Drawing.Point(380, 80);
            this.cmdClose.Size = new System.Drawing.Size(90, 28);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.lblStatus.Location = new System.Drawing.Point(12, 86);
            this.lblStatus.Size = new System.Drawing.Size(260, 20);
            this.ClientSize = new System.Drawing.Size(484, 120);
            this.Controls.AddRange(new Control[] { this.txtSource, this.cmdSource, this.txtSave, this.cmdSave, this.cmdProcess, this.cmdClose, this.lblStatus });
            this.Text = "RIS to MARC";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
