using System;
using System.Collections.Generic;
using System.Text;

namespace meTransliterate
{
    /// <summary>
    /// Longest-match conversion between a script and its ALA-LC romanization.
    /// A table is a space-separated list of entries "S=L" (both ways), "S&gt;L" (script to Latin only)
    /// and "S&lt;L" (Latin to script only). On the way back the first entry for a romanization wins.
    /// Capitals are derived: first letter upper-cased on both sides.
    /// </summary>
    internal class Transliterator
    {
        private readonly Dictionary<string, string> toLatin = new Dictionary<string, string>();
        private readonly Dictionary<string, string> toScript = new Dictionary<string, string>();
        private int maxScript = 1, maxLatin = 1;

        internal Transliterator(string table)
        {
            foreach (string e in table.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int p = e.IndexOfAny(new[] { '=', '>', '<' }, 1);
                string s = e.Substring(0, p);
                string l = e.Substring(p + 1).Normalize(NormalizationForm.FormC);
                if (e[p] != '<') Add(toLatin, s, l, ref maxScript);
                if (e[p] != '>') Add(toScript, l, s, ref maxLatin);
            }
        }

        private static void Add(Dictionary<string, string> d, string key, string value, ref int max)
        {
            if (!d.ContainsKey(key)) d.Add(key, value);
            string ck = Cap(key);
            if (ck != key && !d.ContainsKey(ck)) d.Add(ck, Cap(value));
            max = Math.Max(max, key.Length);
        }

        private static string Cap(string s)
        {
            for (int i = 0; i < s.Length; i++)
            {
                if (char.IsLetter(s[i]))
                {
                    return s.Substring(0, i) + char.ToUpperInvariant(s[i]) + s.Substring(i + 1);
                }
            }
            return s;
        }

        private static string Convert(string s, Dictionary<string, string> d, int max)
        {
            var sb = new StringBuilder(s.Length * 2);
            int i = 0;
            while (i < s.Length)
            {
                bool hit = false;
                for (int n = Math.Min(max, s.Length - i); n > 0; n--)
                {
                    if (d.TryGetValue(s.Substring(i, n), out string v))
                    {
                        sb.Append(v);
                        i += n;
                        hit = true;
                        break;
                    }
                }
                if (!hit) sb.Append(s[i++]);
            }
            return sb.ToString();
        }

        internal string ToLatin(string s)
        {
            return Convert(s ?? "", toLatin, maxScript).Normalize(NormalizationForm.FormC);
        }

        internal string ToScript(string s)
        {
            return Convert((s ?? "").Normalize(NormalizationForm.FormC), toScript, maxLatin);
        }
    }
}
