// Stand-in for the outside OAI-PMH repositories and SRU servers the editor harvests and searches (oai2, sru).
// An HttpListener on 127.0.0.1:<port> over the records of one MARCXML file:
//   /oai  OAI-PMH 2.0: Identify, ListMetadataFormats (marc21, oai_dc), GetRecord, ListRecords with set, from,
//         until and resumption tokens (pageSize records a page). A record's identifier is oai:local:<001>, its
//         datestamp the day of its 005, its sets the values of its 852 $b.
//   /sru  SRU 1.1 searchRetrieve: CQL clauses index=term joined by and/or/not over the indexes title (245),
//         author (1XX/7XX $a) and isbn (020 $a), with startRecord/maximumRecords; records as MARCXML or Dublin Core.
// Usage: mono OaiSruServer.exe <port> <records.xml> [pageSize]
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace OaiSruServer
{
    public static class Program
    {
        const string MarcNs = "http://www.loc.gov/MARC21/slim";
        const string OaiNs = "http://www.openarchives.org/OAI/2.0/";
        const string SrwNs = "http://www.loc.gov/zing/srw/";
        const string DcNs = "http://purl.org/dc/elements/1.1/";
        const string OaiDcNs = "http://www.openarchives.org/OAI/2.0/oai_dc/";

        class Rec
        {
            public XmlElement Xml;
            public string Id, Datestamp;
            public List<string> Sets, Titles, Authors, Isbns;
        }

        class SruError : Exception
        {
            public readonly int Code;
            public SruError(int code, string message) : base(message) { Code = code; }
        }

        static List<Rec> records;
        static int pageSize;

        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            records = Load(args[1]);
            pageSize = args.Length > 2 ? int.Parse(args[2]) : 10;

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("listening on http://127.0.0.1:" + port + "/ (" + records.Count + " records)");
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                string body;
                try
                {
                    string path = ctx.Request.Url.AbsolutePath.TrimEnd('/');
                    if (path == "/oai") body = Oai(ctx.Request.QueryString, ctx.Request.Url.GetLeftPart(UriPartial.Path));
                    else if (path == "/sru") body = Sru(ctx.Request.QueryString);
                    else { ctx.Response.StatusCode = 404; body = "not found"; }
                }
                catch (Exception e)
                {
                    ctx.Response.StatusCode = 500;
                    body = e.Message;
                }
                byte[] bytes = new UTF8Encoding(false).GetBytes(body);
                ctx.Response.ContentType = "text/xml; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        static List<Rec> Load(string file)
        {
            var doc = new XmlDocument();
            doc.Load(file);
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("m", MarcNs);
            string fileDay = File.GetLastWriteTimeUtc(file).ToString("yyyy-MM-dd");
            var list = new List<Rec>();
            foreach (XmlElement r in doc.SelectNodes("//m:record", ns))
            {
                string Control(string tag) => r.SelectSingleNode("m:controlfield[@tag='" + tag + "']", ns)?.InnerText.Trim() ?? "";
                List<string> Sub(string tags, string codes) =>
                    r.SelectNodes("m:datafield", ns).Cast<XmlElement>().Where(f => tags.Split(',').Contains(f.GetAttribute("tag")))
                     .Select(f => string.Join(" ", f.SelectNodes("m:subfield", ns).Cast<XmlElement>()
                                                     .Where(s => codes.Contains(s.GetAttribute("code"))).Select(s => s.InnerText.Trim())))
                     .Where(s => s.Length > 0).ToList();
                string d005 = Control("005");
                list.Add(new Rec
                {
                    Xml = r,
                    Id = "oai:local:" + Control("001"),
                    Datestamp = d005.Length >= 8 ? d005.Substring(0, 4) + "-" + d005.Substring(4, 2) + "-" + d005.Substring(6, 2) : fileDay,
                    Sets = Sub("852", "b"),
                    Titles = Sub("245", "abnp"),
                    Authors = Sub("100,110,111,700,710,711", "a"),
                    Isbns = Sub("020", "a").Select(Isbn).ToList()
                });
            }
            return list;
        }

        static string Isbn(string s) => Regex.Replace(s.Split(' ')[0].ToUpperInvariant(), "[^0-9X]", "");

        // ---------------------------------------------------------------- OAI-PMH

        static string Oai(NameValueCollection q, string baseUrl)
        {
            var sb = new StringBuilder();
            using (var w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = false }))
            {
                w.WriteStartElement("OAI-PMH", OaiNs);
                w.WriteElementString("responseDate", OaiNs, DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ"));
                w.WriteStartElement("request", OaiNs);
                // The arguments are echoed as attributes even for badVerb and badArgument answers,
                // unlike OAI-PMH, which wants only the base URL there.
                foreach (string k in q.AllKeys) if (k != null) w.WriteAttributeString(k, q[k]);
                w.WriteString(baseUrl);
                w.WriteEndElement();
                string verb = q["verb"];
                // ListIdentifiers and ListSets get badVerb in this stub, unlike an OAI-PMH
                // repository, which must serve all six verbs.
                string error = verb == "Identify" ? Identify(w, baseUrl)
                             : verb == "ListMetadataFormats" ? ListMetadataFormats(w)
                             : verb == "GetRecord" ? GetRecord(w, q)
                             : verb == "ListRecords" ? ListRecords(w, q)
                             : "badVerb|Illegal OAI verb";
                if (error != null)
                {
                    w.WriteStartElement("error", OaiNs);
                    w.WriteAttributeString("code", error.Split('|')[0]);
                    w.WriteString(error.Split('|')[1]);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            return sb.ToString().Replace("encoding=\"utf-16\"", "encoding=\"UTF-8\"");
        }

        static string Identify(XmlWriter w, string baseUrl)
        {
            w.WriteStartElement("Identify", OaiNs);
            w.WriteElementString("repositoryName", OaiNs, "Local record file");
            w.WriteElementString("baseURL", OaiNs, baseUrl);
            w.WriteElementString("protocolVersion", OaiNs, "2.0");
            w.WriteElementString("adminEmail", OaiNs, "root@localhost");
            w.WriteElementString("earliestDatestamp", OaiNs, records.Select(r => r.Datestamp).DefaultIfEmpty("1970-01-01").Min());
            w.WriteElementString("deletedRecord", OaiNs, "no");
            w.WriteElementString("granularity", OaiNs, "YYYY-MM-DD");
            w.WriteEndElement();
            return null;
        }

        static string ListMetadataFormats(XmlWriter w)
        {
            w.WriteStartElement("ListMetadataFormats", OaiNs);
            foreach (var f in new[] { new[] { "marc21", "http://www.loc.gov/standards/marcxml/schema/MARC21slim.xsd", MarcNs },
                                      new[] { "oai_dc", "http://www.openarchives.org/OAI/2.0/oai_dc.xsd", OaiDcNs } })
            {
                w.WriteStartElement("metadataFormat", OaiNs);
                w.WriteElementString("metadataPrefix", OaiNs, f[0]);
                w.WriteElementString("schema", OaiNs, f[1]);
                w.WriteElementString("metadataNamespace", OaiNs, f[2]);
                w.WriteEndElement();
            }
            w.WriteEndElement();
            return null;
        }

        static string GetRecord(XmlWriter w, NameValueCollection q)
        {
            string prefix = q["metadataPrefix"];
            if (q["identifier"] == null || prefix == null) return "badArgument|identifier and metadataPrefix are required";
            if (prefix != "marc21" && prefix != "oai_dc") return "cannotDisseminateFormat|" + prefix + " is not served";
            Rec rec = records.FirstOrDefault(r => r.Id == q["identifier"]);
            if (rec == null) return "idDoesNotExist|" + q["identifier"];
            w.WriteStartElement("GetRecord", OaiNs);
            WriteOaiRecord(w, rec, prefix);
            w.WriteEndElement();
            return null;
        }

        // A token is prefix:set:from:until:offset of the next page.
        static string ListRecords(XmlWriter w, NameValueCollection q)
        {
            string prefix = q["metadataPrefix"], set = q["set"] ?? "", from = q["from"] ?? "", until = q["until"] ?? "";
            int offset = 0;
            if (q["resumptionToken"] != null)
            {
                string[] t = q["resumptionToken"].Split(':');
                // Any argument beside verb and the token gives badResumptionToken here, unlike
                // OAI-PMH, which names badArgument because the token is an exclusive argument.
                if (q.Count > 2 || t.Length != 5 || !int.TryParse(t[4], out offset) || offset < 0)
                    return "badResumptionToken|" + q["resumptionToken"];
                prefix = t[0]; set = t[1]; from = t[2]; until = t[3];
            }
            else if (prefix == null) return "badArgument|metadataPrefix is required";
            if (prefix != "marc21" && prefix != "oai_dc") return "cannotDisseminateFormat|" + prefix + " is not served";
            var day = new Regex(@"^(\d{4}-\d{2}-\d{2})?$");
            if (!day.IsMatch(from) || !day.IsMatch(until)) return "badArgument|from and until are days (YYYY-MM-DD)";

            var hits = records.Where(r => (set == "" || r.Sets.Contains(set))
                                          && (from == "" || string.CompareOrdinal(r.Datestamp, from) >= 0)
                                          && (until == "" || string.CompareOrdinal(r.Datestamp, until) <= 0)).ToList();
            if (hits.Count == 0) return "noRecordsMatch|No records match";
            if (offset >= hits.Count) return "badResumptionToken|" + q["resumptionToken"];

            w.WriteStartElement("ListRecords", OaiNs);
            foreach (Rec r in hits.Skip(offset).Take(pageSize)) WriteOaiRecord(w, r, prefix);
            if (hits.Count > pageSize)
            {
                w.WriteStartElement("resumptionToken", OaiNs);
                w.WriteAttributeString("completeListSize", hits.Count.ToString());
                w.WriteAttributeString("cursor", offset.ToString());
                int next = offset + pageSize;
                if (next < hits.Count) w.WriteString(string.Join(":", prefix, set, from, until, next));
                w.WriteEndElement();
            }
            w.WriteEndElement();
            return null;
        }

        static void WriteOaiRecord(XmlWriter w, Rec r, string prefix)
        {
            w.WriteStartElement("record", OaiNs);
            w.WriteStartElement("header", OaiNs);
            w.WriteElementString("identifier", OaiNs, r.Id);
            w.WriteElementString("datestamp", OaiNs, r.Datestamp);
            foreach (string s in r.Sets) w.WriteElementString("setSpec", OaiNs, s);
            w.WriteEndElement();
            w.WriteStartElement("metadata", OaiNs);
            if (prefix == "oai_dc") WriteDc(w, r); else r.Xml.WriteTo(w);
            w.WriteEndElement();
            w.WriteEndElement();
        }

        static void WriteDc(XmlWriter w, Rec r)
        {
            w.WriteStartElement("oai_dc", "dc", OaiDcNs);
            w.WriteAttributeString("xmlns", "dc", null, DcNs);
            foreach (string t in r.Titles) w.WriteElementString("title", DcNs, t);
            foreach (string a in r.Authors) w.WriteElementString("creator", DcNs, a);
            foreach (string i in r.Isbns) w.WriteElementString("identifier", DcNs, "ISBN " + i);
            w.WriteEndElement();
        }

        // ---------------------------------------------------------------- SRU

        static string Sru(NameValueCollection q)
        {
            var sb = new StringBuilder();
            using (var w = XmlWriter.Create(sb))
            {
                w.WriteStartElement("searchRetrieveResponse", SrwNs);
                w.WriteElementString("version", SrwNs, q["version"] ?? "1.1");
                try
                {
                    // explain is not served and gets diagnostic 4 like any other operation, unlike
                    // SRU 1.1, where servers must answer explain.
                    if (q["operation"] != "searchRetrieve") throw new SruError(4, "Unsupported operation");
                    if (string.IsNullOrWhiteSpace(q["query"])) throw new SruError(7, "Mandatory parameter not supplied: query");
                    string schema = (q["recordSchema"] ?? "marcxml").ToLowerInvariant();
                    bool dc = schema == "dc" || schema == "info:srw/schema/1/dc-v1.1";
                    if (!dc && schema != "marcxml" && schema != "marc21" && schema != "info:srw/schema/1/marcxml-v1.1")
                        throw new SruError(66, "Unknown schema for retrieval: " + schema);
                    int start = Number(q["startRecord"], 1), max = Number(q["maximumRecords"], 10);
                    if (start < 1) throw new SruError(6, "Unsupported parameter value: startRecord");
                    var filter = Parse(Tokens(q["query"]));
                    var hits = records.Where(filter).ToList();
                    if (hits.Count > 0 && start > hits.Count) throw new SruError(61, "First record position out of range");

                    w.WriteElementString("numberOfRecords", SrwNs, hits.Count.ToString());
                    var page = hits.Skip(start - 1).Take(max).ToList();
                    if (page.Count > 0)
                    {
                        w.WriteStartElement("records", SrwNs);
                        for (int i = 0; i < page.Count; i++)
                        {
                            w.WriteStartElement("record", SrwNs);
                            w.WriteElementString("recordSchema", SrwNs, dc ? "info:srw/schema/1/dc-v1.1" : "info:srw/schema/1/marcxml-v1.1");
                            w.WriteElementString("recordPacking", SrwNs, "xml");
                            w.WriteStartElement("recordData", SrwNs);
                            if (dc) WriteDc(w, page[i]); else page[i].Xml.WriteTo(w);
                            w.WriteEndElement();
                            w.WriteElementString("recordPosition", SrwNs, (start + i).ToString());
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                    }
                    if (start - 1 + page.Count < hits.Count)
                        w.WriteElementString("nextRecordPosition", SrwNs, (start + page.Count).ToString());
                }
                catch (SruError e)
                {
                    w.WriteElementString("numberOfRecords", SrwNs, "0");
                    w.WriteStartElement("diagnostics", SrwNs);
                    w.WriteStartElement("diagnostic", "http://www.loc.gov/zing/srw/diagnostic/");
                    w.WriteElementString("uri", "info:srw/diagnostic/1/" + e.Code);
                    w.WriteElementString("message", e.Message);
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            return sb.ToString().Replace("encoding=\"utf-16\"", "encoding=\"UTF-8\"");
        }

        static int Number(string s, int fallback)
        {
            if (string.IsNullOrEmpty(s)) return fallback;
            if (!int.TryParse(s, out int n)) throw new SruError(6, "Unsupported parameter value: " + s);
            return n;
        }

        static List<string> Tokens(string cql) =>
            Regex.Matches(cql, "\"((?:[^\"\\\\]|\\\\.)*)\"|[()=]|[^\\s()=\"]+").Cast<Match>()
                 .Select(m => m.Groups[1].Success ? "\"" + m.Groups[1].Value : m.Value).ToList();

        // query := clause (("and"|"or"|"not") clause)* , evaluated left to right;
        // clause := "(" query ")" | [index "="] term. A term with no index searches every index.
        static Func<Rec, bool> Parse(List<string> tokens)
        {
            int pos = 0;
            Func<Rec, bool> result = Query(tokens, ref pos);
            if (pos != tokens.Count) throw new SruError(10, "Query syntax error at " + tokens[pos]);
            return result;
        }

        static Func<Rec, bool> Query(List<string> t, ref int pos)
        {
            Func<Rec, bool> left = Clause(t, ref pos);
            while (pos < t.Count && new[] { "and", "or", "not" }.Contains(t[pos].ToLowerInvariant()))
            {
                string op = t[pos++].ToLowerInvariant();
                Func<Rec, bool> a = left, b = Clause(t, ref pos);
                left = op == "and" ? (r => a(r) && b(r)) : op == "or" ? (Func<Rec, bool>)(r => a(r) || b(r)) : (r => a(r) && !b(r));
            }
            return left;
        }

        static Func<Rec, bool> Clause(List<string> t, ref int pos)
        {
            if (pos >= t.Count) throw new SruError(10, "Query syntax error: clause expected");
            if (t[pos] == "(")
            {
                pos++;
                Func<Rec, bool> inner = Query(t, ref pos);
                if (pos >= t.Count || t[pos++] != ")") throw new SruError(10, "Query syntax error: ) expected");
                return inner;
            }
            string index = "any";
            // Only the relation = is read, so CQL relations such as all, any or exact end in
            // syntax error 10 in this stub.
            if (pos + 1 < t.Count && t[pos + 1] == "=") { index = t[pos].ToLowerInvariant(); pos += 2; }
            if (pos >= t.Count || t[pos] == "(" || t[pos] == ")" || t[pos] == "=") throw new SruError(10, "Query syntax error: term expected");
            string term = t[pos++].TrimStart('"');
            int dot = index.LastIndexOf('.');
            string name = index.Substring(dot + 1);
            switch (name)
            {
                case "title": case "ti":
                    return r => Words(r.Titles, term);
                case "author": case "creator": case "au": case "name":
                    return r => Words(r.Authors, term);
                case "isbn":
                    return r => r.Isbns.Contains(Isbn(term));
                case "any": case "serverchoice": case "kw": case "keyword":
                    return r => Words(r.Titles, term) || Words(r.Authors, term) || r.Isbns.Contains(Isbn(term));
                default:
                    throw new SruError(16, "Unsupported index: " + index);
            }
        }

        // Every word of the term is a word of one of the values (case and punctuation ignored).
        static bool Words(List<string> values, string term)
        {
            var wanted = WordList(term);
            return wanted.Count > 0 && values.Any(v => { var have = WordList(v); return wanted.All(have.Contains); });
        }

        static List<string> WordList(string s) =>
            Regex.Matches(s.Normalize(NormalizationForm.FormC).ToLowerInvariant(), @"[\p{L}\p{N}]+").Cast<Match>().Select(m => m.Value).ToList();
    }
}
