using System;
using System.Text;

namespace oclc_api
{
    /// <summary>WorldCat Search API (SRU, CQL queries, MARCXML records). Service: setting "oclc_api.search_url".</summary>
    public class oclc_api_search
    {
        /// <summary>The indexes a term can be searched in.</summary>
        public enum Query_Type
        {
            /// <summary>LC classification/call number (srw.lc), any of the words.</summary>
            gr_srw_lcs_any_creator,
            /// <summary>Title (srw.ti), all of the words.</summary>
            gr_srw_lcs_title_first_http___www_loc_gov_zing_srw_indexes_title_
        }

        private readonly string _wskey;

        public oclc_api_search(string wskey)
        {
            _wskey = wskey;
        }

        /// <summary>
        /// Searches terms[i] in index types[i], the clauses joined with boolean ("and", "or"); extra is appended to the
        /// request (e.g. "&amp;maxrecords=4"). Returns the SRU answer ("" when the service can't be reached).
        /// </summary>
        public string SearchWorldCatMulti(string[] terms, Query_Type[] types, string boolean, string extra)
        {
            var cql = new StringBuilder();
            for (int i = 0; i < terms.Length; i++)
            {
                if (i > 0) cql.Append(' ').Append(string.IsNullOrEmpty(boolean) ? "and" : boolean).Append(' ');
                cql.Append(types[i] == Query_Type.gr_srw_lcs_any_creator ? "srw.lc any \"" : "srw.ti all \"")
                   .Append(terms[i].Replace("\"", "")).Append('"');
            }
            string url = Http.Setting("oclc_api.search_url", "http://www.worldcat.org/webservices/catalog/search/worldcat/sru") +
                "?query=" + Uri.EscapeDataString(cql.ToString()) + "&recordSchema=" + Uri.EscapeDataString("info:srw/schema/1/marcxml") +
                "&wskey=" + Uri.EscapeDataString(_wskey ?? "") + extra;
            int status;
            string debug;
            return Http.Send("GET", url, "", null, null, null, out status, out debug);
        }
    }
}
