using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace meedit60
{
    /// <summary>Find and replace over mnemonic files, and the regular expression checks.</summary>
    public partial class meedit60
    {
        /// <summary>Lines (or records, in multi-line mode) holding sFind, as Find_Enum items.</summary>
        public ArrayList Find_Special(ref string sSource, ref string sFind, int int_case, ref int lCount)
        {
            int n;
            var r = NewFindReplace().Find_Special(ref sSource, ref sFind, int_case, out n);
            lCount = n;
            return r;
        }

        /// <summary>
        /// Replaces sFind by sReplace; with a qualifier only in records that meet it (regex_options
        /// says whether the qualifier is text or a pattern). Returns the new file.
        /// </summary>
        public string Replace_Special(ref string sSource, ref string sFind, ref string sReplace, int int_case, ref string sQualifier, int regex_options, ref int lCount, bool isFile = true)
        {
            int n;
            string r = NewFindReplace().Replace_Special(sSource, sFind, sReplace, int_case, out n, sQualifier ?? "", regex_options, isFile);
            lCount = n;
            return r;
        }

        /// <summary>
        /// Runs Replace_Special once per line of the find list file sFind, pairing it with the same
        /// line of the replacement list file sReplace (or with sReplace itself when that is no file).
        /// </summary>
        public string Replace_Special_Batch(ref string sSource, ref string sFind, ref string sReplace, int int_case, ref string sQualifier, int regex_options, ref int lCount, bool isFile = true)
        {
            lCount = 0;
            if (!File.Exists(sFind)) return "";
            string[] finds = File.ReadAllLines(sFind, FileEncoding);
            string[] replaces = File.Exists(sReplace) ? File.ReadAllLines(sReplace, FileEncoding) : null;
            string current = sSource;
            for (int i = 0; i < finds.Length; i++)
            {
                if (finds[i].Length == 0) continue;
                string f = finds[i];
                string rep = replaces == null ? sReplace : (i < replaces.Length ? replaces[i] : "");
                int n = 0;
                string next = Replace_Special(ref current, ref f, ref rep, int_case, ref sQualifier, regex_options, ref n, isFile);
                if (isFile && current != sSource) File.Delete(current);
                current = next;
                lCount += n;
                RaiseStatus();
            }
            return current == sSource ? "" : current;
        }

        /// <summary>
        /// Pairs the lines of a pattern file, a replacement file and an optional normalization file.
        /// A non-zero lnormalize puts pattern and replacement into the normalization form in use.
        /// </summary>
        public Tuple<string, string, string>[] BuildReplaceList(string lpattern, string lreplacement, string lnormalization, int lflags, int lnormalize)
        {
            var list = new List<Tuple<string, string, string>>();
            if (!File.Exists(lpattern)) return list.ToArray();
            string[] p = File.ReadAllLines(lpattern, new UTF8Encoding(false));
            string[] r = File.Exists(lreplacement) ? File.ReadAllLines(lreplacement, new UTF8Encoding(false)) : new string[0];
            string[] z = !string.IsNullOrEmpty(lnormalization) && File.Exists(lnormalization) ? File.ReadAllLines(lnormalization, new UTF8Encoding(false)) : new string[0];
            for (int i = 0; i < p.Length; i++)
            {
                if (p[i].Length == 0) continue;
                string a = p[i], b = i < r.Length ? r[i] : "";
                if (lnormalize != 0) { a = a.Normalize(UseNormalization); b = b.Normalize(UseNormalization); }
                list.Add(Tuple.Create(a, b, i < z.Length ? z[i] : ""));
            }
            return list.ToArray();
        }

        /// <summary>
        /// Checks that a pattern compiles (and, given a test string, runs within iTimeout seconds).
        /// Gives (true, "") or (false, a message naming the pattern and the fault).
        /// </summary>
        public (bool, string) IsValidRegexPattern(string sPattern, string sTest = "", int iTimeout = 20)
        {
            if (sPattern == null)
                return (false, "Invalid regular expression: no pattern was given.");
            try
            {
                var rx = new Regex(sPattern, RegexOptions.None, TimeSpan.FromSeconds(iTimeout > 0 ? iTimeout : 20));
                if (!string.IsNullOrEmpty(sTest)) rx.IsMatch(sTest);
                return (true, "");
            }
            catch (ArgumentException ex)
            {
                return (false, "Invalid regular expression: " + sPattern + "\n" + ex.Message);
            }
            catch (RegexMatchTimeoutException)
            {
                return (false, "Invalid regular expression: " + sPattern + "\nThe expression took too long to evaluate.");
            }
        }

        public (bool, string) IsValidRegexPattern(string sPattern, string sTest, RegexCacheType cacheType)
        {
            return IsValidRegexPattern(sPattern, sTest, 20);
        }

        /// <summary>Text that is not a valid pattern comes back escaped, so it matches literally; a valid one is left as it is.</summary>
        public string fixRegEx(string s)
        {
            if (string.IsNullOrEmpty(s)) return s;
            return IsValidRegexPattern(s).Item1 ? s : Regex.Escape(s);
        }
    }
}
