using System.Globalization;
using System.Text;

namespace marcvalidator
{
    class helpers
    {
        /// <summary>
        /// Checks if characters in a string are valid UTF-8 characters
        /// It fails on pure CP52 because it considers bytes between 0x7f and 0xFF as illegal
        /// </summary>
        /// <param name="str_org">An input string</param>
        /// <param name="encoding">Encoding of the input string</param>
        /// <returns>true or false</returns>
        internal static bool IsLegalUnicode(string str_org, Encoding encoding)
        {
            string str = "";

            try
            {
                // A null encoding means the string is checked exactly as given.
                if (encoding != null && encoding != Encoding.UTF8)
                {
                    byte[] buffer = encoding.GetBytes(str_org);
                    // Bytes that are not valid UTF-8 throw, which rejects the text below.
                    str = new UTF8Encoding(false, true).GetString(buffer);
                }
                else
                {
                    str = str_org;
                }
            }
            catch
            {
                // Any encoding failure rejects the text.
                return false;
            }

            for (int i = 0; i < str.Length; i++)
            {
                // Refuse illegal code points.
                
                // https://msdn.microsoft.com/en-us/library/system.globalization.unicodecategory(v=vs.110).aspx
                UnicodeCategory unicode = char.GetUnicodeCategory(str, i);

                // Only an unpaired surrogate reaches this category here; a well-formed pair gets
                // the category of its combined code point.
                if (unicode == UnicodeCategory.Surrogate)
                {
                    return false;
                }

                if (unicode == UnicodeCategory.OtherNotAssigned)
                {
                    UnicodeCategory newunicode = System.Globalization.CharUnicodeInfo.GetUnicodeCategory(str, i);
                    if (newunicode == UnicodeCategory.Surrogate)
                    {
                        return false;
                    }
                    return false;
                }

                // A valid surrogate pair is classified as one code point at its high half, so the
                // low half is skipped to avoid being reported as a stray surrogate.
                if (char.IsHighSurrogate(str, i))
                    i++;
            }

            return true;
        }
        
    }
}
