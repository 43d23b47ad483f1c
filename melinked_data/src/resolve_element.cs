using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace melinked_data
{
    /// <summary>
    /// Resolves headings to the URIs of the Library of Congress linked data service, and reads documents from those URIs.
    /// The service's address is the setting "melinked_data.lc_service" of the program's configuration (default id.loc.gov),
    /// unless the caller passes one.
    /// </summary>
    public class resolve_element
    {
        /// <summary>The service a term is resolved against.</summary>
        public enum LinkResolverService
        {
            /// <summary>The known-label service: a heading as written to its authority.</summary>
            Library_of_Congress = 1,
            /// <summary>The service's SPARQL endpoint: preferred or variant labels, matched without regard to case.</summary>
            Library_of_Congress_Linked_Data = 2
        }

        /// <summary>Sent in the User-Agent of every request.</summary>
        public string MARCEDIT_VERSION = "";

        private static string ServiceUrl(string endpoint)
        {
            if (!string.IsNullOrEmpty(endpoint)) return endpoint.TrimEnd('/');
            return (ConfigurationManager.AppSettings["melinked_data.lc_service"] ?? "https://id.loc.gov").TrimEnd('/');
        }

        /// <summary>
        /// Looks the term up and returns its URI ("" when not found). results receives the service's answers:
        /// X-URI and X-PrefLabel (both "" when not found). vocabulary limits the lookup to one authority file
        /// ("names", "subjects"; "" = all), endpoint overrides the service address; index names the source index of a
        /// service that has several (the LC services have one and need none).
        /// </summary>
        public string ResolveTerm(string term, LinkResolverService service, string vocabulary, ref Hashtable results, string endpoint, string index, IWebProxy proxy)
        {
            if (results == null) results = new Hashtable();
            results["X-URI"] = "";
            results["X-PrefLabel"] = "";
            string baseUrl = ServiceUrl(endpoint);
            try
            {
                if (service == LinkResolverService.Library_of_Congress)
                {
                    string path = "/authorities/" + (string.IsNullOrEmpty(vocabulary) ? "" : vocabulary + "/") + "label/" + Uri.EscapeDataString(term);
                    var request = CreateRequest(baseUrl + path, proxy);
                    request.Method = "HEAD";
                    request.AllowAutoRedirect = false;
                    using (var response = GetResponse(request))
                    {
                        if (response.Headers["X-Uri"] != null)
                        {
                            results["X-URI"] = response.Headers["X-Uri"];
                            results["X-PrefLabel"] = Uri.UnescapeDataString(response.Headers["X-PrefLabel"] ?? "");
                        }
                    }
                }
                else if (service == LinkResolverService.Library_of_Congress_Linked_Data)
                {
                    string literal = term.Replace("\\", "\\\\").Replace("\"", "\\\"").ToLowerInvariant();
                    string query = "PREFIX skos: <http://www.w3.org/2004/02/skos/core#> SELECT ?uri ?pref WHERE { " +
                        "{ ?uri skos:prefLabel ?label } UNION { ?uri skos:altLabel ?label } ?uri skos:prefLabel ?pref . " +
                        "FILTER(LCASE(STR(?label)) = \"" + literal + "\") " +
                        (string.IsNullOrEmpty(vocabulary) ? "" : "FILTER(CONTAINS(STR(?uri), \"/" + vocabulary + "/\")) ") + "} LIMIT 1";
                    var request = CreateRequest(baseUrl + "/sparql?query=" + Uri.EscapeDataString(query), proxy);
                    request.Accept = "application/sparql-results+xml";
                    var doc = new XmlDocument { XmlResolver = null };
                    using (var response = GetResponse(request))
                    using (var stream = response.GetResponseStream())
                        doc.Load(stream);
                    var ns = new XmlNamespaceManager(doc.NameTable);
                    ns.AddNamespace("r", "http://www.w3.org/2005/sparql-results#");
                    var result = doc.SelectSingleNode("//r:result", ns);
                    if (result != null)
                    {
                        results["X-URI"] = result.SelectSingleNode("r:binding[@name='uri']/r:uri", ns).InnerText;
                        results["X-PrefLabel"] = result.SelectSingleNode("r:binding[@name='pref']/r:literal", ns).InnerText;
                    }
                }
            }
            catch (Exception ex) when (ex is WebException || ex is XmlException)
            {
                // no usable answer: the term stays unresolved
            }
            return (string)results["X-URI"];
        }

        /// <summary>
        /// Returns the document at uri ("" on failure). The bytes are handed back one character each (code page 1252),
        /// the caller decodes them. accept: the media type asked for ("" = any).
        /// </summary>
        public string ReadUri(string uri, string accept)
        {
            try
            {
                var request = CreateRequest(uri, null);
                if (!string.IsNullOrEmpty(accept)) request.Accept = accept;
                using (var response = GetResponse(request))
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(1252)))
                    return reader.ReadToEnd();
            }
            catch (WebException)
            {
                return "";
            }
        }

        /// <summary>Name heading for lookup: the listed subfields in order, subdivisions (v, x, y, z) joined with "--" when the name is a subject.</summary>
        public string NormalizeNameEx(string field, string subfields, bool subject)
        {
            var sb = new StringBuilder();
            foreach (string sf in SplitSubfields(field))
            {
                char code = sf[0];
                if (subfields.IndexOf(code) < 0 && !(subject && "vxyz".IndexOf(code) > -1)) continue;
                string text = sf.Substring(1).Trim();
                if (sb.Length == 0) sb.Append(text);
                else if ("vxyz".IndexOf(code) > -1) sb.Append("--").Append(text.TrimEnd('.', ' '));
                else sb.Append(' ').Append(text);
            }
            return Tidy(sb.ToString());
        }

        /// <summary>Subject heading for lookup: the listed subfields joined with "--"; only the first of them when first_only.</summary>
        public string NormalizeSubjectEx(string field, string subfields, bool first_only)
        {
            var sb = new StringBuilder();
            foreach (string sf in SplitSubfields(field))
            {
                if (subfields.IndexOf(sf[0]) < 0) continue;
                if (sb.Length > 0) sb.Append("--");
                sb.Append(sf.Substring(1).Trim().TrimEnd('.', ' '));
                if (first_only) break;
            }
            return Tidy(sb.ToString());
        }

        private static string[] SplitSubfields(string field)
        {
            return field.Split(new[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static string Tidy(string heading)
        {
            heading = heading.Trim().TrimEnd(',', ';', ':', '/', ' ');
            // a closing period is punctuation unless it ends an initial or abbreviation ("J.")
            if (heading.EndsWith(".") && !(heading.Length > 2 && char.IsUpper(heading[heading.Length - 2]) && !char.IsLetter(heading[heading.Length - 3])))
                heading = heading.Substring(0, heading.Length - 1);
            return heading;
        }

        private HttpWebRequest CreateRequest(string url, IWebProxy proxy)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.UserAgent = "MarcEdit " + MARCEDIT_VERSION;
            if (proxy != null) request.Proxy = proxy;
            return request;
        }

        private static HttpWebResponse GetResponse(HttpWebRequest request)
        {
            try
            {
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                return (HttpWebResponse)ex.Response;
            }
        }
    }
}
