using System;
using System.IO;
using System.Net;
using System.Text;

namespace MarcEdit
{
    /// <summary>
    /// Publishes one MARCXML record to the AtomPub collection set in the AtomPub settings
    /// (atompub_endpoint, atompub_username, atompub_password, atompub_wrap) and returns the server's reply.
    /// </summary>
    public class atom_pub
    {
        public string Upload(string doc)
        {
            // With an empty endpoint, WebRequest.Create throws. The general catch below returns
            // that message as the result.
            string endpoint = "", username = "", password = "", wrap = "false";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_endpoint", "", ref endpoint);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_username", "", ref username);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_password", "", ref password);
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "atompub_wrap", "false", ref wrap);

            string body = doc;
            string contentType = "application/xml";
            // The wrap setting matches "true" in any case. Any other value posts the record as it
            // is.
            if (wrap.ToLower() == "true")
            {
                // The record goes in as the XML content of an Atom entry.
                int start = doc.StartsWith("<?xml") ? doc.IndexOf("?>") + 2 : 0;
                // The record's own XML declaration is cut off, because a second declaration inside
                // the entry would not be well-formed XML.
                body = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" +
                       "<entry xmlns=\"http://www.w3.org/2005/Atom\"><title>MARC Record</title><updated>" +
                       DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'") + "</updated>" +
                       "<content type=\"application/xml\">" + doc.Substring(start) + "</content></entry>";
                // The Atom entry media type tells the collection that this is a single entry.
                contentType = "application/atom+xml;type=entry";
            }

            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(endpoint);
                req.Method = "POST";
                req.ContentType = contentType;
                // Basic credentials go with the first request, and only when a username is set.
                // For example, "a:b" is sent as "Basic YTpi".
                if (username.Length > 0)
                    req.Headers[HttpRequestHeader.Authorization] = "Basic " +
                        Convert.ToBase64String(Encoding.UTF8.GetBytes(username + ":" + password));
                byte[] data = Encoding.UTF8.GetBytes(body);
                // ContentLength counts UTF-8 bytes, not characters, so non-ASCII text still gets
                // the right length.
                req.ContentLength = data.Length;
                using (Stream s = req.GetRequestStream())
                    s.Write(data, 0, data.Length);
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                using (StreamReader sr = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
                    return ((int)resp.StatusCode).ToString() + " " + sr.ReadToEnd();
            }
            catch (WebException ex)
            {
                // Non-success statuses arrive as a WebException. The server's error body is read
                // from ex.Response and appended to the message.
                if (ex.Response != null)
                    using (StreamReader sr = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                        return ex.Message + " " + sr.ReadToEnd();
                return ex.Message;
            }
            catch (Exception ex)
            {
                // No failure escapes Upload. Every outcome comes back as text.
                return ex.Message;
            }
        }
    }
}
