using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace meedit60
{
    /// <summary>Whole-record jobs: sorting, reversing, dedup, merge and cluster edits.</summary>
    public partial class meedit60
    {
        #region sorting

        private string SortRecords(string sSource, Func<List<string>, string> key, bool bDescending = false)
        {
            if (!File.Exists(sSource)) return "";
            var records = ReadRecords(sSource);
            var keyed = records.Select(r => new { r, k = key(r) });
            var sorted = bDescending ? keyed.OrderByDescending(x => x.k, StringComparer.OrdinalIgnoreCase)
                                     : keyed.OrderBy(x => x.k, StringComparer.OrdinalIgnoreCase);
            return WriteRecords(sorted.Select(x => x.r).ToList());
        }

        /// <summary>
        /// The sort text of a "tag$code" spec: letters and digits only, lower case. For title fields
        /// the non-filing characters counted by the second indicator are skipped first.
        /// </summary>
        private static string SortKey(List<string> rec, string spec, bool bNonFiling)
        {
            spec = spec.Trim();
            string val = GetValue(rec, spec);
            if (bNonFiling)
            {
                string line = rec.FirstOrDefault(l => TagMatches(Tag(l), spec));
                if (line != null && line.Length > 7 && char.IsDigit(line[7]))
                {
                    int skip = line[7] - '0';
                    if (skip < val.Length) val = val.Substring(skip);
                }
            }
            return Regex.Replace(val.ToLowerInvariant(), @"[^\p{L}\p{N} ]", "").Trim();
        }

        /// <summary>Orders records by the value of sTag ("245$a"); bNonFiling skips non-filing characters.</summary>
        public string SortByTitle(ref string sSource, string sTag, bool bNonFiling = false, bool bDescending = false)
        {
            return SortRecords(sSource, r => SortKey(r, sTag, bNonFiling), bDescending);
        }

        /// <summary>Orders records by main entry (sTag, "1xx$a"), by title (sTitleTag) where there is none, then by title.</summary>
        public string SortByAuthor(ref string sSource, string sTag, string sTitleTag)
        {
            return SortRecords(sSource, r =>
            {
                string a = SortKey(r, sTag, false), t = SortKey(r, sTitleTag, true);
                return (a.Length > 0 ? a : t) + "\t" + t;
            });
        }

        /// <summary>Orders records by call number (sTag, "050$a"), class letters first, then the class number.</summary>
        public string SortByCall(ref string sSource, string sTag)
        {
            return SortRecords(sSource, r => CallKey(GetValue(r, sTag.Trim())));
        }

        private static string CallKey(string call)
        {
            var m = Regex.Match(call.Trim().ToUpperInvariant(), @"^([A-Z]*)\s*(\d*)(\.\d+)?(.*)$");
            if (!m.Success) return call;
            return m.Groups[1].Value.PadRight(3) + m.Groups[2].Value.PadLeft(6, '0') + m.Groups[3].Value.PadRight(10, '0') + m.Groups[4].Value.Trim();
        }

        /// <summary>Orders records by control number (sTag, "001"), numerically when the numbers are digits.</summary>
        public string SortByControlNumber(ref string sSource, string sTag)
        {
            return SortRecords(sSource, r =>
            {
                string v = GetValue(r, sTag.Trim()).Trim();
                return Regex.IsMatch(v, @"^\d+$") ? v.PadLeft(20, '0') : v;
            });
        }

        public string ReverseOrder(ref string sSource, bool isFile = true)
        {
            if (!File.Exists(sSource)) return "";
            var records = ReadRecords(sSource);
            records.Reverse();
            return WriteRecords(records);
        }

        /// <summary>Puts the 0xx fields of each record in tag order; other fields keep their places.</summary>
        public string Sort0xxFields(ref string sSource, bool isFile = true)
        {
            int n;
            return EachRecord(sSource, rec =>
            {
                var idx = Enumerable.Range(0, rec.Count).Where(i => !IsLeader(rec[i]) && Tag(rec[i]).StartsWith("0")).ToList();
                var sorted = idx.Select(i => rec[i]).OrderBy(l => Tag(l), StringComparer.Ordinal).ToList();
                int changed = 0;
                for (int k = 0; k < idx.Count; k++)
                    if (rec[idx[k]] != sorted[k]) { rec[idx[k]] = sorted[k]; changed++; }
                return changed;
            }, out n, isFile);
        }

        /// <summary>
        /// Puts the fields of each record in tag order (leader first, stable within a tag).
        /// b880Sort orders the 880s by the tag they link to ($6); b880InFile instead puts each 880
        /// right after the field it links to.
        /// </summary>
        public string SortFields(ref string sSource, bool b880Sort, bool b880InFile, bool isFile = true)
        {
            int n;
            return EachRecord(sSource, rec =>
            {
                var before = rec.ToList();
                var leader = rec.Where(IsLeader).ToList();
                var f880 = rec.Where(l => !IsLeader(l) && Tag(l) == "880").ToList();
                var rest = rec.Where(l => !IsLeader(l) && Tag(l) != "880").OrderBy(l => Tag(l), StringComparer.Ordinal).ToList();
                if (b880Sort || b880InFile)
                    f880 = f880.OrderBy(l => Link6(l), StringComparer.Ordinal).ToList();
                rec.Clear();
                rec.AddRange(leader);
                if (b880InFile)
                {
                    foreach (var l in rest)
                    {
                        rec.Add(l);
                        string link = Link6(l);
                        if (!link.StartsWith("880-") || link.Length < 6) continue;
                        string back = Tag(l) + "-" + link.Substring(4, 2);
                        var linked = f880.Where(x => Link6(x).StartsWith(back)).ToList();
                        rec.AddRange(linked);
                        f880.RemoveAll(linked.Contains);
                    }
                    rec.AddRange(f880);
                }
                else
                {
                    rec.AddRange(rest);
                    rec.AddRange(f880);
                }
                return rec.SequenceEqual(before) ? 0 : 1;
            }, out n, isFile);
        }

        private static string Link6(string line)
        {
            var s = Subfields(line).FirstOrDefault(x => x.Key == '6');
            return s.Value ?? "";
        }

        #endregion

        #region dedup

        private static string MatchKey(List<string> rec, string sFields)
        {
            var parts = new List<string>();
            foreach (var spec in sFields.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                parts.AddRange(GetValues(rec, spec.Trim()).Select(v => Regex.Replace(v.ToLowerInvariant(), @"[^\p{L}\p{N}]", "")));
            return string.Join("|", parts.Where(p => p.Length > 0));
        }

        /// <summary>
        /// Finds records with the same value in sFields ("001", or "020$a,245$a"). remove keeps one
        /// record of each group (the first, or with sKeep "=005" the one with the highest value of
        /// that field); unique keeps only records that have no duplicate. Records that go are
        /// written to sDupFile when one is named; lCount counts them. bFuzzy compares with FuzzyMatch
        /// at iConfidence percent.
        /// </summary>
        public string DedupRecords(string sSource, string sDupFile, string sFields, string sKeep, DedupOptions oOption, ref int lCount, bool bFuzzy = false, int iConfidence = 0)
        {
            lCount = 0;
            if (!File.Exists(sSource)) return "";
            var records = ReadRecords(sSource);
            var groups = new List<List<int>>();
            var keys = new List<string>();
            for (int i = 0; i < records.Count; i++)
            {
                string key = MatchKey(records[i], sFields);
                int g = -1;
                if (key.Length > 0)
                {
                    g = keys.IndexOf(key);
                    if (g < 0 && bFuzzy)
                        g = keys.FindIndex(k => k.Length > 0 && StringExtensions.FuzzyMatch(k, key) * 100 >= iConfidence);
                }
                if (g < 0) { groups.Add(new List<int>()); keys.Add(key); g = groups.Count - 1; }
                groups[g].Add(i);
                RaiseStatus();
            }
            var keep = new HashSet<int>();
            foreach (var grp in groups)
            {
                if (grp.Count == 1) { keep.Add(grp[0]); continue; }
                if (oOption == DedupOptions.unique) continue;
                int best = grp[0];
                if (!string.IsNullOrEmpty(sKeep))
                    best = grp.OrderByDescending(i => GetValue(records[i], sKeep), StringComparer.Ordinal).First();
                keep.Add(best);
            }
            var kept = new List<List<string>>();
            var dropped = new List<List<string>>();
            for (int i = 0; i < records.Count; i++)
                (keep.Contains(i) ? kept : dropped).Add(records[i]);
            lCount = dropped.Count;
            if (!string.IsNullOrEmpty(sDupFile) && dropped.Count > 0)
                WriteRecords(dropped, sDupFile);
            return WriteRecords(kept);
        }

        #endregion

        #region merge

        /// <summary>Values of the chosen match point, ISBNs and ISSNs cut to their digits.</summary>
        private List<string> MergeKeys(List<string> rec, string sMatch)
        {
            string spec = sMatch;
            if (string.IsNullOrEmpty(spec))
            {
                var o = MergeOptions;
                spec = o.f001 ? "001" : o.f020_a ? "020$a" : o.f022_a ? "022$a" : o.f035_a ? "035$a" : o.f010_a ? "010$a" : o.f086_a ? "086$a" : "245$a";
            }
            var keys = new List<string>();
            foreach (var v in GetValues(rec, spec))
            {
                string k = v.Trim();
                if (spec.StartsWith("020") || spec.StartsWith("022"))
                    k = Regex.Match(k.Replace("-", ""), @"^[0-9Xx]+").Value.ToUpperInvariant();
                else
                    k = Regex.Replace(k.ToLowerInvariant(), @"[^\p{L}\p{N}()]", "");
                if (k.Length > 0) keys.Add(k);
            }
            if (spec == "001" && MergeOptions.f019_a)
                keys.AddRange(GetValues(rec, "019$a").Select(v => v.Trim().ToLowerInvariant()));
            return keys;
        }

        /// <summary>
        /// Merges data from sMergeFile into the matching records of sSourceFile and writes all
        /// source records to sSaveFile. Records match on sMatch ("020$a", "001", "035$a"; from
        /// MergeOptions when null). sFields lists the tags taken over ("650,700,"; every data field
        /// when empty). bUnique skips fields the record already has; bOverlay replaces the record's
        /// fields of those tags; bMergeSubfields adds missing subfields into an existing field of the
        /// tag instead of adding a field. Returns the number of records merged, -1 on a missing file.
        /// </summary>
        public int Merge_MARC21_Records(string sSourceFile, string sSaveFile, string sMergeFile, string sFormat, int iPosition, string sFields, bool bUnique, string sMatch, double dScore, bool bOverlay, bool bMergeSubfields)
        {
            if (!File.Exists(sSourceFile) || !File.Exists(sMergeFile) || string.IsNullOrEmpty(sSaveFile))
            {
                LastError = "Source, merge or save file is missing.";
                return -1;
            }
            var source = ReadRecords(sSourceFile);
            var merge = ReadRecords(sMergeFile);
            var index = new Dictionary<string, List<string>>();
            foreach (var m in merge)
                foreach (var k in MergeKeys(m, sMatch))
                    if (!index.ContainsKey(k)) index[k] = m;
            var tags = (sFields ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim().TrimStart('=')).ToList();
            int merged = 0;
            foreach (var rec in source)
            {
                RaiseStatus();
                List<string> m = null;
                foreach (var k in MergeKeys(rec, sMatch))
                    if (index.TryGetValue(k, out m)) break;
                if (m == null) continue;
                var incoming = m.Where(l => !IsLeader(l) && !IsControlTag(Tag(l)) && (tags.Count == 0 || tags.Any(t => TagMatches(Tag(l), t)))).ToList();
                if (bOverlay)
                    foreach (var tag in incoming.Select(Tag).Distinct().ToList())
                        rec.RemoveAll(l => Tag(l) == tag);
                foreach (var line in incoming)
                {
                    // 880s are only appended under the 880 rules: no unique check, no subfield merge.
                    if (g880SpecialRules && Tag(line) == "880") { rec.Add(line); continue; }
                    if (bUnique && rec.Contains(line)) continue;
                    int existing = bMergeSubfields ? rec.FindIndex(l => Tag(l) == Tag(line)) : -1;
                    if (existing > -1)
                    {
                        var subs = Subfields(rec[existing]);
                        foreach (var s in Subfields(line))
                            if (!subs.Contains(s)) subs.Add(s);
                        rec[existing] = BuildField(rec[existing], subs);
                    }
                    else InsertInOrder(rec, line);
                }
                merged++;
            }
            WriteRecords(source, sSaveFile);
            return merged;
        }

        #endregion

        #region clusters

        private static HashSet<int> RecordIds(IEnumerable<string> ids)
        {
            var set = new HashSet<int>();
            foreach (var s in ids)
                foreach (var p in s.Split(','))
                    if (int.TryParse(p.Trim(), out int v)) set.Add(v);
            return set;
        }

        /// <summary>
        /// Applies cluster edits: for record number (from 1) -> {heading -> new heading}, a field of one
        /// of sTags whose subfield text equals the heading gets the new heading.
        /// </summary>
        public string ClusterReplace(string sSource, string[] sTags, Dictionary<int, Dictionary<string, string>> changes, bool isFile, ref int lCount)
        {
            int n;
            string r = EachRecord(sSource, rec =>
            {
                if (changes == null || !changes.TryGetValue((int)by_record_task_index, out var edits)) return 0;
                int c = 0;
                for (int i = 0; i < rec.Count; i++)
                {
                    string line = rec[i];
                    if (IsLeader(line) || line.Length <= 8 || !sTags.Any(t => TagMatches(Tag(line), t.Trim()))) continue;
                    if (edits.TryGetValue(line.Substring(8), out string nv))
                    {
                        rec[i] = line.Substring(0, 8) + nv;
                        helpers.LogString(by_record_task_index.ToString(), line, rec[i], "Cluster Edit");
                        c++;
                    }
                }
                return c;
            }, out n, isFile);
            lCount = n;
            return r;
        }

        /// <summary>Writes the records whose numbers (from 1; items may be "1,5") are listed to sDest.</summary>
        public void ClusterExtract(string sSource, string sDest, List<string> ids, ref int lCount)
        {
            var set = RecordIds(ids);
            var records = ReadRecords(sSource);
            var picked = records.Where((r, i) => set.Contains(i + 1)).ToList();
            lCount = picked.Count;
            WriteRecords(picked, sDest);
        }

        #endregion
    }
}
