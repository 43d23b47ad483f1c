// Stand-in for the OCLC services (token service, WorldCat Metadata API, WorldCat Search SRU, Classify, FAST): part of CatalogServices.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace CatalogServices
{
    public static partial class Program
    {
        static readonly XNamespace Oclc = "http://worldcat.org/xmlschemas/response";

        static void OclcToken(HttpListenerRequest req, HttpListenerResponse res)
        {
            var basic = Basic(req);
            if (req.HttpMethod != "POST" || basic == null || basic.Length != 2 || !KeyMatches("oclc", basic[0], basic[1]))
            {
                Reply(res, 401, "application/json", "{\"type\":\"http://worldcat.org/problem/unauthorized\",\"title\":\"Unauthorized\",\"detail\":\"WSKey or secret is not valid\"}");
                return;
            }
            // Any scope asked for is granted without checking it against the key, and the token
            // issued here never expires, though expires_in is sent; real OCLC access tokens are
            // limited to the scopes of the WSKey and stop working after that time.
            Reply(res, 200, "application/json", "{\"access_token\":" + Json(NewToken()) + ",\"token_type\":\"bearer\",\"expires_in\":1199," +
                "\"scope\":" + Json(req.QueryString["scope"] ?? "") + ",\"context_institution_id\":" + Json(req.QueryString["contextInstitutionId"] ?? "") +
                ",\"principalID\":" + Json(req.QueryString["principalID"] ?? "") + "}");
        }

        static void OclcError(HttpListenerResponse res, int status, string code, string message)
        {
            var error = new XElement(Oclc + "error", new XAttribute(XNamespace.Xmlns + "oclc", Oclc.NamespaceName),
                new XElement(Oclc + "code", new XAttribute("type", "application"), code), new XElement(Oclc + "message", message));
            Reply(res, status, "application/xml", error.ToString());
        }

        /// <summary>/bib/data[/n], /bib/validateFull, /ih/data, /lbd/data[/n]: WorldCat records in worldcat.xml, local bibliographic data in lbd.xml.</summary>
        static void Metadata(HttpListenerRequest req, HttpListenerResponse res, string path, string body)
        {
            if (!HasToken(req)) { OclcError(res, 401, "AUTHENTICATION_FAILURE", "The access token is missing or not valid"); return; }
            var parts = path.Trim('/').Split('/');
            if (parts[0] == "ih") { Holdings(req, res); return; }
            // Only leader length, 008 length and a 245 are checked here, while WorldCat validation
            // checks far more of the record.
            if (parts[1] == "validateFull")
            {
                var problems = Problems(ParseRecord(body));
                if (problems.Count == 0) Reply(res, 200, "application/xml", ParseRecord(body).ToString());
                else OclcError(res, 400, "VALIDATION_FAILURE", string.Join("; ", problems));
                return;
            }

            string store = parts[0] == "bib" ? "worldcat.xml" : "lbd.xml";
            var records = Load(store);
            string number = parts.Length > 2 ? Uri.UnescapeDataString(parts[2]) : "";
            var existing = records.FirstOrDefault(r => Control(r, "001") == number);
            switch (req.HttpMethod)
            {
                case "POST":
                {
                    var rec = ParseRecord(body);
                    var problems = Problems(rec);
                    if (problems.Count > 0) { OclcError(res, 400, "VALIDATION_FAILURE", string.Join("; ", problems)); return; }
                    SetControl(rec, "001", NextNumber(records, 1).ToString());
                    SetControl(rec, "003", "OCoLC");
                    records.Add(rec);
                    Save(store, records);
                    Reply(res, 201, "application/xml", rec.ToString());
                    return;
                }
                case "PUT":
                {
                    if (existing == null) { OclcError(res, 404, "RECORD_NOT_FOUND", "Record " + number + " does not exist"); return; }
                    var rec = ParseRecord(body);
                    SetControl(rec, "001", number);
                    SetControl(rec, "003", "OCoLC");
                    records[records.IndexOf(existing)] = rec;
                    Save(store, records);
                    Reply(res, 200, "application/xml", rec.ToString());
                    return;
                }
                case "DELETE":
                    if (existing == null) { OclcError(res, 404, "RECORD_NOT_FOUND", "Record " + number + " does not exist"); return; }
                    records.Remove(existing);
                    Save(store, records);
                    Reply(res, 200, "application/xml", existing.ToString());
                    return;
                default:
                    if (existing == null) { OclcError(res, 404, "RECORD_NOT_FOUND", "Record " + number + " does not exist"); return; }
                    Reply(res, 200, "application/xml", existing.ToString());
                    return;
            }
        }

        /// <summary>/ih/data?oclcNumber=n&amp;inst=x: POST sets x's holding on WorldCat record n, DELETE unsets it (holdings.txt).</summary>
        static void Holdings(HttpListenerRequest req, HttpListenerResponse res)
        {
            string number = req.QueryString["oclcNumber"] ?? "", inst = req.QueryString["inst"] ?? "";
            if (!Load("worldcat.xml").Any(r => Control(r, "001") == number)) { OclcError(res, 404, "RECORD_NOT_FOUND", "Record " + number + " does not exist"); return; }
            string file = System.IO.Path.Combine(_data, "holdings.txt"), line = number + " " + inst;
            var lines = System.IO.File.Exists(file) ? System.IO.File.ReadAllLines(file).ToList() : new List<string>();
            if (req.HttpMethod == "DELETE" && !lines.Remove(line)) { OclcError(res, 409, "HOLDING_NOT_FOUND", inst + " does not hold record " + number); return; }
            if (req.HttpMethod == "POST" && !lines.Contains(line)) lines.Add(line);
            System.IO.File.WriteAllLines(file, lines);
            Reply(res, req.HttpMethod == "POST" ? 201 : 200, "application/xml", new XElement("holdings", new XElement("oclcNumber", number), new XElement("institution", inst),
                new XElement("holdingLibraryCode", req.QueryString["holdingLibraryCode"] ?? ""), new XElement("held", req.HttpMethod == "POST")).ToString());
        }

        static List<string> Problems(XElement rec)
        {
            var problems = new List<string>();
            if ((rec.Element(Marc + "leader")?.Value.Length ?? 0) != 24) problems.Add("Leader must be 24 characters");
            if (Control(rec, "008").Length != 40) problems.Add("008 must be 40 characters");
            if (!Fields(rec, "245").Any()) problems.Add("245 is required");
            return problems;
        }

        static string Digits(string s)
        {
            return new string(s.Where(c => char.IsDigit(c) || c == 'X' || c == 'x').ToArray()).ToUpperInvariant();
        }

        /// <summary>WorldCat Search SRU: CQL clauses "index relation "words"" joined by and/or, over worldcat.xml.</summary>
        static void Sru(HttpListenerRequest req, HttpListenerResponse res)
        {
            XNamespace srw = "http://www.loc.gov/zing/srw/";
            if (!KeyMatchesFirst("oclc", req.QueryString["wskey"] ?? ""))
            {
                Reply(res, 403, "application/xml", new XElement(srw + "searchRetrieveResponse", new XElement(srw + "numberOfRecords", 0),
                    new XElement(srw + "diagnostics", new XElement("message", "wskey not valid"))).ToString());
                return;
            }
            var records = Load("worldcat.xml");
            IEnumerable<XElement> hits = records;
            string query = req.QueryString["query"] ?? "";
            // Text that does not fit this clause pattern is skipped without a diagnostic, so a
            // query with no such clause returns every record; a real SRU server answers an
            // unsupported query with a diagnostic.
            var clauses = System.Text.RegularExpressions.Regex.Matches(query, "(?:(and|or)\\s+)?(\\S+)\\s+(any|all|=)\\s+\"([^\"]*)\"");
            foreach (System.Text.RegularExpressions.Match m in clauses)
            {
                var matching = records.Where(r => SruMatch(r, m.Groups[2].Value, m.Groups[3].Value, m.Groups[4].Value)).ToList();
                hits = m.Groups[1].Value == "or" ? hits.Union(matching) : hits.Intersect(matching);
            }
            var list = hits.ToList();
            int max = int.Parse(req.QueryString["maximumRecords"] ?? req.QueryString["maxrecords"] ?? "10");
            int start = int.Parse(req.QueryString["startRecord"] ?? "1");
            var response = new XElement(srw + "searchRetrieveResponse", new XElement(srw + "version", "1.1"), new XElement(srw + "numberOfRecords", list.Count),
                new XElement(srw + "records", list.Skip(start - 1).Take(max).Select((r, i) => new XElement(srw + "record",
                    new XElement(srw + "recordSchema", "info:srw/schema/1/marcxml"), new XElement(srw + "recordPacking", "xml"),
                    new XElement(srw + "recordData", r), new XElement(srw + "recordPosition", start + i)))));
            Reply(res, 200, "application/xml", response.ToString());
        }

        /// <summary>Whether keys.txt has a line "service key ...".</summary>
        static bool KeyMatchesFirst(string service, string key)
        {
            string file = System.IO.Path.Combine(_data, "keys.txt");
            return System.IO.File.Exists(file) && System.IO.File.ReadAllLines(file).Any(l =>
            {
                var p = l.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                return p.Length > 1 && p[0] == service && p[1] == key;
            });
        }

        static bool SruMatch(XElement rec, string index, string relation, string term)
        {
            var words = term.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(w => w.ToLowerInvariant()).ToList();
            if (index == "srw.lc")
            {
                var numbers = Fields(rec, "050").Concat(Fields(rec, "090"))
                    .Select(f => string.Concat(f.Elements(Marc + "subfield").Where(s => (string)s.Attribute("code") == "a" || (string)s.Attribute("code") == "b").Select(s => s.Value))
                    .Replace(" ", "").ToLowerInvariant()).ToList();
                Func<string, bool> hitLc = w => numbers.Any(n => n.StartsWith(w.Replace(" ", "")));
                return relation == "any" ? words.Any(hitLc) : words.All(hitLc);
            }
            string text;
            switch (index)
            {
                case "srw.ti": text = string.Join(" ", Subfields(rec, "245", "a").Concat(Subfields(rec, "245", "b"))); break;
                case "srw.au": text = string.Join(" ", Subfields(rec, "100", "a").Concat(Subfields(rec, "110", "a")).Concat(Subfields(rec, "700", "a"))); break;
                case "srw.bn": return Subfields(rec, "020", "a").Any(i => Digits(i) == Digits(term));
                default: return false;
            }
            var have = new HashSet<string>(text.ToLowerInvariant().Split(" .,:;/-()[]".ToCharArray(), StringSplitOptions.RemoveEmptyEntries));
            return relation == "any" ? words.Any(have.Contains) : words.All(have.Contains);
        }

        /// <summary>Classify: the records of worldcat.xml holding the standard number, their most frequent class numbers and FAST headings.</summary>
        static void Classify(HttpListenerRequest req, HttpListenerResponse res)
        {
            XNamespace c = "http://classify.oclc.org";
            if (!KeyMatchesFirst("oclc", req.QueryString["wskey"] ?? "")) { Reply(res, 401, "text/plain", "wskey not valid"); return; }
            var q = req.QueryString;
            Func<XElement, bool> match;
            if (q["isbn"] != null) match = r => Subfields(r, "020", "a").Any(i => Digits(i.Split(' ')[0]) == Digits(q["isbn"]));
            else if (q["issn"] != null) match = r => Subfields(r, "022", "a").Any(i => Digits(i) == Digits(q["issn"]));
            else if (q["lccn"] != null) match = r => Subfields(r, "010", "a").Any(i => i.Replace(" ", "") == q["lccn"].Replace(" ", ""));
            else if (q["oclc"] != null) match = r => Digits(Control(r, "001")) == Digits(q["oclc"]);
            else if (q["stdnbr"] != null) match = r => Subfields(r, "02", "a").Any(i => Digits(i) == Digits(q["stdnbr"]));
            else { Reply(res, 200, "application/xml", new XElement(c + "classify", new XElement(c + "response", new XAttribute("code", 100))).ToString()); return; }

            var works = Load("worldcat.xml").Where(match).ToList();
            if (works.Count == 0) { Reply(res, 200, "application/xml", new XElement(c + "classify", new XElement(c + "response", new XAttribute("code", 102))).ToString()); return; }
            bool summary = q["summary"] != "false";
            Func<string, XElement> popular = tag =>
            {
                var best = works.SelectMany(r => Subfields(r, tag, "a").Take(1)).GroupBy(x => x).OrderByDescending(g => g.Count()).FirstOrDefault();
                return best == null ? null : new XElement(c + "mostPopular", new XAttribute("holdings", best.Count()), new XAttribute("nsfa", best.Key), new XAttribute("sfa", best.Key));
            };
            var recommendations = new XElement(c + "recommendations");
            if (!summary)
            {
                var fast = works.SelectMany(r => Fields(r, "6")).Where(f => f.Elements(Marc + "subfield").Any(s => (string)s.Attribute("code") == "2" && s.Value == "fast"))
                    .Select(f => new { id = f.Elements(Marc + "subfield").Where(s => (string)s.Attribute("code") == "0").Select(s => s.Value.Replace("(OCoLC)", "")).FirstOrDefault(),
                                       heading = f.Elements(Marc + "subfield").First(s => (string)s.Attribute("code") == "a").Value })
                    .Where(h => h.id != null).GroupBy(h => h.id);
                recommendations.Add(new XElement(c + "fast", new XElement(c + "headings", fast.Select(g => new XElement(c + "heading",
                    new XAttribute("heldby", g.Count()), new XAttribute("ident", g.Key), new XAttribute("src", "fast"), g.First().heading)))));
            }
            recommendations.Add(new XElement(c + "ddc", popular("082")), new XElement(c + "lcc", popular("050")));
            Reply(res, 200, "application/xml", new XElement(c + "classify", new XElement(c + "response", new XAttribute("code", summary ? 0 : 2)),
                new XElement(c + "work", new XAttribute("editions", works.Count), Subfields(works[0], "245", "a").FirstOrDefault() ?? ""), recommendations).ToString());
        }

        /// <summary>/fast/{id}/marc21.xml: the FAST authority record with that 001 in authorities.xml.</summary>
        static void Fast(HttpListenerResponse res, string path)
        {
            string id = path.Split('/')[2];
            var rec = Load("authorities.xml").FirstOrDefault(r => Control(r, "001") == id);
            if (rec == null) Reply(res, 404, "text/plain", "Not found: " + id);
            else Reply(res, 200, "application/xml", rec.ToString());
        }
    }
}
