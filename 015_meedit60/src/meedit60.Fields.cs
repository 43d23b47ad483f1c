using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace meedit60
{
    /// <summary>Field, subfield and indicator edits.</summary>
    public partial class meedit60
    {
        #region matching helpers

        /// <summary>Text test by compare mode: 0 case-sensitive, 1 case-insensitive, 2/5 regex.</summary>
        internal static bool TextMatches(string text, string find, int mode)
        {
            // A null or empty find matches every text. Mode 4 works like mode 0, and any mode not
            // named here is case-insensitive.
            if (string.IsNullOrEmpty(find)) return true;
            switch (mode)
            {
                case 0: return text.IndexOf(find, StringComparison.Ordinal) > -1;
                case 2:
                case 5: return Regex.IsMatch(text, find);
                case 4: return text.IndexOf(find, StringComparison.Ordinal) > -1;
                default: return text.IndexOf(find, StringComparison.OrdinalIgnoreCase) > -1;
            }
        }

        /// <summary>Replaces find in text by compare mode and counts the replacements.</summary>
        internal static string TextReplace(string text, string find, string replace, int mode, ref int count)
        {
            if (mode == 2 || mode == 5)
            {
                int n;
                string r = helpers.specialRegExtensions(text, find, replace, out n);
                count += n;
                return r;
            }
            // Only mode 1 ignores case here. Every non-regex mode other than 1 compares ordinally.
            var cmp = mode == 1 ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            int pos = 0, hit;
            var sb = new System.Text.StringBuilder();
            // find must be non-empty, because an empty one is found at pos every time. Every
            // caller shown checks for that first.
            while ((hit = text.IndexOf(find, pos, cmp)) > -1)
            {
                sb.Append(text, pos, hit - pos).Append(replace);
                // The search resumes after the match, so replaced text is never searched again.
                // For example, replacing "a" with "aa" in "aa" gives "aaaa" with count 2.
                pos = hit + find.Length;
                count++;
            }
            sb.Append(text.Substring(pos));
            return sb.ToString();
        }

        /// <summary>Characters that cannot stand in a record: the replacement character, unpaired surrogates and control codes.</summary>
        internal static bool HasInvalidCharacters(string s)
        {
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                // A tab is allowed. CR, LF and every other code below 0x20 count as invalid, as
                // does U+FFFD.
                if (c == '\uFFFD' || (c < 0x20 && c != '\t')) return true;
                if (char.IsHighSurrogate(c))
                {
                    // A high surrogate needs a low one right after it, and a valid pair is stepped
                    // over as one character.
                    if (i + 1 >= s.Length || !char.IsLowSurrogate(s[i + 1])) return true;
                    i++;
                }
                else if (char.IsLowSurrogate(c)) return true;
            }
            return false;
        }

        #endregion

        #region calls into EditField

        /// <summary>
        /// Each call works on a fresh NewEditField() instance. Its out count is copied back into
        /// the ref lCount, as in the two wrappers below.
        /// </summary>
        public string Edit_Field(ref string sSource, ref string sField, ref string sFind, ref string sReplace, int int_case, ref int lCount, bool isFile = true)
        {
            int n;
            string r = NewEditField().Edit_Field(ref sSource, ref sField, ref sFind, ref sReplace, int_case, out n, isFile);
            lCount = n;
            return r;
        }

        public string Copy_Fields(ref string sSource, ref string[] sargs, ref string sFind, ref int lCount, bool isFile = true)
        {
            int n;
            string r = NewEditField().Copy_Fields(ref sSource, ref sargs, ref sFind, out n, isFile);
            lCount = n;
            return r;
        }

        public string Change_Indicators(ref string sSource, ref string[] sargs, ref int lCount, bool isFile = true)
        {
            int n;
            string r = NewEditField().Change_Indicators(ref sSource, ref sargs, out n, isFile);
            lCount = n;
            return r;
        }

        #endregion

        #region add and delete fields

        public string AddField(ref string sSource, ref string sField, int iFunction, ref int lCount)
        {
            return AddField(ref sSource, ref sField, iFunction, "", ref lCount, true);
        }

        /// <summary>
        /// Adds the field line sField ("=500  \\$aNote") to every record. iFunction: 0/100 insert in
        /// tag order, 101 only when the tag is absent, 105 as the last field, 106 only when the record
        /// holds sFind ("/pattern/" for a regular expression), 108 only when the same field is absent.
        /// </summary>
        public string AddField(ref string sSource, ref string sField, int iFunction, string sFind, ref int lCount, bool isFile = true)
        {
            // Functions are expanded before the '=' check, so an expansion can produce the tag
            // itself.
            string line = helpers.Expand_Functions(sField);
            if (!line.StartsWith("=")) line = "=" + line;
            string find = sFind ?? "";
            // "/x/" needs more than 2 characters, so "//" is searched as literal text.
            bool regex = find.Length > 2 && find.StartsWith("/") && find.EndsWith("/");
            if (regex) find = find.Substring(1, find.Length - 2);
            string tag = Tag(line);
            int n;
            string r = EachRecord(sSource, rec =>
            {
                // Mode 101 looks at the tag only. Mode 108 needs an exact line match, indicators
                // included.
                if (iFunction == 101 && rec.Any(l => Tag(l) == tag)) return 0;
                if (iFunction == 108 && rec.Contains(line)) return 0;
                if (iFunction == 106)
                {
                    // Fields are joined with "\n" and Multiline is set, so ^ and $ anchor at each
                    // field.
                    string all = string.Join("\n", rec);
                    if (!(regex ? Regex.IsMatch(all, find, RegexOptions.Multiline) : all.IndexOf(find, StringComparison.Ordinal) > -1))
                        return 0;
                }
                // Every mode other than 105 inserts in tag order, including 101, 106 and 108. Each
                // record counts at most 1.
                if (iFunction == 105) rec.Add(line);
                else InsertInOrder(rec, line);
                helpers.LogString(by_record_task_index.ToString(), "", line, "Add Field");
                return 1;
            }, out n, isFile);
            lCount = n;
            return r;
        }

        /// <summary>Adds each line of the file sFieldFile as a field sTag to every record.</summary>
        public string AddFieldBatch(ref string sSource, ref string sTag, ref string sFieldFile, int iFunction, ref int lCount)
        {
            if (!File.Exists(sFieldFile)) { lCount = 0; return ""; }
            // Each pass reads the previous pass's output. Intermediate temp files are deleted, but
            // sSource never is.
            string current = sSource;
            int total = 0;
            foreach (var data in File.ReadAllLines(sFieldFile, FileEncoding).Where(l => l.Trim().Length > 0))
            {
                // A leading '=' on sTag is trimmed, so "500" and "=500" both give "=500  data".
                string field = "=" + sTag.TrimStart('=') + "  " + data;
                int n = 0;
                string next = AddField(ref current, ref field, iFunction, "", ref n, true);
                if (current != sSource) File.Delete(current);
                current = next;
                total += n;
            }
            lCount = total;
            // If the file has no non-blank lines, current is still sSource and "" is returned.
            return current == sSource ? "" : current;
        }

        /// <summary>Puts sLeader at the top of every record that has no leader.</summary>
        public string LDR_AddField(ref string sSource, ref string sLeader, ref int lCount)
        {
            string ldr = sLeader;
            int n;
            string r = EachRecord(sSource, rec =>
            {
                // Only the first line is checked for a leader.
                if (rec.Count > 0 && IsLeader(rec[0])) return 0;
                rec.Insert(0, ldr);
                return 1;
            }, out n);
            lCount = n;
            return r;
        }

        private static bool FieldTagMatches(string line, string field, int iFunction)
        {
            string pattern = field.TrimStart('=');
            // With iFunction 2, the field is a regular expression tested against the tag.
            if (iFunction == 2) return Regex.IsMatch(Tag(line), pattern);
            return TagMatches(Tag(line), pattern);
        }

        /// <summary>
        /// Deletes fields of a tag. sFind is "text" or "text{me_dedup_option}dedup-text". With bDedup
        /// only repeats of an earlier equal field go (User_Defined_Options "ignore_indicators=true"
        /// compares without indicators); bRemoveIfNot deletes the fields that do not hold the text;
        /// bByPosition takes the text as occurrence numbers ("1,3"); bInvalidChars deletes fields
        /// with characters that cannot stand in a record. iFunction is the compare mode.
        /// </summary>
        public string DeleteField(ref string sSource, ref string sField, ref string sFind, int iFunction, bool bDedup, bool bRemoveIfNot, bool bByPosition, bool bInvalidChars, ref int lCount, bool isFile = true)
        {
            string field = sField;
            // Without the marker, dedupFind is empty, and an empty dedupFind matches every repeat.
            string[] parts = (sFind ?? "").Split(new[] { "{me_dedup_option}" }, StringSplitOptions.None);
            string find = parts[0];
            string dedupFind = parts.Length > 1 ? parts[1] : "";
            // Blanks are removed and case is folded, so "Ignore_Indicators = TRUE" also counts.
            bool ignoreInd = (User_Defined_Options ?? "").Replace(" ", "").ToLower().Contains("ignore_indicators=true");
            var positions = new HashSet<int>();
            // Positions are 1-based counts of matching fields within each record. Entries that are
            // not numbers are dropped.
            if (bByPosition)
                foreach (var p in find.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    if (int.TryParse(p, out int v)) positions.Add(v);
            int n;
            string r = EachRecord(sSource, rec =>
            {
                int removed = 0, occurrence = 0;
                var seen = new HashSet<string>();
                for (int i = 0; i < rec.Count; i++)
                {
                    string line = rec[i];
                    if (IsLeader(line) || !FieldTagMatches(line, field, iFunction)) continue;
                    occurrence++;
                    bool delete;
                    // The options are checked in this order: invalid characters, then position,
                    // then dedup, then text. Only the first one set applies.
                    if (bInvalidChars) delete = HasInvalidCharacters(line);
                    else if (bByPosition) delete = positions.Contains(occurrence);
                    else if (bDedup)
                    {
                        // Substring(8) skips "=TTT  II". For example, "=650  \0$aX" gives the key
                        // "650$aX", so fields that differ only in indicators are treated as equal.
                        string key = Tag(line) + (ignoreInd && line.Length > 8 ? line.Substring(8) : Data(line));
                        // The first copy is always kept, because Add returns true for it. A repeat
                        // is deleted only if its whole line holds dedupFind.
                        delete = !seen.Add(key) && TextMatches(line, dedupFind, iFunction);
                    }
                    else
                    {
                        // The text is searched in the field data only, never in the tag.
                        bool hit = TextMatches(Data(line), find, iFunction);
                        delete = bRemoveIfNot ? !hit : hit;
                    }
                    if (delete)
                    {
                        helpers.LogString(by_record_task_index.ToString(), line, "", "Delete Field");
                        // Stepping i back makes the field that moved into slot i get checked next
                        // instead of skipped.
                        rec.RemoveAt(i--);
                        removed++;
                    }
                }
                return removed;
            }, out n, isFile);
            lCount = n;
            return r;
        }

        /// <summary>Deletes the fields of a tag that hold any one line of the file sFindFile.</summary>
        public string DeleteFieldBatch(ref string sSource, ref string sField, ref string sFindFile, int iFunction, ref int lCount)
        {
            if (!File.Exists(sFindFile)) { lCount = 0; return ""; }
            // Blank lines in the find file are dropped, because an empty find would match every
            // field.
            var finds = File.ReadAllLines(sFindFile, FileEncoding).Where(l => l.Trim().Length > 0).ToList();
            string field = sField;
            int n;
            string r = EachRecord(sSource, rec => rec.RemoveAll(l => !IsLeader(l) && TagMatches(Tag(l), field) &&
                finds.Any(f => TextMatches(Data(l), f, iFunction))), out n);
            lCount = n;
            return r;
        }

        #endregion

        #region subfields

        /// <summary>
        /// Edits subfields. sargs: field, subfield codes, find, replace. iargs[0]: 0 replace text in the
        /// subfields (the whole value when find is empty), 101 add the subfield where absent, 102 add
        /// it always; iargs[1] the compare mode (5: the pattern sees the value without its code, 2: it
        /// sees the code letter before the value, as "aTitle").
        /// </summary>
        public string Edit_Subfield(ref string sSource, ref string[] sargs, ref int[] iargs, ref int lCount)
        {
            // Any "$" is stripped from the codes, so "$a$b" and "ab" are the same. Only the
            // replacement has its functions expanded.
            string field = sargs[0], codes = sargs[1].Replace("$", ""), find = sargs[2] ?? "", replace = helpers.Expand_Functions(sargs[3] ?? "");
            // When iargs has a single element, the compare mode defaults to 1, which is
            // case-insensitive.
            int mode = iargs[0], cmp = iargs.Length > 1 ? iargs[1] : 1;
            int n;
            string r = EachRecord(sSource, rec =>
            {
                int changes = 0;
                for (int i = 0; i < rec.Count; i++)
                {
                    string line = rec[i];
                    // Control fields are skipped because they have no subfields.
                    if (IsLeader(line) || !TagMatches(Tag(line), field) || IsControlTag(Tag(line))) continue;
                    var subs = Subfields(line);
                    int before = changes;
                    if (mode == 101 || mode == 102)
                    {
                        // The add modes test find against everything after the tag, starting with
                        // the indicators. An empty find adds to every matching field.
                        if (!TextMatches(line.Length > 8 ? line.Substring(8) : "", find, cmp)) continue;
                        foreach (char c in codes)
                            if (mode == 102 || !subs.Any(s => s.Key == c))
                            {
                                // New subfields go at the end of the field. Mode 101 skips codes
                                // that are already present, while 102 adds another copy.
                                subs.Add(new KeyValuePair<char, string>(c, replace));
                                changes++;
                            }
                    }
                    else
                    {
                        for (int j = 0; j < subs.Count; j++)
                        {
                            // A codes value of "*" selects every subfield.
                            if (codes.IndexOf(subs[j].Key) < 0 && codes != "*") continue;
                            string value;
                            // An empty find replaces the whole value and counts as a change even
                            // if the value was already equal.
                            if (find.Length == 0) { value = replace; changes++; }
                            else if (cmp == 2)
                            {
                                string whole = TextReplace(subs[j].Key + subs[j].Value, find, replace, cmp, ref changes);
                                // The pattern saw "aTitle". The code letter is taken off again
                                // only if the replacement kept it in front.
                                value = whole.StartsWith(subs[j].Key.ToString()) ? whole.Substring(1) : whole;
                            }
                            else value = TextReplace(subs[j].Value, find, replace, cmp, ref changes);
                            subs[j] = new KeyValuePair<char, string>(subs[j].Key, value);
                        }
                    }
                    // Lines whose subfields were not changed are left exactly as they were.
                    if (changes > before)
                    {
                        rec[i] = BuildField(line, subs);
                        helpers.LogString(by_record_task_index.ToString(), line, rec[i], "Edit Subfield");
                    }
                }
                return changes;
            }, out n);
            lCount = n;
            return r;
        }

        /// <summary>
        /// Edits a control field or the leader. sargs: field, position ("35", "35-37" or "35:3"; empty
        /// for the whole data), find, replace. With a position the span is replaced when find is empty
        /// or equals it; without one find is replaced in the data.
        /// </summary>
        public string Edit_ControlField(ref string sSource, ref string[] sargs, ref int lCount)
        {
            string field = sargs[0], pos = (sargs[1] ?? "").Trim(), find = sargs[2] ?? "", replace = sargs[3] ?? "";
            int start = -1, len = 0;
            if (pos.Length > 0)
            {
                // A position that does not parse leaves the file untouched, returns "" and sets
                // lCount to 0.
                var m = Regex.Match(pos, @"^(\d+)(?:([-:])(\d+))?$");
                if (!m.Success) { lCount = 0; return ""; }
                start = int.Parse(m.Groups[1].Value);
                // A single position spans the length of the replacement, with at least 1. For
                // example, "35" with "eng" spans 3 characters, and so do "35-37" and "35:3".
                if (!m.Groups[3].Success) len = Math.Max(1, replace.Length);
                else len = m.Groups[2].Value == ":" ? int.Parse(m.Groups[3].Value) : int.Parse(m.Groups[3].Value) - start + 1;
            }
            int n;
            string r = EachRecord(sSource, rec =>
            {
                int changes = 0;
                for (int i = 0; i < rec.Count; i++)
                {
                    string line = rec[i];
                    if (!TagMatches(Tag(line), field)) continue;
                    string data = Data(line), nd;
                    if (start > -1)
                    {
                        // Short data is padded with spaces so that positions past its end can be
                        // set. For example, 30 characters with "35:3" become 38.
                        data = data.PadRight(start + len);
                        string span = data.Substring(start, len);
                        // find must equal the whole span; a partial match is not enough.
                        if (find.Length > 0 && span != find) continue;
                        // The replacement is padded or cut to exactly len, so the span keeps its
                        // width.
                        nd = data.Substring(0, start) + replace.PadRight(len).Substring(0, len) + data.Substring(start + len);
                        changes++;
                    }
                    else if (find.Length == 0) { nd = replace; changes++; }
                    else nd = TextReplace(data, find, replace, 0, ref changes);
                    if (nd != Data(line))
                    {
                        // The six-character prefix "=TTT  " is kept. The leader is not skipped, so
                        // it can be edited this way.
                        rec[i] = line.Substring(0, 6) + nd;
                        helpers.LogString(by_record_task_index.ToString(), line, rec[i], "Edit Control Field");
                    }
                }
                return changes;
            }, out n);
            lCount = n;
            return r;
        }

        /// <summary>
        /// Moves a subfield within its field (iargs[0] 103). sargs: field, subfield code, find (only
        /// fields holding it), target (the code the subfield is put after; empty for the end).
        /// </summary>
        public string Advanced_Edit(ref string sSource, ref string[] sargs, ref int[] iargs, ref int lCount)
        {
            string field = sargs[0], code = sargs[1].Replace("$", ""), find = sargs[2] ?? "", target = (sargs[3] ?? "").Replace("$", "");
            int cmp = iargs.Length > 1 ? iargs[1] : 1;
            int n;
            // Any mode other than 103, or an empty code, leaves the file untouched and returns "".
            if (iargs[0] != 103 || code.Length == 0) { lCount = 0; return ""; }
            string r = EachRecord(sSource, rec =>
            {
                int changes = 0;
                for (int i = 0; i < rec.Count; i++)
                {
                    string line = rec[i];
                    if (IsLeader(line) || IsControlTag(Tag(line)) || !TagMatches(Tag(line), field) || !TextMatches(line, find, cmp)) continue;
                    var subs = Subfields(line);
                    // Only the first subfield with the code is moved.
                    int from = subs.FindIndex(s => s.Key == code[0]);
                    if (from < 0) continue;
                    var moving = subs[from];
                    subs.RemoveAt(from);
                    int to = target.Length > 0 ? subs.FindIndex(s => s.Key == target[0]) + 1 : subs.Count;
                    // A target code that is not found puts the subfield at the end, since
                    // FindIndex returns -1 and -1 + 1 is 0.
                    if (to <= 0) to = subs.Count;
                    subs.Insert(to, moving);
                    string nl = BuildField(line, subs);
                    // A subfield that is already in place is not counted.
                    if (nl == line) continue;
                    rec[i] = nl;
                    changes++;
                    helpers.LogString(by_record_task_index.ToString(), line, nl, "Move Subfield");
                }
                return changes;
            }, out n);
            lCount = n;
            return r;
        }

        /// <summary>
        /// Deletes whole subfields. sargs: field, codes, find (only values holding it). iargs[0] 107
        /// matching subfields (iargs[2] 1: only repeats of an equal subfield), 109 subfields with
        /// invalid characters; iargs[1] the compare mode. A field left without subfields goes.
        /// </summary>
        public string Remove_Subfield(ref string sSource, ref string[] sargs, ref int[] iargs, ref int lCount)
        {
            return SubfieldRemoval(sSource, sargs, iargs, false, ref lCount);
        }

        /// <summary>Deletes the find text from the subfields (sargs: field, codes, find).</summary>
        public string Remove_Subfield_Text(ref string sSource, ref string[] sargs, ref int[] iargs, ref int lCount)
        {
            return SubfieldRemoval(sSource, sargs, iargs, true, ref lCount);
        }

        private string SubfieldRemoval(string sSource, string[] sargs, int[] iargs, bool textOnly, ref int lCount)
        {
            string field = sargs[0], codes = (sargs[1] ?? "").Replace("$", ""), find = sargs[2] ?? "";
            int mode = iargs[0], cmp = iargs.Length > 1 ? iargs[1] : 1;
            bool dups = iargs.Length > 2 && iargs[2] == 1;
            int n;
            string r = EachRecord(sSource, rec =>
            {
                int changes = 0;
                for (int i = 0; i < rec.Count; i++)
                {
                    string line = rec[i];
                    if (IsLeader(line) || IsControlTag(Tag(line)) || !TagMatches(Tag(line), field)) continue;
                    var subs = Subfields(line);
                    var seen = new HashSet<string>();
                    int before = changes;
                    for (int j = 0; j < subs.Count; j++)
                    {
                        var s = subs[j];
                        if (codes.IndexOf(s.Key) < 0) continue;
                        if (textOnly)
                        {
                            if (find.Length == 0) continue;
                            subs[j] = new KeyValuePair<char, string>(s.Key, TextReplace(s.Value, find, "", cmp, ref changes));
                            continue;
                        }
                        bool remove;
                        // Any mode other than 109 deletes repeats when dups is set, and otherwise
                        // deletes values that hold find. An empty find removes every selected
                        // subfield.
                        if (mode == 109) remove = HasInvalidCharacters(s.Value);
                        else if (dups) remove = !seen.Add(s.Key + s.Value);
                        else remove = TextMatches(s.Value, find, cmp);
                        if (remove) { subs.RemoveAt(j--); changes++; }
                    }
                    if (changes == before) continue;
                    // A field left with no subfields, or with only blank ones, is deleted whole.
                    if (subs.Count == 0 || subs.All(s => s.Value.Trim().Length == 0)) { rec.RemoveAt(i--); }
                    else rec[i] = BuildField(line, subs);
                    helpers.LogString(by_record_task_index.ToString(), line, i >= 0 && i < rec.Count ? rec[i] : "", "Remove Subfield");
                }
                return changes;
            }, out n);
            lCount = n;
            return r;
        }

        /// <summary>Drops empty subfields, and fields left with no data.</summary>
        public string RemoveEmptyField_Subfield(ref string sSource, ref int lCount)
        {
            int n;
            string r = EachRecord(sSource, rec =>
            {
                int changes = 0;
                for (int i = 0; i < rec.Count; i++)
                {
                    string line = rec[i];
                    if (IsLeader(line)) continue;
                    if (IsControlTag(Tag(line)))
                    {
                        // A control field whose data is only blanks is deleted.
                        if (Data(line).Trim().Length == 0) { rec.RemoveAt(i--); changes++; }
                        continue;
                    }
                    var subs = Subfields(line);
                    int removed = subs.RemoveAll(s => s.Value.Trim().Length == 0);
                    // Each field counts as one change, however many subfields it lost.
                    if (subs.Count == 0) { rec.RemoveAt(i--); changes++; }
                    else if (removed > 0) { rec[i] = BuildField(line, subs); changes++; }
                }
                return changes;
            }, out n);
            lCount = n;
            return r;
        }

        /// <summary>Removes blank lines beyond the one that separates records; lCount counts them.</summary>
        public string RemoveBlankLines(ref string sSource, ref int lCount)
        {
            lCount = 0;
            if (!File.Exists(sSource)) return "";
            string outFile = helpers.GenerateTempFile();
            using (var sr = new StreamReader(sSource, FileEncoding, true))
            using (var sw = new StreamWriter(outFile, false, FileEncoding))
            {
                string line;
                // Starting as if a blank line had just been seen drops leading blank lines and
                // counts them.
                bool lastBlank = true;
                while ((line = sr.ReadLine()) != null)
                {
                    bool blank = line.Trim().Length == 0;
                    if (blank && lastBlank) { lCount++; continue; }
                    // A line of only whitespace is written as an empty line. The output is a new
                    // temp file, and sSource is left unchanged.
                    sw.WriteLine(blank ? "" : line);
                    lastBlank = blank;
                }
            }
            return outFile;
        }

        /// <summary>Keeps only the first iLimit fields of sField in each record.</summary>
        public string LimitFields(string sSource, string sField, int iLimit, ref bool bChanged, ref int lCount, bool isFile = true)
        {
            int n;
            string r = EachRecord(sSource, rec =>
            {
                int seen = 0, removed = 0;
                for (int i = 0; i < rec.Count; i++)
                {
                    if (IsLeader(rec[i]) || !TagMatches(Tag(rec[i]), sField)) continue;
                    // Fields past iLimit are removed in order, and an iLimit of 0 or less removes
                    // them all.
                    if (++seen > iLimit) { rec.RemoveAt(i--); removed++; }
                }
                return removed;
            }, out n, isFile);
            lCount = n;
            bChanged = n > 0;
            return r;
        }

        /// <summary>
        /// Sets the 005 (date and time of latest transaction) to now in every record, or only in the
        /// records holding sCriteria when one is given.
        /// </summary>
        public string Update005(string sSource, ref bool bModified, string sCriteria = "")
        {
            // The stamp is local time in yyyyMMddHHmmss followed by ".0", 16 characters in all.
            string stamp = DateTime.Now.ToString("yyyyMMddHHmmss") + ".0";
            int n;
            string r = EachRecord(sSource, rec =>
            {
                // The criteria is matched case-sensitively against each line of the record.
                if (!string.IsNullOrEmpty(sCriteria) && !rec.Any(l => l.IndexOf(sCriteria, StringComparison.Ordinal) > -1)) return 0;
                string nl = "=005  " + stamp;
                // Only the first 005 is replaced, and a record without one gets a new 005 in tag
                // order.
                int i = rec.FindIndex(l => Tag(l) == "005");
                if (i > -1) rec[i] = nl;
                else InsertInOrder(rec, nl);
                return 1;
            }, out n);
            bModified = n > 0;
            return r;
        }

        #endregion
    }
}
