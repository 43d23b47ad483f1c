using Xunit;

namespace OaiSru.Tests
{
    public class SruTests
    {
        [Fact]
        public void ADiagnosticOrAnUnreachableServerIsAQueryError()
        {
            using (var server = Server.OaiSru())
            {
                var objSRU = new MarcEdit.sru.sru { baseURL = "http://127.0.0.1:" + server.Port + "/sru" };
                // %3D is the percent-encoded '='. The server's diagnostic gives false and an empty
                // RecordSet, not an exception.
                Assert.False(objSRU.sruQuery("dc.publisher%3Dx", 1, 10, "marcxml"));
                Assert.Empty(objSRU.RecordSet);
            }
            // This URL has no scheme and no listener; the query still returns false rather than
            // throwing.
            var unreachable = new MarcEdit.sru.sru { baseURL = "127.0.0.1:" + Server.FreePort() + "/sru" };
            Assert.False(unreachable.sruQuery("title%3Drome", 1, 10, "marcxml"));
        }
    }
}
