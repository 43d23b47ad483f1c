using System.IO;
using System.Linq;
using System.Xml.Linq;
using Mono.Data.Sqlite;
using Xunit;

namespace NetworkLibraries.Tests
{
    public class IlsTests
    {
        /// <summary>
        /// There is one line per service: its name followed by its credentials, separated by
        /// spaces.
        /// </summary>
        private const string Keys = "alma almakey\nkoha client secret\n";
        private const string Mms = "991000000000001";

        private static string Collection(string record)
        {
            return "<marc:collection xmlns:marc=\"http://www.loc.gov/MARC21/slim\">" + record + "</marc:collection>";
        }

        private static string Sub(XElement rec, string tag, string code)
        {
            return string.Join("|", rec.Elements().Where(e => (string)e.Attribute("tag") == tag).SelectMany(f => f.Elements())
                .Where(s => (string)s.Attribute("code") == code).Select(s => s.Value));
        }

        [Fact]
        public void Alma_bib_update_replaces_the_record_named_by_its_001()
        {
            // StandIn seeds each named file with the records given as lines in mnemonic form.
            using (var standIn = new StandIn(Keys, ("alma.xml", new[] { new[] { "=LDR  00000nam a2200000 a 4500", "=001  " + Mms, "=245  10$aOld title" } })))
            {
                var alma = new alma_api.Bib_Actions { Host = StandIn.Url };
                Assert.True(alma.Authorize(alma.Host, "almakey"));
                string data = Collection(StandIn.Record("=LDR  00000nam a2200000 a 4500", "=001  " + Mms, "=245  10$aNew title"));

                // For Alma, the id is read from field 001, with no subfield.
                string id = alma.GetRecordId(data, "001", "");
                Assert.True(alma.UpdateRecord(data, id, false));

                // After the update, Alma_Response holds the id of the replaced record.
                Assert.Equal(Mms, alma.Alma_Response);
                Assert.Equal("New title", Sub(standIn.Stored("alma.xml").Single(), "245", "a"));
            }
        }

        [Fact]
        public void Alma_holdings_download_and_update_through_the_bib_marker()
        {
            using (var standIn = new StandIn(Keys,
                ("alma.xml", new[] { new[] { "=LDR  00000nam a2200000 a 4500", "=001  " + Mms, "=245  10$aTitle" } }),
                ("alma_holdings.xml", new[] { new[] { "=LDR  00000nx  a2200000 a 4500", "=001  221000000000001", "=004  " + Mms, "=852  0\\$bMAIN$hQA76" } })))
            {
                var alma = new alma_api.Bib_Actions { Host = StandIn.Url };
                Assert.True(alma.Authorize(alma.Host, "almakey"));
                // The 001 value is read from mnemonic text with CRLF line ends.
                Assert.Equal(Mms, alma.Extract001Mnemonic("=LDR  00000nam a2200000 a 4500\r\n=001  " + Mms + "\r\n"));

                string list = alma.GetHoldingsListFromBib(Mms);
                string holdings = alma.GetHoldingsRecords(list, Mms);
                // The holdings list for the bib is the holdings record's own 001.
                Assert.Equal("221000000000001", list);
                // Downloaded holdings carry the ALMA_BIB_NUMBER marker that ties them to the bib.
                Assert.Contains("ALMA_BIB_NUMBER", holdings);

                Assert.True(alma.UpdateHoldingsRecord(holdings.Replace("QA76", "QA76.9")));
                var stored = standIn.Stored("alma_holdings.xml").Single();
                Assert.Equal("QA76.9", Sub(stored, "852", "h"));
                // An empty 999 $a means the marker added on download is not saved back into the
                // stored holdings.
                Assert.Equal("", Sub(stored, "999", "a"));
            }
        }

        [Fact]
        public void Koha_update_keeps_the_stored_items_unless_asked_to_update_them()
        {
            var old = new[] { "=LDR  00000nam a2200000 a 4500", "=245  10$aOld", "=952  \\\\$pBARCODE1", "=999  \\\\$c5$d5" };
            using (var standIn = new StandIn(Keys, ("koha.xml", new[] { old })))
            {
                var koha = new koha_api.Bib_Actions { Host = StandIn.Url, OAuth = true };
                Assert.True(koha.Authorize("client", "secret"));
                string data = Collection(StandIn.Record("=LDR  00000nam a2200000 a 4500", "=245  10$aNew", "=952  \\\\$pBARCODE2", "=999  \\\\$c5$d5"));
                // For Koha, the id comes from 999 $d, which is 5 here.
                string id = koha.GetRecordId(data, "999", "d");

                // With false, the bib fields are replaced but the stored 952 items stay as they
                // were (BARCODE1). With true, they are replaced by the sent items.
                Assert.True(koha.UpdateRecord(data, id, false));
                var stored = standIn.Stored("koha.xml").Single();
                Assert.Equal("New", Sub(stored, "245", "a"));
                Assert.Equal("BARCODE1", Sub(stored, "952", "p"));

                Assert.True(koha.UpdateRecord(data, id, true));
                Assert.Equal("BARCODE2", Sub(standIn.Stored("koha.xml").Single(), "952", "p"));
            }
        }

        [Fact]
        public void Local_database_update_replaces_the_record_with_the_same_control_number()
        {
            string db = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".db");
            try
            {
                var local = new local_api.Bib_Actions { Database_Host = db };
                // The control number abc is the key, so the second call must replace the first
                // record rather than add one. Exactly one row must remain.
                Assert.True(local.UpdateRecord("=001  abc\n=245  10$aOne\n", "", false, "abc"));
                Assert.True(local.UpdateRecord("=001  abc\n=245  10$aTwo\n", "", false, "abc"));

                // Version=3 selects the SQLite 3 file format in the Mono.Data.Sqlite connection
                // string.
                using (var conn = new SqliteConnection("Data Source=" + db + ";Version=3"))
                {
                    conn.Open();
                    var cmd = conn.CreateCommand();
                    cmd.CommandText = "SELECT record FROM Bib_db";
                    using (var reader = cmd.ExecuteReader())
                    {
                        Assert.True(reader.Read());
                        Assert.Contains("$aTwo", reader.GetString(0));
                        Assert.False(reader.Read());
                    }
                }
            }
            finally
            {
                File.Delete(db);
            }
        }
    }
}
