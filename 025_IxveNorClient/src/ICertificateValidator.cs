/*
 * Describes a check on a server certificate during an HTTP request; the check exposes the subject
 * name and key identifier it received and the key identifier it accepts.
 */
namespace IxveNor.Client
{
    using System = global::System;
    using System.Net.Http;
    using System.Net.Security;
    using System.Security.Cryptography.X509Certificates;

    public interface ICertificateValidator
    {
        string ReceivedSubjectName { get; }
        string ReceivedSubjectKeyIdentifier { get; }
        string AcceptableSubjectKeyIdentifier { get; }

        /// <summary>
        /// The parameters match the HttpClientHandler server-certificate callback, so an
        /// implementation can be plugged in there; returning true accepts the certificate.
        /// </summary>
        bool IsTrusted(
            HttpRequestMessage requestMessage,
            X509Certificate2 certificate,
            X509Chain chain,
            SslPolicyErrors sslPolicyErrors);
    }
}
