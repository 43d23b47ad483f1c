using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace meedit60
{
    /// <summary>
    /// Shared helpers of the edit classes: temp files, the change log, replacement functions and
    /// field ordering.
    /// </summary>
    internal static class helpers
    {
        internal static StreamWriter LogFileHandle;
        private static readonly List<string> kept = new List<string>();

        /// <summary>Writes one change to the log when a log is set: record, before, after, action.</summary>
        internal static void LogString(string record, string before, string after, string action)
        {
            if (LogFileHandle == null) return;
            try
            {
                LogFileHandle.WriteLine(record + "\t" + action + "\t" + before + "\t" + after);
            }
            catch (ObjectDisposedException) { }
        }

        internal static string GenerateTempFile()
        {
            return Path.GetTempFileName();
        }

        /// <summary>Notes a temp file whose path goes back to the caller, who deletes it.</summary>
        internal static void PreserveTempFile(string sPath)
        {
            lock (kept) kept.Add(sPath);
        }

        internal static bool IsNumeric(string s)
        {
            return !string.IsNullOrEmpty(s) && double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out _);
        }

        /// <summary>
        /// Expands the date and time functions of a replacement text: {date} (yyyyMMdd) and {time}
        /// (HHmmss).
        /// </summary>
        internal static string Expand_Functions(string s)
        {
            if (string.IsNullOrEmpty(s) || s.IndexOf('{') < 0) return s;
            return s.Replace("{date}", DateTime.Now.ToString("yyyyMMdd")).Replace("{time}", DateTime.Now.ToString("HHmmss"));
        }

        /// <summary>
        /// Regex replace whose replacement may wrap group references in ucase(), lcase() or
        /// titlecase(): "ucase($1)" puts the first group in upper case. Returns the new text and the
        /// number of matches.
        /// </summary>
        internal static string specialRegExtensions(string input, string find, string replace, out int count)
        {
            int n = 0;
            var fn = new Regex(@"(ucase|lcase|titlecase)\(([^)]*)\)");
            string result = Regex.Replace(input, find, m =>
            {
                n++;
                string expanded = fn.Replace(replace, f =>
                {
                    string inner = m.Result(f.Groups[2].Value);
                    switch (f.Groups[1].Value)
                    {
                        case "ucase": return inner.ToUpper();
                        case "lcase": return inner.ToLower();
                        default: return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(inner.ToLower());
                    }
                });
                return m.Result(expanded.Replace("$$", "$$$$"));
            });
            count = n;
            return result;
        }

        /// <summary>
        /// Re-sorts the fields of one record given as text so the fields of sortField's tag sit in tag
        /// order; every other field keeps its place.
        /// </summary>
        internal static string CustomSort(string sortField, string strRecord)
        {
            string tag = sortField.TrimStart('=');
            if (tag.Length < 3) return strRecord;
            tag = tag.Substring(0, 3);
            var lines = new List<string>(strRecord.Replace("\r\n", "\n").Split('\n'));
            lines.RemoveAll(l => l.Length == 0);
            var moved = lines.FindAll(l => meedit60.Tag(l) == tag && !meedit60.IsLeader(l));
            lines.RemoveAll(l => meedit60.Tag(l) == tag && !meedit60.IsLeader(l));
            foreach (var l in moved)
                meedit60.InsertInOrder(lines, l);
            return string.Join(Environment.NewLine, lines) + Environment.NewLine;
        }
    }
}
