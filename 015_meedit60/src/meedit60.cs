using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace meedit60
{
    /// <summary>
    /// Raised once per record a long-running edit has processed.
    /// </summary>
    public delegate void ProcessedRecord(object sender, EventArgs e);

    /// <summary>
    /// Record edits over mnemonic (.mrk) files: each edit reads a file, writes the result to a new
    /// temp file and returns that path. Split by area into partial files.
    /// </summary>
    public partial class meedit60
    {
        public event ProcessedRecord UpdateStatus;

        /// <summary>Comparison modes, under every spelling the callers use.</summary>
        public enum TextCompare
        {
            binary = 0, Binary = 0, BinaryCompare = 0, CaseSensitive = 0, TEXTCOMPARE_EXACT = 0,
            text = 1, TextCompare = 1, CaseInsensitive = 1, TEXTCOMPARE_UPPER = 1,
            regex = 2, RegEx = 2, Regexp = 2, RegularExpression = 2, TEXTCOMPARE_REGULAREXP = 2,
            regex_find_multiple = 3, ExactWordMatch = 3, RegEx_MultiLine = 3,
            ordinal = 4,
            RegularExpressionPreserveSubfieldCode = 5
        }

        public enum RegexCacheType { COPY = 1 }

        public enum ReportType { Tab_Delimited, XML, HTML }

        public enum DedupOptions { remove, unique }

        public enum CutterTypes { LC = 0, Sanborn3 = 1 }

        /// <summary>One hit of Find_Special: the matching line (or record) and its record number.</summary>
        public struct Find_Enum
        {
            public string found_line;
            public long record_number;
        }

        /// <summary>One clean-up rule: pattern and replacement, as a regular expression or plain text.</summary>
        public class ISBD_Options
        {
            public bool IsRegEx;
            public string spattern;
            public string sreplacement;
        }

        /// <summary>Which match points a merge compares.</summary>
        public struct Merge_Options
        {
            public bool b_ldr6, b_ldr7, f001, f008_dates, f008_form, f008_lang, f010_a, f019_a, f020_a, f022_a,
                f035_a, f035_z, f086_a, f1xx, f245_a, f245_b, f245_c, f245_h, f245_n, f245_p, f250_a, f260_b,
                f300_a, f776_w, f856_u;
        }

        /// <summary>Match-point values of one record; several values of one point are joined by tabs.</summary>
        public class Merge_Properties
        {
            public int pIndex;
            public string LDR_6, LDR_7, dates_008, form_008, lang_008, pub_008, field_001, field_010_a, field_020_a,
                field_022_a, field_035_a, field_086_a, field_245_a, field_245_b, field_245_c, field_245_h,
                field_245_n, field_245_p, field_250_a, field_260_b, field_776_w, field_856_u, field_author;
        }

        private Encoding pEncoding = new UTF8Encoding(false);
        public long by_record_task_index = 0;
        public string LastError = "";
        public string Ignore_4_Insert = "";
        public bool g880SpecialRules = true;
        public System.Text.NormalizationForm UseNormalization = System.Text.NormalizationForm.FormC;
        public bool EnforceNormalization = false;
        public string User_Defined_Options = "";
        public bool MARC21Rules = true;
        public string MARCEDIT_VERSION = "";
        public Merge_Options MergeOptions;

        public meedit60(string sPath)
        {
        }

        public Encoding FileEncoding
        {
            get { return pEncoding; }
            set { pEncoding = value ?? new UTF8Encoding(false); }
        }

        /// <summary>Where the edits log their changes; shared with the helpers that write the log.</summary>
        public StreamWriter LogFileHandle
        {
            get { return helpers.LogFileHandle; }
            set { helpers.LogFileHandle = value; }
        }

        internal void RaiseStatus()
        {
            UpdateStatus?.Invoke(this, EventArgs.Empty);
        }

        internal EditField NewEditField()
        {
            return new EditField { parent_Object = this, FileEncoding = pEncoding };
        }

        internal FindReplace NewFindReplace()
        {
            return new FindReplace { parent_Object = this, FileEncoding = pEncoding };
        }

        #region record reading and writing

        /// <summary>
        /// Reads mnemonic text as records: runs of non-blank lines, separated by blank lines (a
        /// leader line also starts a new record).
        /// </summary>
        internal static List<List<string>> ReadRecords(TextReader sr)
        {
            var records = new List<List<string>>();
            List<string> current = null;
            string line;
            while ((line = sr.ReadLine()) != null)
            {
                if (line.Trim().Length == 0)
                {
                    current = null;
                    continue;
                }
                if (current == null || (IsLeader(line) && current.Count > 0))
                {
                    current = new List<string>();
                    records.Add(current);
                }
                current.Add(line);
            }
            return records;
        }

        internal List<List<string>> ReadRecords(string sSource)
        {
            using (var sr = new StreamReader(sSource, pEncoding, true))
                return ReadRecords(sr);
        }

        /// <summary>Writes records, each followed by a blank line; with EnforceNormalization the text is put into UseNormalization form.</summary>
        internal void WriteRecords(TextWriter sw, IEnumerable<List<string>> records)
        {
            foreach (var rec in records)
            {
                foreach (var l in rec)
                    sw.WriteLine(EnforceNormalization ? l.Normalize(UseNormalization) : l);
                sw.WriteLine();
            }
        }

        /// <summary>Writes records to a file (a new temp file when no path is given) and returns its path.</summary>
        internal string WriteRecords(IEnumerable<List<string>> records, string sPath = null)
        {
            if (string.IsNullOrEmpty(sPath))
                sPath = helpers.GenerateTempFile();
            using (var sw = new StreamWriter(sPath, false, pEncoding))
                WriteRecords(sw, records);
            return sPath;
        }

        /// <summary>
        /// Runs an edit over every record; the edit returns how many changes it made. In file mode
        /// sSource is a path and the result is a new temp file ("" when the source is missing); in
        /// text mode sSource is the records themselves and the result is the edited text.
        /// </summary>
        internal string EachRecord(string sSource, Func<List<string>, int> edit, out int lCount, bool isFile = true)
        {
            lCount = 0;
            if (isFile && !File.Exists(sSource))
                return "";
            List<List<string>> records;
            if (isFile)
                records = ReadRecords(sSource);
            else
                using (var sr = new StringReader(sSource)) records = ReadRecords(sr);
            by_record_task_index = 0;
            foreach (var rec in records)
            {
                by_record_task_index++;
                lCount += edit(rec);
                RaiseStatus();
            }
            if (isFile)
                return WriteRecords(records);
            var sw = new StringWriter();
            WriteRecords(sw, records);
            return sw.ToString();
        }

        internal static bool IsLeader(string line)
        {
            return line.StartsWith("=LDR", StringComparison.OrdinalIgnoreCase) || line.StartsWith("=000");
        }

        /// <summary>The 3-character tag of a mnemonic line ("=245  10$a..." gives "245").</summary>
        internal static string Tag(string line)
        {
            return line.Length >= 4 ? line.Substring(1, 3) : "";
        }

        /// <summary>Everything after "=tag  " (indicators and subfields, or control data).</summary>
        internal static string Data(string line)
        {
            return line.Length > 6 ? line.Substring(6) : "";
        }

        internal static bool IsControlTag(string tag)
        {
            return tag.ToUpper() == "LDR" || (tag.Length == 3 && tag.StartsWith("00"));
        }

        /// <summary>
        /// Tag test with "x", "X" and "*" as one-character wildcards ("6xx" matches "650").
        /// </summary>
        internal static bool TagMatches(string tag, string pattern)
        {
            pattern = pattern.TrimStart('=').Trim();
            if (pattern.Length > 3) pattern = pattern.Substring(0, 3);
            if (tag.Length != 3 || pattern.Length != 3) return string.Equals(tag, pattern, StringComparison.OrdinalIgnoreCase);
            for (int i = 0; i < 3; i++)
            {
                char p = pattern[i];
                if (p == 'x' || p == 'X' || p == '*') continue;
                if (char.ToUpperInvariant(p) != char.ToUpperInvariant(tag[i])) return false;
            }
            return true;
        }

        /// <summary>Subfields of a data field line as (code, value) pairs.</summary>
        internal static List<KeyValuePair<char, string>> Subfields(string line)
        {
            var list = new List<KeyValuePair<char, string>>();
            if (line.Length <= 8) return list;
            foreach (var part in line.Substring(8).Split('$'))
            {
                if (part.Length == 0) continue;
                list.Add(new KeyValuePair<char, string>(part[0], part.Substring(1)));
            }
            return list;
        }

        internal static string BuildField(string line, List<KeyValuePair<char, string>> subs)
        {
            var sb = new StringBuilder(line.Substring(0, Math.Min(8, line.Length)).PadRight(8));
            foreach (var s in subs)
                sb.Append('$').Append(s.Key).Append(s.Value);
            return sb.ToString();
        }

        /// <summary>First value of tag$code in a record ("" when absent).</summary>
        internal static string GetValue(List<string> rec, string spec)
        {
            var all = GetValues(rec, spec);
            return all.Count > 0 ? all[0] : "";
        }

        /// <summary>
        /// Every value of a "tag" or "tag$code" spec in a record; a bare control tag gives its data,
        /// a bare data tag gives the field data after the indicators.
        /// </summary>
        internal static List<string> GetValues(List<string> rec, string spec)
        {
            var vals = new List<string>();
            spec = spec.Trim().TrimStart('=');
            string tag = spec.Length >= 3 ? spec.Substring(0, 3) : spec;
            string codes = spec.Length > 3 ? spec.Substring(3).Replace("$", "") : "";
            foreach (var line in rec)
            {
                if (!TagMatches(Tag(line), tag)) continue;
                if (IsControlTag(Tag(line)) || codes.Length == 0)
                {
                    vals.Add(IsControlTag(Tag(line)) ? Data(line) : (line.Length > 8 ? line.Substring(8) : ""));
                    continue;
                }
                foreach (var s in Subfields(line))
                    if (codes.IndexOf(s.Key) > -1)
                        vals.Add(s.Value);
            }
            return vals;
        }

        /// <summary>Puts a new line after the last field whose tag sorts at or before its own.</summary>
        internal static void InsertInOrder(List<string> rec, string newLine)
        {
            string tag = Tag(newLine);
            int pos = rec.Count;
            for (int i = rec.Count - 1; i >= 0; i--)
            {
                if (IsLeader(rec[i]) || string.CompareOrdinal(Tag(rec[i]), tag) <= 0)
                {
                    pos = i + 1;
                    break;
                }
                pos = i;
            }
            rec.Insert(pos, newLine);
        }

        #endregion
    }
}
