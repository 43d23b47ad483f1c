/*
 * Holds eleven client-session route names as string constants, each equal to its member name.
 * Because const values are copied into referencing assemblies at compile time, changing one
 * requires rebuilding every assembly that uses it.
 */
namespace IxveNor.Client.SignalR
{
    public static class ClientSessionConnectionRoutes
    {
        public const string ClientConnected = "ClientConnected";
        public const string ClientDisconnected = "ClientDisconnected";
        public const string ProcessUserAction = "ProcessUserAction";
        public const string CheckIfSignOutIsQueued = "CheckIfSignOutIsQueued";
        public const string SignOutQueued = "SignOutQueued";
        public const string SignOutClient = "SignOutClient";
        public const string SignOutJobCompleted = "SignOutJobCompleted";
        public const string ProcessUserSignOutAction = "ProcessUserSignOutAction";
        public const string NotifySignOut = "NotifySignOut";
        public const string CancelSignOut = "CancelSignOut";
        public const string DeleteSignInLock = "DeleteSignInLock";
    }
}
