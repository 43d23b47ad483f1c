namespace IxveNor.Client
{
    /// <summary>
    /// Options applied to each scheduled backup run. KeepLastBackupsNumber sets how many earlier
    /// backups are kept. Password matters only when UsePasswordProtection is set.
    /// </summary>
    public class AutoBackupSettingsDto
    {
        /// <summary>
        /// Gets or sets the value of BackupDatabaseLogging
        /// </summary>
        public bool BackupDatabaseLogging { get; set; }

        /// <summary>
        /// Gets or sets the value of OnlyLoggingDatabase
        /// </summary>
        public bool OnlyLoggingDatabase { get; set; }

        /// <summary>
        /// Gets or sets the value of AfterBackupDeleteLoggingContent
        /// </summary>
        public bool AfterBackupDeleteLoggingContent { get; set; }

        /// <summary>
        /// Gets or sets the value of UsePasswordProtection
        /// </summary>
        public bool UsePasswordProtection { get; set; }

        /// <summary>
        /// Gets or sets the value of KeepLastBackupsNumber
        /// </summary>
        public int KeepLastBackupsNumber { get; set; }

        /// <summary>
        /// Gets or sets the value of Password
        /// </summary>
        public string Password { get; set; }
    }
}
