using System;

namespace IxveNor.Client
{
    /// <summary>
    /// A backup as reported by the server. Several fields are nullable: ProgressErrorCode,
    /// BackupDate, Program, IsLoggingDatabaseBackup and IsSupportBackup. Treat null as unknown
    /// rather than as a default. StartDate, EndDate and Size are not nullable, so a backup that has
    /// not run still reports DateTimeOffset.MinValue and 0. ErrorMessage and ProgressErrorCode
    /// describe a failure. Program, ProgramVersion, the original tenant fields and SqlServerVersion
    /// describe where the backup came from. The write form carries only State, ShouldUpdateMetadata
    /// and Password.
    /// </summary>
    public class BackupReadDto
    {
        /// <summary>
        /// Gets or sets the value of State
        /// </summary>
        public BackupStateDto State { get; set; }

        /// <summary>
        /// Gets or sets the value of ShouldUpdateMetadata
        /// </summary>
        public bool ShouldUpdateMetadata { get; set; }

        /// <summary>
        /// Gets or sets the value of Password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the value of Identifier
        /// </summary>
        public string Identifier { get; set; }

        /// <summary>
        /// Gets or sets the value of RestoredDatabaseName
        /// </summary>
        public string RestoredDatabaseName { get; set; }

        /// <summary>
        /// Gets or sets the value of Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the value of StartDate
        /// </summary>
        public DateTimeOffset StartDate { get; set; }

        /// <summary>
        /// Gets or sets the value of EndDate
        /// </summary>
        public DateTimeOffset EndDate { get; set; }

        /// <summary>
        /// Gets or sets the value of Size
        /// </summary>
        public long Size { get; set; }

        /// <summary>
        /// Gets or sets the value of ErrorMessage
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets the value of ProgressErrorCode
        /// </summary>
        public ProgressErrorCodeDto? ProgressErrorCode { get; set; }

        /// <summary>
        /// Gets or sets the value of Trigger
        /// </summary>
        public BackupTriggerDto Trigger { get; set; }

        /// <summary>
        /// Gets or sets the value of BackupDate
        /// </summary>
        public DateTimeOffset? BackupDate { get; set; }

        /// <summary>
        /// Gets or sets the value of Program
        /// </summary>
        public BackupProgramDto? Program { get; set; }

        /// <summary>
        /// Gets or sets the value of ProgramVersion
        /// </summary>
        public string ProgramVersion { get; set; }

        /// <summary>
        /// Gets or sets the value of OriginalTenant
        /// </summary>
        public string OriginalTenant { get; set; }

        /// <summary>
        /// Gets or sets the value of OriginalTenantNumber
        /// </summary>
        public string OriginalTenantNumber { get; set; }

        /// <summary>
        /// Gets or sets the value of SqlServerVersion
        /// </summary>
        public string SqlServerVersion { get; set; }

        /// <summary>
        /// Gets or sets the value of IsLoggingDatabaseBackup
        /// </summary>
        public bool? IsLoggingDatabaseBackup { get; set; }

        /// <summary>
        /// Gets or sets the value of IsSupportBackup
        /// </summary>
        public bool? IsSupportBackup { get; set; }
    }
}
