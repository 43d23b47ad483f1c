using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace FormatHandler
{
    /// <summary>
    /// Moves mnemonic (.mrk) records to and from the forms OpenRefine loads.
    /// TSV: columns Record, Tag, Indicators, Subfield, Value; one row per subfield (or per control field).
    /// A row with a Record number starts a record and a row with a Tag starts a field; rows with those cells
    /// blank continue the record or field above (OpenRefine's records mode and blank-down).
    /// JSON: an array of records {"record": n, "fields": [{"tag", "value"} | {"tag", "indicators", "subfields": [{"code", "value"}]}]}.
    /// </summary>
    public class OpenRefine
    {
        /// <summary>
        /// Raised once per record written.
        /// </summary>
        public delegate void ProcessedRecord(object sender, EventArgs e);
        public event ProcessedRecord UpdateStatus;

        public enum ExportFormats { JSON, TSV }

        private const string TSV_HEADER = "Record\tTag\tIndicators\tSubfield\tValue";

        /// <summary>
        /// Used for reading and writing; a byte order mark in the source overrides it on reading.
        /// </summary>
        public Encoding FileEncoding = new UTF8Encoding(false);

        private class Field
        {
            public string Tag = "", Indicators = "", Value = "";
            public List<KeyValuePair<string, string>> Subfields;
        }

        private static bool IsControl(string tag)
        {
            // LDR and 00x fields have no indicators or subfields.
            return tag == "LDR" || tag.StartsWith("00");
        }

        private static Field ParseLine(string line)
        {
            // Mnemonic layout "=TAG  data": tag at columns 1-3, data from column 6. Callers ensure
            // at least four characters.
            var f = new Field { Tag = line.Substring(1, 3) };
            string data = line.Length > 6 ? line.Substring(6) : "";
            if (IsControl(f.Tag))
            {
                // Control fields keep Subfields null; the writers rely on that to tell them apart.
                f.Value = data;
                return f;
            }
            f.Indicators = data.Length >= 2 ? data.Substring(0, 2) : data;
            f.Subfields = new List<KeyValuePair<string, string>>();
            string[] parts = (data.Length > 2 ? data.Substring(2) : "").Split('$');
            // Text before the first '$' is kept under an empty code so it survives the round trip.
            if (parts[0].Length > 0) f.Subfields.Add(new KeyValuePair<string, string>("", parts[0]));
            for (int i = 1; i < parts.Length; i++)
            {
                // "$aTitle" becomes ("a", "Title"); empty pieces from "$$" are dropped.
                if (parts[i].Length > 0) f.Subfields.Add(new KeyValuePair<string, string>(parts[i].Substring(0, 1), parts[i].Substring(1)));
            }
            return f;
        }

        private IEnumerable<List<Field>> ReadRecords(string sSource)
        {
            using (var sr = new StreamReader(sSource, FileEncoding, true))
            {
                var rec = new List<Field>();
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    // A blank line ends a record; runs of blank lines yield no empty records.
                    if (line.Trim().Length == 0)
                    {
                        if (rec.Count > 0) yield return rec;
                        rec = new List<Field>();
                    }
                    else if (line.StartsWith("=") && line.Length >= 4)
                    {
                        rec.Add(ParseLine(line));
                    }
                }
                // The last record is yielded even without a trailing blank line.
                if (rec.Count > 0) yield return rec;
            }
        }

        /// <summary>Writes the mnemonic records of sSource to sDest in the chosen OpenRefine form.</summary>
        public void ExportData(string sSource, string sDest, out Exception myException, ExportFormats format)
        {
            // Failures are handed back in myException rather than thrown; a partly written sDest
            // may remain.
            myException = null;
            try
            {
                using (var sw = new StreamWriter(sDest, false, FileEncoding))
                {
                    JsonTextWriter jw = null;
                    if (format == ExportFormats.TSV)
                    {
                        sw.WriteLine(TSV_HEADER);
                    }
                    else
                    {
                        jw = new JsonTextWriter(sw) { Formatting = Formatting.Indented };
                        jw.WriteStartArray();
                    }
                    int n = 0;
                    foreach (var rec in ReadRecords(sSource))
                    {
                        // Records are numbered from 1 in source order.
                        n++;
                        if (jw != null) WriteJson(jw, n, rec);
                        else WriteTsv(sw, n, rec);
                        UpdateStatus?.Invoke(this, EventArgs.Empty);
                    }
                    if (jw != null)
                    {
                        jw.WriteEndArray();
                        jw.Flush();
                    }
                }
            }
            catch (Exception ex)
            {
                myException = ex;
            }
        }

        private static void WriteTsv(StreamWriter sw, int n, List<Field> rec)
        {
            string record = n.ToString();
            foreach (var f in rec)
            {
                if (f.Subfields == null)
                {
                    // A control field is one row with empty Indicators and Subfield cells.
                    sw.WriteLine(record + "\t" + f.Tag + "\t\t\t" + f.Value);
                }
                else if (f.Subfields.Count == 0)
                {
                    // A data field without subfields still gets a row so import can rebuild it.
                    sw.WriteLine(record + "\t" + f.Tag + "\t" + f.Indicators + "\t\t");
                }
                else
                {
                    string tag = f.Tag, ind = f.Indicators;
                    foreach (var sf in f.Subfields)
                    {
                        sw.WriteLine(record + "\t" + tag + "\t" + ind + "\t" + sf.Key + "\t" + sf.Value);
                        // Rows after a field's first keep only Subfield and Value, the blank-down
                        // form import expects.
                        record = tag = ind = "";
                    }
                }
                // Only the record's first row carries its number.
                record = "";
            }
        }

        private static void WriteJson(JsonTextWriter jw, int n, List<Field> rec)
        {
            jw.WriteStartObject();
            jw.WritePropertyName("record");
            jw.WriteValue(n);
            jw.WritePropertyName("fields");
            jw.WriteStartArray();
            foreach (var f in rec)
            {
                jw.WriteStartObject();
                jw.WritePropertyName("tag");
                jw.WriteValue(f.Tag);
                if (f.Subfields == null)
                {
                    jw.WritePropertyName("value");
                    jw.WriteValue(f.Value);
                }
                else
                {
                    jw.WritePropertyName("indicators");
                    jw.WriteValue(f.Indicators);
                    jw.WritePropertyName("subfields");
                    jw.WriteStartArray();
                    foreach (var sf in f.Subfields)
                    {
                        jw.WriteStartObject();
                        jw.WritePropertyName("code");
                        jw.WriteValue(sf.Key);
                        jw.WritePropertyName("value");
                        jw.WriteValue(sf.Value);
                        jw.WriteEndObject();
                    }
                    jw.WriteEndArray();
                }
                jw.WriteEndObject();
            }
            jw.WriteEndArray();
            jw.WriteEndObject();
        }

        /// <summary>Turns an OpenRefine TSV file (the columns of the export) back into mnemonic records in sDest.</summary>
        public void ImportData(string sSource, string sDest, out Exception myException)
        {
            myException = null;
            try
            {
                using (var sr = new StreamReader(sSource, FileEncoding, true))
                using (var sw = new StreamWriter(sDest, false, FileEncoding))
                {
                    var field = new StringBuilder();
                    bool in_record = false;
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // The header row and blank lines are skipped.
                        if (line.Trim().Length == 0 || line.StartsWith(TSV_HEADER)) continue;
                        // Padding guarantees five cells even for short rows, e.g. "1\tLDR" still
                        // gives c[4].
                        string[] c = (line + "\t\t\t\t").Split('\t');
                        // A record number or tag ends the field being built, so it is written
                        // first.
                        if (c[0].Trim().Length > 0 || c[1].Length > 0)
                        {
                            if (field.Length > 0) sw.WriteLine(field.ToString());
                            field.Clear();
                        }
                        if (c[0].Trim().Length > 0)
                        {
                            // Blank separator and status only between records; the last is closed
                            // after the loop.
                            if (in_record)
                            {
                                sw.WriteLine();
                                UpdateStatus?.Invoke(this, EventArgs.Empty);
                            }
                            in_record = true;
                        }
                        if (c[1].Length > 0)
                        {
                            // Rebuilds "=TAG  " with the two spaces ParseLine skips.
                            field.Append("=" + c[1] + "  ");
                            if (IsControl(c[1]))
                            {
                                // A control field takes only the Value cell; indicator and
                                // subfield cells are ignored.
                                field.Append(c[4]);
                                continue;
                            }
                            field.Append(c[2]);
                        }
                        // An empty code appends its value bare, matching ParseLine's text before
                        // the first '$'.
                        if (c[3].Length > 0) field.Append("$" + c[3]);
                        field.Append(c[4]);
                    }
                    // Flushes the field and record still open at end of file.
                    if (field.Length > 0) sw.WriteLine(field.ToString());
                    if (in_record)
                    {
                        sw.WriteLine();
                        UpdateStatus?.Invoke(this, EventArgs.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                myException = ex;
            }
        }
    }
}
