/*
 * Names three hubs; the implicit values are 0, 1 and 2.
 */
namespace IxveNor.Client.SignalR
{
    public enum HubIdentifier
    {
        Backup,
        Reorganisation,
        Client
    }
}
