/*
 * String extensions: EndsWithArray is true when the string ends with any given character, and
 * Split cuts at every whole separator string, keeping empty pieces.
 */
using System;

namespace meedit60
{
    static class ExtensionsClass
    {
        public static bool EndsWithArray(this string s, char[] vals)
        {
            foreach (char w in vals)
            {
                if (s.EndsWith(w.ToString()))
                    return true;
            }
            return false;
        }

        public static string[] Split(this string str, string splitter)
        {
            return str.Split(new string[] { splitter }, StringSplitOptions.None);
        }
    }
}
