/*
 * A symmetric byte-stream cipher over code page 1252 characters. Each byte is XORed with the key
 * shifted right by 8, and the key then moves on from the cipher byte using the multiply and add
 * keys. Because both directions advance the key from the cipher byte, Decrypt reverses Encrypt
 * when it gets the same three keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace IxveNor.Erp.Rechteverwaltung
{
    public static class Crypt32
    {
        public const int Addkey = 35891;
        public const int Multkey = 12674;
        public const int Startkey = 981;

        /// <summary>The Windows ANSI code page (1252) the codec's bytes are read and written in, on every platform.</summary>
        internal static readonly Encoding Ansi = CodePagesEncodingProvider.Instance.GetEncoding(1252);

        public static string Encrypt(string inString, int startKey, int multKey, int addKey)
        {

            List<byte> retVal = new List<byte>();

            // Characters above 255 don't fit in a byte, so they are rejected before Convert.ToByte
            // could throw. A null input throws at ToCharArray.
            if (inString.ToCharArray().Any(c => c > 255))
            {
                throw new NotSupportedException("Unicode is not supported");
            }

            foreach (char c in inString)
            {
                // The shift binds tighter than XOR, so this is c ^ (startKey >> 8). Example: with
                // startKey 981, 981 >> 8 is 3, and 'A' (65) becomes 65 ^ 3 = 66.
                byte pw = (byte)(Convert.ToByte(c) ^ startKey >> 8);
                retVal.Add(pw);
                // The key is advanced from the cipher byte, not the plain character, which is what
                // Decrypt relies on. In the default unchecked context the int multiplication wraps
                // on overflow.
                startKey = (pw + startKey) * multKey + addKey;
            }

            return Ansi.GetString(retVal.ToArray());

        }
        /// <summary>
        /// Takes bytes, not a string. A caller holding Encrypt's output must turn it back into
        /// bytes with the same code page 1252 encoding.
        /// </summary>
        public static string Decrypt(byte[] inString, int startKey, int multKey, int addKey)
        {
            string retVal = string.Empty;
            byte[] cypher = new byte[1];

            foreach (byte c in inString)
            {
                int pw = c ^ startKey >> 8;
                cypher[0] = (byte)(pw & 0xff);
                retVal = retVal + Ansi.GetString(cypher);
                startKey = (c + startKey) * multKey + addKey;
            }

            return retVal;
        }
    }
}
