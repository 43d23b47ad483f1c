using System.Collections.Generic;
using System.Linq;

namespace meedit60
{
    public partial class meedit60
    {
        private static bool IndicatorsMatch(string line, string ind)
        {
            string have = line.Length >= 8 ? line.Substring(6, 2) : "  ";
            ind = (ind ?? "").PadRight(2, '*');
            for (int i = 0; i < 2; i++)
                if (ind[i] != '*' && ind[i] != have[i]) return false;
            return true;
        }

        /// <summary>
        /// Moves (or copies) subfields from one field to another. sSourceArgs: tag, indicators ("*"
        /// any), subfield codes, find, "1" when every code must be present. sTargetArgs: tag,
        /// indicators ("*" keeps the source's), codes (one per source code, or one for all), find
        /// (which existing target field to use), "True" when the finds are regular expressions.
        /// iOptions: [0] 1 copy instead of move, [1] 0 new field, 1 add to an existing target field,
        /// 2 replace an existing target field, [2] 1 put a new field in tag order (else it goes last), [3] 1 once per
        /// record.
        /// </summary>
        public string Swap_Fields(ref string sSource, ref string[] sSourceArgs, ref string[] sTargetArgs, ref int[] iOptions, ref int lCount)
        {
            string sTag = sSourceArgs[0], sInd = sSourceArgs[1], sCodes = (sSourceArgs[2] ?? "").Replace("$", ""), sFind = sSourceArgs[3] ?? "";
            bool matchAll = sSourceArgs.Length > 4 && sSourceArgs[4] == "1";
            string tTag = sTargetArgs[0].TrimStart('='), tInd = sTargetArgs[1], tCodes = (sTargetArgs[2] ?? "").Replace("$", ""), tFind = sTargetArgs[3] ?? "";
            int cmp = sTargetArgs.Length > 4 && sTargetArgs[4].ToLower() == "true" ? 2 : 1;
            bool copy = iOptions[0] == 1, sort = iOptions[2] == 1, once = iOptions[3] == 1;
            int how = iOptions[1];
            int n;
            string r = EachRecord(sSource, rec =>
            {
                int changes = 0;
                var pending = new List<string>();
                for (int i = 0; i < rec.Count; i++)
                {
                    string line = rec[i];
                    if (IsLeader(line) || IsControlTag(Tag(line)) || !TagMatches(Tag(line), sTag) || !IndicatorsMatch(line, sInd) || !TextMatches(line, sFind, cmp))
                        continue;
                    var subs = Subfields(line);
                    var picked = subs.Where(s => sCodes.Length == 0 || sCodes.IndexOf(s.Key) > -1).ToList();
                    if (picked.Count == 0 || (matchAll && sCodes.Any(c => !picked.Any(p => p.Key == c)))) continue;

                    var moved = picked.Select(s =>
                    {
                        char code = s.Key;
                        if (tCodes.Length == sCodes.Length && sCodes.Length > 0) code = tCodes[sCodes.IndexOf(s.Key)];
                        else if (tCodes.Length > 0) code = tCodes[0];
                        return new KeyValuePair<char, string>(code, s.Value);
                    }).ToList();
                    string have = line.Substring(6, 2);
                    string ind = new string((tInd ?? "").PadRight(2, '*').Take(2).Select((c, k) => c == '*' ? have[k] : c).ToArray());

                    if (!copy)
                    {
                        subs.RemoveAll(s => picked.Contains(s));
                        if (subs.Count == 0) rec.RemoveAt(i--);
                        else rec[i] = BuildField(line, subs);
                    }

                    int target = how == 0 ? -1 : rec.FindIndex(l => Tag(l) == tTag && TextMatches(l, tFind, cmp));
                    if (target > -1)
                    {
                        var tsubs = how == 1 ? Subfields(rec[target]) : new List<KeyValuePair<char, string>>();
                        tsubs.AddRange(moved);
                        rec[target] = BuildField(rec[target], tsubs);
                    }
                    else
                    {
                        pending.Add(BuildField("=" + tTag + "  " + ind, moved));
                    }
                    helpers.LogString(by_record_task_index.ToString(), line, "=" + tTag, "Swap Field");
                    changes++;
                    if (once) break;
                }
                foreach (var nl in pending)
                {
                    if (sort) InsertInOrder(rec, nl);
                    else rec.Add(nl);
                }
                return changes;
            }, out n);
            lCount = n;
            return r;
        }
    }
}
