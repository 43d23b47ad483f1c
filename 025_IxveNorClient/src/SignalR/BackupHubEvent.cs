/*
 * Holds the backup hub event names as string constants, each equal to its own member name,
 * covering backup, restore and password-check events.
 */
namespace IxveNor.Client.SignalR
{
    public static class BackupHubEvent
    {
        public const string BackupDone = "BackupDone";
        public const string BackupError = "BackupError";
        public const string RestoreDone = "RestoreDone";
        public const string IsRestorePasswordValid = "IsRestorePasswordValid";
        public const string RestoreError = "RestoreError";
    }
}
