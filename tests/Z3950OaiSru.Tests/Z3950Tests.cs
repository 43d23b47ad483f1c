using Zoom.Net;
using Zoom.Net.YazSharp;
using Xunit;

namespace Z3950OaiSru.Tests
{
    public class Z3950Tests
    {
        // As frmQueryLite's Z39.50 search does; yaz-ztest answers a numeric term with that many hits.
        [Fact]
        public void SearchReturnsMarcRecords()
        {
            using (var server = Server.YazZtest())
            using (Zoom.Net.YazSharp.IConnection conn = new Connection("127.0.0.1", server.Port))
            {
                conn.DatabaseName = "Default";
                conn.Options["charset"] = "UTF-8";
                conn.Syntax = RecordSyntax.USMARC;
                IResultSet rs = conn.Search(new PrefixQuery("@attr 1=4 \"3\""));
                Assert.Equal(3u, rs.Size);
                Assert.Equal(3, ((System.Collections.ICollection)rs).Count);
                byte[] rec = rs[2u].Content;
                Assert.Equal(int.Parse(System.Text.Encoding.ASCII.GetString(rec, 0, 5)), rec.Length);
                Assert.Equal(0x1D, rec[rec.Length - 1]);
            }
        }

        [Fact]
        public void ErrorsAreRaisedAsTheirExceptions()
        {
            using (var conn = new Connection("127.0.0.1", Server.FreePort()))
                Assert.Throws<ConnectionUnavailableException>(() => conn.Search(new PrefixQuery("@attr 1=4 rome")));

            using (var server = Server.YazZtest())
            using (var conn = new Connection("127.0.0.1", server.Port) { DatabaseName = "Default" })
                Assert.Throws<InvalidQueryException>(() => conn.Search(new PrefixQuery("@and @attr 1=4")));
        }
    }
}
