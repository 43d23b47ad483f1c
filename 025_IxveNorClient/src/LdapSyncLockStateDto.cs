namespace IxveNor.Client
{
    /// <summary>
    /// Reports whether a directory sync is running and whether it has reported errors.
    /// </summary>
    public class LdapSyncLockStateDto
    {
        /// <summary>
        /// Gets or sets the value of IsSyncRunning
        /// </summary>
        public bool IsSyncRunning { get; set; }

        /// <summary>
        /// Gets or sets the value of HasErrors
        /// </summary>
        public bool HasErrors { get; set; }
    }
}
