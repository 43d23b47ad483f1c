using System;

namespace oclc_api
{
    /// <summary>
    /// WorldCat Metadata API: reads, adds, replaces and validates WorldCat records, sets and unsets the institution's
    /// holdings and keeps local bibliographic data (MARCXML in and out). Service: setting "oclc_api.metadata_url"; tokens from oclc_api_authentication.
    /// </summary>
    public class oclc_api_metadata
    {
        private const string MarcXml = "application/vnd.oclc.marc21+xml";
        private readonly oclc_api_authentication _auth;
        private string _authorization = "";

        /// <summary>The last request and answer, for debugging.</summary>
        public string Debug_Info { get; private set; } = "";
        /// <summary>The body of the last answer (the record, or the service's error).</summary>
        public string LastResponseCode { get; private set; } = "";

        public oclc_api_metadata(string key, string secret, string principalID, string principalIDNS)
        {
            _auth = new oclc_api_authentication(key, secret, principalID, principalIDNS);
        }

        public bool WorldCatAddRecord(string record, string instCode, string schema, string holdingsCode)
        {
            return Send("POST", "/bib/data" + Query(instCode, schema, holdingsCode), record, instCode);
        }

        public bool WorldCatUpdateRecord(string record, string instCode, string schema, string holdingsCode, string oclcNumber)
        {
            return Send("PUT", "/bib/data/" + Uri.EscapeDataString(oclcNumber) + Query(instCode, schema, holdingsCode), record, instCode);
        }

        /// <summary>Full validation of the record; returns the service's answer.</summary>
        public string WorldCatValidateRecord(string record, string instCode, string schema)
        {
            Send("POST", "/bib/validateFull" + Query(instCode, schema, ""), record, instCode);
            return LastResponseCode;
        }

        public bool WorldCatAddLocalBibRecord(string record, string instCode, string schema, string holdingsCode)
        {
            return Send("POST", "/lbd/data" + Query(instCode, schema, holdingsCode), record, instCode);
        }

        public bool WorldCatUpdateLocalBibRecord(string record, string instCode, string schema, string holdingsCode, string controlNumber)
        {
            return Send("PUT", "/lbd/data/" + Uri.EscapeDataString(controlNumber) + Query(instCode, schema, holdingsCode), record, instCode);
        }

        public bool WorldCatDeleteLocalBibRecord(string controlNumber)
        {
            return Send("DELETE", "/lbd/data/" + Uri.EscapeDataString(controlNumber), null, "");
        }

        /// <summary>The WorldCat record with that OCLC number (its MARCXML in LastResponseCode).</summary>
        public bool WorldCatGetRecord(string oclcNumber, string instCode)
        {
            return Send("GET", "/bib/data/" + Uri.EscapeDataString(oclcNumber), null, instCode);
        }

        /// <summary>Sets the institution's holding on the WorldCat record with that OCLC number.</summary>
        public bool WorldCatSetHoldings(string oclcNumber, string instCode, string schema, string holdingsCode)
        {
            return Send("POST", "/ih/data" + Query(instCode, schema, holdingsCode) + "&oclcNumber=" + Uri.EscapeDataString(oclcNumber), "", instCode);
        }

        /// <summary>Removes the institution's holding from the WorldCat record with that OCLC number.</summary>
        public bool WorldCatUnsetHoldings(string oclcNumber, string instCode, string schema, string holdingsCode)
        {
            return Send("DELETE", "/ih/data" + Query(instCode, schema, holdingsCode) + "&oclcNumber=" + Uri.EscapeDataString(oclcNumber) + "&cascade=1", null, instCode);
        }

        private static string Query(string instCode, string schema, string holdingsCode)
        {
            return "?inst=" + Uri.EscapeDataString(instCode ?? "") + "&classificationScheme=" + Uri.EscapeDataString(schema ?? "") +
                "&holdingLibraryCode=" + Uri.EscapeDataString(holdingsCode ?? "");
        }

        private bool Send(string method, string path, string record, string instCode)
        {
            if (_authorization == "")
            {
                if (string.IsNullOrEmpty(_auth.InstSymbol)) _auth.InstSymbol = instCode;
                _authorization = _auth.Authorization();
                if (_authorization == "")
                {
                    Debug_Info = _auth.Debug_Info;
                    LastResponseCode = _auth.LastResponseBody;
                    return false;
                }
            }
            int status;
            string debug;
            LastResponseCode = Http.Send(method, Http.Setting("oclc_api.metadata_url", "https://worldcat.org") + path, _authorization, MarcXml, record, _auth.SetProxy, out status, out debug);
            Debug_Info = debug;
            return status >= 200 && status < 300;
        }
    }
}
