using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace alma_api
{
    /// <summary>
    /// Alma's bibliographic REST API (almaws/v1, API key): reads, creates and updates bib records and their holdings.
    /// Records go in and out as MARCXML. A holdings record being edited carries the field "=999  \\$aALMA_BIB_NUMBER$b[mms id]",
    /// naming the bib it belongs to.
    /// </summary>
    public class Bib_Actions
    {
        private const string Marker = "ALMA_BIB_NUMBER";
        private static readonly XNamespace Marc = "http://www.loc.gov/MARC21/slim";
        private string _apikey = "";

        public string Host { get; set; } = "";
        public bool Ignore_SSL_Errors { get; set; }
        public bool UseSystemProxy { get; set; }
        public string Error_Message { get; private set; } = "";
        /// <summary>The MMS id (or holding id) of the record the last create/update stored.</summary>
        public string Alma_Response { get; private set; } = "";

        /// <summary>Checks the API key against the host; false (and Error_Message) when refused or unreachable.</summary>
        public bool Authorize(string host, string apikey)
        {
            Host = host;
            _apikey = apikey;
            string body;
            return Send("GET", "/almaws/v1/bibs/test", null, out body);
        }

        /// <summary>The 001 of a mnemonic record ("" when it has none).</summary>
        public string Extract001Mnemonic(string record)
        {
            foreach (string line in record.Split('\n'))
                if (line.StartsWith("=001  ")) return line.Substring(6).Trim();
            return "";
        }

        /// <summary>The ids of the bib's holdings, comma separated ("" when none).</summary>
        public string GetHoldingsListFromBib(string mms_id)
        {
            string body;
            if (!Send("GET", "/almaws/v1/bibs/" + Uri.EscapeDataString(mms_id) + "/holdings", null, out body)) return "";
            return string.Join(",", XElement.Parse(body).Descendants("holding_id").Select(e => e.Value));
        }

        /// <summary>The listed holdings records as a MARCXML collection, each with its bib marker field.</summary>
        public string GetHoldingsRecords(string holdings_ids, string mms_id)
        {
            var collection = new XElement(Marc + "collection");
            foreach (string id in holdings_ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string body;
                if (!Send("GET", "/almaws/v1/bibs/" + Uri.EscapeDataString(mms_id) + "/holdings/" + Uri.EscapeDataString(id.Trim()), null, out body)) continue;
                var record = XElement.Parse(body).Element("record");
                foreach (var e in record.DescendantsAndSelf()) e.Name = Marc + e.Name.LocalName;
                record.Add(new XElement(Marc + "datafield", new XAttribute("tag", "999"), new XAttribute("ind1", " "), new XAttribute("ind2", " "),
                    new XElement(Marc + "subfield", new XAttribute("code", "a"), Marker),
                    new XElement(Marc + "subfield", new XAttribute("code", "b"), mms_id)));
                collection.Add(record);
            }
            return collection.HasElements ? collection.ToString() : "";
        }

        /// <summary>A new, empty holdings record (mnemonic) for the bib.</summary>
        public string CreateNewHoldingsRecordTemplate(string mms_id)
        {
            return "=LDR  00000nx  a22000001n 4500" + Environment.NewLine +
                   "=004  " + mms_id + Environment.NewLine +
                   "=008  " + DateTime.Now.ToString("yyMMdd") + "0u    8   4001uu   0000000" + Environment.NewLine +
                   "=852  0\\$b$h$i" + Environment.NewLine +
                   "=999  \\\\$a" + Marker + "$b" + mms_id + Environment.NewLine;
        }

        /// <summary>The value of field (and subfield, for a data field) in the MARCXML record: the record's id in Alma ("" when absent).</summary>
        public string GetRecordId(string record, string field, string subfield)
        {
            var rec = FirstRecord(record);
            if (string.IsNullOrEmpty(subfield))
                return rec.Elements().FirstOrDefault(e => e.Name.LocalName == "controlfield" && (string)e.Attribute("tag") == field)?.Value.Trim() ?? "";
            return rec.Elements().Where(e => e.Name.LocalName == "datafield" && (string)e.Attribute("tag") == field)
                      .SelectMany(e => e.Elements()).FirstOrDefault(s => (string)s.Attribute("code") == subfield)?.Value.Trim() ?? "";
        }

        public bool CreateRecord(string record)
        {
            string body;
            if (!Send("POST", "/almaws/v1/bibs", Wrap("bib", FirstRecord(record)), out body)) return false;
            Alma_Response = XElement.Parse(body).Element("mms_id")?.Value ?? "";
            return true;
        }

        /// <summary>Replaces bib id with the record; validate asks Alma to check the record first.</summary>
        public bool UpdateRecord(string record, string id, bool validate)
        {
            string body;
            if (!Send("PUT", "/almaws/v1/bibs/" + Uri.EscapeDataString(id) + "?validate=" + validate.ToString().ToLower(), Wrap("bib", FirstRecord(record)), out body)) return false;
            Alma_Response = XElement.Parse(body).Element("mms_id")?.Value ?? id;
            return true;
        }

        /// <summary>Stores a holdings record carrying the bib marker field: replaces the holding named by its 001, or adds it when it has none.</summary>
        public bool UpdateHoldingsRecord(string record)
        {
            var rec = FirstRecord(record);
            var marker = rec.Elements().First(e => e.Name.LocalName == "datafield" && e.Elements().Any(s => s.Value == Marker));
            string mms_id = marker.Elements().First(s => (string)s.Attribute("code") == "b").Value.Trim();
            marker.Remove();
            string holding_id = GetRecordId(rec.ToString(), "001", "");
            string path = "/almaws/v1/bibs/" + Uri.EscapeDataString(mms_id) + "/holdings";
            string body;
            bool ok = holding_id == ""
                ? Send("POST", path, Wrap("holding", rec), out body)
                : Send("PUT", path + "/" + Uri.EscapeDataString(holding_id), Wrap("holding", rec), out body);
            if (ok) Alma_Response = XElement.Parse(body).Element("holding_id")?.Value ?? holding_id;
            return ok;
        }

        private static XElement FirstRecord(string marcxml)
        {
            var root = XElement.Parse(marcxml);
            return root.Name.LocalName == "record" ? root : root.Descendants().First(e => e.Name.LocalName == "record");
        }

        /// <summary>The record without namespace, as Alma takes it, inside the given element.</summary>
        private static string Wrap(string element, XElement record)
        {
            var copy = new XElement(record);
            foreach (var e in copy.DescendantsAndSelf())
            {
                e.Name = e.Name.LocalName;
                e.Attributes().Where(a => a.IsNamespaceDeclaration).Remove();
            }
            return new XElement(element, copy).ToString();
        }

        private bool Send(string method, string path, string xml, out string body)
        {
            Error_Message = "";
            body = "";
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(Host.TrimEnd('/') + path);
                request.Method = method;
                request.Accept = "application/xml";
                request.Headers[HttpRequestHeader.Authorization] = "apikey " + _apikey;
                request.Proxy = UseSystemProxy ? WebRequest.GetSystemWebProxy() : null;
                if (Ignore_SSL_Errors) request.ServerCertificateValidationCallback = (s, c, ch, e) => true;
                if (xml != null)
                {
                    request.ContentType = "application/xml";
                    byte[] data = Encoding.UTF8.GetBytes(xml);
                    using (var stream = request.GetRequestStream()) stream.Write(data, 0, data.Length);
                }
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    body = reader.ReadToEnd();
                return true;
            }
            catch (WebException ex)
            {
                Error_Message = ex.Message;
                if (ex.Response != null)
                    using (var reader = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                    {
                        string text = reader.ReadToEnd();
                        var message = text.StartsWith("<") ? XElement.Parse(text).Descendants("errorMessage").FirstOrDefault() : null;
                        Error_Message = message != null ? message.Value : text;
                    }
                return false;
            }
        }
    }
}
