using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Special formats: turns a CDS/ISIS ISO 2709 export into MARC records. ISIS files may break
    /// their records into 80-character lines and use '#' for terminators; fields have no
    /// indicators and mark subfields with '^'. The records go out as mnemonic text (.mrk), or as
    /// MARC when the save file ends in .mrc.
    /// </summary>
    public class frmSpecial_Formats : Form
    {
        private Label label1, label2;
        private TextBox txtSource, txtDest;
        private Button cmdSource, cmdDest, cmdProcess, cmdClose;

        public frmSpecial_Formats()
        {
            InitializeComponent();
        }

        /// <summary>Mnemonic lines of one ISO 2709 record, or null when it can't be read.</summary>
        internal static string ConvertRecord(string rec)
        {
            if (rec.Length < 24) return null;
            string leader = rec.Substring(0, 24);
            int indCount, baseAddress, lenLength, startLength, implLength;
            // A non-digit indicator count becomes 0, so no indicators are split off the fields.
            if (!int.TryParse(leader.Substring(10, 1), out indCount)) indCount = 0;
            // The base address (positions 12-16) and the two directory length digits (20, 21) are
            // needed to read the directory at all, so a bad value rejects the record.
            if (!int.TryParse(leader.Substring(12, 5), out baseAddress) ||
                !int.TryParse(leader.Substring(20, 1), out lenLength) ||
                !int.TryParse(leader.Substring(21, 1), out startLength))
                return null;
            // A missing implementation-defined length counts as 0.
            if (!int.TryParse(leader.Substring(22, 1), out implLength)) implLength = 0;

            StringBuilder sb = new StringBuilder();
            sb.Append("=LDR  ").Append(leader.Replace(' ', '\\')).Append(Environment.NewLine);
            // Directory entry size, e.g. lenLength 4, startLength 5, implLength 0 gives 3 + 4 + 5
            // + 0 = 12 characters per entry.
            int entry = 3 + lenLength + startLength + implLength;
            // Stops before the directory terminator at baseAddress - 1 and never reads past the
            // record.
            for (int p = 24; p + entry <= baseAddress - 1 && p + entry <= rec.Length; p += entry)
            {
                string tag = rec.Substring(p, 3);
                int len = int.Parse(rec.Substring(p + 3, lenLength));
                int start = int.Parse(rec.Substring(p + 3 + lenLength, startLength));
                // A field running past the record ends this record; the fields already read are
                // kept.
                if (baseAddress + start + len > rec.Length) break;
                // The last character of the field is its terminator.
                string data = rec.Substring(baseAddress + start, Math.Max(len - 1, 0));
                // Tags ordinally below 010 are control fields: no indicators or subfields, spaces
                // written as backslashes.
                if (string.CompareOrdinal(tag, "010") < 0)
                {
                    sb.Append("=").Append(tag).Append("  ").Append(data.Replace(' ', '\\')).Append(Environment.NewLine);
                    continue;
                }
                string ind = "\\\\";
                // ISIS fields usually carry no indicators, so they get two blanks.
                if (indCount == 2 && data.Length >= 2)
                {
                    ind = data.Substring(0, 2).Replace(' ', '\\');
                    data = data.Substring(2);
                }
                // Both the MARC delimiter 0x1F and the ISIS '^' become the mnemonic '$'.
                data = data.Replace('\x1F', '$').Replace('^', '$');
                sb.Append("=").Append(tag).Append("  ").Append(ind).Append(data).Append(Environment.NewLine);
            }
            return sb.ToString();
        }

        private void cmdProcess_Click(object sender, EventArgs e)
        {
            if (!File.Exists(txtSource.Text) || txtDest.Text.Trim().Length == 0)
            {
                cglobal.mglobal.RaiseMessage("Please select a source file and a save file.");
                return;
            }

            // Latin-1 keeps one character per byte, so the lengths in the leader and directory hold.
            string text = File.ReadAllText(txtSource.Text, Encoding.GetEncoding(28591)).Replace("\r", "").Replace("\n", "");
            string dest = txtDest.Text;
            // The extension test ignores case; .mrc sends the mnemonic text to a temp file for
            // compiling.
            bool toMARC = dest.ToLower().EndsWith(".mrc");
            string mnemonic = toMARC ? cglobal.mglobal.GenerateTempFile("") : dest;
            int count = 0;
            using (StreamWriter sw = new StreamWriter(mnemonic, false, new UTF8Encoding(false)))
            {
                int pos = 0;
                int reclen;
                // Reading stops at the first record whose 5-digit length is unreadable, zero or
                // runs past the end of the text; anything after it is ignored. Records
                // ConvertRecord rejects are still stepped over.
                while (pos + 5 <= text.Length && int.TryParse(text.Substring(pos, 5), out reclen) && reclen > 0 && pos + reclen <= text.Length)
                {
                    string lines = ConvertRecord(text.Substring(pos, reclen));
                    if (lines != null)
                    {
                        // lines already ends with a newline, so WriteLine leaves a blank line
                        // between records.
                        sw.WriteLine(lines);
                        count++;
                    }
                    pos += reclen;
                }
            }
            if (toMARC)
            {
                int status = 0;
                cglobal.mglobal.CreateMARCEngine().ReadMnemonic(ref mnemonic, ref dest, ref status);
                // The temp mnemonic file is removed once it has been compiled to dest.
                cglobal.mglobal.DeleteFile(mnemonic, true);
            }
            cglobal.mglobal.RaiseMessage(count.ToString() + " records have been converted.");
        }

        private void cmdSource_Click(object sender, EventArgs e)
        {
            string s = cglobal.mglobal.OpenFile("", "ISO Files (*.iso)|*.iso|All Files (*.*)|*.*", ".iso", "CDS/ISIS File");
            if (!string.IsNullOrEmpty(s)) txtSource.Text = s;
        }

        private void cmdDest_Click(object sender, EventArgs e)
        {
            string s = cglobal.mglobal.SaveFile("", "MARC Text Files (*.mrk)|*.mrk|MARC Files (*.mrc)|*.mrc|All Files (*.*)|*.*", ".mrk", "Save File");
            if (!string.IsNullOrEmpty(s)) txtDest.Text = s;
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label(); this.label2 = new Label();
            this.txtSource = new TextBox(); this.txtDest = new TextBox();
            this.cmdSource = new Button(); this.cmdDest = new Button(); this.cmdProcess = new Button(); this.cmdClose = new Button();
            this.SuspendLayout();
            this.label1.Location = new Point(12, 15); this.label1.Size = new Size(90, 20); this.label1.Text = "CDS/ISIS File:";
            this.txtSource.Location = new Point(105, 12); this.txtSource.Size = new Size(300, 22); this.txtSource.Name = "txtSource";
            this.cmdSource.Location = new Point(410, 11); this.cmdSource.Size = new Size(30, 24); this.cmdSource.Text = "...";
            this.cmdSource.Click += new EventHandler(this.cmdSource_Click);
            this.label2.Location = new Point(12, 45); this.label2.Size = new Size(90, 20); this.label2.Text = "Save File:";
            this.txtDest.Location = new Point(105, 42); this.txtDest.Size = new Size(300, 22); this.txtDest.Name = "txtDest";
            this.cmdDest.Location = new Point(410, 41); this.cmdDest.Size = new Size(30, 24); this.cmdDest.Text = "...";
            this.cmdDest.Click += new EventHandler(this.cmdDest_Click);
            this.cmdProcess.Location = new Point(284, 75); this.cmdProcess.Size = new Size(75, 25); this.cmdProcess.Text = "Process";
            this.cmdProcess.Click += new EventHandler(this.cmdProcess_Click);
            this.cmdClose.Location = new Point(365, 75); this.cmdClose.Size = new Size(75, 25); this.cmdClose.Text = "Close";
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            this.ClientSize = new Size(452, 112);
            this.Controls.AddRange(new Control[] { this.label1, this.txtSource, this.cmdSource, this.label2, this.txtDest, this.cmdDest, this.cmdProcess, this.cmdClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmSpecial_Formats";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Special Formats: CDS/ISIS";
            this.ResumeLayout(false);
        }
    }
}
