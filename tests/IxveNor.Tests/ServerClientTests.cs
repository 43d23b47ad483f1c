using System;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using IxveNor.Client;
using Xunit;

namespace IxveNor.Tests
{
    public class ServerClientTests : IClassFixture<StandInServer>
    {
        private readonly StandInServer _server;
        private readonly DefaultServerClientSessionStore _sessionStore = new DefaultServerClientSessionStore();
        private readonly ServerClient _client;

        public ServerClientTests(StandInServer server)
        {
            _server = server;
            // The fixture also acts as the settings provider for the certificate validator.
            _client = new ServerClient(server, _sessionStore, new CertificateValidator(server));
        }

        [Fact]
        public void SignInReadsSessionAndUsersThenSignOutEndsTheSession()
        {
            ISessionManagementServerClient sessions = _client;
            var signIn = sessions.PostSignInAsync(new SignInCredentialsDto { ApplicationKey = ApplicationKeyDto.Erp, User = "admin", Password = "secret" }, CancellationToken.None).Result;
            // Later calls authenticate through the session store, so the id must be stored before
            // the next request.
            _sessionStore.SetSessionId(signIn.SessionId);

            var session = sessions.GetSessionInformationAsync(CancellationToken.None).Result;
            Assert.Equal("admin", session.UserName);
            Assert.Equal(ApplicationKeyDto.Erp, session.ApplicationKey);
            var users = ((IUserManagementServerClient)_client).GetUserOverviewAsync(CancellationToken.None).Result;
            Assert.Equal(session.UserIdentifier, users.Single(x => x.UserName == "admin").UserIdentifier);

            sessions.PostSignOutAsync(CancellationToken.None).Wait();
            // Task.Result wraps failures in AggregateException, and the HTTP outcome is the inner
            // exception. After sign-out, the old session id must be refused.
            var refused = Assert.Throws<AggregateException>(() => sessions.GetSessionInformationAsync(CancellationToken.None).Result);
            Assert.IsType<UnauthorizedException>(refused.InnerException);
        }

        [Fact]
        public void UploadedBackupFileDownloadsByteIdentical()
        {
            _sessionStore.SetSessionId(((ISessionManagementServerClient)_client).PostSignInAsync(new SignInCredentialsDto { ApplicationKey = ApplicationKeyDto.Erp, User = "admin", Password = "secret" }, CancellationToken.None).Result.SessionId);
            IBackupManagementServerClient backups = _client;
            // The cast keeps the low byte, e.g. x = 40 gives 280, which becomes 24.
            var bytes = Enumerable.Range(0, 70000).Select(x => (byte)(x * 7)).ToArray();
            var uploaded = backups.PostBackupFileByNameAsync("nightly", new MemoryStream(bytes), "nightly.bak", CancellationToken.None).Result;

            // The download is disposed only at the end of the method, after its stream has been
            // copied.
            using var download = backups.GetBackupsFileByIdentifierAsync(uploaded.Identifier, CancellationToken.None).Result;
            var copy = new MemoryStream();
            download.ReadStreamAsync().Result.CopyTo(copy);
            Assert.Equal("nightly.bak", download.FileName);
            Assert.Equal(bytes, copy.ToArray());
        }

        [Fact]
        public void LicenceRefusalSurfacesAsForbiddenWithItsIdentifier()
        {
            // No sign-in happens here. The licence call must fail with 403 and carry
            // LicenceInsufficient as its identifier.
            var refused = Assert.Throws<AggregateException>(() => ((ILicenceServerClient)_client).GetLicenceAsync(CancellationToken.None).Result);
            var forbidden = Assert.IsType<ForbiddenException>(refused.InnerException);
            Assert.Equal(HttpStatusCode.Forbidden, forbidden.StatusCode);
            Assert.Equal(ErrorResponseIdentifierDto.LicenceInsufficient, forbidden.ErrorResponseIdentifier);
        }

        [Fact]
        public void CertificateValidatorAcceptsThePinnedCertificateOnlyAndRefusesAForeignOne()
        {
            // Both certificates have the same subject, so only their subject key identifiers tell
            // them apart.
            var pinned = MakeCertificate("CN=ixvenor.test");
            var foreign = MakeCertificate("CN=ixvenor.test");
            var settings = new Settings(pinned.GetSubjectKeyIdentifier());
            var validator = new CertificateValidator(settings);

            // Chain errors are passed in because a self-signed certificate never chains, so the
            // pinned identifier alone decides.
            Assert.True(validator.IsTrusted(null, pinned, null, SslPolicyErrors.RemoteCertificateChainErrors));
            Assert.False(validator.IsTrusted(null, foreign, null, SslPolicyErrors.RemoteCertificateChainErrors));
            // After a refusal, the identifier of the rejected certificate remains readable.
            Assert.Equal(foreign.GetSubjectKeyIdentifier(), validator.ReceivedSubjectKeyIdentifier);
        }

        /// <summary>A new self-signed certificate with a subject key identifier, made by openssl (Mono lacks CertificateRequest).</summary>
        private static X509Certificate2 MakeCertificate(string subject)
        {
            var file = Path.GetTempFileName();
            try
            {
                // -nodes leaves the key unencrypted, so no passphrase prompt blocks the process.
                // Standard error is drained before WaitForExit so a full pipe cannot stall
                // openssl.
                var openssl = Process.Start(new ProcessStartInfo("openssl",
                    $"req -x509 -newkey rsa:2048 -nodes -keyout {file}.key -subj /{subject} -days 1 -addext subjectKeyIdentifier=hash -outform DER -out {file}")
                    { UseShellExecute = false, RedirectStandardError = true });
                openssl.StandardError.ReadToEnd();
                openssl.WaitForExit();
                return new X509Certificate2(File.ReadAllBytes(file));
            }
            finally
            {
                // The key is written next to the certificate and is removed too; only the DER
                // certificate is loaded.
                File.Delete(file);
                File.Delete(file + ".key");
            }
        }

        private class Settings : IServerClientSettingsProvider
        {
            private readonly string _key;
            public Settings(string key) => _key = key;
            public ServerClientSettings GetServerClientSettings() => new ServerClientSettings { AcceptableCertificateSubjectKeyIdentifier = _key };
            public void Reset() { }
        }
    }
}
