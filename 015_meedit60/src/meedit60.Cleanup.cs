using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace meedit60
{
    /// <summary>Clean-up, normalization and validation jobs.</summary>
    public partial class meedit60
    {
        /// <summary>
        /// Applies rule lists by field: tbl maps "245" or "245$c" to a List of ISBD_Options, which are
        /// run in order over the field data (or over each subfield of that code).
        /// </summary>
        public string CleanISBDCharaters(string sSource, Hashtable tbl, ref bool bChanged, ref int lCount, bool isFile = true)
        {
            int n;
            string r = EachRecord(sSource, rec =>
            {
                int c = 0;
                for (int i = 0; i < rec.Count; i++)
                {
                    string line = rec[i];
                    if (IsLeader(line)) continue;
                    foreach (DictionaryEntry e in tbl)
                    {
                        string key = e.Key.ToString().TrimStart('=');
                        if (!TagMatches(Tag(line), key)) continue;
                        var rules = (List<ISBD_Options>)e.Value;
                        string code = key.Length > 3 ? key.Substring(3).Replace("$", "") : "";
                        string nl;
                        if (code.Length == 0 || IsControlTag(Tag(line)))
                            nl = line.Substring(0, Math.Min(6, line.Length)) + ApplyRules(Data(line), rules);
                        else
                            nl = BuildField(line, Subfields(line).Select(s => code.IndexOf(s.Key) > -1 ? new KeyValuePair<char, string>(s.Key, ApplyRules(s.Value, rules)) : s).ToList());
                        if (nl != line)
                        {
                            helpers.LogString(by_record_task_index.ToString(), line, nl, "Clean ISBD Punctuation");
                            rec[i] = line = nl;
                            c++;
                        }
                    }
                }
                return c;
            }, out n, isFile);
            lCount = n;
            bChanged = n > 0;
            return r;
        }

        private static string ApplyRules(string s, List<ISBD_Options> rules)
        {
            foreach (var o in rules)
                s = o.IsRegEx ? Regex.Replace(s, o.spattern, o.sreplacement ?? "") : s.Replace(o.spattern, o.sreplacement ?? "");
            return s;
        }

        /// <summary>
        /// Replaces characters by a table: keys starting "#regex_" are patterns, other keys plain text.
        /// Only field data is touched; lRecords counts the records processed.
        /// </summary>
        public string CleanSmartCharaters(string sSource, Hashtable ht, out bool bChanged, out int lRecords)
        {
            int changes = 0, records = 0;
            string r = EachRecord(sSource, rec =>
            {
                records++;
                int c = 0;
                for (int i = 0; i < rec.Count; i++)
                {
                    string line = rec[i];
                    if (line.Length <= 6) continue;
                    string data = line.Substring(6);
                    foreach (DictionaryEntry e in ht)
                    {
                        string key = e.Key.ToString(), rep = e.Value == null ? "" : e.Value.ToString();
                        data = key.StartsWith("#regex_") ? Regex.Replace(data, key.Substring(7), rep) : data.Replace(key, rep);
                    }
                    if (data != line.Substring(6)) { rec[i] = line.Substring(0, 6) + data; c++; }
                }
                return c;
            }, out changes);
            bChanged = changes > 0;
            lRecords = records;
            return r;
        }

        private static string StripDiacritics(string s)
        {
            var sb = new StringBuilder();
            foreach (char c in s.Normalize(NormalizationForm.FormD))
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    sb.Append(c);
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>Removes diacritics from a field or field$subfield ("245" or "245$a").</summary>
        public string RemoveTargetedDiacritics(ref string sSpec, ref string sSource)
        {
            string spec = sSpec.Trim().TrimStart('=');
            string codes = spec.Length > 3 ? spec.Substring(3).Replace("$", "") : "";
            int n;
            return EachRecord(sSource, rec =>
            {
                int c = 0;
                for (int i = 0; i < rec.Count; i++)
                {
                    string line = rec[i];
                    if (IsLeader(line) || !TagMatches(Tag(line), spec)) continue;
                    string nl = codes.Length == 0 || IsControlTag(Tag(line))
                        ? line.Substring(0, Math.Min(6, line.Length)) + StripDiacritics(Data(line))
                        : BuildField(line, Subfields(line).Select(s => codes.IndexOf(s.Key) > -1 ? new KeyValuePair<char, string>(s.Key, StripDiacritics(s.Value)) : s).ToList());
                    if (nl != line) { rec[i] = nl; c++; }
                }
                return c;
            }, out n);
        }

        /// <summary>Turns numeric character references (&amp;#233; &amp;#xE9;) into the characters.</summary>
        public string ReplaceNRCNotations(string sSource, ref bool bSuccess, ref int lCount, bool isFile = true)
        {
            var nrc = new Regex(@"&#(x[0-9A-Fa-f]+|\d+);");
            int n;
            string r = EachRecord(sSource, rec =>
            {
                int c = 0;
                for (int i = 0; i < rec.Count; i++)
                {
                    rec[i] = nrc.Replace(rec[i], m =>
                    {
                        string v = m.Groups[1].Value;
                        int code = v.StartsWith("x") ? int.Parse(v.Substring(1), NumberStyles.HexNumber) : int.Parse(v);
                        c++;
                        return char.ConvertFromUtf32(code);
                    });
                }
                return c;
            }, out n, isFile);
            lCount = n;
            bSuccess = n > 0;
            return r;
        }

        /// <summary>
        /// A "{" or "}" in field data that does not open or close a mnemonic ({name}) becomes
        /// {lcub} or {rcub}.
        /// </summary>
        public string FixLeftRightParen(string sSource, ref bool bChanged, bool isFile = true)
        {
            var token = new Regex(@"\{[A-Za-z0-9#$%&_+\-]+\}|[{}]");
            int n;
            string r = EachRecord(sSource, rec =>
            {
                int c = 0;
                for (int i = 0; i < rec.Count; i++)
                {
                    string line = rec[i];
                    if (line.Length <= 6) continue;
                    string data = token.Replace(line.Substring(6), m => m.Length > 1 ? m.Value : (m.Value == "{" ? "{lcub}" : "{rcub}"));
                    if (data != line.Substring(6)) { rec[i] = line.Substring(0, 6) + data; c++; }
                }
                return c;
            }, out n, isFile);
            bChanged = n > 0;
            return r;
        }

        /// <summary>
        /// Normalizes the LC control numbers in 010 $a and $z: blanks go, and a hyphen is dropped with
        /// the part after it padded to six digits ("n 78-890351" gives "n78890351").
        /// </summary>
        public string NormalizeLC(ref string sSource)
        {
            int n;
            return EachRecord(sSource, rec =>
            {
                int c = 0;
                for (int i = 0; i < rec.Count; i++)
                {
                    string line = rec[i];
                    if (Tag(line) != "010") continue;
                    string nl = BuildField(line, Subfields(line).Select(s => s.Key == 'a' || s.Key == 'z' ? new KeyValuePair<char, string>(s.Key, NormalizeLccn(s.Value)) : s).ToList());
                    if (nl != line) { rec[i] = nl; c++; }
                }
                return c;
            }, out n);
        }

        private static string NormalizeLccn(string v)
        {
            string s = v.Replace(" ", "");
            int slash = s.IndexOf('/');
            if (slash > -1) s = s.Substring(0, slash);
            int hy = s.IndexOf('-');
            if (hy > -1)
            {
                string after = s.Substring(hy + 1);
                if (Regex.IsMatch(after, @"^\d{1,6}$"))
                    s = s.Substring(0, hy) + after.PadLeft(6, '0');
            }
            return s;
        }

        /// <summary>
        /// Moves records in which the field(s) sSpec ("245", or "24x" for 240-249) hold invalid
        /// characters out of the file: they are written to sBadFile (when one is named), and the
        /// rest to the returned file. lCount counts the moved records.
        /// </summary>
        public string DeleteRecordsWithInvalidCharacters(ref string sSource, ref string sBadFile, ref string sSpec, ref int lCount)
        {
            lCount = 0;
            if (!File.Exists(sSource)) return "";
            string spec = sSpec;
            var records = ReadRecords(sSource);
            var bad = records.Where(rec => rec.Any(l => !IsLeader(l) && TagMatches(Tag(l), spec) && HasInvalidCharacters(Data(l)))).ToList();
            lCount = bad.Count;
            if (!string.IsNullOrEmpty(sBadFile) && bad.Count > 0)
                WriteRecords(bad, sBadFile);
            return WriteRecords(records.Except(bad).ToList());
        }

        /// <summary>True for an ISBN-10 or ISBN-13 whose check digit is right (hyphens and a qualifier after a blank are ignored).</summary>
        public bool TryValidateISBN(string sValue)
        {
            string s = (sValue ?? "").Trim().Split(' ')[0].Replace("-", "").ToUpperInvariant();
            if (Regex.IsMatch(s, @"^\d{9}[\dX]$"))
            {
                int sum = 0;
                for (int i = 0; i < 10; i++)
                    sum += (s[i] == 'X' ? 10 : s[i] - '0') * (10 - i);
                return sum % 11 == 0;
            }
            if (Regex.IsMatch(s, @"^\d{13}$"))
            {
                int sum = 0;
                for (int i = 0; i < 13; i++)
                    sum += (s[i] - '0') * (i % 2 == 0 ? 1 : 3);
                return sum % 10 == 0;
            }
            return false;
        }

        /// <summary>True for an ISSN (nnnn-nnnc) whose check digit is right.</summary>
        public bool TryValidateISSN(string sValue)
        {
            string s = (sValue ?? "").Trim().Split(' ')[0].Replace("-", "").ToUpperInvariant();
            if (!Regex.IsMatch(s, @"^\d{7}[\dX]$")) return false;
            int sum = 0;
            for (int i = 0; i < 8; i++)
                sum += (s[i] == 'X' ? 10 : s[i] - '0') * (8 - i);
            return sum % 11 == 0;
        }

        /// <summary>
        /// Converts coordinates from degrees-minutes-seconds (hdddmmss, as "W0793000") to decimal
        /// degrees ("-79.5"). sValue is "field:code:code:code:code" ("034:d:e:f:g"). lRecords counts
        /// the records changed; -1 with LastError on a bad value.
        /// </summary>
        public string ConvertToDecimalDegrees(string sSource, string sValue, ref int lRecords, bool isFile = true)
        {
            var parts = (sValue ?? "").Split(':');
            if (parts.Length < 5)
            {
                LastError = "The value must read field:subfield:subfield:subfield:subfield.";
                lRecords = -1;
                return "";
            }
            string tag = parts[0], codes = string.Concat(parts.Skip(1));
            var dms = new Regex(@"^([NSEWnsew])(\d{3})(\d{2})(\d{2}(?:\.\d+)?)$");
            int n;
            string r = EachRecord(sSource, rec =>
            {
                int c = 0;
                for (int i = 0; i < rec.Count; i++)
                {
                    string line = rec[i];
                    if (!TagMatches(Tag(line), tag) || IsControlTag(Tag(line))) continue;
                    string nl = BuildField(line, Subfields(line).Select(s =>
                    {
                        var m = dms.Match(s.Value.Trim());
                        if (codes.IndexOf(s.Key) < 0 || !m.Success) return s;
                        double d = int.Parse(m.Groups[2].Value) + int.Parse(m.Groups[3].Value) / 60.0 + double.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture) / 3600.0;
                        if ("SWsw".IndexOf(m.Groups[1].Value[0]) > -1) d = -d;
                        return new KeyValuePair<char, string>(s.Key, Math.Round(d, 6).ToString(CultureInfo.InvariantCulture));
                    }).ToList());
                    if (nl != line) { rec[i] = nl; c++; }
                }
                return c > 0 ? 1 : 0;
            }, out n, isFile);
            lRecords = n;
            return r;
        }
    }
}
