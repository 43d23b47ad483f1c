using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace oai2
{
    /// <summary>
    /// An OAI-PMH 2.0 client for one repository base URL. Each request keeps the raw response in RawXML and the
    /// repository's error (if any) in error. A request that cannot reach the server throws (WebException, or
    /// TimeoutException once Timeout has passed); an OAI error answer returns null.
    /// </summary>
    public class OAI
    {
        private const string OAI_NS = "http://www.openarchives.org/OAI/2.0/";

        private readonly string pBaseURL;
        private readonly bool pUseProxy;

        public OAI(string baseURL, bool IsProxy)
        {
            pBaseURL = baseURL;
            pUseProxy = IsProxy;
        }

        /// <summary>Request timeout in milliseconds.</summary>
        public int Timeout { get; set; } = 100000;

        public string UserAgent { get; set; }

        /// <summary>The raw XML of the last response; null until a response has been read.</summary>
        public string RawXML { get; private set; }

        /// <summary>The OAI error of the last response; errorName is null when there was none.</summary>
        public Error error { get; private set; } = new Error();

        public Record GetRecord(string identifier, string metadataPrefix)
        {
            XmlDocument doc = Request("verb=GetRecord&identifier=" + Uri.EscapeDataString(identifier) +
                                      "&metadataPrefix=" + Uri.EscapeDataString(metadataPrefix));
            return doc == null ? null : new Record();
        }

        /// <summary>A fresh ListRecords; empty set, from and until are left out of the request.</summary>
        public ListRecord ListRecords(string metadataPrefix, string set, string from, string until)
        {
            StringBuilder query = new StringBuilder("verb=ListRecords&metadataPrefix=" + Uri.EscapeDataString(metadataPrefix));
            if (!string.IsNullOrEmpty(set)) query.Append("&set=" + Uri.EscapeDataString(set));
            if (!string.IsNullOrEmpty(from)) query.Append("&from=" + Uri.EscapeDataString(from));
            if (!string.IsNullOrEmpty(until)) query.Append("&until=" + Uri.EscapeDataString(until));
            return ReadList(Request(query.ToString()));
        }

        /// <summary>The next page of a list; the token is sent as kept (already escaped for the URL).</summary>
        public ListRecord ListRecords(ResumptionToken token)
        {
            return ReadList(Request("verb=ListRecords&resumptionToken=" + token.resumptionToken));
        }

        private ListRecord ReadList(XmlDocument doc)
        {
            if (doc == null) return null;
            XmlNamespaceManager ns = Namespaces(doc);
            ListRecord list = new ListRecord();
            list.records = doc.SelectNodes("/o:OAI-PMH/o:ListRecords/o:record", ns).Count;
            XmlNode token = doc.SelectSingleNode("/o:OAI-PMH/o:ListRecords/o:resumptionToken", ns);
            if (token != null)
                list.token.resumptionToken = Uri.EscapeDataString(token.InnerText.Trim());
            return list;
        }

        /// <summary>Sends one request; returns the parsed response, or null when it is an OAI error.</summary>
        private XmlDocument Request(string query)
        {
            RawXML = null;
            error = new Error();

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(pBaseURL + (pBaseURL.IndexOf('?') > -1 ? "&" : "?") + query);
            request.Timeout = Timeout;
            request.ReadWriteTimeout = Timeout;
            request.UserAgent = UserAgent;
            if (!pUseProxy) request.Proxy = null;

            try
            {
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    RawXML = reader.ReadToEnd();
            }
            catch (WebException e) when (e.Status == WebExceptionStatus.Timeout)
            {
                throw new TimeoutException("The OAI request timed out: " + request.RequestUri, e);
            }

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(RawXML);
            XmlNode err = doc.SelectSingleNode("/o:OAI-PMH/o:error", Namespaces(doc));
            if (err == null) return doc;

            error.errorName = ((XmlElement)err).GetAttribute("code");
            error.errorDescription = err.InnerText;
            return null;
        }

        private static XmlNamespaceManager Namespaces(XmlDocument doc)
        {
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("o", OAI_NS);
            return ns;
        }
    }

    /// <summary>An OAI-PMH error answer: its code and its text.</summary>
    public class Error
    {
        public string errorName;
        public string errorDescription;
    }

    /// <summary>One page of a ListRecords answer.</summary>
    public class ListRecord
    {
        internal int records;

        /// <summary>The page's resumption token: null when the page has none, empty on the last page of a list.</summary>
        public ResumptionToken token = new ResumptionToken();

        /// <summary>The number of records on this page.</summary>
        public int count()
        {
            return records;
        }
    }

    public class ResumptionToken
    {
        /// <summary>The token, escaped for use in a request URL.</summary>
        public string resumptionToken;
    }

    /// <summary>A GetRecord answer; its XML is in OAI.RawXML.</summary>
    public class Record
    {
    }

    public class ListMetadataFormats
    {
    }
}
