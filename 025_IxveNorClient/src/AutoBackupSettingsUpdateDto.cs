using System;

namespace IxveNor.Client
{
    /// <summary>
    /// Same fields as the read form minus Id. StartDate is not nullable, so an unset value is sent
    /// as DateTimeOffset.MinValue rather than being omitted.
    /// </summary>
    public class AutoBackupSettingsUpdateDto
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
    }
}
