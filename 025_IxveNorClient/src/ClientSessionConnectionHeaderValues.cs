/*
 * HTTP header names as constants: the standard Authorization header and three custom headers
 * sharing one prefix.
 */
namespace IxveNor.Client;

public static class ClientSessionConnectionHeaderValues
{
    public const string Authorization = "Authorization";
    public const string ApplicationKey = "sl-applicationKey";
    public const string ComputerName = "sl-computername";
    public const string ClientSessionConnection = "sl-clientsessionconnection";
}
