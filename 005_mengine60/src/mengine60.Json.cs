using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace mengine60
{
    // MARC-in-JSON: an array of {"leader": ..., "fields": [{"001": "..."}, {"245": {"ind1", "ind2", "subfields": [{"a": "..."}]}}]}.
    public partial class mengine60
    {
        /// <summary>Binary MARC (or mnemonic) file to a JSON array of records; returns the records written.</summary>
        public int ReadMARCtoJSON(ref string sSource, ref string sDest, ref int iStatus)
        {
            if (!File.Exists(sSource)) { iStatus = ERR_FILE_NOT_FOUND; return 0; }
            bool isTemp;
            string src = AsBinaryMarc(sSource, ref iStatus, out isTemp);
            int count = 0;
            using (var jw = new JsonTextWriter(new StreamWriter(sDest, false, new UTF8Encoding(false))) { Formatting = Formatting.Indented })
            {
                jw.WriteStartArray();
                // On cancel the loop only skips, so both arrays are still closed and the JSON
                // stays valid.
                foreach (string rec in File.ReadAllText(src, RawEncoding).Split(RT))
                {
                    string r = rec.Trim('\r', '\n', ' ', '\0');
                    if (r.Length == 0 || b_CancelEvent) continue;
                    string ldr;
                    List<KeyValuePair<string, string>> fields;
                    int err = 0;
                    // A record that cannot be parsed is left out and not counted; iStatus holds
                    // the last such error.
                    if (!ParseRecord(r, out ldr, out fields, ref err)) { iStatus = err; continue; }
                    bool utf8 = ldr[9] == 'a';
                    Func<string, string> text = s => utf8 ? ToUnicode(s) : ToUnicode(ToUTF8Bytes(s));
                    jw.WriteStartObject();
                    jw.WritePropertyName("leader");
                    // Leader position 9 is forced to 'a' because every value below is written as
                    // Unicode.
                    jw.WriteValue(ldr.Substring(0, 9) + "a" + ldr.Substring(10));
                    jw.WritePropertyName("fields");
                    jw.WriteStartArray();
                    foreach (var f in fields)
                    {
                        jw.WriteStartObject();
                        jw.WritePropertyName(f.Key);
                        if (IsControlTag(f.Key, f.Value))
                            jw.WriteValue(text(f.Value));
                        else
                        {
                            string[] parts = f.Value.Split(SF);
                            // Missing indicators come out as spaces.
                            string ind = parts[0].PadRight(2);
                            jw.WriteStartObject();
                            jw.WritePropertyName("ind1"); jw.WriteValue(ind.Substring(0, 1));
                            jw.WritePropertyName("ind2"); jw.WriteValue(ind.Substring(1, 1));
                            jw.WritePropertyName("subfields");
                            jw.WriteStartArray();
                            for (int i = 1; i < parts.Length; i++)
                            {
                                // Empty parts, such as two delimiters in a row, give no subfield.
                                if (parts[i].Length == 0) continue;
                                jw.WriteStartObject();
                                jw.WritePropertyName(parts[i].Substring(0, 1));
                                jw.WriteValue(text(parts[i].Substring(1)));
                                jw.WriteEndObject();
                            }
                            jw.WriteEndArray();
                            jw.WriteEndObject();
                        }
                        jw.WriteEndObject();
                    }
                    jw.WriteEndArray();
                    jw.WriteEndObject();
                    count++;
                    RaiseUpdateStatus();
                }
                jw.WriteEndArray();
            }
            if (isTemp) DeleteTemp(src);
            return count;
        }

        /// <summary>MARC-in-JSON (an array, one record object, or one object a line) to UTF-8
        /// binary MARC; returns the records written.</summary>
        public int ReadJSONtoMARC(ref string sSource, ref string sDest, ref int iStatus)
        {
            if (!File.Exists(sSource)) { iStatus = ERR_FILE_NOT_FOUND; return 0; }
            var records = new List<JToken>();
            try
            {
                // SupportMultipleContent lets a file hold several top-level values, as in one
                // record object per line; an array's elements become separate records.
                using (var jr = new JsonTextReader(new StreamReader(sSource, Encoding.UTF8)) { SupportMultipleContent = true })
                    while (jr.Read())
                    {
                        JToken t = JToken.ReadFrom(jr);
                        if (t is JArray) records.AddRange(t.Children());
                        else records.Add(t);
                    }
            }
            catch (JsonException e)
            {
                MARCEngine_LastError = e.Message;
                iStatus = ERR_FORMAT;
                return 0;
            }
            int count = 0;
            var sb = new StringBuilder();
            foreach (JToken rec in records)
            {
                // A missing or short leader is padded with blanks and a long one is cut to 24;
                // position 9 is forced to 'a' because the output is UTF-8.
                string ldr = ((string)rec["leader"] ?? "").PadRight(24);
                ldr = ldr.Substring(0, 9) + "a" + ldr.Substring(10, 14);
                var fields = new List<KeyValuePair<string, string>>();
                foreach (JObject f in rec["fields"] ?? new JArray())
                    foreach (JProperty p in f.Properties())
                    {
                        if (p.Value.Type != JTokenType.Object)
                        {
                            fields.Add(new KeyValuePair<string, string>(p.Name, FromUnicode((string)p.Value)));
                            continue;
                        }
                        var v = new StringBuilder();
                        // Only the first char of each indicator is kept; a missing or empty
                        // indicator becomes a space.
                        v.Append(((string)p.Value["ind1"] ?? " ").PadRight(1).Substring(0, 1));
                        v.Append(((string)p.Value["ind2"] ?? " ").PadRight(1).Substring(0, 1));
                        foreach (JObject sf in p.Value["subfields"] ?? new JArray())
                            foreach (JProperty code in sf.Properties())
                                v.Append(SF).Append(code.Name).Append(FromUnicode((string)code.Value));
                        fields.Add(new KeyValuePair<string, string>(p.Name, v.ToString()));
                    }
                // The number passed is one more than the count of records built so far, so it
                // skips records that failed. An empty result means the record is left out.
                string bin = BuildRecord(ldr, fields, ref iStatus, count + 1);
                if (bin.Length == 0) continue;
                sb.Append(bin);
                count++;
                RaiseUpdateStatus();
            }
            // The output is built in memory and written once; on a JSON parse error, nothing is
            // written.
            File.WriteAllText(sDest, sb.ToString(), RawEncoding);
            return count;
        }

        /// <summary>MARC-in-JSON to MARCXML.</summary>
        public bool ReadJSONtoXML(ref string sSource, ref string sDest, ref int iStatus)
        {
            string tmp = TempFile();
            ReadJSONtoMARC(ref sSource, ref tmp, ref iStatus);
            // Any error from the JSON step, including one from a single record, stops the XML
            // step. The temp file is removed either way.
            if (iStatus == 0)
                ReadMARCXML(ref tmp, ref sDest, true, ref iStatus);
            DeleteTemp(tmp);
            return iStatus == 0;
        }

        /// <summary>MARCXML to MARC-in-JSON.</summary>
        public int ReadXMLtoJSON(ref string sSource, ref string sDest, ref int iStatus)
        {
            string tmp = TempFile();
            int count = ReadMARCXMLtoMARC(ref sSource, ref tmp, ref iStatus);
            // If MARCXML reading fails, its record count is returned and no JSON is written.
            if (iStatus == 0)
                count = ReadMARCtoJSON(ref tmp, ref sDest, ref iStatus);
            DeleteTemp(tmp);
            return count;
        }
    }
}
