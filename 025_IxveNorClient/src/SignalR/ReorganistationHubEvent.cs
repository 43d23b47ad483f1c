/*
 * Holds two reorganisation hub event names, each equal to its member name.
 */
namespace IxveNor.Client.SignalR
{
    public static class ReorganistationHubEvent
    {
        public const string ReorganisationDone = "ReorganisationDone";
        public const string ReorganisationStart = "ReorganisationStart";
    }
}
