using System;
using System.Collections;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace oclc_api
{
    /// <summary>
    /// Gets access tokens for the WorldCat Metadata API from the OCLC token service (client credentials:
    /// the profile's key and secret). Token service: setting "oclc_api.token_url".
    /// </summary>
    public class oclc_api_authentication
    {
        private readonly string _key;
        private readonly string _secret;
        private readonly string _principalID;
        private readonly string _principalIDNS;

        public IWebProxy SetProxy { get; set; }
        public string InstSymbol { get; set; } = "";
        public string AttributeSymbol { get; set; } = "";
        public string LastError { get; private set; } = "";
        public string Debug_Info { get; private set; } = "";
        internal string LastResponseBody { get; private set; } = "";

        public oclc_api_authentication(string key, string secret, string principalID, string principalIDNS)
        {
            _key = key;
            _secret = secret;
            _principalID = principalID;
            _principalIDNS = principalIDNS;
        }

        /// <summary>The token service's answer for a new session (access_token, expires_at, ...); null when refused or unreachable.</summary>
        public Hashtable Session_Information()
        {
            LastError = "";
            string url = Http.Setting("oclc_api.token_url", "https://oauth.oclc.org/token") +
                "?grant_type=client_credentials&scope=WorldCatMetadataAPI" +
                "&authenticatingInstitutionId=" + Uri.EscapeDataString(InstSymbol) +
                "&contextInstitutionId=" + Uri.EscapeDataString(string.IsNullOrEmpty(AttributeSymbol) ? InstSymbol : AttributeSymbol);
            // principalIDNS is sent whenever principalID is, so it must not be null then, since
            // Uri.EscapeDataString throws on null.
            if (!string.IsNullOrEmpty(_principalID))
                url += "&principalID=" + Uri.EscapeDataString(_principalID) + "&principalIDNS=" + Uri.EscapeDataString(_principalIDNS);

            // Basic credentials are base64 of "key:secret", e.g. key "a" and secret "b" give
            // "Basic YTpi".
            string basic = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(_key + ":" + _secret));
            string debug;
            int status;
            // All parameters travel in the query string. The empty body still makes this a POST
            // with a form content type.
            string body = Http.Send("POST", url, basic, "application/x-www-form-urlencoded", "", SetProxy, out status, out debug);
            Debug_Info = debug;
            LastResponseBody = body;
            if (status != 200)
            {
                LastError = status == 0 ? "The token service could not be reached." : "The token service refused the request (" + status + "): " + body;
                return null;
            }

            var result = new Hashtable();
            // The JSON reader turns each top-level key into an element, so every value is kept as
            // a string: {"expires_in":1199} gives result["expires_in"] = "1199".
            using (var reader = JsonReaderWriterFactory.CreateJsonReader(Encoding.UTF8.GetBytes(body), XmlDictionaryReaderQuotas.Max))
                foreach (var e in XElement.Load(reader).Elements())
                    result[e.Name.LocalName] = e.Value;
            return result;
        }

        /// <summary>"Bearer token" for the Metadata API; "" (and LastError) when no token was given.</summary>
        internal string Authorization()
        {
            Hashtable session = Session_Information();
            // Each call asks the token service for a new token. Nothing is cached here.
            return session == null ? "" : "Bearer " + session["access_token"];
        }
    }
}
