// Stand-in for the LC linked data service (known-label lookup, authority MARCXML, SPARQL endpoint): part of CatalogServices.
// Works over authorities.xml; the SPARQL endpoint answers from an RDF graph (SKOS labels) built from it with dotNetRdf.
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using VDS.RDF;
using VDS.RDF.Parsing;
using VDS.RDF.Query;
using VDS.RDF.Query.Datasets;
using VDS.RDF.Writing;

namespace CatalogServices
{
    /// <summary>Text written as UTF-8 (the XML declaration says so).</summary>
    sealed class Utf8Writer : System.IO.StringWriter
    {
        public override Encoding Encoding => Encoding.UTF8;
    }

    public static partial class Program
    {
        const string Skos = "http://www.w3.org/2004/02/skos/core#";

        static string Scheme(string id)
        {
            return id.StartsWith("sh") ? "subjects" : id.StartsWith("fst") ? "fast" : "names";
        }

        static string AuthorityUri(XElement rec)
        {
            string id = Control(rec, "001");
            return BaseUrl + "/authorities/" + Scheme(id) + "/" + id;
        }

        /// <summary>A heading as a label: name parts joined with spaces, subdivisions (v, x, y, z) with "--".</summary>
        static string Label(XElement field)
        {
            var sb = new StringBuilder();
            foreach (var sf in field.Elements(Marc + "subfield"))
            {
                string code = (string)sf.Attribute("code");
                if (!char.IsLetter(code[0]) || code == "w") continue;
                string text = sf.Value.Trim();
                if (sb.Length == 0) sb.Append(text);
                else if ("vxyz".Contains(code)) sb.Append("--").Append(text.TrimEnd('.', ' '));
                else sb.Append(' ').Append(text);
            }
            string label = sb.ToString().TrimEnd(',', ';', ':', '/', ' ');
            if (label.EndsWith(".") && !(label.Length > 2 && char.IsUpper(label[label.Length - 2]) && !char.IsLetter(label[label.Length - 3])))
                label = label.Substring(0, label.Length - 1);
            return label;
        }

        static IGraph AuthorityGraph()
        {
            var g = new Graph();
            g.NamespaceMap.AddNamespace("skos", new Uri(Skos));
            var type = g.CreateUriNode(new Uri("http://www.w3.org/1999/02/22-rdf-syntax-ns#type"));
            var concept = g.CreateUriNode(new Uri(Skos + "Concept"));
            var pref = g.CreateUriNode(new Uri(Skos + "prefLabel"));
            var alt = g.CreateUriNode(new Uri(Skos + "altLabel"));
            foreach (var rec in Load("authorities.xml"))
            {
                var subject = g.CreateUriNode(new Uri(AuthorityUri(rec)));
                g.Assert(subject, type, concept);
                foreach (var f in Fields(rec, "1")) g.Assert(subject, pref, g.CreateLiteralNode(Label(f)));
                foreach (var f in Fields(rec, "4")) g.Assert(subject, alt, g.CreateLiteralNode(Label(f)));
            }
            return g;
        }

        static void LinkedData(HttpListenerRequest req, HttpListenerResponse res, string body)
        {
            if (req.Url.AbsolutePath == "/sparql") { Sparql(req, res, body); return; }

            // /authorities/[scheme/]label/{term} and /authorities/{scheme}/{id}.marcxml.xml
            var parts = req.RawUrl.Split('?')[0].Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            var records = Load("authorities.xml");
            int at = Array.IndexOf(parts, "label");
            if (at > 0 && at == parts.Length - 2)
            {
                string term = parts[at + 1];
                string scheme = at == 2 ? parts[1] : "";
                var rec = records.Where(r => scheme == "" || Scheme(Control(r, "001")) == scheme)
                                 .FirstOrDefault(r => Fields(r, "1").Any(f => string.Equals(Label(f), term, StringComparison.OrdinalIgnoreCase)))
                       ?? records.Where(r => scheme == "" || Scheme(Control(r, "001")) == scheme)
                                 .FirstOrDefault(r => Fields(r, "4").Any(f => string.Equals(Label(f), term, StringComparison.OrdinalIgnoreCase)));
                if (rec == null) { Reply(res, 404, "text/plain", "No authority labelled " + term); return; }
                res.Headers["X-Uri"] = AuthorityUri(rec);
                res.Headers["X-PrefLabel"] = Uri.EscapeDataString(Label(Fields(rec, "1").First()));
                res.RedirectLocation = AuthorityUri(rec);
                Reply(res, 302, "text/plain", "");
                return;
            }
            if (parts.Length == 3 && parts[2].EndsWith(".marcxml.xml"))
            {
                string id = parts[2].Substring(0, parts[2].Length - ".marcxml.xml".Length);
                var rec = records.FirstOrDefault(r => Control(r, "001") == id && Scheme(id) == parts[1]);
                if (rec == null) Reply(res, 404, "text/plain", "Not found: " + id);
                else Reply(res, 200, "application/marcxml+xml", rec.ToString());
                return;
            }
            Reply(res, 404, "text/plain", "Not found");
        }

        static void Sparql(HttpListenerRequest req, HttpListenerResponse res, string body)
        {
            string query = req.QueryString["query"];
            // A form body is read only when query= comes first, and a body sent as
            // application/sparql-query is not read at all; the SPARQL 1.1 Protocol allows both.
            if (query == null && body.StartsWith("query=")) query = Uri.UnescapeDataString(body.Substring(6).Replace('+', ' '));
            object result;
            try
            {
                result = new LeviathanQueryProcessor(new InMemoryDataset(AuthorityGraph())).ProcessQuery(new SparqlQueryParser().ParseFromString(query ?? ""));
            }
            catch (RdfException ex)
            {
                Reply(res, 400, "text/plain", ex.Message);
                return;
            }
            string accept = req.Headers["Accept"] ?? "";
            var sw = new Utf8Writer();
            string type;
            if (result is SparqlResultSet set)
            {
                if (accept.Contains("text/csv")) { new SparqlCsvWriter().Save(set, sw); type = "text/csv"; }
                else if (accept.Contains("json")) { new SparqlJsonWriter().Save(set, sw); type = "application/sparql-results+json"; }
                else if (accept.StartsWith("application/rdf+xml")) { new SparqlRdfWriter(new RdfXmlWriter()).Save(set, sw); type = "application/rdf+xml"; }
                else { new SparqlXmlWriter().Save(set, sw); type = "application/sparql-results+xml"; }
            }
            else
            {
                var graph = (IGraph)result;
                if (accept.Contains("text/csv")) { new CsvWriter().Save(graph, sw); type = "text/csv"; }
                else if (accept.StartsWith("application/sparql-results+json")) { new RdfJsonWriter().Save(graph, sw); type = "application/json"; }
                else { new RdfXmlWriter().Save(graph, sw); type = "application/rdf+xml"; }
            }
            Reply(res, 200, type, sw.ToString());
        }
    }
}
