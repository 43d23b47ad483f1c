using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

// The namespace MarcEdit.sru lets the editor name this class both ways: sru.sru from inside namespace MarcEdit,
// and MarcEdit.sru.sru.
namespace MarcEdit.sru
{
    /// <summary>
    /// An SRU searchRetrieve client. sruQuery sends one request to baseURL and keeps each returned record's XML in
    /// RecordSet, with its title (245, or a title element) in title and its main entry (1XX $a, or a creator element)
    /// in MainEntry at the same index; "undefined" stands for a missing value.
    /// </summary>
    public class sru
    {
        private const string SRU_NS = "http://www.loc.gov/zing/srw/";
        private const string MARC_NS = "http://www.loc.gov/MARC21/slim";

        private IWebProxy pProxy;

        public string baseURL = "";
        /// <summary>The SRU version sent; 1.1 when empty.</summary>
        public string Version = "";
        /// <summary>Further URL parameters appended to each request, e.g. "x-info=1".</summary>
        public string addedHTMLParams = "";

        public ArrayList RecordSet = new ArrayList();
        public ArrayList title = new ArrayList();
        public ArrayList MainEntry = new ArrayList();

        /// <summary>numberOfRecords of the last answer: the hits on the server, not the records returned.</summary>
        public string RetrievedRecords = "0";

        /// <summary>The URL of the last request.</summary>
        public string LastQuery = "";

        /// <summary>A proxy as host:port or URL; empty for a direct connection.</summary>
        public string Set_Proxy
        {
            set { pProxy = string.IsNullOrEmpty(value) ? null : new WebProxy(value); }
        }

        /// <summary>
        /// Runs query (CQL, already escaped for the URL) from record start (1-based) for at most limit records in
        /// recordSchema syntax. Returns false when the server cannot be reached, the answer cannot be read or the
        /// server answers with a diagnostic.
        /// </summary>
        public bool sruQuery(string query, int start, int limit, string syntax)
        {
            RecordSet.Clear();
            title.Clear();
            MainEntry.Clear();
            RetrievedRecords = "0";

            string url = baseURL.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? baseURL : "http://" + baseURL;
            url += (url.IndexOf('?') > -1 ? "&" : "?") + "version=" + (string.IsNullOrEmpty(Version) ? "1.1" : Version) +
                   "&operation=searchRetrieve&query=" + query + "&startRecord=" + start + "&maximumRecords=" + limit;
            if (!string.IsNullOrEmpty(syntax)) url += "&recordSchema=" + Uri.EscapeDataString(syntax);
            if (!string.IsNullOrEmpty(addedHTMLParams)) url += (addedHTMLParams.StartsWith("&") ? "" : "&") + addedHTMLParams;
            LastQuery = url;

            XmlDocument doc = new XmlDocument();
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Proxy = pProxy;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    doc.LoadXml(reader.ReadToEnd());
            }
            catch (Exception)
            {
                return false;
            }

            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("srw", SRU_NS);
            ns.AddNamespace("marc", MARC_NS);

            if (doc.SelectSingleNode("/srw:searchRetrieveResponse/srw:diagnostics/*", ns) != null)
                return false;

            XmlNode hits = doc.SelectSingleNode("/srw:searchRetrieveResponse/srw:numberOfRecords", ns);
            if (hits != null) RetrievedRecords = hits.InnerText.Trim();

            foreach (XmlNode data in doc.SelectNodes("/srw:searchRetrieveResponse/srw:records/srw:record/srw:recordData", ns))
            {
                XmlElement rec = data.SelectSingleNode("*") as XmlElement;
                if (rec == null) continue;
                RecordSet.Add(rec.OuterXml);
                if (rec.NamespaceURI == MARC_NS)
                {
                    title.Add(Subfields(rec.SelectSingleNode("marc:datafield[@tag='245']", ns), "abnp", ns));
                    MainEntry.Add(Subfields(rec.SelectSingleNode("marc:datafield[@tag='100' or @tag='110' or @tag='111' or @tag='130']", ns), "a", ns));
                }
                else
                {
                    title.Add(Text(rec.SelectSingleNode(".//*[local-name()='title']")));
                    MainEntry.Add(Text(rec.SelectSingleNode(".//*[local-name()='creator' or local-name()='name']")));
                }
            }
            return true;
        }

        private static string Subfields(XmlNode field, string codes, XmlNamespaceManager ns)
        {
            if (field == null) return "undefined";
            StringBuilder sb = new StringBuilder();
            foreach (XmlElement sf in field.SelectNodes("marc:subfield", ns))
                if (codes.IndexOf(sf.GetAttribute("code"), StringComparison.Ordinal) > -1)
                    sb.Append(sf.InnerText).Append(' ');
            return Text(sb.ToString());
        }

        private static string Text(XmlNode node)
        {
            return Text(node == null ? null : node.InnerText);
        }

        private static string Text(string s)
        {
            return string.IsNullOrWhiteSpace(s) ? "undefined" : s.Trim();
        }
    }
}
