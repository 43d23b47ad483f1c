/*
 * Holds two user hub event names, each equal to its member name.
 */
namespace IxveNor.Client.SignalR
{
    public static class UserHubEvent
    {
        public const string RegisterForNotification = "RegisterForNotification";
        public const string UnregisterForNotification = "UnregisterForNotification";
    }
}
