using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;

namespace oclc_api
{
    /// <summary>
    /// Classify service: the most popular class number of the work a standard number (oclc, isbn, issn, lccn, stdnbr)
    /// belongs to, and the work's FAST headings.
    /// </summary>
    public class oclc_api_classify
    {
        /// <summary>Which class number DoSearch returns.</summary>
        public enum Class_Type { LCC, DDC }

        public string wskey = "";
        public IWebProxy SetProxy { get; set; }
        /// <summary>"" unless the last search failed (refused, unreachable, or an error answer); "not found" is no error.</summary>
        public string LastError { get; private set; } = "";

        /// <summary>
        /// Asks the service at url (the caller's query URL) and returns the class number ("" when none). In the detail
        /// form (summary false) the ids of the work's FAST headings go to fastHeadings.
        /// </summary>
        public string DoSearch(string url, Class_Type type, bool summary, ref string[] fastHeadings)
        {
            LastError = "";
            if (!string.IsNullOrEmpty(wskey)) url += (url.IndexOf('?') > -1 ? "&" : "?") + "wskey=" + Uri.EscapeDataString(wskey);
            int status;
            string debug;
            string body = Http.Send("GET", url, "", null, null, SetProxy, out status, out debug);
            if (status != 200)
            {
                LastError = status == 0 ? "The classification service could not be reached: " + url : "The classification service refused the request (" + status + "): " + body;
                return "";
            }

            var doc = new XmlDocument { XmlResolver = null };
            doc.LoadXml(body);
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("c", "http://classify.oclc.org");
            string code = doc.SelectSingleNode("/c:classify/c:response/@code", ns)?.Value ?? "";
            if (code != "0" && code != "2")
            {
                if (code != "102") LastError = "Classify response code " + code;
                return "";
            }

            if (!summary)
            {
                var ids = new List<string>();
                foreach (XmlNode heading in doc.SelectNodes("//c:fast/c:headings/c:heading/@ident", ns))
                    ids.Add(heading.Value);
                if (ids.Count > 0) fastHeadings = ids.ToArray();
            }
            var popular = doc.SelectSingleNode("//c:recommendations/c:" + (type == Class_Type.DDC ? "ddc" : "lcc") + "/c:mostPopular/@sfa", ns);
            return popular == null ? "" : popular.Value;
        }
    }
}
