using System;

namespace IxveNor.Client
{
    /// <summary>
    /// Automatic directory sync schedule. SyncAt is a plain string with no format check here.
    /// LastAutoSync is null until a sync has run, and LastAutoSyncStatus records how the last one
    /// ended.
    /// </summary>
    public class LdapSyncDto
    {
        /// <summary>
        /// Gets or sets the value of Active
        /// </summary>
        public bool Active { get; set; }

        /// <summary>
        /// Gets or sets the value of SyncAt
        /// </summary>
        public string SyncAt { get; set; }

        /// <summary>
        /// Gets or sets the value of LastAutoSync
        /// </summary>
        public DateTimeOffset? LastAutoSync { get; set; }

        /// <summary>
        /// Gets or sets the value of LastAutoSyncStatus
        /// </summary>
        public LdapSyncStatusDto LastAutoSyncStatus { get; set; }
    }
}
