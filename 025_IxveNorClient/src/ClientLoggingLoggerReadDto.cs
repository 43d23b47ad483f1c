using System;

namespace IxveNor.Client
{
    /// <summary>
    /// LogLevel is nullable, so null means no level is set. StorageDuration defaults to zero when
    /// unset.
    /// </summary>
    public class ClientLoggingLoggerReadDto
    {
        /// <summary>
        /// Gets or sets the value of LogLevel
        /// </summary>
        public LogLevelDto? LogLevel { get; set; }

        /// <summary>
        /// Gets or sets the value of TraceEnabled
        /// </summary>
        public bool TraceEnabled { get; set; }

        /// <summary>
        /// Gets or sets the value of StorageDuration
        /// </summary>
        public TimeSpan StorageDuration { get; set; }
    }
}
