namespace IxveNor.Client
{
    /// <summary>
    /// Chooses whether the archive and document folders are included in tenant backups.
    /// </summary>
    public class AutoBackupSettingsTenantSettingsDto
    {
        /// <summary>
        /// Gets or sets the value of IncludeArchiveFolder
        /// </summary>
        public bool IncludeArchiveFolder { get; set; }

        /// <summary>
        /// Gets or sets the value of IncludeDocumentFolder
        /// </summary>
        public bool IncludeDocumentFolder { get; set; }
    }
}
