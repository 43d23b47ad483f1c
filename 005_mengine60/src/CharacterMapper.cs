/*
 * Rewrites text in which some byte values stand for other characters and flagged bytes come before
 * the character they attach to. FillArray loads two shared tables that ConvertString then reads,
 * so it must run first. ConvertString turns each char back into a code page 1252 byte, replaces
 * mapped bytes from the table, and moves each flagged byte's char after the character that follows
 * it.
 */
using System;
using System.Collections;
using System.Text;


namespace mengine60
{
    class CharacterMapper
    {
        /// <summary>
        /// Maps an int byte value to its replacement char; bytes with no key are copied as they
        /// are.
        /// </summary>
        Hashtable h_chars = new Hashtable();
        /// <summary>
        /// Set to true for the h_chars keys whose char must follow the next character instead of
        /// standing in place.
        /// </summary>
        Hashtable j_chars = new Hashtable();

        /// <summary>
        /// Walks the bytes once and builds the result by concatenation; iP counts the extra bytes a
        /// flagged byte used, so the loop can skip them.
        /// </summary>
        public string ConvertString(string s)
        {
            string t = "";
            string u = "";
            int iP = 0;

            byte[] bytes = Encoding.GetEncoding(1252).GetBytes(s);
            for (int i = 0; i < bytes.Length; i++)
            {
                // Keys were stored as boxed ints, and a boxed byte never equals a boxed int, so
                // each byte is widened before lookup.
                if (h_chars[Convert.ToInt32(bytes[i])] != null)
                {
                    u = "";
                    // A flagged byte at the end has nothing to attach to, so u stays empty and
                    // only its mapped char is emitted.
                    if(j_chars[Convert.ToInt32(bytes[i])] != null && i + 1 < bytes.Length)
                    {
                        // Two flagged bytes in a row share the third byte as base: for 0xC8 0xC2
                        // 'a' the output is 'a', then the map of 0xC2, then the map of 0xC8.
                        if(i + 2 < bytes.Length && j_chars[Convert.ToInt32(bytes[i+1])] != null)
                        {
                            u = Convert.ToString((char)bytes[i + 2]) + Convert.ToString((char)h_chars[Convert.ToInt32(bytes[i + 1])]);
                            // Only the base and the nearer mark are normalized; FormC may merge
                            // them into one char, and the outer mark is appended afterwards.
                            u = u.Normalize(NormalizationForm.FormC);
                            iP = 2;
                        }
                        else
                        {
                            // The next byte is cast directly as the base and is not looked up in
                            // h_chars.
                            u = Convert.ToString((char)bytes[i + 1]);
                            iP = 1;
                        }
                        
                    }
                    // The byte's own char always goes last: 0xC2 'e' gives 'e' then the map of
                    // 0xC2.
                    u = u + Convert.ToString((char)h_chars[Convert.ToInt32(bytes[i])]);
                    // Skips the bytes already used and resets iP so the next mapped byte does not
                    // inherit the skip.
                    i = i + iP;
                    iP = 0;
                }
                else
                {
                    // An unmapped byte becomes the char whose code equals the byte value.
                    u = Convert.ToString((char)bytes[i]);
                }
                t = t + u;
        }
            return t;
    }

    /// <summary>
    /// Adds entries without clearing, so a second call rewrites the same keys; each key is an int
    /// literal.
    /// </summary>
    public void FillArray()
    {
        h_chars[0xa2] = (char)0x201e;
        h_chars[0xa4] = (char)0x0024;
        h_chars[0xa6] = (char)0x2020;
        h_chars[0xa8] = (char)0x2032;
        h_chars[0xa9] = (char)0x2018;
        h_chars[0xaa] = (char)0x201c;
        h_chars[0xac] = (char)0x266d;
        h_chars[0xae] = (char)0x2117;
        h_chars[0xaf] = (char)0x00ae;
        h_chars[0xb0] = (char)0x02bb;
        h_chars[0xb1] = (char)0x02bc;
        h_chars[0xb2] = (char)0x201a;
        h_chars[0xb6] = (char)0x2021;
        h_chars[0xb8] = (char)0x2033;
        h_chars[0xb9] = (char)0x2019;
        h_chars[0xba] = (char)0x201d;
        h_chars[0xbc] = (char)0x266f;
        h_chars[0xbd] = (char)0x02b9;
        h_chars[0xbe] = (char)0x02ba;
        h_chars[0xc0] = (char)0x0309;
            j_chars[0xc0] = true;
        h_chars[0xc1] = (char)0x0300;
            j_chars[0xc1] = true;
        h_chars[0xc2] = (char)0x0301;
            j_chars[0xc2] = true;
        h_chars[0xc3] = (char)0x0302;
            j_chars[0xc3] = true;
        h_chars[0xc4] = (char)0x0303;
            j_chars[0xc4] = true;
        h_chars[0xc5] = (char)0x0304;
            j_chars[0xc5] = true;
        h_chars[0xc6] = (char)0x0306;
            j_chars[0xc6] = true;
        h_chars[0xc7] = (char)0x0307;
            j_chars[0xc7] = true;
        h_chars[0xc8] = (char)0x0308;
            j_chars[0xc8] = true;
        h_chars[0xc9] = (char)0x0308;
            j_chars[0xc9] = true;
        h_chars[0xca] = (char)0x030a;
            j_chars[0xca] = true;
        h_chars[0xcb] = (char)0x0315;
            j_chars[0xcb] = true;
        h_chars[0xcc] = (char)0x0312;
            j_chars[0xcc] = true;
        h_chars[0xcd] = (char)0x030b;
            j_chars[0xcd] = true;
        h_chars[0xce] = (char)0x031b;
            j_chars[0xce] = true;
        h_chars[0xcf] = (char)0x030c;
            j_chars[0xcf] = true;
        h_chars[0xd0] = (char)0x0327;
            j_chars[0xd0] = true;
        h_chars[0xd1] = (char)0x031c;
            j_chars[0xd1] = true;
        h_chars[0xd2] = (char)0x0326;
            j_chars[0xd2] = true;
        h_chars[0xd3] = (char)0x0328;
            j_chars[0xd3] = true;
        h_chars[0xd4] = (char)0x0325;
            j_chars[0xd4] = true;
        h_chars[0xd5] = (char)0x032e;
            j_chars[0xd5] = true;
        h_chars[0xd6] = (char)0x0323;
            j_chars[0xd6] = true;
        h_chars[0xd7] = (char)0x0324;
            j_chars[0xd7] = true;
        h_chars[0xd8] = (char)0x0332;
            j_chars[0xd8] = true;
        h_chars[0xd9] = (char)0x0333;
            j_chars[0xd9] = true;
        h_chars[0xda] = (char)0x0329;
            j_chars[0xda] = true;
        h_chars[0xdb] = (char)0x032d;
            j_chars[0xdb] = true;
        h_chars[0xdd] = (char)0xfe20;
            j_chars[0xdd] = true;
        h_chars[0xde] = (char)0xfe21;
            j_chars[0xde] = true;
        h_chars[0xdf] = (char)0xfe23;
            j_chars[0xdf] = true;
        h_chars[0xe1] = (char)0x00c6;
        h_chars[0xe2] = (char)0x0110;
        h_chars[0xe6] = (char)0x0132;
        h_chars[0xe8] = (char)0x0141;
        h_chars[0xe9] = (char)0x00d8;
        h_chars[0xea] = (char)0x0152;
        h_chars[0xec] = (char)0x00de;
        h_chars[0xf1] = (char)0x00e6;
        h_chars[0xf2] = (char)0x0111;
        h_chars[0xf3] = (char)0x00f0;
        h_chars[0xf5] = (char)0x0131;
        h_chars[0xf6] = (char)0x0133;
        h_chars[0xf8] = (char)0x0142;
        h_chars[0xf9] = (char)0x00f8;
        h_chars[0xfa] = (char)0x0153;
        h_chars[0xfb] = (char)0x00df;
        h_chars[0xfc] = (char)0x00fe;
        }
    }
}
