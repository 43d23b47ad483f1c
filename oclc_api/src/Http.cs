using System.Configuration;
using System.IO;
using System.Net;
using System.Text;

namespace oclc_api
{
    /// <summary>One HTTP exchange with an OCLC service; the service addresses are settings of the program's configuration.</summary>
    internal static class Http
    {
        internal static string Setting(string name, string fallback)
        {
            return (ConfigurationManager.AppSettings[name] ?? fallback).TrimEnd('/');
        }

        /// <summary>Sends the request and returns the response body (also for error statuses); status 0 when no server answered.</summary>
        internal static string Send(string method, string url, string authorization, string contentType, string body, IWebProxy proxy, out int status, out string debug)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Accept = "application/atom+xml, application/marcxml+xml, application/xml, application/json";
            if (proxy != null) request.Proxy = proxy;
            if (!string.IsNullOrEmpty(authorization)) request.Headers[HttpRequestHeader.Authorization] = authorization;
            debug = method + " " + url + "\n";
            try
            {
                // A null body sends nothing. "" still opens the request stream and sets the
                // content type, which the token POST relies on.
                if (body != null)
                {
                    request.ContentType = contentType;
                    byte[] data = Encoding.UTF8.GetBytes(body);
                    using (var stream = request.GetRequestStream())
                        stream.Write(data, 0, data.Length);
                }
                using (var response = (HttpWebResponse)request.GetResponse())
                    return Read(response, out status, ref debug);
            }
            catch (WebException ex)
            {
                // With no response (DNS failure, refused connection, timeout) the status is 0 and
                // the body is "". The reason is only in debug.
                if (ex.Response == null)
                {
                    status = 0;
                    debug += ex.Message;
                    return "";
                }
                // HTTP error statuses arrive as a WebException with the response attached. They
                // are read like a success, so callers get the service's error text.
                using (var response = (HttpWebResponse)ex.Response)
                    return Read(response, out status, ref debug);
            }
        }

        private static string Read(HttpWebResponse response, out int status, ref string debug)
        {
            status = (int)response.StatusCode;
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                string text = reader.ReadToEnd();
                debug += status + " " + response.StatusDescription + "\n" + text;
                return text;
            }
        }
    }
}
