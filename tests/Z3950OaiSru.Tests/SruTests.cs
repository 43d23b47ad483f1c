using Xunit;

namespace Z3950OaiSru.Tests
{
    public class SruTests
    {
        // As frmQueryLite.SRUSingleSearch does: host without scheme, URL-escaped CQL, 1-based start.
        [Fact]
        public void SearchRetrieveReturnsRecordsWithTitleAndMainEntry()
        {
            using (var server = Server.OaiSru())
            {
                var objSRU = new MarcEdit.sru.sru { baseURL = "127.0.0.1:" + server.Port + "/sru", Version = "1.1", addedHTMLParams = "", Set_Proxy = "" };
                Assert.True(objSRU.sruQuery("title%3D\"rome\"", 1, 1, "marcxml"));
                Assert.Equal("2", objSRU.RetrievedRecords);
                Assert.Single(objSRU.RecordSet);
                Assert.Contains("http://www.loc.gov/MARC21/slim", (string)objSRU.RecordSet[0]);
                Assert.Equal("History of Rome", objSRU.title[0]);
                Assert.Equal("Gibbon, Edward.", objSRU.MainEntry[0]);

                Assert.True(objSRU.sruQuery("title%3D\"rome\"", 2, 1, "marcxml"));
                Assert.Equal("Rome and Carthage", objSRU.title[0]);
                Assert.Equal("undefined", objSRU.MainEntry[0]);
            }
        }

        [Fact]
        public void ADiagnosticOrAnUnreachableServerIsAQueryError()
        {
            using (var server = Server.OaiSru())
            {
                var objSRU = new MarcEdit.sru.sru { baseURL = "http://127.0.0.1:" + server.Port + "/sru" };
                Assert.False(objSRU.sruQuery("dc.publisher%3Dx", 1, 10, "marcxml"));
                Assert.Empty(objSRU.RecordSet);
            }
            var unreachable = new MarcEdit.sru.sru { baseURL = "127.0.0.1:" + Server.FreePort() + "/sru" };
            Assert.False(unreachable.sruQuery("title%3Drome", 1, 10, "marcxml"));
        }
    }
}
