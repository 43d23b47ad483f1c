using System;
using System.Net;
using oai2;
using Xunit;

namespace OaiSru.Tests
{
    public class OaiHarvestTests
    {
        [Fact]
        public void AnOaiErrorReturnsNullWithTheErrorCode()
        {
            using (var server = Server.OaiSru())
            {
                var ost = new OAI("http://127.0.0.1:" + server.Port + "/oai", false);
                // A bad token returns null instead of throwing. The OAI error name and the raw
                // response stay on the instance.
                Assert.Null(ost.ListRecords(new ResumptionToken { resumptionToken = "nonsense" }));
                Assert.Equal("badResumptionToken", ost.error.errorName);
                Assert.Contains("badResumptionToken", ost.RawXML);
            }
        }

        // The harvest loop retries on a WebException and reports it after three tries.
        [Fact]
        public void AnUnreachableRepositoryThrowsWebException()
        {
            // Nothing listens on a FreePort port, so every try fails with ConnectFailure. Timeout
            // bounds each try.
            var ost = new OAI("http://127.0.0.1:" + Server.FreePort() + "/oai", false) { Timeout = 15000 };
            var e = Assert.Throws<WebException>(() => ost.ListRecords("oai_dc", "", "", ""));
            Assert.Equal(WebExceptionStatus.ConnectFailure, e.Status);
            // No response ever arrived, so nothing was kept.
            Assert.Null(ost.RawXML);
        }
    }
}
