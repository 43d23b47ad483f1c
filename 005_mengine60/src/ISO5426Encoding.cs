using System;
using System.Text;
using System.Text.RegularExpressions;

namespace mengine60
{
    /// <summary>Serves code page 5426 (ISO 5426) to Encoding.GetEncoding, so the callers' "5426" choice
    /// reaches UserDefined_Encoding.</summary>
    class ISO5426Provider : EncodingProvider
    {
        public override Encoding GetEncoding(int codepage) { return codepage == 5426 ? new ISO5426Encoding() : null; }
        public override Encoding GetEncoding(string name) { return null; }
    }

    /// <summary>Decodes on CharacterMapper's ISO 5426 table; encodes chars as their code page 1252 bytes.</summary>
    class ISO5426Encoding : Encoding
    {
        public ISO5426Encoding() : base(5426) { }

        public override string GetString(byte[] bytes, int index, int count)
        {
            var map = new CharacterMapper();
            map.FillArray();
            // Field by field (or line by line in mnemonic text), as the mapper builds its result by adding to a string.
            return Regex.Replace(mengine60.RawEncoding.GetString(bytes, index, count), "[^\n\u001E]+", m => map.ConvertString(m.Value));
        }

        public override int GetCharCount(byte[] bytes, int index, int count) { return GetString(bytes, index, count).Length; }

        public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
        {
            string s = GetString(bytes, byteIndex, byteCount);
            s.CopyTo(0, chars, charIndex, s.Length);
            return s.Length;
        }

        public override int GetMaxCharCount(int byteCount) { return byteCount; }
        public override int GetByteCount(char[] chars, int index, int count) { return mengine60.RawEncoding.GetByteCount(chars, index, count); }
        public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex) { return mengine60.RawEncoding.GetBytes(chars, charIndex, charCount, bytes, byteIndex); }
        public override int GetMaxByteCount(int charCount) { return charCount; }
    }
}
