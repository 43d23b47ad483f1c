using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Build New Field: adds to each record of the calling editor a field made from a pattern in
    /// which {tag$code} stands for that subfield's data, e.g.
    /// "=856  40$uhttps://proxy.example/login?url={856$u}". A field is built for each occurrence
    /// of the first field named in the pattern. In the task editor (bTask) the settings go back as
    /// a BUILDNEWFIELD step: pattern, isEscaped, ReplaceIfFound, ifNotPresent, AlwayAdd.
    /// </summary>
    public class frmProxy : Form
    {
        internal meEditor pCaller = null;
        internal frmTaskEditor pTEdit = null;
        internal bool bTask = false;
        private bool SuppressMessages = false;

        /// <summary>
        /// This matches {tag} or {tag$code}. For example, {856$u} gives groups "856" and "u". With
        /// no code, the control field's whole data is used.
        /// </summary>
        private static readonly Regex Placeholder = new Regex(@"\{(\w{3})(?:\$(\w))?\}");

        private TextBox txtPattern;
        private CheckBox ckEscape, ckReplace, ckIfNotPresent, ckAlwaysAdd;
        private Button cmdProcess, cmdClose;

        public frmProxy()
        {
            InitializeComponent();
        }

        /// <summary>Fills the form from a task step; with bRun set the step is carried out at once, without messages.</summary>
        public void PopulateBuildNewField(Hashtable args, bool bRun)
        {
            txtPattern.Text = (string)args["pattern"];
            // Any value other than "1", or a missing key, leaves the box unchecked.
            ckEscape.Checked = (string)args["isEscaped"] == "1";
            ckReplace.Checked = (string)args["ReplaceIfFound"] == "1";
            ckIfNotPresent.Checked = (string)args["ifNotPresent"] == "1";
            ckAlwaysAdd.Checked = (string)args["AlwayAdd"] == "1";
            if (bRun)
            {
                // Nothing in this form sets this back to false, so later runs of the form stay
                // silent.
                SuppressMessages = true;
                cmdProcess_Click(this, EventArgs.Empty);
            }
        }

        private static string Flag(CheckBox c) { return c.Checked ? "1" : "0"; }

        private void cmdProcess_Click(object sender, EventArgs e)
        {
            string pattern = txtPattern.Text.Trim();
            // "=856  " is the shortest accepted pattern: the '=', a three-character tag and two
            // more characters.
            if (!pattern.StartsWith("=") || pattern.Length < 6)
            {
                if (!SuppressMessages) cglobal.mglobal.RaiseMessage("The pattern must be a whole field, e.g. =856  40$u{856$u}");
                return;
            }
            if (bTask)
            {
                // The flags follow the key order read back in PopulateBuildNewField.
                pTEdit.SetTask = "BUILDNEWFIELD\t" + pattern + "\t" + Flag(ckEscape) + "\t" + Flag(ckReplace) + "\t" + Flag(ckIfNotPresent) + "\t" + Flag(ckAlwaysAdd);
                this.Hide();
                return;
            }

            string source = cglobal.mglobal.GenerateTempFile("");
            string output = cglobal.mglobal.GenerateTempFile("");
            // The editor's text is saved so it can be read record by record. Records are separated
            // by blank lines.
            pCaller.SaveFile(source, false, false);
            int changes = 0;
            using (var reader = new StreamReader(source, pCaller.pEncoding))
            using (var writer = new StreamWriter(output, false, pCaller.pEncoding))
            {
                var record = new List<string>();
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0)
                    {
                        if (record.Count > 0) changes += WriteRecord(writer, record, pattern);
                        record.Clear();
                    }
                    else record.Add(line);
                }
                // This flushes the last record when the file does not end with a blank line.
                if (record.Count > 0) changes += WriteRecord(writer, record, pattern);
            }

            // When nothing changed, the output is discarded and the editor is left as it was.
            if (changes > 0)
                cglobal.mglobal.UpdateEditor(pCaller, source, output, changes);
            else
                File.Delete(output);

            string message = changes.ToString() + " fields were added.";
            if (SuppressMessages)
                pCaller.TaskStatusMessage += "Build New Field Results:\nPattern: " + pattern + "\nResults: " + message + "\n\n";
            else
            {
                cglobal.mglobal.RaiseMessage(message);
                this.Close();
            }
        }

        private int WriteRecord(StreamWriter writer, List<string> record, string pattern)
        {
            var built = BuildFields(record, pattern, ckEscape.Checked, ckAlwaysAdd.Checked);
            // The tag comes from characters 1 to 3 of the pattern, so "=856  40$u..." gives "856".
            string tag = pattern.Substring(1, 3);
            bool present = record.Exists(l => FieldTag(l) == tag);
            if (built.Count > 0 && !(ckIfNotPresent.Checked && present))
            {
                if (ckReplace.Checked) record.RemoveAll(l => FieldTag(l) == tag);
                // New fields go in tag order, after the fields with the same or a lower tag.
                int at = record.FindIndex(l => FieldTag(l) != "LDR" && string.CompareOrdinal(FieldTag(l), tag) > 0);
                record.InsertRange(at < 0 ? record.Count : at, built);
            }
            else built.Clear();
            foreach (string l in record) writer.WriteLine(l);
            writer.WriteLine();
            return built.Count;
        }

        private static string FieldTag(string line)
        {
            return line.Length >= 4 ? line.Substring(1, 3) : "";
        }

        /// <summary>The data of subfield code in a field line ("" for a control field's whole data when code is empty).</summary>
        private static string SubfieldData(string line, string code)
        {
            // Lines too short to hold data give null, which BuildFields treats as missing.
            if (line.Length < 6) return null;
            string data = line.Substring(6);
            if (string.IsNullOrEmpty(code)) return data;
            foreach (string part in data.Split('$'))
                if (part.Length > 0 && part.Substring(0, 1) == code) return part.Substring(1);
            return null;
        }

        /// <summary>
        /// Builds the pattern's field for each occurrence of the first field it names; a
        /// placeholder with no data drops the field unless bAlwaysAdd.
        /// </summary>
        internal static List<string> BuildFields(List<string> record, string pattern, bool bEscape, bool bAlwaysAdd)
        {
            var result = new List<string>();
            MatchCollection holders = Placeholder.Matches(pattern);
            // With no placeholders, a single null source means the pattern is added once as it
            // stands. When the first tag is absent, one pass still runs, so that placeholder
            // counts as missing.
            var sources = new List<string> { null };
            if (holders.Count > 0)
            {
                string firstTag = holders[0].Groups[1].Value;
                sources = record.FindAll(l => FieldTag(l) == firstTag);
                if (sources.Count == 0) sources.Add(null);
            }
            foreach (string source in sources)
            {
                bool missing = false;
                string field = Placeholder.Replace(pattern, m =>
                {
                    string t = m.Groups[1].Value, code = m.Groups[2].Value;
                    // Placeholders naming the source's own tag read that occurrence. Other
                    // placeholders read the first field with their tag.
                    string line = source != null && FieldTag(source) == t ? source : record.Find(l => FieldTag(l) == t);
                    string val = line == null ? null : SubfieldData(line, code);
                    if (val == null) { missing = true; return ""; }
                    // EscapeDataString turns "a b" into "a%20b".
                    return bEscape ? Uri.EscapeDataString(val) : val;
                });
                if (!missing || bAlwaysAdd) result.Add(field);
            }
            return result;
        }

        private void InitializeComponent()
        {
            this.txtPattern = new TextBox();
            this.ckEscape = new CheckBox();
            this.ckReplace = new CheckBox();
            this.ckIfNotPresent = new CheckBox();
            this.ckAlwaysAdd = new CheckBox();
            this.cmdProcess = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            this.Controls.Add(new Label { Text = "Field pattern ({tag$code} is replaced by that subfield's data):", Location = new Point(12, 12), Size = new Size(480, 20) });
            this.txtPattern.Location = new Point(12, 35);
            this.txtPattern.Size = new Size(540, 20);
            this.txtPattern.Name = "txtPattern";
            this.ckEscape.Text = "URL-encode the inserted data";
            this.ckEscape.Location = new Point(12, 65);
            this.ckEscape.Size = new Size(260, 20);
            this.ckReplace.Text = "Replace existing fields with this tag";
            this.ckReplace.Location = new Point(12, 88);
            this.ckReplace.Size = new Size(260, 20);
            this.ckIfNotPresent.Text = "Only add if the tag is not present";
            this.ckIfNotPresent.Location = new Point(280, 65);
            this.ckIfNotPresent.Size = new Size(270, 20);
            this.ckAlwaysAdd.Text = "Add even when data is missing";
            this.ckAlwaysAdd.Location = new Point(280, 88);
            this.ckAlwaysAdd.Size = new Size(270, 20);
            this.cmdProcess.Location = new Point(396, 120);
            this.cmdProcess.Size = new Size(75, 23);
            this.cmdProcess.Text = "Process";
            this.cmdProcess.Click += new EventHandler(this.cmdProcess_Click);
            this.cmdClose.Location = new Point(477, 120);
            this.cmdClose.Size = new Size(75, 23);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += (s, e) => this.Close();
            this.ClientSize = new Size(564, 155);
            this.Controls.AddRange(new Control[] { this.txtPattern, this.ckEscape, this.ckReplace, this.ckIfNotPresent, this.ckAlwaysAdd, this.cmdProcess, this.cmdClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmProxy";
            this.Text = "Build New Field";
            this.ResumeLayout(false);
        }
    }
}
