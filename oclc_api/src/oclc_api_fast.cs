using System.Net;

namespace oclc_api
{
    /// <summary>FAST linked data: reads a FAST authority record (MARCXML) from the URL the caller gives.</summary>
    public class oclc_api_fast
    {
        public IWebProxy SetProxy { get; set; }

        /// <summary>The record at url; "" when there is none or the service can't be reached.</summary>
        public string GetFastRecord(string url)
        {
            int status;
            string debug;
            string body = Http.Send("GET", url, "", null, null, SetProxy, out status, out debug);
            return status == 200 ? body : "";
        }
    }
}
