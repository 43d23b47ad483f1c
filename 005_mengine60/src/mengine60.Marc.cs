using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace mengine60
{
    // ISO 2709 records <-> mnemonic text (=LDR, =001 ... lines).
    public partial class mengine60
    {
        internal const char RT = (char)0x1D, FT = (char)0x1E, SF = (char)0x1F;

        private enum CharMode { Identify, Raw, ToUTF8, ToMARC8 }

        // Break modes: 2 raw, 4 to UTF-8, 5 to MARC-8, anything else keeps the record's own set.
        private static CharMode BreakMode(int flag)
        {
            switch (flag) { case 2: return CharMode.Raw; case 4: return CharMode.ToUTF8; case 5: return CharMode.ToMARC8; }
            return CharMode.Identify;
        }

        // Make modes: 2 to UTF-8, 3 to MARC-8, anything else as written.
        private static CharMode MakeMode(int flag)
        {
            switch (flag) { case 2: return CharMode.ToUTF8; case 3: return CharMode.ToMARC8; }
            return CharMode.Identify;
        }

        /// <summary>
        /// Empty is not numeric, and only ASCII digits pass, so a following Convert.ToInt32 meets
        /// no sign or space. Callers here pass slices of 3 or 5 chars.
        /// </summary>
        internal static bool IsNumeric(string s)
        {
            if (s.Length == 0) return false;
            foreach (char c in s)
                if (c < '0' || c > '9') return false;
            return true;
        }

        //******************************************************************
        //*   Break: one binary record to mnemonic lines
        //******************************************************************
        public string MarcBreak(string sRecord, int iFlag, ref int iError)
        {
            return MarcBreak(sRecord, iFlag, false, ref iError);
        }

        /// <summary>
        /// Breaks one record. A record whose leader cannot be read gives "" and iError -8. A
        /// directory that does not fit the data is broken loosely (fields taken in order between
        /// field terminators): iError is -8 and UsedErrorHandler is set.
        /// </summary>
        public string MarcBreak(string sRecord, int iFlag, bool bUTF8, ref int iError)
        {
            List<KeyValuePair<string, string>> fields;
            string ldr;
            if (!ParseRecord(sRecord, out ldr, out fields, ref iError))
                return "";
            CharMode mode = BreakMode(iFlag);
            // Leader position 9 'a' marks UTF-8; bUTF8 treats the record as UTF-8 whatever the
            // leader says.
            bool utf8 = bUTF8 || ldr[9] == 'a';
            if (mode == CharMode.ToUTF8 && !utf8)
                ldr = ldr.Substring(0, 9) + "a" + ldr.Substring(10);
            else if (mode == CharMode.ToMARC8 && utf8)
                ldr = ldr.Substring(0, 9) + " " + ldr.Substring(10);
            // This is taken after the leader rewrite, so a record converted to MARC-8 is shown as
            // non-UTF-8 unless bUTF8 is set.
            bool outUtf8 = ldr[9] == 'a' || bUTF8;

            var sb = new StringBuilder();
            sb.Append("=LDR  ").Append(ldr.Replace(' ', '\\')).Append(Environment.NewLine);
            foreach (var f in fields)
            {
                string data = f.Value;
                if (mode == CharMode.ToUTF8 && !utf8)
                    data = ToUTF8Bytes(data);
                else if (mode == CharMode.ToMARC8 && utf8)
                    data = ToMARC8Bytes(data);
                // Byte mnemonics are used only for non-UTF-8 output and never in raw mode.
                bool names = mode != CharMode.Raw && !outUtf8;
                sb.Append('=').Append(f.Key).Append("  ");
                if (IsControlTag(f.Key, data))
                    sb.Append(Escape(data, true, names));
                else
                {
                    // Indicators are the first two chars; shorter data is padded, so "1" shows as
                    // "1\".
                    string ind = data.Length >= 2 ? data.Substring(0, 2) : data.PadRight(2);
                    sb.Append(ind.Replace(' ', '\\')).Append(Escape(data.Length > 2 ? data.Substring(2) : "", false, names));
                }
                sb.Append(Environment.NewLine);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Non-numeric tags count as control fields only when their data holds no subfield
        /// delimiter.
        /// </summary>
        private static bool IsControlTag(string tag, string data)
        {
            if (IsNumeric(tag)) return Convert.ToInt32(tag) < 10;
            return data.IndexOf(SF) < 0;
        }

        /// <summary>Splits a record into leader and (tag, data) pairs, data without its terminator.</summary>
        private bool ParseRecord(string rec, out string ldr, out List<KeyValuePair<string, string>> fields, ref int iError)
        {
            ldr = "";
            fields = new List<KeyValuePair<string, string>>();
            // After trimming, the record ends at its last field's FT, so rec.Length bounds the
            // field checks below.
            rec = rec.TrimEnd(RT, '\0', '\r', '\n', ' ');
            // This needs the 24-char leader plus at least the directory terminator; leader
            // positions 12-16 hold the base address.
            if (rec.Length < 25 || !IsNumeric(rec.Substring(12, 5)))
            {
                iError = ERR_DIRECTORY;
                return false;
            }
            ldr = rec.Substring(0, 24);
            int baseAddr = Convert.ToInt32(rec.Substring(12, 5));
            // The directory is strict only when four things hold: the base address lies past the
            // leader and inside the record, the char before it is the directory's FT, and the
            // directory is whole 12-char entries. Two fields give 24 + 24 + 1 = 49, and (49 - 25)
            // % 12 == 0.
            bool ok = baseAddr > 24 && baseAddr <= rec.Length && rec[baseAddr - 1] == FT && (baseAddr - 25) % 12 == 0;
            for (int p = 24; ok && p < baseAddr - 1; p += 12)
            {
                // An entry is tag (3), length (4) and start (5); start counts from the base
                // address.
                string len = rec.Substring(p + 3, 4), start = rec.Substring(p + 7, 5);
                if (!IsNumeric(len) || !IsNumeric(start)) { ok = false; break; }
                int l = Convert.ToInt32(len), s = Convert.ToInt32(start);
                // A directory length counts the field's own terminator, so the field must end on
                // FT. Reaching one char past the end is allowed, so a last field that lacks its
                // terminator is still read, clipped by Math.Min.
                if (l < 1 || baseAddr + s + l > rec.Length + 1 || (baseAddr + s + l <= rec.Length && rec[baseAddr + s + l - 1] != FT))
                { ok = false; break; }
                fields.Add(new KeyValuePair<string, string>(rec.Substring(p, 3), rec.Substring(baseAddr + s, Math.Min(l, rec.Length - baseAddr - s)).TrimEnd(FT)));
            }
            if (ok)
                return true;

            // Loose break: the tags of the directory matched in order to the fields between
            // field terminators.
            fields.Clear();
            iError = ERR_DIRECTORY;
            UsedErrorHandler = true;
            // The first FT after the leader is taken as the directory's end.
            int dirEnd = rec.IndexOf(FT, 24);
            if (dirEnd < 0)
                return false;
            string[] data = rec.Substring(dirEnd + 1).Split(FT);
            // Tags and data pieces pair in order and stop when either runs out, so extra entries
            // or extra pieces are dropped.
            for (int p = 24, i = 0; p + 3 <= dirEnd && i < data.Length; p += 12, i++)
                fields.Add(new KeyValuePair<string, string>(rec.Substring(p, 3), data[i]));
            // The record fails only when no field could be paired.
            return fields.Count > 0;
        }

        /// <summary>Field data to mnemonic text; names turns non-ASCII MARC-8 bytes into mnemonics.</summary>
        private string Escape(string data, bool control, bool names)
        {
            // {, } and \ are escaped because the mnemonic text uses them for mnemonics and for
            // spaces.
            var sb = new StringBuilder(data.Length + 16);
            foreach (char c in data)
            {
                switch (c)
                {
                    case '$': sb.Append("{dollar}"); break;
                    case '{': sb.Append("{lcub}"); break;
                    case '}': sb.Append("{rcub}"); break;
                    case '\\': sb.Append("{bsol}"); break;
                    case SF: sb.Append(control ? "{1F}" : "$"); break;
                    // The backslash keeps control field spaces through the TrimEnd of each
                    // mnemonic line; MakeOne turns them back into spaces.
                    case ' ': sb.Append(control ? '\\' : ' '); break;
                    default:
                        // Chars below 0x20 always become mnemonics; chars from 0x80 up only when
                        // names is set.
                        if (c < 0x20 || (names && c >= 0x80))
                            sb.Append(ByteMnemonic(c));
                        else
                            sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        //******************************************************************
        //*   Make: mnemonic text to binary records
        //******************************************************************

        /// <summary>Makes every record of mnemonic text; iError gets -7 for a record too large.</summary>
        private string MakeRecords(string text, int iFlag, ref int iError, ref int count)
        {
            var sb = new StringBuilder();
            var lines = new List<string>();
            // A UTF-8 byte order mark, read one char per byte.
            if (text.StartsWith("\u00EF\u00BB\u00BF")) text = text.Substring(3);
            foreach (string raw in text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
            {
                // Trailing spaces are lost here, which is why breaking writes spaces in leaders,
                // indicators and control fields as backslashes.
                string line = raw.TrimEnd();
                // An =LDR line, in any case, starts a new record, so the lines gathered so far are
                // made first.
                if (line.StartsWith("=LDR", StringComparison.OrdinalIgnoreCase) && lines.Count > 0)
                {
                    MakeOne(lines, iFlag, ref iError, ref count, sb);
                    lines.Clear();
                }
                // A line not starting with "=" is joined, with no separator, to the previous line.
                // Text before the first "=" line and blank lines are dropped.
                if (line.StartsWith("="))
                    lines.Add(line);
                else if (line.Length > 0 && lines.Count > 0)
                    lines[lines.Count - 1] += line;
            }
            if (lines.Count > 0)
                MakeOne(lines, iFlag, ref iError, ref count, sb);
            return sb.ToString();
        }

        private void MakeOne(List<string> lines, int iFlag, ref int iError, ref int count, StringBuilder output)
        {
            if (b_CancelEvent) return;
            CharMode mode = MakeMode(iFlag);
            // This is used when the text has no =LDR line; record length and base address are
            // replaced in BuildRecord.
            string ldr = "00000nam a2200000 a 4500";
            var fields = new List<KeyValuePair<string, string>>();
            foreach (string line in lines)
            {
                if (line.Length < 4) continue;
                string tag = line.Substring(1, 3);
                // "=245  10$aTitle" gives tag "245" and body "10$aTitle".
                string body = line.Length > 6 ? line.Substring(6) : "";
                if (tag.ToUpper() == "LDR")
                    ldr = Unescape(body.Replace('\\', ' '), false).PadRight(24).Substring(0, 24);
                else
                    fields.Add(new KeyValuePair<string, string>(tag, body));
            }
            // This is read before the mode rewrites the leader, so it names the set the text is
            // in, and that decides the conversion below.
            bool utf8 = ldr[9] == 'a';
            if (mode == CharMode.ToUTF8) ldr = ldr.Substring(0, 9) + "a" + ldr.Substring(10);
            if (mode == CharMode.ToMARC8) ldr = ldr.Substring(0, 9) + " " + ldr.Substring(10);

            var built = new List<KeyValuePair<string, string>>();
            foreach (var f in fields)
            {
                string body = f.Value;
                string value;
                // Here only numeric tags below 010 are control fields; any other tag is read as
                // indicators and subfields.
                if (IsNumeric(f.Key) && Convert.ToInt32(f.Key) < 10)
                    value = Unescape(body.Replace('\\', ' '), utf8);
                else
                {
                    string ind = body.Length >= 2 ? body.Substring(0, 2) : body.PadRight(2);
                    // $ becomes SF before Unescape, so a {dollar} in the text yields a literal $
                    // and not a subfield delimiter.
                    value = ind.Replace('\\', ' ') + Unescape((body.Length > 2 ? body.Substring(2) : "").Replace('$', SF), utf8);
                }
                if (mode == CharMode.ToUTF8 && !utf8) value = ToUTF8Bytes(value);
                else if (mode == CharMode.ToMARC8 && utf8) value = ToMARC8Bytes(value);
                else if (utf8 && ReplaceSmartCharacters) value = FromUnicode(FixSmartCharacters(ToUnicode(value)));
                built.Add(new KeyValuePair<string, string>(f.Key, value));
            }
            string rec = BuildRecord(ldr, built, ref iError, count + 1);
            // A record that is too large is not written or counted; iError stays -7 and later
            // records are still made.
            if (rec.Length == 0) return;
            output.Append(rec);
            count++;
            RaiseUpdateStatus();
        }

        /// <summary>ISO 2709 record from leader and field data: lengths, base address and
        /// directory computed. A record over 99,999 bytes gives "" and iError -7, unless
        /// TruncateMARCRecords drops fields from the end until it fits.</summary>
        internal string BuildRecord(string ldr, List<KeyValuePair<string, string>> fields, ref int iError, int recno)
        {
            var dir = new StringBuilder();
            var data = new StringBuilder();
            foreach (var f in fields)
            {
                string value = f.Value + FT;
                // The sum is 24 for the leader, plus the directory so far, plus 13 for this
                // 12-char entry and the directory's FT, plus the data, plus this field, plus 1 for
                // RT. Without TruncateMARCRecords every field is kept and the size check below
                // fails instead.
                if (24 + dir.Length + 13 + data.Length + value.Length + 1 > 99999 && TruncateMARCRecords)
                    break;
                dir.Append(f.Key).Append(value.Length.ToString("0000")).Append(data.Length.ToString("00000"));
                data.Append(value);
            }
            // The base address covers the leader, the directory and its FT; two fields give 24 +
            // 24 + 1 = 49.
            int baseAddr = 24 + dir.Length + 1;
            int total = baseAddr + data.Length + 1;
            if (total > 99999)
            {
                iError = ERR_RECORD_TOO_LARGE;
                MARCEngine_LastError = "Record too large error (larger than 99,999 bytes): record " + recno;
                return "";
            }
            ldr = ldr.PadRight(24);
            // Only leader positions 0-4 (length) and 12-16 (base address) are replaced.
            return total.ToString("00000") + ldr.Substring(5, 7) + baseAddr.ToString("00000") + ldr.Substring(17, 7)
                   + dir + FT + data + RT;
        }

        //******************************************************************
        //*   File and string entry points
        //******************************************************************

        /// <summary>Breaks a binary MARC file into a mnemonic file; returns the records written.</summary>
        public int ReadMarc(ref string sSource, ref string sDest, ref int iStatus, int iFlag = 1)
        {
            if (!File.Exists(sSource)) { iStatus = ERR_FILE_NOT_FOUND; return 0; }
            UsedErrorHandler = false;
            MARCEngine_Corrected_Record_List = "";
            string text = File.ReadAllText(sSource, RawEncoding);
            int count = 0, recno = 0;
            using (var w = new StreamWriter(sDest, false, RawEncoding))
            {
                int pos = 0;
                while (pos < text.Length && !b_CancelEvent)
                {
                    // Each piece keeps its RT; a piece with none is the data after the last
                    // marker.
                    int end = text.IndexOf(RT, pos);
                    string rec = end < 0 ? text.Substring(pos) : text.Substring(pos, end - pos + 1);
                    pos = end < 0 ? text.Length : end + 1;
                    rec = rec.TrimStart('\r', '\n', ' ', '\0');
                    // Pieces holding only line breaks, spaces, NULs or 0x1A are skipped and not
                    // numbered.
                    if (rec.Trim('\r', '\n', ' ', '\0', (char)0x1A).Length == 0) continue;
                    // Every other piece is numbered, unreadable ones too, so the list names
                    // records by their place in the file.
                    recno++;
                    if (end < 0)
                    {
                        // Data after the last end-of-record marker is only taken when asked for.
                        if (!READMARC_UNSAFE) { iStatus = ERR_NO_END_OF_RECORD; break; }
                        MARCEngine_Corrected_Record_List += "Record " + recno + ": no end of record marker" + Environment.NewLine;
                        UsedErrorHandler = true;
                    }
                    int err = 0;
                    string broken = MarcBreak(rec, iFlag, ref err);
                    if (err != 0)
                        MARCEngine_Corrected_Record_List += "Record " + recno + ": " + (broken.Length == 0 ? "could not be read" : "Directory is not valid") + Environment.NewLine;
                    // Unreadable records are listed and skipped, and are not counted.
                    if (broken.Length == 0) { UsedErrorHandler = true; continue; }
                    w.Write(broken);
                    w.Write(Environment.NewLine);
                    count++;
                    RaiseUpdateStatus();
                }
            }
            return count;
        }

        /// <summary>Makes a binary MARC file from a mnemonic file; returns the records written.</summary>
        public int ReadMnemonic(ref string sSource, ref string sDest, ref int iStatus, int iFlag = 1)
        {
            if (!File.Exists(sSource)) { iStatus = ERR_FILE_NOT_FOUND; return 0; }
            int count = 0;
            // iStatus gets -7 from a record that is too large, yet the records that were made are
            // still written.
            string recs = MakeRecords(File.ReadAllText(sSource, RawEncoding), iFlag, ref iStatus, ref count);
            File.WriteAllText(sDest, recs, RawEncoding);
            return count;
        }

        /// <summary>Makes binary record(s) from mnemonic text held in a string.</summary>
        public string ReadMnemonicString(string sRecord, ref int iError, int iFlag)
        {
            int count = 0;
            // Text holding chars outside code page 1252 is Unicode: it is taken as UTF-8 bytes.
            if (RawEncoding.GetString(RawEncoding.GetBytes(sRecord)) != sRecord)
                sRecord = FromUnicode(sRecord);
            string recs = MakeRecords(sRecord, iFlag, ref iError, ref count);
            // The records go back as text: UTF-8 bytes as the characters they spell.
            try { return StrictUTF8.GetString(RawEncoding.GetBytes(recs)); }
            catch (DecoderFallbackException) { return recs; }
        }

        /// <summary>Non-ASCII MARC-8 bytes (and $) in text to mnemonics.</summary>
        public string getMnemonics(string s)
        {
            var sb = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                // Braces and backslashes pass through here unchanged, unlike in Escape.
                if (c == '$') sb.Append("{dollar}");
                else if (c < 0x20 || c >= 0x80) sb.Append(ByteMnemonic(c));
                else sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
