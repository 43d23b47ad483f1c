using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace marc82utf8
{
    /// <summary>
    /// MARC-8 to UTF-8 and back, on CharacterMapper's tables. MARC-8 text travels as a string of
    /// code page 1252 chars, one per byte.
    /// </summary>
    public class MARCDictionary
    {
        public NormalizationForm UTFNormalize { get; set; } = NormalizationForm.FormD;

        static readonly object sync = new object();
        static mengine60.CharacterMapper mapper;
        static Dictionary<char, byte> reverse;

        static void Load()
        {
            lock (sync)
            {
                if (mapper != null)
                    return;
                var m = new mengine60.CharacterMapper();
                m.FillArray();
                var rev = new Dictionary<char, byte>();
                // The first byte of a Unicode value wins where two bytes share it.
                for (int b = 0x80; b <= 0xFF; b++)
                {
                    string u = m.ConvertString(mengine60.mengine60.RawEncoding.GetString(new byte[] { (byte)b }));
                    if (u.Length == 1 && u[0] != (char)b && !rev.ContainsKey(u[0]))
                        rev[u[0]] = (byte)b;
                }
                reverse = rev;
                mapper = m;
            }
        }

        /// <summary>MARC-8 bytes (as 1252 chars) to Unicode text.</summary>
        public string MARC8UTF8(string s)
        {
            Load();
            return mapper.ConvertString(s).Normalize(UTFNormalize);
        }

        /// <summary>Unicode text to MARC-8 bytes (as 1252 chars); a diacritic goes before its letter,
        /// a char without a MARC-8 code becomes a numeric character reference.</summary>
        public string UTF8MARC8(string s)
        {
            Load();
            s = s.Normalize(NormalizationForm.FormD);
            var bytes = new List<byte>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i++];
                var marks = new StringBuilder();
                while (i < s.Length && CharUnicodeInfo.GetUnicodeCategory(s[i]) == UnicodeCategory.NonSpacingMark && reverse.ContainsKey(s[i]))
                    marks.Append(s[i++]);
                // The first diacritic of a MARC-8 pair is the last one in Unicode.
                for (int k = marks.Length - 1; k >= 0; k--)
                    bytes.Add(reverse[marks[k]]);
                if (c < 0x80)
                    bytes.Add((byte)c);
                else if (reverse.ContainsKey(c))
                    bytes.Add(reverse[c]);
                else
                    foreach (char d in "&#x" + ((int)c).ToString("X4") + ";")
                        bytes.Add((byte)d);
            }
            return mengine60.mengine60.RawEncoding.GetString(bytes.ToArray());
        }
    }
}
