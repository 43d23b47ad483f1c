using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// RDA Helper: moves records toward RDA practice. Each option is one flag of the settings
    /// string ("1" on, "0" off, in the order of the check boxes): add 336/337/338 to text records,
    /// turn 260 into 264 _1, spell out the abbreviations of rda_abbrev.txt (abbreviation TAB
    /// full form; lines with # are comments) in the fields listed in rda_fields.txt, drop the
    /// GMD (245 $h), and mark the record as RDA (040 $e rda, Leader/18 i).
    /// Works on the calling editor (pCaller), or on a file when opened from the main window; in
    /// the task editor (bTask) the settings go back as an RDAHELPER step.
    /// </summary>
    public class frmRDA : Form
    {
        internal meEditor pCaller = null;
        internal frmTaskEditor pTEdit = null;
        internal bool bTask = false;
        private bool SuppressMessages = false;

        private CheckBox[] ckOptions;
        private Button cmdProcess, cmdClose;

        private static readonly string[] OptionText =
        {
            "Add 336/337/338 to text records that lack them",
            "Convert 260 to 264 (second indicator 1)",
            "Spell out abbreviations (rda_abbrev.txt)",
            "Remove the general material designation (245 $h)",
            "Mark as RDA (040 $e rda, Leader/18 i)"
        };

        public frmRDA()
        {
            InitializeComponent();
        }

        /// <summary>
        /// One character per check box, in check-box order: "1" when checked, "0" when not. This
        /// string is the stored settings of an RDAHELPER task step.
        /// </summary>
        private string Flags()
        {
            var sb = new StringBuilder();
            foreach (CheckBox c in ckOptions) sb.Append(c.Checked ? '1' : '0');
            return sb.ToString();
        }

        /// <summary>Sets the options from a task's settings string; with bRun set they are applied at once, without messages.</summary>
        public void PopulateRDAHelper(string options, bool bRun)
        {
            // Only a '1' turns an option on. A string shorter than the box list leaves the
            // remaining boxes off, and extra characters are ignored.
            for (int i = 0; i < ckOptions.Length; i++)
                ckOptions[i].Checked = i < options.Length && options[i] == '1';
            if (bRun)
            {
                // With messages suppressed, the result goes to pCaller.TaskStatusMessage, so a run
                // from a task needs pCaller set.
                SuppressMessages = true;
                cmdProcess_Click(this, EventArgs.Empty);
            }
        }

        private void cmdProcess_Click(object sender, EventArgs e)
        {
            // Inside the task editor nothing is converted; only the step and its flags are
            // recorded.
            if (bTask)
            {
                pTEdit.SetTask = "RDAHELPER\t" + Flags();
                this.Hide();
                return;
            }

            string source, output;
            // From the editor the file keeps the editor's encoding; a file chosen here is read and
            // written as UTF-8 without a BOM.
            Encoding enc = pCaller != null ? pCaller.pEncoding : new UTF8Encoding(false);
            if (pCaller != null)
            {
                source = cglobal.mglobal.GenerateTempFile("");
                pCaller.SaveFile(source, false, false);
                output = cglobal.mglobal.GenerateTempFile("");
            }
            else
            {
                source = cglobal.mglobal.OpenFile(cglobal.mglobal.UserDataPath(), "MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", ".mrk", "Open a MARC text file");
                if (source == "") return;
                output = cglobal.mglobal.SaveFile(Path.GetDirectoryName(source), "MARC Text Files (*.mrk)|*.mrk|All Files (*.*)|*.*", ".mrk", "Save the changed records");
                if (output == "") return;
            }

            var abbrev = LoadAbbreviations(cglobal.mglobal.ConfigDataPath() + "rda_abbrev.txt");
            var fields = LoadFields(cglobal.mglobal.ConfigDataPath() + "rda_fields.txt");
            int changed = 0;
            using (var reader = new StreamReader(source, enc))
            using (var writer = new StreamWriter(output, false, enc))
            {
                var record = new List<string>();
                string line;
                while (true)
                {
                    line = reader.ReadLine();
                    // A blank line or the end of the file closes a record. Each record is written
                    // back with one blank line after it, so runs of blank lines shrink to one.
                    if (line == null || line.Trim().Length == 0)
                    {
                        if (record.Count > 0)
                        {
                            if (ConvertRecord(record, Flags(), abbrev, fields)) changed++;
                            foreach (string l in record) writer.WriteLine(l);
                            writer.WriteLine();
                            record.Clear();
                        }
                        if (line == null) break;
                    }
                    else record.Add(line);
                }
            }

            if (pCaller != null)
            {
                // The editor is reloaded only when some record changed; otherwise the temp output
                // is dropped.
                if (changed > 0) cglobal.mglobal.UpdateEditor(pCaller, source, output, changed);
                else File.Delete(output);
            }
            string message = changed.ToString() + " records were changed.";
            if (SuppressMessages)
                pCaller.TaskStatusMessage += "RDA Helper Results:\n" + message + "\n\n";
            else
                cglobal.mglobal.RaiseMessage(message);
        }

        private static Dictionary<string, string> LoadAbbreviations(string file)
        {
            var result = new Dictionary<string, string>();
            if (!File.Exists(file)) return result;
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                // Only lines that begin with # are comments. Lines without a TAB or with an empty
                // abbreviation are skipped, and a repeated abbreviation keeps its last full form.
                if (line.StartsWith("#")) continue;
                string[] parts = line.Split('\t');
                if (parts.Length > 1 && parts[0].Trim().Length > 0) result[parts[0].Trim()] = parts[1].Trim();
            }
            return result;
        }

        private static List<string> LoadFields(string file)
        {
            // Tags may be split by commas or any whitespace. A token starting with # is dropped,
            // but the rest of that comment line is not.
            string text = File.Exists(file) ? File.ReadAllText(file, Encoding.UTF8) : "250,260,264,300,490,500,504";
            var result = new List<string>();
            foreach (string t in text.Split(new[] { ',', ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                if (!t.StartsWith("#")) result.Add(t.Trim());
            return result;
        }

        /// <summary>
        /// Mnemonic lines start "=TAG  ", so "=245  10$a..." gives "245". Lines under four
        /// characters give "".
        /// </summary>
        private static string FieldTag(string line) { return line.Length >= 4 ? line.Substring(1, 3) : ""; }

        /// <summary>Applies the options flagged "1" to one record (its mnemonic lines); true when it changed.</summary>
        internal static bool ConvertRecord(List<string> rec, string flags, Dictionary<string, string> abbrev, List<string> fields)
        {
            Func<int, bool> on = i => i < flags.Length && flags[i] == '1';
            var before = string.Join("\n", rec);
            int ldr = rec.FindIndex(l => FieldTag(l) == "LDR");

            // Index 12 is Leader/06, because the "=LDR  " prefix takes six characters. Only types
            // a and t qualify, and nothing is added when any 336 exists.
            if (on(0) && ldr > -1 && rec[ldr].Length > 12 && (rec[ldr][12] == 'a' || rec[ldr][12] == 't') && !rec.Exists(l => FieldTag(l) == "336"))
            {
                // Inserts before the first field whose tag sorts after 336, keeping tag order;
                // with no such field the lines go at the end.
                int at = rec.FindIndex(l => FieldTag(l) != "LDR" && string.CompareOrdinal(FieldTag(l), "336") > 0);
                rec.InsertRange(at < 0 ? rec.Count : at, new[]
                {
                    "=336  \\\\$atext$btxt$2rdacontent",
                    "=337  \\\\$aunmediated$bn$2rdamedia",
                    "=338  \\\\$avolume$bnc$2rdacarrier"
                });
            }
            for (int i = 0; i < rec.Count; i++)
            {
                string line = rec[i];
                // Index 6 and 7 are the indicators and data starts at 8, so shorter lines are left
                // alone.
                if (line.Length < 8) continue;
                string tag = FieldTag(line);
                if (on(1) && tag == "260")
                    line = "=264  " + line[6] + "1" + line.Substring(8);
                if (on(2) && fields.Contains(FieldTag(line)))
                {
                    // subs[0] is the text before the first $. Every other part starts with its
                    // subfield code, which is kept as is.
                    string[] subs = line.Substring(8).Split('$');
                    for (int k = 1; k < subs.Length; k++)
                    {
                        if (subs[k].Length < 2) continue;
                        string text = subs[k].Substring(1);
                        foreach (var a in abbrev)
                            text = Regex.Replace(text, @"(?<!\w)" + Regex.Escape(a.Key) + @"(?!\w)", a.Value.Replace("$", "$$"));
                        subs[k] = subs[k].Substring(0, 1) + text;
                    }
                    line = line.Substring(0, 8) + string.Join("$", subs);
                }
                if (on(3) && tag == "245")
                    line = Regex.Replace(line, @"\$h[^$]*", "");
                if (on(4) && tag == "040" && line.IndexOf("$erda") < 0)
                    line += "$erda";
                rec[i] = line;
            }
            if (on(4) && ldr > -1 && rec[ldr].Length > 24)
                rec[ldr] = rec[ldr].Substring(0, 24) + "i" + rec[ldr].Substring(25);
            // A record counts as changed only when its text differs from before.
            return string.Join("\n", rec) != before;
        }

        private void InitializeComponent()
        {
            this.cmdProcess = new Button();
            this.cmdClose = new Button();
            this.SuspendLayout();
            this.ckOptions = new CheckBox[OptionText.Length];
            for (int i = 0; i < OptionText.Length; i++)
            {
                this.ckOptions[i] = new CheckBox { Text = OptionText[i], Checked = true, Location = new Point(12, 12 + i * 25), Size = new Size(400, 20), Name = "ckOption" + (i + 1) };
                this.Controls.Add(this.ckOptions[i]);
            }
            this.cmdProcess.Location = new Point(256, 145);
            this.cmdProcess.Size = new Size(75, 23);
            this.cmdProcess.Text = "Process";
            this.cmdProcess.Click += new EventHandler(this.cmdProcess_Click);
            this.cmdClose.Location = new Point(337, 145);
            this.cmdClose.Size = new Size(75, 23);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += (s, e) => this.Close();
            this.ClientSize = new Size(424, 180);
            this.Controls.Add(this.cmdProcess);
            this.Controls.Add(this.cmdClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmRDA";
            this.Text = "RDA Helper";
            this.ResumeLayout(false);
        }
    }
}
