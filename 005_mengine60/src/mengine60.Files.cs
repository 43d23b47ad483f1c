using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace mengine60
{
    // Whole files: split, join, batch processing of a folder, delimited export.
    public partial class mengine60
    {
        private IEnumerable<string> ReadRecords(string sSource)
        {
            // The whole file is read into memory. Leading line breaks, blanks and nulls are
            // trimmed off each record, records holding nothing else (or 0x1A) are dropped, and the
            // terminator split off is put back.
            foreach (string rec in File.ReadAllText(sSource, RawEncoding).Split(RT))
            {
                string r = rec.TrimStart('\r', '\n', ' ', '\0');
                if (r.Trim('\r', '\n', ' ', '\0', (char)0x1A).Length > 0)
                    yield return r + RT;
            }
        }

        /// <summary>Splits a MARC file into files of iGroups records in folder sDest, named
        /// [value of the prefix field]msplitNNNNNNNN.mrc from start_number on; at most iLimit
        /// files when iLimit > 0. Returns the number of the last file written counted from 0 (the callers
        /// show it plus one as the file count).</summary>
        public int Split_MARCFile(ref string sSource, ref string sDest, int iGroups, int iLimit = 0, string prefix = "", int start_number = 1)
        {
            if (!File.Exists(sSource)) return ERR_FILE_NOT_FOUND;
            string folder = sDest;
            Directory.CreateDirectory(folder);
            // A group size below 1 is treated as 1.
            if (iGroups < 1) iGroups = 1;
            int count = 0, files = 0, number = start_number;
            var chunk = new StringBuilder();
            string firstRec = null;
            Action flush = () =>
            {
                string name = "";
                if (!string.IsNullOrEmpty(prefix) && firstRec != null)
                    name = string.Concat(string.Concat(FieldValues(firstRec, prefix).Take(1)).Split(Path.GetInvalidFileNameChars())).Trim();
                File.WriteAllText(Path.Combine(folder, name + "msplit" + number.ToString("00000000") + ".mrc"), chunk.ToString(), RawEncoding);
                number++;
                files++;
                chunk.Clear();
                firstRec = null;
            };
            int inChunk = 0;
            foreach (string rec in ReadRecords(sSource))
            {
                // Once the limit is reached, no more records are read, so no partial file is
                // started.
                if (b_CancelEvent || (iLimit > 0 && files >= iLimit)) break;
                if (firstRec == null) firstRec = rec;
                chunk.Append(rec);
                count++;
                RaiseUpdateStatus();
                if (++inChunk == iGroups) { flush(); inChunk = 0; }
            }
            // The last, short chunk is written unless the file limit has already been reached.
            if (chunk.Length > 0 && !(iLimit > 0 && files >= iLimit)) flush();
            // For example, 25 records in groups of 10 give 3 files and a return of 2; a file with
            // no records returns -1.
            return files - 1;
        }

        /// <summary>Joins the files listed in sFiles (separated by '|') into sDest; mnemonic files
        /// are joined as text. Returns the number of files joined.</summary>
        public int Join_MARCFile(ref string sFiles, ref string sDest)
        {
            int n = 0;
            using (var w = new FileStream(sDest, FileMode.Create, FileAccess.Write))
            {
                foreach (string f in sFiles.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Missing files are skipped and not counted.
                    if (!File.Exists(f)) continue;
                    byte[] b = File.ReadAllBytes(f);
                    w.Write(b, 0, b.Length);
                    // Mnemonic text needs a blank line between the last record of one file and the next.
                    if (b.Length > 0 && b[b.Length - 1] != RT)
                    {
                        byte[] nl = RawEncoding.GetBytes(Environment.NewLine + Environment.NewLine);
                        w.Write(nl, 0, nl.Length);
                    }
                    n++;
                }
            }
            return n;
        }

        public int BatchProcess(ref string sDirectory, ref string sExtensions, BATCH_FUNCTIONS function, ref int iStatus,
                                bool bSubfolders, string sOutputType)
        {
            string x = null;
            return BatchProcess(ref sDirectory, ref sExtensions, ref x, function, ref iStatus, bSubfolders, sOutputType);
        }

        /// <summary>Runs one conversion over every file of a folder matching the extensions
        /// ("*.mrc;*.dat" or "mrc"); each result is written beside its source with the output
        /// extension (sOutputType, or the conversion's own). Returns the files converted.</summary>
        public int BatchProcess(ref string sDirectory, ref string sExtensions, ref string sXSLT, BATCH_FUNCTIONS function,
                                ref int iStatus, bool bSubfolders, string sOutputType)
        {
            if (!Directory.Exists(sDirectory)) { iStatus = ERR_FILE_NOT_FOUND; return 0; }
            string ext = !string.IsNullOrEmpty(sOutputType) ? sOutputType
                : function == BATCH_FUNCTIONS.MARC_TO_MN ? ".mrk" : function == BATCH_FUNCTIONS.MARC_TO_MARCXML ? ".xml" : ".mrc";
            var sources = new List<string>();
            foreach (string mask in (string.IsNullOrEmpty(sExtensions) ? "*" : sExtensions).Split(';', ','))
            {
                string m = mask.Trim();
                if (m.Length == 0) continue;
                if (!m.Contains("*")) m = "*" + (m.StartsWith(".") ? m : "." + m);
                sources.AddRange(Directory.GetFiles(sDirectory, m, bSubfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly));
            }
            int files = 0;
            COMOutput = "";
            // Masks can overlap, so each file is converted once. The list is complete before any
            // conversion, so new outputs are not picked up in the same run.
            foreach (string f in sources.Distinct().ToList())
            {
                if (b_CancelEvent) break;
                string src = f;
                string dest = Path.ChangeExtension(f, ext);
                // When the output extension equals the source's (compared without case), "_out" is
                // added so the source is not overwritten; for example, a.mrc with ".mrc" gives
                // a_out.mrc.
                if (string.Equals(dest, src, StringComparison.OrdinalIgnoreCase))
                    dest = Path.Combine(Path.GetDirectoryName(f), Path.GetFileNameWithoutExtension(f) + "_out" + ext);
                int status = 0;
                switch (function)
                {
                    case BATCH_FUNCTIONS.MARC_TO_MN: ReadMarc(ref src, ref dest, ref status); break;
                    case BATCH_FUNCTIONS.MN_TO_MARC: ReadMnemonic(ref src, ref dest, ref status); break;
                    case BATCH_FUNCTIONS.MARC_TO_MARCXML: ReadMARCtoXML(ref src, ref dest, ref sXSLT, false, ref status); break;
                    case BATCH_FUNCTIONS.MARCXML_TO_MARC: ReadMARCXMLtoMARC(ref src, ref dest, ref sXSLT, ref status); break;
                }
                // iStatus keeps the last error seen, COMOutput lists every error, and PanicDump
                // stops at the first.
                if (status != 0)
                {
                    iStatus = status;
                    COMOutput += "Error " + status + " processing " + f + Environment.NewLine;
                    if (PanicDump) break;
                    continue;
                }
                files++;
            }
            return files;
        }

        /// <summary>Values of "TAG" (whole field) or "TAG$c" (subfield) in one binary record;
        /// "000" is the leader.</summary>
        private List<string> FieldValues(string rec, string spec)
        {
            var values = new List<string>();
            string ldr;
            List<KeyValuePair<string, string>> fields;
            int err = 0;
            if (!ParseRecord(rec, out ldr, out fields, ref err)) return values;
            string tag = spec.Length >= 3 ? spec.Substring(0, 3) : spec;
            int d = spec.IndexOf('$');
            // Every char after '$' is a wanted code, so "245$ab" takes both $a and $b.
            string code = d > -1 && d + 1 < spec.Length ? spec.Substring(d + 1) : null;
            // Leader position 9 'a' marks UTF-8. Any other value is converted through ToUTF8Bytes
            // first.
            Func<string, string> text = s => ldr[9] == 'a' ? ToUnicode(s) : ToUnicode(ToUTF8Bytes(s));
            // The leader is returned raw, as a single value.
            if (tag == "000") { values.Add(ldr); return values; }
            foreach (var f in fields.Where(x => x.Key == tag))
            {
                string[] parts = f.Value.Split(SF);
                if (code == null)
                    values.Add(text(IsControlTag(f.Key, f.Value) ? f.Value : string.Join(" ", parts.Skip(1).Where(p => p.Length > 0).Select(p => p.Substring(1)))));
                else
                    values.AddRange(parts.Skip(1).Where(p => p.Length > 0 && code.IndexOf(p[0]) > -1).Select(p => text(p.Substring(1))));
            }
            return values;
        }

        /// <summary>Writes the listed fields ("245$a,100,000") of every record as delimited text:
        /// st[0] field delimiter, st[1] "True" to normalize, st[2] separator of repeated values.
        /// Returns the records written.</summary>
        public int Delimited_Output(ref string sSource, ref string sDest, ref string sFields, bool bIsMARC, ref string[] st, bool bHeader)
        {
            if (!File.Exists(sSource)) return ERR_FILE_NOT_FOUND;
            string src = sSource;
            int status = 0;
            // Mnemonic input is first turned into a temp binary file, which is deleted at the end.
            if (!bIsMARC) { src = TempFile(); ReadMnemonic(ref sSource, ref src, ref status); }
            // st must hold at least three entries. An empty delimiter means tab, and an empty
            // separator means ";".
            string delim = string.IsNullOrEmpty(st[0]) ? "\t" : st[0];
            string sep = string.IsNullOrEmpty(st[2]) ? ";" : st[2];
            bool normalize = string.Equals(st[1], "true", StringComparison.OrdinalIgnoreCase);
            string[] specs = sFields.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
            // A value holding the delimiter or a quote is quoted, with its quotes doubled; for
            // example, He said "hi" becomes "He said ""hi""".
            Func<string, string> quote = v => v.Contains(delim) || v.Contains("\"") ? "\"" + v.Replace("\"", "\"\"") + "\"" : v;
            int count = 0;
            using (var w = new StreamWriter(sDest, false, new UTF8Encoding(false)))
            {
                // The header row is the field specs as given.
                if (bHeader) w.WriteLine(string.Join(delim, specs.Select(quote)));
                foreach (string rec in ReadRecords(src))
                {
                    if (b_CancelEvent) break;
                    w.WriteLine(string.Join(delim, specs.Select(s =>
                    {
                        string v = string.Join(sep, FieldValues(rec, s));
                        return quote(normalize ? v.Normalize(NormalizationForm.FormC) : v);
                    })));
                    count++;
                    RaiseUpdateStatus();
                }
            }
            if (!bIsMARC) DeleteTemp(src);
            return count;
        }
    }
}
