using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace marc82utf8
{
    /// <summary>
    /// MARC-8 to UTF-8 and back, on MARC-8's default sets: G0 ASCII and G1 ANSEL. MARC-8 text
    /// travels as a string of code page 1252 chars, one per byte.
    /// </summary>
    public class MARCDictionary
    {
        public NormalizationForm UTFNormalize { get; set; } = NormalizationForm.FormD;

        // ANSEL from 0xA1 to 0xFE ('\0': no character); from 0xE0 combining marks, written before
        // their letter.
        static readonly string G1 = "\u0141\u00D8\u0110\u00DE\u00C6\u0152\u02B9\u00B7\u266D\u00AE\u00B1\u01A0\u01AF\u02BC\0"
            + "\u02BB\u0142\u00F8\u0111\u00FE\u00E6\u0153\u02BA\u0131\u00A3\u00F0\0\u01A1\u01B0\0\0"
            + "\u00B0\u2113\u2117\u00A9\u266F\u00BF\u00A1\u00DF\u20AC" + new string('\0', 0xE0 - 0xC9)
            + "\u0309\u0300\u0301\u0302\u0303\u0304\u0306\u0307\u0308\u030C\u030A\uFE20\uFE21\u0315\u030B\u0310"
            + "\u0327\u0328\u0323\u0324\u0325\u0333\u0332\u0326\u031C\u032E\uFE22\uFE23\0\0\u0313";
        static readonly Dictionary<char, byte> reverse = new Dictionary<char, byte>();

        static MARCDictionary()
        {
            for (int b = 0xA1; b <= 0xFE; b++)
                if (G1[b - 0xA1] != '\0')
                    reverse[G1[b - 0xA1]] = (byte)b;
        }

        /// <summary>MARC-8 bytes (as 1252 chars) to Unicode text; a byte outside the sets stays
        /// the char with its code.</summary>
        public string MARC8UTF8(string s)
        {
            var sb = new StringBuilder(s.Length);
            var marks = new StringBuilder();
            foreach (byte b in mengine60.mengine60.RawEncoding.GetBytes(s))
            {
                char c = b > 0xA0 && b < 0xFF && G1[b - 0xA1] != '\0' ? G1[b - 0xA1] : (char)b;
                if (b >= 0xE0 && c != (char)b)
                    marks.Append(c);
                else
                {
                    sb.Append(c).Append(marks);
                    marks.Clear();
                }
            }
            return sb.Append(marks).ToString().Normalize(UTFNormalize);
        }

        /// <summary>Unicode text to MARC-8 bytes (as 1252 chars); a diacritic goes before its letter,
        /// a char without a MARC-8 code becomes a numeric character reference.</summary>
        public string UTF8MARC8(string s)
        {
            // ANSEL's letters with horn stay whole.
            s = s.Normalize(NormalizationForm.FormD).Replace("O\u031B", "\u01A0").Replace("o\u031B", "\u01A1").Replace("U\u031B", "\u01AF").Replace("u\u031B", "\u01B0");
            var bytes = new List<byte>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i++];
                var marks = new StringBuilder();
                while (i < s.Length && CharUnicodeInfo.GetUnicodeCategory(s[i]) == UnicodeCategory.NonSpacingMark && reverse.ContainsKey(s[i]))
                    marks.Append(s[i++]);
                foreach (char m in marks.ToString())
                    bytes.Add(reverse[m]);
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
