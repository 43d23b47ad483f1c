using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NetworkLibraries.Tests
{
    /// <summary>
    /// The assembly attribute makes these tests run one at a time, since all of them use the single
    /// static StandIn.Url.
    /// </summary>
    public class OclcTests
    {
        /// <summary>
        /// PadRight(35) puts the language code at positions 35–37 of the 008 data: the 18
        /// characters of date, type and place are padded out, then "eng" follows.
        /// </summary>
        internal static readonly string F008 = "=008  " + "990101s2003    enk".PadRight(35) + "eng d";
        private const string Keys = "oclc wskey secret\nalma almakey\nkoha client secret\n";

        private static StandIn Start()
        {
            return new StandIn(Keys,
                ("worldcat.xml", new[] { new[] { "=LDR  00000cam a2200000 a 4500", "=001  100", F008, "=020  \\\\$a9780140449136 (pbk.)",
                    "=050  00$aPA4025.A1$bR5", "=082  00$a883.01", "=245  14$aThe Odyssey /$cHomer.", "=650  \\7$aEpic poetry, Greek$2fast$0(OCoLC)fst00914078" } }),
                ("authorities.xml", new[] { new[] { "=LDR  00000cz  a2200000n  4500", "=001  fst00914078", "=150  \\\\$aEpic poetry, Greek" } }));
        }

        [Fact]
        public void Classify_by_isbn_gives_class_number_and_fast_headings()
        {
            using (Start())
            {
                var classify = new oclc_api.oclc_api_classify { wskey = "wskey" };
                string[] fast = null;
                // the form's query URL, with the service's host replaced by the stand-in's
                string url = (StandIn.Url + "/classify2/Classify?{type}={number}&summary={summary}").Replace("{summary}", "false");

                string lcc = classify.DoSearch(url.Replace("{type}", "isbn").Replace("{number}", "9780140449136"), default(oclc_api.oclc_api_classify.Class_Type), false, ref fast);

                Assert.Equal("PA4025.A1", lcc);
                // FAST ids are taken from $0 without the "(OCoLC)" prefix, so "(OCoLC)fst00914078"
                // gives "fst00914078".
                Assert.Equal(new[] { "fst00914078" }, fast);
                Assert.Contains("Epic poetry, Greek", new oclc_api.oclc_api_fast().GetFastRecord(StandIn.Url + "/fast/" + fast[0] + "/marc21.xml"));
                // An ISBN with no match gives an empty class number and leaves LastError empty.
                Assert.Equal("", classify.DoSearch(url.Replace("{type}", "isbn").Replace("{number}", "9999999999"), default(oclc_api.oclc_api_classify.Class_Type), false, ref fast));
                Assert.Equal("", classify.LastError);
            }
        }

        [Fact]
        public void WorldCat_record_added_then_found_by_search()
        {
            using (var standIn = Start())
            {
                var metadata = new oclc_api.oclc_api_metadata("wskey", "secret", "", "");
                string rec = StandIn.Record("=LDR  00000nam a2200000 a 4500", F008, "=050  00$aQA76.73.C15", "=245  10$aProgramming in C /$cK. Smith.");

                Assert.True(metadata.WorldCatAddRecord(rec, "OCL", "LibraryOfCongress", "MAIN"));
                Assert.Contains("leader", metadata.LastResponseCode);
                // The added record gets the next control number after the seeded 100.
                Assert.Equal("101", standIn.Stored("worldcat.xml").Last().Elements().First(e => (string)e.Attribute("tag") == "001").Value);

                string sru = new oclc_api.oclc_api_search("wskey").SearchWorldCatMulti(new[] { "QA76.73", "programming" },
                    new[] { oclc_api.oclc_api_search.Query_Type.gr_srw_lcs_any_creator, oclc_api.oclc_api_search.Query_Type.gr_srw_lcs_title_first_http___www_loc_gov_zing_srw_indexes_title_ },
                    "and", "&sortKeys=relevance,Date,0&maxrecords=4");
                Assert.Contains("<numberOfRecords>1</numberOfRecords>", sru);
                Assert.Contains("Programming in C", sru);
            }
        }

        [Fact]
        public void Refused_key_and_unreachable_server_are_reported()
        {
            using (Start())
            {
                var metadata = new oclc_api.oclc_api_metadata("wskey", "wrong", "", "");
                Assert.False(metadata.WorldCatAddRecord(StandIn.Record("=LDR  00000nam a2200000 a 4500", F008, "=245  10$aX"), "OCL", "", ""));
                // A refused key still leaves a response body in LastResponseCode.
                Assert.Contains("\"type\"", metadata.LastResponseCode); // read by the upload report as a problem description

                var auth = new oclc_api.oclc_api_authentication("wskey", "wrong", "", "");
                Assert.Null(auth.Session_Information());
                Assert.Contains("401", auth.LastError);

                var alma = new alma_api.Bib_Actions();
                Assert.False(alma.Authorize(StandIn.Url, "wrongkey"));
                Assert.Equal("API-key not defined or not configured to allow this API.", alma.Error_Message);
            }

            // From here the server has been disposed, so the same URL is unreachable for every
            // client below.
            string[] fast = null;
            var classify = new oclc_api.oclc_api_classify { wskey = "wskey" };
            Assert.Equal("", classify.DoSearch(StandIn.Url + "/classify2/Classify?isbn=1&summary=true", default(oclc_api.oclc_api_classify.Class_Type), true, ref fast));
            Assert.StartsWith("The classification service could not be reached", classify.LastError);

            var koha = new koha_api.Bib_Actions { Host = StandIn.Url, OAuth = true };
            // Authorize fails against the unreachable host and sets a non-empty Error_Message.
            Assert.False(koha.Authorize("client", "secret"));
            Assert.NotEqual("", koha.Error_Message);
        }
    }
}
