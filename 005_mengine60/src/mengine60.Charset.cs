using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace mengine60
{
    // Character sets: MARC-8 <-> UTF-8, code pages, mnemonics for MARC-8 bytes, detection.
    public partial class mengine60
    {
        // Mnemonic names of MARC-8 bytes (ANSEL).
        private static readonly string[] MnemonicTable = {
            "1B esc", "A1 Lstrok", "A2 Ostrok", "A3 Dstrok", "A4 THORN", "A5 AElig", "A6 OElig", "A7 softsign",
            "A8 middot", "A9 flat", "AA reg", "AB plusmn", "AC Ohorn", "AD Uhorn", "AE alif", "B0 ayn",
            "B1 lstrok", "B2 ostrok", "B3 dstrok", "B4 thorn", "B5 aelig", "B6 oelig", "B7 hardsign",
            "B8 inodot", "B9 pound", "BA eth", "BC ohorn", "BD uhorn", "C0 deg", "C1 scriptl", "C2 phono",
            "C3 copy", "C4 sharp", "C5 iquest", "C6 iexcl", "C7 szlig", "C8 euro", "E0 hooka", "E1 grave",
            "E2 acute", "E3 circ", "E4 tilde", "E5 macr", "E6 breve", "E7 dot", "E8 uml", "E9 caron",
            "EA ring", "EB llig", "EC rlig", "ED rcommaa", "EE dblac", "EF candra", "F0 cedil", "F1 ogon",
            "F2 dotb", "F3 dbldotb", "F4 ringb", "F5 dblunder", "F6 under", "F7 commab", "F8 rcedil",
            "F9 breveb", "FA ldbltil", "FB rdbltil", "FE commaa" };

        private static Dictionary<char, string> byteToName;
        private static Dictionary<string, char> nameToByte;
        private static Dictionary<string, string> lowerNames;
        private static readonly Regex reMnemonic = new Regex("\\{([^{}\\s]{1,12})\\}", RegexOptions.Compiled);

        private static void LoadMnemonics()
        {
            if (nameToByte != null) return;
            var b2n = new Dictionary<char, string>();
            var n2b = new Dictionary<string, char>();
            foreach (string e in MnemonicTable)
            {
                char b = RawEncoding.GetString(new byte[] { Convert.ToByte(e.Substring(0, 2), 16) })[0];
                b2n[b] = e.Substring(3);
                n2b[e.Substring(3)] = b;
            }
            n2b["dollar"] = '$'; n2b["lcub"] = '{'; n2b["rcub"] = '}'; n2b["bsol"] = '\\';
            var low = new Dictionary<string, string>();
            foreach (string n in n2b.Keys)
                low[n.ToLower()] = low.ContainsKey(n.ToLower()) ? null : n;
            byteToName = b2n;
            lowerNames = low;
            nameToByte = n2b;
        }

        private static string ByteMnemonic(char c)
        {
            LoadMnemonics();
            string n;
            if (byteToName.TryGetValue(c, out n)) return "{" + n + "}";
            return "{" + RawEncoding.GetBytes(new[] { c })[0].ToString("X2") + "}";
        }

        /// <summary>Mnemonics to bytes; in a UTF-8 record a named MARC-8 character becomes its
        /// UTF-8 bytes. Unknown brace text stays as written.</summary>
        private string Unescape(string s, bool utf8)
        {
            if (s.IndexOf('{') < 0) return s;
            LoadMnemonics();
            return reMnemonic.Replace(s, m =>
            {
                string name = m.Groups[1].Value;
                char b;
                if (!nameToByte.TryGetValue(name, out b))
                {
                    string fixedName;
                    if (CorrectIncorrectMnemonics && lowerNames.TryGetValue(name.ToLower(), out fixedName) && fixedName != null)
                        b = nameToByte[fixedName];
                    else if (name.Length == 2 && Uri.IsHexDigit(name[0]) && Uri.IsHexDigit(name[1]))
                        return RawEncoding.GetString(new[] { Convert.ToByte(name, 16) });
                    else
                        return m.Value;
                }
                if (utf8 && b >= 0x80)
                    return FromUnicode(new marc82utf8.MARCDictionary { UTFNormalize = UTFNormalization }.MARC8UTF8(b.ToString()));
                return b.ToString();
            });
        }

        internal static string ToUnicode(string raw) { return Encoding.UTF8.GetString(RawEncoding.GetBytes(raw)); }
        internal static string FromUnicode(string s) { return RawEncoding.GetString(Encoding.UTF8.GetBytes(s)); }

        private static readonly Encoding StrictUTF8 = new UTF8Encoding(false, true);

        /// <summary>MARC-8 (or the user's code page, where set) bytes to UTF-8 bytes; bytes that
        /// already are UTF-8 stay.</summary>
        private string ToUTF8Bytes(string raw)
        {
            try { return FromUnicode(StrictUTF8.GetString(RawEncoding.GetBytes(raw)).Normalize(UTFNormalization)); }
            catch (DecoderFallbackException) { }
            string u = UserDefined_Encoding != null
                ? UserDefined_Encoding.GetString(RawEncoding.GetBytes(raw))
                : new marc82utf8.MARCDictionary { UTFNormalize = UTFNormalization }.MARC8UTF8(raw);
            return FromUnicode(u.Normalize(UTFNormalization));
        }

        private string ToMARC8Bytes(string raw)
        {
            return new marc82utf8.MARCDictionary().UTF8MARC8(ToUnicode(raw));
        }

        private static string FixSmartCharacters(string s)
        {
            return s.Replace('\u2018', '\'').Replace('\u2019', '\'').Replace('\u201C', '"').Replace('\u201D', '"');
        }

        /// <summary>MARC-8 text (mnemonics allowed) to Unicode text.</summary>
        public string ConvertMARC8String(string s)
        {
            return new marc82utf8.MARCDictionary { UTFNormalize = UTFNormalization }.MARC8UTF8(Unescape(s, false));
        }

        /// <summary>Unicode text to MARC-8 text (one char per byte).</summary>
        public string ConvertUTF8String(string s)
        {
            return new marc82utf8.MARCDictionary().UTF8MARC8(s);
        }

        /// <summary>Mnemonics to characters: 1 gives MARC-8 bytes (one char each), 2 Unicode
        /// chars, a diacritic then following its letter.</summary>
        public string Replace_Diacritics(string s, int iFlag)
        {
            if (iFlag != 2) return Unescape(s, false);
            LoadMnemonics();
            var sb = new StringBuilder(s.Length);
            int pos = 0;
            for (Match m = reMnemonic.Match(s); m.Success; m = m.NextMatch())
            {
                char b;
                if (m.Index < pos || !nameToByte.TryGetValue(m.Groups[1].Value, out b)) continue;
                sb.Append(s, pos, m.Index - pos);
                pos = m.Index + m.Length;
                // MARC-8 order (diacritic, letter) becomes Unicode order (letter, diacritic).
                string c = b < 0x80 ? b.ToString() : ConvertMARC8String(b.ToString());
                if (c.Length == 1 && char.GetUnicodeCategory(c[0]) == UnicodeCategory.NonSpacingMark && pos < s.Length && s[pos] != '{')
                    sb.Append(s[pos++]);
                sb.Append(c);
            }
            sb.Append(s, pos, s.Length - pos);
            return sb.ToString().Normalize(UTFNormalization);
        }

        /// <summary>Numeric character references (&amp;#xHHHH;) to characters; lFlag 1 gives code page
        /// 1252 text.</summary>
        public string CatchEntities(string str, int lFlag, bool bNormalize = false, bool bDecimal = false)
        {
            str = new MarcXml().CatchEntities(str, lFlag);
            if (bDecimal)
                str = Regex.Replace(str, "&#([0-9]+);", m => ((char)Convert.ToInt32(m.Groups[1].Value)).ToString());
            return bNormalize ? str.Normalize(UTFNormalization) : str;
        }

        public int RecognizeUTF8(byte[] p)
        {
            return new MarcXml().RecognizeUTF8(p);
        }

        /// <summary>Guesses a record's character set: "encoding" and "confidence".</summary>
        public Hashtable DetectCharacterEncoding(string sRecord)
        {
            var det = new Ude.CharsetDetector();
            byte[] b = RawEncoding.GetBytes(sRecord);
            det.Feed(b, 0, b.Length);
            det.DataEnd();
            var t = new Hashtable();
            t["encoding"] = det.Charset ?? "USASCII";
            t["confidence"] = det.Charset == null ? 1.0f : det.Confidence;
            return t;
        }

        /// <summary>Binary MARC file to binary MARC file: 1 UTF-8 to MARC-8, otherwise MARC-8 to UTF-8.</summary>
        public int CharacterConversion(string sSource, string sDest, int iFlag)
        {
            string tmp = TempFile();
            int status = 0;
            ReadMarc(ref sSource, ref tmp, ref status, iFlag == 1 ? 5 : 4);
            int n = ReadMnemonic(ref tmp, ref sDest, ref status);
            try { File.Delete(tmp); } catch { }
            return n;
        }

        // Code page numbers of the callers: 0 MARC-8, 1 UTF-8, 5426 ISO 5426 (written as the bytes
        // they are; read through the engine's ISO 5426 encoding), others Windows code pages.
        private static Encoding CodePage(int cp)
        {
            return cp == 1 ? new UTF8Encoding(false) : cp == 0 || cp == 5426 ? RawEncoding : Encoding.GetEncoding(cp);
        }

        /// <summary>Re-encodes a mnemonic file from UTF-8 to a code page, in place; returns its path.</summary>
        public string ConvertCustomEncoding(ref string sFile, int iDestCodepage)
        {
            string path = ConvertCustomEncodingEx(ref sFile, 1, iDestCodepage);
            File.Copy(path, sFile, true);
            File.Delete(path);
            return sFile;
        }

        /// <summary>Re-encodes a mnemonic file between code pages into a new temp file (whose path
        /// is returned); the leader's character coding position follows the target.</summary>
        public string ConvertCustomEncodingEx(ref string sFile, int iCodepage, int iDestCodepage)
        {
            string text = iCodepage == 5426 ? Encoding.GetEncoding(5426).GetString(File.ReadAllBytes(sFile)) : File.ReadAllText(sFile, CodePage(iCodepage));
            text = Regex.Replace(text, "(?m)^(=LDR  .{9}).", "${1}" + (iDestCodepage == 1 ? "a" : "\\"));
            string dest = TempFile();
            File.WriteAllText(dest, text, CodePage(iDestCodepage));
            return dest;
        }
    }
}
