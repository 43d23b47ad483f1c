// Stand-in for the ILS services: Alma's bibs/holdings API (alma.xml, alma_holdings.xml; "Authorization: apikey <key>")
// and Koha's biblios API (koha.xml; OAuth client-credentials tokens or basic authentication): part of CatalogServices.
using System;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace CatalogServices
{
    public static partial class Program
    {
        static void AlmaError(HttpListenerResponse res, int status, string code, string message)
        {
            Reply(res, status, "application/xml", new XElement("web_service_result", new XElement("errorsExist", "true"),
                new XElement("errorList", new XElement("error", new XElement("errorCode", code), new XElement("errorMessage", message)))).ToString());
        }

        /// <summary>/almaws/v1/bibs/test, bibs[/{mms}], bibs/{mms}/holdings[/{id}].</summary>
        static void Alma(HttpListenerRequest req, HttpListenerResponse res, string path, string body)
        {
            // Only the Authorization header is read, so a key passed as an apikey query parameter
            // gets a 401 here, though Alma accepts it there.
            string auth = req.Headers["Authorization"] ?? "";
            if (!auth.StartsWith("apikey ") || !KeyMatches("alma", auth.Substring(7).Trim()))
            {
                AlmaError(res, 401, "UNAUTHORIZED", "API-key not defined or not configured to allow this API.");
                return;
            }
            var parts = path.Trim('/').Split('/').Skip(3).Select(Uri.UnescapeDataString).ToArray(); // after almaws/v1/bibs
            if (parts.Length == 1 && parts[0] == "test") { Reply(res, 200, "application/xml", "<test>" + req.HttpMethod + "</test>"); return; }

            var bibs = Load("alma.xml");
            if (parts.Length == 0 && req.HttpMethod == "POST")
            {
                var rec = ParseRecord(body);
                string mms = NextNumber(bibs, 991000000000001).ToString();
                SetControl(rec, "001", mms);
                bibs.Add(rec);
                Save("alma.xml", bibs);
                Reply(res, 200, "application/xml", new XElement("bib", new XElement("mms_id", mms), Plain(rec)).ToString());
                return;
            }
            if (parts.Length == 0) { AlmaError(res, 400, "402204", "No bib given"); return; }

            var bib = bibs.FirstOrDefault(r => Control(r, "001") == parts[0]);
            if (bib == null) { AlmaError(res, 400, "402203", "Input parameters mmsId " + parts[0] + " is not valid."); return; }
            if (parts.Length == 1)
            {
                if (req.HttpMethod == "PUT")
                {
                    var rec = ParseRecord(body);
                    if (req.QueryString["validate"] == "true" && !Fields(rec, "245").Any()) { AlmaError(res, 400, "402206", "Mandatory field 245 is missing."); return; }
                    SetControl(rec, "001", parts[0]);
                    bibs[bibs.IndexOf(bib)] = bib = rec;
                    Save("alma.xml", bibs);
                }
                Reply(res, 200, "application/xml", new XElement("bib", new XElement("mms_id", parts[0]), Plain(bib)).ToString());
                return;
            }

            var holdings = Load("alma_holdings.xml");
            var ofBib = holdings.Where(h => Control(h, "004") == parts[0]).ToList();
            if (parts.Length == 2 && req.HttpMethod == "GET")
            {
                Reply(res, 200, "application/xml", new XElement("holdings", new XAttribute("total_record_count", ofBib.Count),
                    ofBib.Select(h => new XElement("holding", new XElement("holding_id", Control(h, "001"))))).ToString());
                return;
            }
            XElement holding;
            if (parts.Length == 2 && req.HttpMethod == "POST")
            {
                holding = ParseRecord(body);
                SetControl(holding, "001", NextNumber(holdings, 221000000000001).ToString());
                SetControl(holding, "004", parts[0]);
                holdings.Add(holding);
                Save("alma_holdings.xml", holdings);
            }
            else
            {
                holding = ofBib.FirstOrDefault(h => Control(h, "001") == parts[2]);
                if (holding == null) { AlmaError(res, 400, "402210", "Holding " + parts[2] + " of bib " + parts[0] + " not found."); return; }
                if (req.HttpMethod == "PUT")
                {
                    var rec = ParseRecord(body);
                    SetControl(rec, "001", parts[2]);
                    SetControl(rec, "004", parts[0]);
                    holdings[holdings.IndexOf(holding)] = holding = rec;
                    Save("alma_holdings.xml", holdings);
                }
            }
            Reply(res, 200, "application/xml", new XElement("holding", new XElement("holding_id", Control(holding, "001")), Plain(holding)).ToString());
        }

        static string KohaId(XElement biblio)
        {
            return Subfields(biblio, "999", "c").First();
        }

        /// <summary>/api/v1/oauth/token, /api/v1/biblios[/{id}][?items=1]; the record's 999 $c/$d carry its biblionumber.</summary>
        static void Koha(HttpListenerRequest req, HttpListenerResponse res, string path, string body)
        {
            if (path == "/api/v1/oauth/token")
            {
                var form = System.Web.HttpUtility.ParseQueryString(body);
                if (form["grant_type"] != "client_credentials" || !KeyMatches("koha", form["client_id"] ?? "", form["client_secret"] ?? ""))
                    Reply(res, 400, "application/json", "{\"error\":\"unauthorized_client\"}");
                else
                    Reply(res, 200, "application/json", "{\"access_token\":" + Json(NewToken()) + ",\"token_type\":\"Bearer\",\"expires_in\":3600}");
                return;
            }
            var basic = Basic(req);
            if (!HasToken(req) && !(basic != null && basic.Length == 2 && KeyMatches("koha", basic[0], basic[1])))
            {
                Reply(res, 401, "application/json", "{\"error\":\"Authentication failure.\"}");
                return;
            }
            var biblios = Load("koha.xml");
            var parts = path.Trim('/').Split('/');
            if (parts.Length == 3 && req.HttpMethod == "GET")
            {
                // _page is never read, so every listing starts at the first record. Each entry
                // carries only biblio_id and title, where Koha returns the whole biblio object and
                // pages with _page.
                Reply(res, 200, "application/json", "[" + string.Join(",", biblios.Take(int.Parse(req.QueryString["_per_page"] ?? "20"))
                    .Select(b => "{\"biblio_id\":" + KohaId(b) + ",\"title\":" + Json(Subfields(b, "245", "a").FirstOrDefault() ?? "") + "}")) + "]");
                return;
            }
            var rec = ParseRecord(body);
            string id;
            if (parts.Length == 3 && req.HttpMethod == "POST")
            {
                id = (biblios.Select(b => long.Parse(KohaId(b))).DefaultIfEmpty(0).Max() + 1).ToString();
                biblios.Add(rec);
            }
            else
            {
                id = parts[3];
                var stored = biblios.FirstOrDefault(b => KohaId(b) == id);
                if (stored == null) { Reply(res, 404, "application/json", "{\"error\":\"Object not found.\"}"); return; }
                if (req.QueryString["items"] != "1")
                {
                    Fields(rec, "952").ToList().ForEach(f => f.Remove());
                    rec.Add(Fields(stored, "952").Select(f => new XElement(f)));
                }
                biblios[biblios.IndexOf(stored)] = rec;
            }
            Fields(rec, "999").ToList().ForEach(f => f.Remove());
            rec.Add(new XElement(Marc + "datafield", new XAttribute("tag", "999"), new XAttribute("ind1", " "), new XAttribute("ind2", " "),
                new XElement(Marc + "subfield", new XAttribute("code", "c"), id), new XElement(Marc + "subfield", new XAttribute("code", "d"), id)));
            Save("koha.xml", biblios);
            Reply(res, 200, "application/json", "{\"id\":" + id + "}");
        }
    }
}
