using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace ia2hathitrust
{
    /// <summary>
    /// Reads Internet Archive item metadata files (identifier_meta.xml) from a folder and writes one MARC
    /// mnemonic record per item for HathiTrust submission: the item's IA identifier goes into 955 $b
    /// (with its volume in $v), beside 035 and the archive.org link in 856.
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
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            if (dlg.ShowDialog() == DialogResult.OK) txtSource.Text = dlg.SelectedPath;
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "MARC Mnemonic Files (*.mrk)|*.mrk|All Files (*.*)|*.*";
            if (dlg.ShowDialog() == DialogResult.OK) txtSave.Text = dlg.FileName;
        }

        private void cmdProcess_Click(object sender, EventArgs e)
        {
            if (!Directory.Exists(txtSource.Text) || txtSave.Text.Trim().Length == 0)
            {
                lblStatus.Text = "Select the folder of IA metadata files and a save file.";
                return;
            }
            int count = ConvertFolder(txtSource.Text, txtSave.Text);
            lblStatus.Text = count + " records written.";
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public static int ConvertFolder(string folder, string dest)
        {
            int count = 0;
            string[] files = Directory.GetFiles(folder, "*_meta.xml");
            Array.Sort(files, StringComparer.Ordinal);
            using (StreamWriter sw = new StreamWriter(dest, false, new UTF8Encoding(false)))
            {
                foreach (string f in files)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(f);
                    sw.Write(BuildRecord(doc.DocumentElement));
                    sw.WriteLine();
                    count++;
                }
            }
            return count;
        }

        private static List<string> Values(XmlElement meta, string name)
        {
            List<string> list = new List<string>();
            foreach (XmlNode n in meta.SelectNodes(name))
                if (n.InnerText.Trim().Length > 0) list.Add(n.InnerText.Trim());
            return list;
        }

        private static string First(XmlElement meta, string name)
        {
            List<string> list = Values(meta, name);
            return list.Count > 0 ? list[0] : "";
        }

        private static string Esc(string s)
        {
            return s.Replace("$", "{dollar}");
        }

        internal static string BuildRecord(XmlElement meta)
        {
            StringBuilder sb = new StringBuilder();
            string id = First(meta, "identifier");
            Match y = Regex.Match(First(meta, "date"), @"\d{4}");
            string year = y.Success ? y.Value : "uuuu";
            string lang = First(meta, "language").ToLower();
            if (!Regex.IsMatch(lang, "^[a-z]{3}$")) lang = "und";

            sb.AppendLine("=LDR  00000nam  2200000uu 4500");
            sb.AppendLine("=001  " + id);
            sb.AppendLine("=008  " + DateTime.Now.ToString("yyMMdd") + "s" + year + new string('\\', 4) + "xx" + new string('\\', 18) + lang + "\\d");
            sb.AppendLine("=035  \\\\$a(IA)" + Esc(id));

            List<string> creators = Values(meta, "creator");
            for (int i = 0; i < creators.Count; i++)
                sb.AppendLine((i == 0 ? "=100  1\\$a" : "=700  1\\$a") + Esc(creators[i]));

            string title = First(meta, "title");
            sb.AppendLine("=245  " + (creators.Count > 0 ? "1" : "0") + "0$a" + Esc(title.Length > 0 ? title : "[Untitled]") + ".");

            string pub = First(meta, "publisher");
            sb.AppendLine("=264  \\1" + (pub.Length > 0 ? "$b" + Esc(pub) + "," : "") + "$c" + (y.Success ? year : "[date of publication not identified]") + ".");

            foreach (string d in Values(meta, "description"))
                sb.AppendLine("=520  \\\\$a" + Esc(Regex.Replace(d, "<[^>]+>", "")));
            foreach (string s in Values(meta, "subject"))
                sb.AppendLine("=653  \\\\$a" + Esc(s));

            sb.AppendLine("=856  40$uhttps://archive.org/details/" + Esc(id));

            string f955 = "=955  \\\\$b" + Esc(id);
            string vol = First(meta, "volume");
            if (vol.Length > 0) f955 += "$v" + Esc(vol);
            sb.AppendLine(f955);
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
            this.cmdSource.Text = "IA Folder...";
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
            this.Text = "Internet Archive to HathiTrust";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
