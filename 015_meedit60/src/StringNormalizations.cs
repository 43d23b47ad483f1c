using System;
using System.IO;
using System.Text;

namespace MarcEdit.Essentials
{
    /// <summary>
    /// Unicode normalization of record text as the editor reads and writes it, and the ordinal
    /// search the find functions use. The editor pushes its settings into the static fields.
    /// </summary>
    public static class StringNormalizations
    {
        public static bool bForceNormalization = false;
        public static NormalizationForm UseNormalization = NormalizationForm.FormC;
        public static bool IsMARC21Format = true;
        public static bool g880SpecialRules = true;

        /// <summary>
        /// Normalizes text to UseNormalization when normalization is forced; otherwise the text is
        /// returned as it is.
        /// </summary>
        public static string WrapNormalization(string s, Encoding enc)
        {
            if (string.IsNullOrEmpty(s) || !bForceNormalization) return s;
            return s.IsNormalized(UseNormalization) ? s : s.Normalize(UseNormalization);
        }

        /// <summary>The byte form: decodes the first len bytes, normalizes, and encodes again.</summary>
        public static byte[] WrapNormalization(byte[] b, Encoding enc, int len)
        {
            string s = enc.GetString(b, 0, len);
            return enc.GetBytes(WrapNormalization(s, enc));
        }

        /// <summary>Writes a normalized copy of a file.</summary>
        public static void NormalizeFile(string source, string dest, Encoding enc)
        {
            string text = File.ReadAllText(source, enc);
            File.WriteAllText(dest, WrapNormalization(text, enc), enc);
        }

        public static int IndexOfOrdinal(string s, string find, int start = 0)
        {
            return s.IndexOf(find, start, StringComparison.Ordinal);
        }
    }
}
