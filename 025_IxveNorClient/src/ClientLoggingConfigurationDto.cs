using System;
using System.ComponentModel.DataAnnotations;

namespace IxveNor.Client
{
    /// <summary>
    /// Per-host logging configuration, where HostName is required. StartDatum and EndDatum are
    /// optional bounds. StorageDuration is a non-nullable TimeSpan, so it defaults to zero when
    /// unset. Programs holds the per-program settings.
    /// </summary>
    public class ClientLoggingConfigurationDto
    {
        /// <summary>
        /// Gets or sets the value of Id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the value of HostName
        /// </summary>
        [Required]
        public string HostName { get; set; }

        /// <summary>
        /// Gets or sets the value of Enabled
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets the value of StartDatum
        /// </summary>
        public DateTimeOffset? StartDatum { get; set; }

        /// <summary>
        /// Gets or sets the value of EndDatum
        /// </summary>
        public DateTimeOffset? EndDatum { get; set; }

        /// <summary>
        /// Gets or sets the value of Comment
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Gets or sets the value of StorageDuration
        /// </summary>
        public TimeSpan StorageDuration { get; set; }

        /// <summary>
        /// Gets or sets the value of Programs
        /// </summary>
        public ProgramConfigurationDto[] Programs { get; set; }
    }
}
