// Stand-in for the outside catalogue services the editor's network libraries call (oclc_api, alma_api, koha_api, melinked_data):
// the OCLC token service, WorldCat Metadata API (/bib/data, /bib/validateFull, /ih/data, /lbd/data), WorldCat Search SRU, Classify,
// FAST records, the LC linked data service (known-label lookup, authority MARCXML, SPARQL endpoint), Alma's bibs/holdings API
// and Koha's biblios API. An HttpListener on 127.0.0.1:<port> working over the files of a data folder:
//   keys.txt             one line per client: "oclc <wskey> <secret>", "alma <apikey>", "koha <client_id> <secret>"
//   worldcat.xml, lbd.xml, alma.xml, alma_holdings.xml, koha.xml   MARCXML collections, written back on every change
//   authorities.xml      MARCXML authority records (001 n... = names, sh... = subjects, fst... = FAST)
//   holdings.txt         WorldCat holdings, one line per held record: "<oclc number> <institution symbol>"
// A key, token or password not in keys.txt is refused.
// Usage: mono CatalogServices.exe <port> <data folder>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace CatalogServices
{
    public static partial class Program
    {
        internal static readonly XNamespace Marc = "http://www.loc.gov/MARC21/slim";
        static string _data = "";
        internal static string BaseUrl = "";
        static readonly HashSet<string> Tokens = new HashSet<string>();

        public static void Main(string[] args)
        {
            _data = args[1];
            BaseUrl = "http://127.0.0.1:" + int.Parse(args[0]);
            var listener = new HttpListener();
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            Console.WriteLine("Catalogue services stand-in listening on " + BaseUrl + "/");
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    Handle(context.Request, context.Response);
                }
                catch (Exception ex)
                {
                    Reply(context.Response, 500, "text/plain", ex.ToString());
                }
            }
        }

        static void Handle(HttpListenerRequest req, HttpListenerResponse res)
        {
            string path = req.Url.AbsolutePath;
            string body = "";
            if (req.HasEntityBody)
                using (var reader = new StreamReader(req.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();

            if (path == "/token") OclcToken(req, res);
            else if (path.StartsWith("/bib/") || path.StartsWith("/lbd/") || path.StartsWith("/ih/")) Metadata(req, res, path, body);
            else if (path.StartsWith("/webservices/catalog/search/")) Sru(req, res);
            else if (path == "/classify2/Classify") Classify(req, res);
            else if (path.StartsWith("/fast/")) Fast(res, path);
            else if (path.StartsWith("/authorities/") || path == "/sparql") LinkedData(req, res, body);
            else if (path.StartsWith("/almaws/v1/")) Alma(req, res, path, body);
            else if (path.StartsWith("/api/v1/")) Koha(req, res, path, body);
            else Reply(res, 404, "text/plain", "No such service: " + path);
        }

        // ---------- shared ----------

        internal static void Reply(HttpListenerResponse res, int status, string type, string text)
        {
            res.StatusCode = status;
            res.ContentType = type + "; charset=utf-8";
            byte[] data = Encoding.UTF8.GetBytes(text ?? "");
            res.ContentLength64 = data.Length;
            res.OutputStream.Write(data, 0, data.Length);
            res.OutputStream.Close();
        }

        /// <summary>Whether keys.txt has the line "service values...".</summary>
        static bool KeyMatches(string service, params string[] values)
        {
            string file = Path.Combine(_data, "keys.txt");
            if (!File.Exists(file)) return false;
            foreach (string line in File.ReadAllLines(file))
            {
                var parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == values.Length + 1 && parts[0] == service && parts.Skip(1).SequenceEqual(values)) return true;
            }
            return false;
        }

        static string NewToken()
        {
            string token = Guid.NewGuid().ToString("N");
            Tokens.Add(token);
            return token;
        }

        static bool HasToken(HttpListenerRequest req)
        {
            string auth = req.Headers["Authorization"] ?? "";
            return auth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) && Tokens.Contains(auth.Substring(7).Trim());
        }

        static string[] Basic(HttpListenerRequest req)
        {
            string auth = req.Headers["Authorization"] ?? "";
            if (!auth.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return null;
            return Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6).Trim())).Split(new[] { ':' }, 2);
        }

        internal static List<XElement> Load(string name)
        {
            string file = Path.Combine(_data, name);
            if (!File.Exists(file)) return new List<XElement>();
            return XElement.Load(file).Elements(Marc + "record").ToList();
        }

        internal static void Save(string name, List<XElement> records)
        {
            new XElement(Marc + "collection", records).Save(Path.Combine(_data, name));
        }

        /// <summary>The record element of a MARCXML text, in the MARC namespace whatever it was sent in.</summary>
        internal static XElement ParseRecord(string xml)
        {
            var root = XElement.Parse(xml);
            var rec = root.Elements().Any(e => e.Name.LocalName == "leader")
                ? root : root.Descendants().First(e => e.Name.LocalName == "record" && e.Elements().Any(c => c.Name.LocalName == "leader"));
            rec = new XElement(rec);
            foreach (var e in rec.DescendantsAndSelf())
            {
                e.Name = Marc + e.Name.LocalName;
                e.Attributes().Where(a => a.IsNamespaceDeclaration).Remove();
            }
            return rec;
        }

        /// <summary>The record without namespace (as Alma sends records).</summary>
        static XElement Plain(XElement rec)
        {
            var copy = new XElement(rec);
            foreach (var e in copy.DescendantsAndSelf())
            {
                e.Name = e.Name.LocalName;
                e.Attributes().Where(a => a.IsNamespaceDeclaration).Remove();
            }
            return copy;
        }

        internal static string Control(XElement rec, string tag)
        {
            return rec.Elements(Marc + "controlfield").FirstOrDefault(e => (string)e.Attribute("tag") == tag)?.Value.Trim() ?? "";
        }

        static void SetControl(XElement rec, string tag, string value)
        {
            var field = rec.Elements(Marc + "controlfield").FirstOrDefault(e => (string)e.Attribute("tag") == tag);
            if (field != null) { field.Value = value; return; }
            var after = rec.Elements(Marc + "controlfield").LastOrDefault(e => string.CompareOrdinal((string)e.Attribute("tag"), tag) < 0);
            var added = new XElement(Marc + "controlfield", new XAttribute("tag", tag), value);
            if (after != null) after.AddAfterSelf(added);
            else rec.Element(Marc + "leader").AddAfterSelf(added);
        }

        internal static IEnumerable<XElement> Fields(XElement rec, string tag)
        {
            return rec.Elements(Marc + "datafield").Where(e => ((string)e.Attribute("tag")).StartsWith(tag));
        }

        internal static IEnumerable<string> Subfields(XElement rec, string tag, string code)
        {
            return Fields(rec, tag).SelectMany(f => f.Elements(Marc + "subfield")).Where(s => (string)s.Attribute("code") == code).Select(s => s.Value.Trim());
        }

        static long NextNumber(IEnumerable<XElement> records, long first)
        {
            long max = first - 1;
            foreach (var r in records)
            {
                long n;
                if (long.TryParse(new string(Control(r, "001").Where(char.IsDigit).ToArray()), out n) && n > max) max = n;
            }
            return max + 1;
        }

        static string Json(string value)
        {
            return "\"" + value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
