using System;

namespace IxveNor.Client
{
    /// <summary>
    /// Request for a new backup. Password and RepeatedPassword belong to HasPasswordProtection. The
    /// year database range is used together with IncludeYearDatabases. The year bounds are
    /// nullable, so either end may be left open. AutoBackupSettingsId links the backup to a
    /// schedule when set.
    /// </summary>
    public class BackupCreateDto
    {
        /// <summary>
        /// Gets or sets the value of AutoBackupSettingsId
        /// </summary>
        public string AutoBackupSettingsId { get; set; }

        /// <summary>
        /// Gets or sets the value of DatabaseName
        /// </summary>
        public string DatabaseName { get; set; }

        /// <summary>
        /// Gets or sets the value of Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the value of IncludeArchiveFolder
        /// </summary>
        public bool IncludeArchiveFolder { get; set; }

        /// <summary>
        /// Gets or sets the value of IncludeDocumentFolder
        /// </summary>
        public bool IncludeDocumentFolder { get; set; }

        /// <summary>
        /// Gets or sets the value of IncludeLoggingDatabase
        /// </summary>
        public bool IncludeLoggingDatabase { get; set; }

        /// <summary>
        /// Gets or sets the value of HasPasswordProtection
        /// </summary>
        public bool HasPasswordProtection { get; set; }

        /// <summary>
        /// Gets or sets the value of Password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the value of RepeatedPassword
        /// </summary>
        public string RepeatedPassword { get; set; }

        /// <summary>
        /// Gets or sets the value of IsSupportBackup
        /// </summary>
        public bool IsSupportBackup { get; set; }

        /// <summary>
        /// Gets or sets the value of AfterBackupDeleteLoggingContent
        /// </summary>
        public bool AfterBackupDeleteLoggingContent { get; set; }

        /// <summary>
        /// Gets or sets the value of IncludeYearDatabases
        /// </summary>
        public bool IncludeYearDatabases { get; set; }

        /// <summary>
        /// Gets or sets the value of YearDatabaseFrom
        /// </summary>
        public DateTimeOffset? YearDatabaseFrom { get; set; }

        /// <summary>
        /// Gets or sets the value of YearDatabaseTo
        /// </summary>
        public DateTimeOffset? YearDatabaseTo { get; set; }
    }
}
