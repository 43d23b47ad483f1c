using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace meedit60
{
    /// <summary>Jobs the editor window runs on its own text: URL harvest, record deletion by number, MicroLIF clean-up, vocabularies.</summary>
    public partial class meedit60
    {
        /// <summary>Proxy used by HarvestfURL (null: direct).</summary>
        public IWebProxy PublicProxy { get; set; }

        /// <summary>Fetches the document at sURL and returns its text, decoded with FileEncoding.</summary>
        public string HarvestfURL(string sURL)
        {
            using (var wc = new WebClient())
            {
                if (PublicProxy != null) wc.Proxy = PublicProxy;
                wc.Encoding = pEncoding;
                return wc.DownloadString(sURL.Trim());
            }
        }

        /// <summary>The resolver service of a rules-file vocabulary: the LC vocabularies by label; 0 for any other.</summary>
        public melinked_data.resolve_element.LinkResolverService GetVocabService(string sVocabulary)
        {
            switch ((sVocabulary ?? "").Trim().ToLowerInvariant())
            {
                case "lcsh":
                case "lcnaf":
                case "naf":
                case "lcgft":
                case "lcdgt":
                case "lcmpt":
                case "lcdemographics":
                    return melinked_data.resolve_element.LinkResolverService.Library_of_Congress;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Removes the records named in sRange ("1,3-5", counted from 1) and returns the new file with
        /// the others; lCount receives the number removed.
        /// </summary>
        public string DeleteRecords(ref string sSource, ref string sRange, ref int lCount)
        {
            lCount = 0;
            if (!File.Exists(sSource)) return "";
            var numbers = new HashSet<int>();
            foreach (string part in sRange.Split(','))
            {
                string[] ends = part.Split('-');
                if (!int.TryParse(ends[0].Trim(), out int from)) continue;
                int to = from;
                if (ends.Length > 1 && !int.TryParse(ends[1].Trim(), out to)) continue;
                for (int i = from; i <= to; i++) numbers.Add(i);
            }
            var records = ReadRecords(sSource);
            var kept = records.Where((r, i) => !numbers.Contains(i + 1)).ToList();
            lCount = records.Count - kept.Count;
            return WriteRecords(kept);
        }

        /// <summary>
        /// Turns MicroLIF lines (tag, indicators and data; '_' before each subfield code; '^' ending a
        /// field, '`' ending a record) into mnemonic lines. Lines already in mnemonic form are kept.
        /// </summary>
        public string NormalizeMicrolif(ref string sSource)
        {
            if (!File.Exists(sSource)) return "";
            var records = new List<List<string>>();
            List<string> current = null;
            foreach (string raw in File.ReadAllLines(sSource, pEncoding))
            {
                string line = raw.TrimEnd();
                bool endRecord = line.EndsWith("`");
                line = line.TrimEnd('`').TrimEnd('^');
                if (line.Length > 0)
                {
                    if (current == null) records.Add(current = new List<string>());
                    current.Add(MicrolifLine(line));
                }
                if (endRecord || raw.Trim().Length == 0) current = null;
            }
            return WriteRecords(records);
        }

        private static string MicrolifLine(string line)
        {
            if (line.StartsWith("=") || line.Length < 3) return line;
            string tag = line.Substring(0, 3);
            string data = line.Substring(3);
            if (tag == "LDR" || tag.StartsWith("00"))
                return "=" + tag + "  " + data.Replace(' ', '\\');
            string ind = data.Length >= 2 ? data.Substring(0, 2).Replace(' ', '\\') : "\\\\";
            return "=" + tag + "  " + ind + (data.Length >= 2 ? data.Substring(2) : "").Replace('_', '$');
        }
    }
}
