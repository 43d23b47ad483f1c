using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace meparsemarkup
{
    /// <summary>
    /// Turns tab-delimited text, or XML/JSON records flattened into columns, into mnemonic (.mrk) records by
    /// field mappings. Each record gets an LDR and an 008 (defaults when none is mapped) and ends with a blank line.
    /// </summary>
    public class delimitedText
    {
        /// <summary>
        /// One mapping: column lng_Tab goes to str_MARC_Field ("245$a", "001", "LDR"; leading asterisks join the
        /// mappings with the same asterisks and tag into one field), with str_Indicators, and str_Punc after each value.
        /// lng_Constant = 1: no column is read, the mapping's text after the tag is the data ("500$aNote").
        /// lng_Repeatable = 1: the values of a column repeat the subfield in one field instead of making a field each.
        /// </summary>
        public struct T_Fields
        {
            public int lng_Tab;
            public string str_Indicators;
            public string str_MARC_Field;
            public string str_Punc;
            public int lng_Constant;
            public int lng_Repeatable;
        }

        public event ProcessedRecord UpdateStatus;
        /// <summary>Character enclosing a column that may hold tabs ("" for none).</summary>
        public string TextQualifier = "";
        public string LastError = "";

        private const string DEFAULT_LDR = "00000nam  2200000   4500";

        /// <summary>Tag -> position (0 or 1) of the indicator that counts nonfiling characters.</summary>
        private static readonly Dictionary<string, int> NONFILING_IND = new Dictionary<string, int>
        {
            { "130", 0 }, { "630", 0 }, { "730", 0 }, { "740", 0 }, { "240", 1 }, { "242", 1 }, { "243", 1 }, { "245", 1 }, { "830", 1 }
        };

        /// <summary>Columns found in the source, in order of first appearance, and each record's values per column.</summary>
        private class Table
        {
            public List<string> Columns = new List<string>();
            public List<List<List<string>>> Rows = new List<List<List<string>>>();

            public void Add(List<List<string>> row, string column, string value)
            {
                int i = Columns.IndexOf(column);
                if (i < 0)
                {
                    Columns.Add(column);
                    i = Columns.Count - 1;
                }
                while (row.Count <= i) row.Add(new List<string>());
                row[i].Add(value);
            }
        }

        /// <summary>
        /// Converts the tab-delimited file sSource (one record a line, no header) into mnemonic records in sDest.
        /// sFilingCharsFile: list of leading articles, one a line, to set the nonfiling indicators by (null: leave them).
        /// bSort: sort each record's fields by tag. A row shorter than a mapping's column gives no field for it.
        /// </summary>
        public bool processFile2MARC(string sSource, string sDest, T_Fields[] rules, string sFilingCharsFile, bool bSort)
        {
            LastError = "";
            try
            {
                WriteRecords(ReadDelimited(sSource), sDest, rules, sFilingCharsFile, bSort);
                return true;
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Converts the XML or JSON file sSource by the profile sProfile (as the profiler wizard saves it: flag lines
        /// #SORT, #CALC_NONFILING, #ATTRIBUTE, #RECORD_NODE=name, then one mapping a line, its six parts separated by U+001E).
        /// </summary>
        public bool ProcessProfile(string sSource, string sDest, string sProfile, string sFilingCharsFile)
        {
            LastError = "";
            try
            {
                bool sort = false, nonfiling = false, attributes = false;
                string node = "";
                var rules = new List<T_Fields>();
                foreach (string line in File.ReadAllLines(sProfile, Encoding.UTF8))
                {
                    if (line.StartsWith("#SORT")) sort = true;
                    else if (line.StartsWith("#CALC_NONFILING")) nonfiling = true;
                    else if (line.StartsWith("#ATTRIBUTE")) attributes = true;
                    else if (line.StartsWith("#RECORD_NODE=")) node = line.Substring("#RECORD_NODE=".Length).TrimEnd();
                    else if (!line.StartsWith("#") && line.IndexOf('\x001E') > -1)
                    {
                        string[] a = line.Split('\x001E');
                        rules.Add(new T_Fields
                        {
                            lng_Tab = Convert.ToInt32(a[0]),
                            str_Indicators = a[1],
                            str_MARC_Field = a[2],
                            str_Punc = a[3],
                            lng_Constant = a.Length > 4 ? Convert.ToInt32(a[4]) : 0,
                            lng_Repeatable = a.Length > 5 ? Convert.ToInt32(a[5]) : 0
                        });
                    }
                }
                Table t = sSource.ToLower().EndsWith(".json") ? ParseJson(sSource, node, -1) : ParseXml(sSource, node, -1, attributes);
                WriteRecords(t.Rows, sDest, rules.ToArray(), nonfiling ? sFilingCharsFile : null, sort);
                return true;
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// The first iRecords elements named sRecordNode as tab-delimited lines, after a header line of the column
        /// names (leaf paths below the record, "a/b"; attributes "a@x" when bAttributes) unless bNoHeader.
        /// Several values of a column are shown joined by "; ".
        /// </summary>
        public string[] parseXMLAsDelimitedPreview(string sSource, string sRecordNode, int iRecords, bool bAttributes, bool bNoHeader)
        {
            LastError = "";
            try
            {
                return Preview(ParseXml(sSource, sRecordNode, iRecords, bAttributes), !bNoHeader);
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return new string[0];
            }
        }

        /// <summary>
        /// The first iRecords JSON records as tab-delimited lines after a header line. The records are the values of
        /// the properties named sRecordNode (each element when the value is an array), or the root when it is "".
        /// </summary>
        public string[] parseJsonAsDelimitedPreview(string sSource, string sRecordNode, int iRecords)
        {
            LastError = "";
            try
            {
                return Preview(ParseJson(sSource, sRecordNode, iRecords), true);
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return new string[0];
            }
        }

        private IEnumerable<List<List<string>>> ReadDelimited(string sSource)
        {
            using (var sr = new StreamReader(sSource, Encoding.UTF8, true))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0) continue;
                    yield return SplitLine(line).Select(c => c.Length == 0 ? new List<string>() : new List<string> { c }).ToList();
                }
            }
        }

        private List<string> SplitLine(string line)
        {
            var cells = new List<string>();
            if (string.IsNullOrEmpty(TextQualifier))
            {
                cells.AddRange(line.Split('\t'));
                return cells;
            }
            char q = TextQualifier[0];
            var sb = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted)
                {
                    if (c != q) sb.Append(c);
                    else if (i + 1 < line.Length && line[i + 1] == q)
                    {
                        sb.Append(q);
                        i++;
                    }
                    else quoted = false;
                }
                else if (c == q && sb.Length == 0) quoted = true;
                else if (c == '\t')
                {
                    cells.Add(sb.ToString());
                    sb.Clear();
                }
                else sb.Append(c);
            }
            cells.Add(sb.ToString());
            return cells;
        }

        private Table ParseXml(string sSource, string sRecordNode, int limit, bool bAttributes)
        {
            var t = new Table();
            var doc = new XmlDocument { XmlResolver = null };
            using (var xr = XmlReader.Create(sSource, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
            {
                doc.Load(xr);
            }
            foreach (XmlElement rec in doc.GetElementsByTagName(sRecordNode))
            {
                if (limit > -1 && t.Rows.Count >= limit) break;
                var row = new List<List<string>>();
                WalkXml(rec, "", t, row, bAttributes);
                t.Rows.Add(row);
            }
            return t;
        }

        private static void WalkXml(XmlElement e, string path, Table t, List<List<string>> row, bool attributes)
        {
            if (attributes)
            {
                foreach (XmlAttribute a in e.Attributes)
                {
                    if (!a.Name.StartsWith("xmlns")) t.Add(row, path + "@" + a.Name, a.Value);
                }
            }
            var children = e.ChildNodes.OfType<XmlElement>().ToList();
            if (children.Count == 0)
            {
                t.Add(row, path.Length == 0 ? e.Name : path, e.InnerText.Trim());
                return;
            }
            foreach (XmlElement c in children)
            {
                WalkXml(c, path.Length == 0 ? c.Name : path + "/" + c.Name, t, row, attributes);
            }
        }

        private Table ParseJson(string sSource, string sRecordNode, int limit)
        {
            JToken root;
            using (var jr = new JsonTextReader(new StreamReader(sSource, Encoding.UTF8, true)) { DateParseHandling = DateParseHandling.None })
            {
                root = JToken.ReadFrom(jr);
            }
            IEnumerable<JToken> found = string.IsNullOrEmpty(sRecordNode) || !(root is JContainer)
                ? new[] { root }
                : ((JContainer)root).Descendants().OfType<JProperty>().Where(p => p.Name == sRecordNode).Select(p => p.Value);
            var t = new Table();
            foreach (JToken tok in found)
            {
                foreach (JToken rec in tok is JArray ? (IEnumerable<JToken>)tok.Children() : new[] { tok })
                {
                    if (limit > -1 && t.Rows.Count >= limit) return t;
                    var row = new List<List<string>>();
                    WalkJson(rec, "", t, row);
                    t.Rows.Add(row);
                }
            }
            return t;
        }

        private static void WalkJson(JToken tok, string path, Table t, List<List<string>> row)
        {
            switch (tok.Type)
            {
                case JTokenType.Object:
                    foreach (JProperty p in ((JObject)tok).Properties())
                    {
                        WalkJson(p.Value, path.Length == 0 ? p.Name : path + "/" + p.Name, t, row);
                    }
                    break;
                case JTokenType.Array:
                    foreach (JToken c in tok.Children()) WalkJson(c, path, t, row);
                    break;
                case JTokenType.Null:
                    break;
                default:
                    t.Add(row, path.Length == 0 ? "value" : path, Convert.ToString(((JValue)tok).Value, CultureInfo.InvariantCulture));
                    break;
            }
        }

        private static string[] Preview(Table t, bool header)
        {
            var lines = new List<string>();
            if (header) lines.Add(string.Join("\t", t.Columns));
            foreach (var row in t.Rows)
            {
                var cells = new string[t.Columns.Count];
                for (int i = 0; i < cells.Length; i++)
                {
                    cells[i] = i < row.Count ? string.Join("; ", row[i]).Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ') : "";
                }
                lines.Add(string.Join("\t", cells));
            }
            return lines.ToArray();
        }

        private void WriteRecords(IEnumerable<List<List<string>>> rows, string sDest, T_Fields[] rules, string sFilingCharsFile, bool bSort)
        {
            List<string> articles = sFilingCharsFile == null ? null
                : File.ReadAllLines(sFilingCharsFile, Encoding.UTF8).Select(a => a.Trim().ToLowerInvariant()).Where(a => a.Length > 0).ToList();
            using (var sw = new StreamWriter(sDest, false, new UTF8Encoding(false)))
            {
                foreach (var row in rows)
                {
                    foreach (string line in BuildRecord(row, rules, articles, bSort)) sw.WriteLine(line);
                    sw.WriteLine();
                    UpdateStatus?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        private static bool IsControl(string tag)
        {
            return tag == "LDR" || (helpers.IsNumeric(tag) && Convert.ToInt32(tag) < 10);
        }

        private static List<string> BuildRecord(List<List<string>> row, T_Fields[] rules, List<string> articles, bool bSort)
        {
            // Each field: { join asterisks, tag, text after "=TTT  " }.
            var fields = new List<string[]>();
            foreach (T_Fields r in rules)
            {
                string map = r.str_MARC_Field ?? "";
                string body = map.TrimStart('*');
                string join = map.Substring(0, map.Length - body.Length);
                string tag = body.Length > 3 ? body.Substring(0, 3) : body;
                string sub = body.Substring(tag.Length);
                string punc = r.str_Punc ?? "";

                List<string> values = r.lng_Constant == 1 ? new List<string> { "" }
                    : (r.lng_Tab >= 0 && r.lng_Tab < row.Count ? row[r.lng_Tab] : new List<string>()).Where(v => v.Length > 0).ToList();
                if (values.Count == 0) continue;

                var texts = r.lng_Repeatable == 1
                    ? new List<string> { string.Concat(values.Select(v => sub + v + punc)) }
                    : values.Select(v => sub + v + punc).ToList();
                foreach (string text in texts)
                {
                    string[] prior = join.Length > 0 ? fields.FindLast(f => f[0] == join && f[1] == tag) : null;
                    if (prior != null) prior[2] += text;
                    else fields.Add(new[] { join, tag, IsControl(tag) ? text : (r.str_Indicators ?? "") + text });
                }
            }

            if (articles != null)
            {
                foreach (string[] f in fields) f[2] = Nonfiling(f[1], f[2], articles);
            }

            var ldr = fields.Where(f => f[1] == "LDR").ToList();
            var rest = fields.Where(f => f[1] != "LDR").ToList();
            if (ldr.Count == 0) ldr.Add(new[] { "", "LDR", DEFAULT_LDR });
            if (!rest.Any(f => f[1] == "008"))
            {
                // Date entered on file, then blanks and the codes for unknown place, language und, source d.
                string f008 = (DateTime.Now.ToString("yyMMdd") + "s").PadRight(15) + "xx".PadRight(20) + "und d";
                int at = rest.FindIndex(f => string.CompareOrdinal(f[1], "008") > 0);
                rest.Insert(at < 0 ? rest.Count : at, new[] { "", "008", f008 });
            }
            if (bSort) rest = rest.OrderBy(f => f[1], StringComparer.Ordinal).ToList();
            return ldr.Concat(rest).Select(f => "=" + f[1] + "  " + f[2]).ToList();
        }

        /// <summary>Sets the nonfiling indicator of a title field from the leading article of its $a.</summary>
        private static string Nonfiling(string tag, string text, List<string> articles)
        {
            int a;
            if (!NONFILING_IND.TryGetValue(tag, out int pos) || text.Length < 2 || (a = text.IndexOf("$a")) < 0) return text;
            string v = text.Substring(a + 2).ToLowerInvariant();
            int n = 0;
            foreach (string art in articles)
            {
                bool elided = art.EndsWith("'");
                if (v.StartsWith(elided ? art : art + " "))
                {
                    n = elided ? art.Length : art.Length + 1;
                    break;
                }
            }
            return text.Substring(0, pos) + Math.Min(n, 9) + text.Substring(pos + 1);
        }
    }
}
