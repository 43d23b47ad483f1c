using System;

namespace IxveNor.Client
{
    /// <summary>
    /// Scheduled backup as read from the server. IntervalType selects which part of Interval
    /// applies. Id is present here but absent from the update form, so the identifier travels
    /// separately when updating.
    /// </summary>
    public class AutoBackupSettingsReadDto
    {
        /// <summary>
        /// Gets or sets the value of Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the value of IsActive
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Gets or sets the value of StartDate
        /// </summary>
        public DateTimeOffset StartDate { get; set; }

        /// <summary>
        /// Gets or sets the value of DatabaseName
        /// </summary>
        public string DatabaseName { get; set; }

        /// <summary>
        /// Gets or sets the value of IntervalType
        /// </summary>
        public IntervalTypeDto IntervalType { get; set; }

        /// <summary>
        /// Gets or sets the value of Interval
        /// </summary>
        public IntervalInfoDto Interval { get; set; }

        /// <summary>
        /// Gets or sets the value of Settings
        /// </summary>
        public AutoBackupSettingsDto Settings { get; set; }

        /// <summary>
        /// Gets or sets the value of TenantSettings
        /// </summary>
        public AutoBackupSettingsTenantSettingsDto TenantSettings { get; set; }

        /// <summary>
        /// Gets or sets the value of Id
        /// </summary>
        public string Id { get; set; }
    }
}
