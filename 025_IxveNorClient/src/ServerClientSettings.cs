/*
 * Connection settings; ServerFrontendCaller reads only ServerUrl from them.
 */
namespace IxveNor.Client;

public class ServerClientSettings
{
    public Uri ServerUrl { get; set; }

    public string?
        AcceptableCertificateSubjectKeyIdentifier
    { get; set; }

    public bool UseCookies { get; set; } = true;
}
