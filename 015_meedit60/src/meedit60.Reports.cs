using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

namespace meedit60
{
    /// <summary>Cutter numbers, the field count report and the linked-data rules.</summary>
    public partial class meedit60
    {
        #region cutters

        /// <summary>
        /// The LC Cutter of a heading: its first letter (two for "Qu") and two digits from the LC
        /// Cutter table, as "S65" for "Smith".
        /// </summary>
        internal static string LCCutter(string heading)
        {
            string w = new string(StripDiacritics(heading ?? "").Where(char.IsLetterOrDigit).ToArray()).ToLowerInvariant();
            if (w.Length == 0) return "";
            string head = w.Substring(0, 1).ToUpperInvariant();
            int at = 1;
            string digits = "";
            char first = w[0];
            if (w.StartsWith("qu") && w.Length > 2)
            {
                head = "Qu";
                at = 3;
                digits += Pick(w[2], "a3b3c3d3e4f4g4h4i5j5k5l5m5n5o6p6q6r7s7t8u8v8w8x8y9z9", '2');
            }
            else if (w.Length > 1)
            {
                char s = w[1];
                if ("aeiou".IndexOf(first) > -1) digits += Pick(s, "a2b2c2d3e3f3g3h3i3j3k3l4m4n5o5p6q6r7s8t8u9v9w9x9y9z9", '2');
                else if (first == 's') digits += w.Substring(1).StartsWith("ch") ? "3" : Pick(s, "a2b2c2d2e4f4g4h5i5j5k5l5m6n6o6p6q6r6s6t7u8v8w9x9y9z9", '2');
                else if (first == 'q') digits += "2";
                else digits += Pick(s, "a3b3c3d3e4f4g4h4i5j5k5l5m5n5o6p6q6r7s7t7u8v8w8x8y9z9", '3');
                at = 2;
            }
            if (w.Length > at)
                digits += Pick(w[at], "a3b3c3d3e4f4g4h4i5j5k5l5m6n6o6p7q7r7s7t8u8v8w9x9y9z9", '2');
            return head + digits;
        }

        private static string Pick(char c, string table, char dflt)
        {
            int i = table.IndexOf(c);
            return (i > -1 && i % 2 == 0 ? table[i + 1] : dflt).ToString();
        }

        /// <summary>
        /// Adds a Cutter number as $b to the call number field sField ("090") of every record that has
        /// that field without a $b. The Cutter is made from the main entry (1xx $a), or from the title
        /// (245 $a, non-filing characters skipped) when bTitle is set or there is no main entry.
        /// Only the LC table is built in; Sanborn3 needs its table and sets LastError.
        /// </summary>
        public string GenerateCutter(ref string sSource, string sField, bool bTitle, CutterTypes cType, Hashtable hOptions)
        {
            if (cType != CutterTypes.LC)
            {
                LastError = "The Cutter-Sanborn three-figure table is not available.";
                return "";
            }
            string tag = sField.Trim().TrimStart('=');
            tag = tag.Length > 3 ? tag.Substring(0, 3) : tag;
            int n;
            return EachRecord(sSource, rec =>
            {
                int i = rec.FindIndex(l => Tag(l) == tag);
                if (i < 0 || Subfields(rec[i]).Any(s => s.Key == 'b')) return 0;
                string entry = bTitle ? "" : GetValue(rec, "1xx$a");
                if (entry.Length == 0)
                {
                    entry = GetValue(rec, "245$a");
                    string t245 = rec.FirstOrDefault(l => Tag(l) == "245");
                    if (t245 != null && t245.Length > 7 && char.IsDigit(t245[7]) && t245[7] - '0' < entry.Length)
                        entry = entry.Substring(t245[7] - '0');
                }
                string cutter = LCCutter(entry);
                if (cutter.Length == 0) return 0;
                var subs = Subfields(rec[i]);
                subs.Add(new KeyValuePair<char, string>('b', "." + cutter));
                rec[i] = BuildField(rec[i], subs);
                return 1;
            }, out n);
        }

        #endregion

        #region field count report

        /// <summary>
        /// Counts, per tag, the records holding it and its occurrences, and writes the table to
        /// sDest as tab-delimited text, XML or HTML.
        /// </summary>
        public void GenerateFieldCountReport(string sSource, string sDest, ReportType type)
        {
            var recs = new SortedDictionary<string, int>(StringComparer.Ordinal);
            var occ = new SortedDictionary<string, int>(StringComparer.Ordinal);
            int total = 0;
            foreach (var rec in ReadRecords(sSource))
            {
                total++;
                RaiseStatus();
                foreach (var g in rec.Select(Tag).GroupBy(t => t))
                {
                    recs[g.Key] = (recs.TryGetValue(g.Key, out int a) ? a : 0) + 1;
                    occ[g.Key] = (occ.TryGetValue(g.Key, out int b) ? b : 0) + g.Count();
                }
            }
            var sb = new StringBuilder();
            switch (type)
            {
                case ReportType.XML:
                    // No declaration: it would name the string's UTF-16, and the file is written as UTF-8.
                    using (var xw = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
                    {
                        xw.WriteStartElement("report");
                        xw.WriteAttributeString("records", total.ToString());
                        foreach (var k in recs.Keys)
                        {
                            xw.WriteStartElement("field");
                            xw.WriteAttributeString("tag", k);
                            xw.WriteAttributeString("records", recs[k].ToString());
                            xw.WriteAttributeString("count", occ[k].ToString());
                            xw.WriteEndElement();
                        }
                        xw.WriteEndElement();
                    }
                    break;
                case ReportType.HTML:
                    sb.AppendLine("<html><body><p>Records: " + total + "</p><table border=\"1\"><tr><th>Field</th><th>Records</th><th>Count</th></tr>");
                    foreach (var k in recs.Keys)
                        sb.AppendLine("<tr><td>" + WebUtility.HtmlEncode(k) + "</td><td>" + recs[k] + "</td><td>" + occ[k] + "</td></tr>");
                    sb.AppendLine("</table></body></html>");
                    break;
                default:
                    sb.AppendLine("Field\tRecords\tCount");
                    foreach (var k in recs.Keys)
                        sb.AppendLine(k + "\t" + recs[k] + "\t" + occ[k]);
                    break;
            }
            File.WriteAllText(sDest, sb.ToString(), new UTF8Encoding(false));
        }

        #endregion

        #region linked-data rules

        /// <summary>
        /// The built-in linked-data profile, used when no profile file is configured: the heading
        /// fields, the subfields that make up each heading, and the vocabulary of each second
        /// indicator.
        /// </summary>
        public string ReturnInternalRulesFile()
        {
            var sb = new StringBuilder("<profile>");
            foreach (var f in new[] { "100:abcdq", "110:abcdn", "111:acdnq", "130:adfklmnoprs", "700:abcdq", "710:abcdn", "711:acdnq", "730:adfklmnoprs" })
                sb.Append("<field tag=\"" + f.Substring(0, 3) + "\" subfield=\"" + f.Substring(4) + "\" instructions=\"proc_resolver_linked_data\"/>");
            foreach (var f in new[] { "600:abcdq", "610:abcdn", "611:acdnq", "630:adfklmnoprs", "650:abvxyz", "651:avxyz", "655:avxyz" })
                sb.Append("<field tag=\"" + f.Substring(0, 3) + "\" subfield=\"" + f.Substring(4) + "\" instructions=\"proc_resolver_linked_data\"><ind2 value=\"0\" vocabulary=\"lcsh\"/></field>");
            sb.Append("</profile>");
            return sb.ToString();
        }

        /// <summary>
        /// Reads a profile into RulesCache: one FIELD_RULE per field element, keyed by its tag, or by
        /// "tag_type" when the element names a record type (as "100_Authority").
        /// </summary>
        public void LoadRules(string sProfile, ref Hashtable RulesCache)
        {
            if (RulesCache == null) RulesCache = new Hashtable();
            var doc = new XmlDocument();
            doc.LoadXml(sProfile);
            foreach (XmlElement f in doc.GetElementsByTagName("field"))
            {
                var rule = new BibFrameTools.FIELD_RULE { tag = f.GetAttribute("tag"), subfield = f.GetAttribute("subfield") };
                if (Enum.TryParse(f.GetAttribute("instructions"), out BibFrameTools.processing_instructions pi))
                    rule.special_instructions = pi;
                foreach (XmlElement i2 in f.GetElementsByTagName("ind2"))
                    rule.ind2[i2.GetAttribute("value")] = i2.GetAttribute("vocabulary");
                string type = f.GetAttribute("type");
                RulesCache[type.Length > 0 ? rule.tag + "_" + type : rule.tag] = rule;
            }
        }

        #endregion
    }
}
