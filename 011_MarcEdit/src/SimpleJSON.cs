/*
 * Escapes strings for embedding in JSON or inline script, and undoes the quoting when reading them
 * back.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;


namespace MarcEdit
{
public class SimpleJSON
{

    #region String Normalization
    /// <summary>
    /// Tests a single position. The surrogate checks look at the neighbouring chars, so a
    /// well-formed pair passes through untouched while a lone half is escaped.
    /// </summary>
    static bool NeedEscape(string src, int i)
    {
        char c = src[i];
        return c < 32 || c == '"' || c == '\\'
            // Broken lead surrogate
            || (c >= '\uD800' && c <= '\uDBFF' &&
                (i == src.Length - 1 || src[i + 1] < '\uDC00' || src[i + 1] > '\uDFFF'))
            // Broken tail surrogate
            || (c >= '\uDC00' && c <= '\uDFFF' &&
                (i == 0 || src[i - 1] < '\uD800' || src[i - 1] > '\uDBFF'))
            // To produce valid JavaScript
            || c == '\u2028' || c == '\u2029'
            // Escape "</" for <script> tags
            || (c == '/' && i > 0 && src[i - 1] == '<');
    }

    /// <summary>
    /// Strips at most one quote from each end, so a lone quote yields an empty string. Backslash
    /// sequences are then resolved by Regex.Unescape rules.
    /// </summary>
    public static string DecodeString(string src)
    {
        if (src.StartsWith('"'))
            src = src.Substring(1);
        if (src.EndsWith('"'))
            src = src.Substring(0, src.Length-1);
        return Regex.Unescape(src);
    }

    public static string EscapeString(string src)
    {
        var sb = new StringBuilder();
        int start = 0;
        for (int i = 0; i < src.Length; i++)
            if (NeedEscape(src, i))
            {
                sb.Append(src, start, i - start);
                switch (src[i])
                {
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '/': sb.Append("\\/"); break;
                    default:
                        sb.Append("\\u");
                        sb.Append(((int)src[i]).ToString("x04"));
                        break;
                }
                start = i + 1;
            }
        sb.Append(src, start, src.Length - start);
        return sb.ToString();
    }
    #endregion String Normalization
}
}
