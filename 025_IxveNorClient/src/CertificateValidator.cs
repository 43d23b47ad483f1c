using System.Linq;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;

namespace IxveNor.Client
{
    /// <summary>
    /// Decides whether the server certificate is accepted, and records what was received so callers
    /// can show it after a failed handshake.
    /// </summary>
    public class CertificateValidator : ICertificateValidator
    {
        public CertificateValidator(IServerClientSettingsProvider serverClientSettingsProvider)
        {
            ServerClientSettingsProvider = serverClientSettingsProvider;
        }

        public string ReceivedSubjectName { get; private set; }
        public string ReceivedSubjectKeyIdentifier { get; private set; }

        /// <summary>
        /// Read from the settings provider on every access, so a changed pinned key applies to the
        /// next handshake without rebuilding this object.
        /// </summary>
        public string AcceptableSubjectKeyIdentifier => ServerClientSettingsProvider.GetServerClientSettings().AcceptableCertificateSubjectKeyIdentifier;

        private IServerClientSettingsProvider ServerClientSettingsProvider { get; }

        /// <summary>
        /// The certificate is accepted if its subject key identifier matches the pinned one, or
        /// otherwise if the platform reported no policy errors.
        /// </summary>
        public bool IsTrusted(HttpRequestMessage requestMessage, X509Certificate2 certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            // Clear the received values so they never describe an earlier connection.
            if (certificate is null)
            {
                ReceivedSubjectName = null;
                ReceivedSubjectKeyIdentifier = null;
                return false;
            }

            ReceivedSubjectName = certificate.GetNameInfo(X509NameType.SimpleName, false);
            // Null when the certificate has no subject key identifier extension. Only the first
            // such extension is used.
            ReceivedSubjectKeyIdentifier = certificate.Extensions.OfType<X509SubjectKeyIdentifierExtension>()
                                                                 .FirstOrDefault()
                                                                 ?.SubjectKeyIdentifier;

            // The blank check keeps an unset pin from matching a certificate without the
            // extension. A pin match accepts the certificate even when chain or name errors were
            // reported.
            // The received identifier must also equal the one computed from the certificate's own
            // public key.
            if (!string.IsNullOrWhiteSpace(AcceptableSubjectKeyIdentifier) && AcceptableSubjectKeyIdentifier == ReceivedSubjectKeyIdentifier
                && ReceivedSubjectKeyIdentifier == new X509SubjectKeyIdentifierExtension(certificate.PublicKey, false).SubjectKeyIdentifier)
            {
                return true;
            }

            // Without a pin match, any policy error at all rejects the certificate.
            var isValid = sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
            return isValid;
        }
    }
}
