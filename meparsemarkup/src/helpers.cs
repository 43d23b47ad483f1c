using System.IO;
using System.Text;

namespace meparsemarkup
{
    public delegate void ProcessedRecord(object sender, System.EventArgs e);

    public static class helpers
    {
        /// <summary>
        /// True when the first non-blank line of the file holds more than one tab-delimited column;
        /// column_count is set to that line's number of columns.
        /// </summary>
        public static bool IsDelimited(string sFile, ref int column_count)
        {
            using (var sr = new StreamReader(sFile, Encoding.UTF8, true))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0) continue;
                    column_count = line.Split('\t').Length;
                    return column_count > 1;
                }
            }
            return false;
        }

        /// <summary>True for a non-empty string of the digits 0-9 only.</summary>
        public static bool IsNumeric(string s)
        {
            if (string.IsNullOrEmpty(s)) return false;
            foreach (char c in s)
            {
                if (c < '0' || c > '9') return false;
            }
            return true;
        }
    }
}
