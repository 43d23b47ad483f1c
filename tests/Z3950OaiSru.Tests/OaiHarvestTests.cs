using System;
using System.Net;
using oai2;
using Xunit;

namespace Z3950OaiSru.Tests
{
    public class OaiHarvestTests
    {
        // As clsOAIHarvest does: a fresh ListRecords, then the resumption token until it comes back empty.
        [Fact]
        public void HarvestFollowsTheResumptionToken()
        {
            using (var server = Server.OaiSru())
            {
                var ost = new OAI("http://127.0.0.1:" + server.Port + "/oai", false) { Timeout = 15000, UserAgent = "MarcEdit 7 (OAI Harvester)" };
                ListRecord lrecs = ost.ListRecords("marc21", "", "", "");
                Assert.Null(ost.error.errorName);
                Assert.Equal(2, lrecs.count());
                Assert.Equal("marc21%3A%3A%3A%3A2", lrecs.token.resumptionToken);

                lrecs = ost.ListRecords(lrecs.token);
                Assert.Equal(1, lrecs.count());
                Assert.Equal("", lrecs.token.resumptionToken);
                Assert.Contains("Rome and Carthage", ost.RawXML);
            }
        }

        [Fact]
        public void AnOaiErrorReturnsNullWithTheErrorCode()
        {
            using (var server = Server.OaiSru())
            {
                var ost = new OAI("http://127.0.0.1:" + server.Port + "/oai", false);
                Assert.Null(ost.ListRecords(new ResumptionToken { resumptionToken = "nonsense" }));
                Assert.Equal("badResumptionToken", ost.error.errorName);
                Assert.Contains("badResumptionToken", ost.RawXML);
            }
        }

        // The harvest loop retries on a WebException and reports it after three tries.
        [Fact]
        public void AnUnreachableRepositoryThrowsWebException()
        {
            var ost = new OAI("http://127.0.0.1:" + Server.FreePort() + "/oai", false) { Timeout = 15000 };
            var e = Assert.Throws<WebException>(() => ost.ListRecords("oai_dc", "", "", ""));
            Assert.Equal(WebExceptionStatus.ConnectFailure, e.Status);
            Assert.Null(ost.RawXML);
        }
    }
}
