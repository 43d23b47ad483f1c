/*
 * Restore request in which only ArchiveId is Required.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace IxveNor.Client
{
    public class RestoreConfigurationDto
    {

        [Required()]
        public string ArchiveId { get; set; }
        /// <summary>
        /// These strings may stay null, and the three bools below default to false when they are
        /// not set.
        /// </summary>
        public string TargetDatabaseName { get; set; }
        public string Name { get; set; }
        public bool IncludeLoggingDatabase { get; set; }
        public bool HasPasswordProtection { get; set; }
        public string Password { get; set; }
        public bool IsSupportBackup { get; set; }
    }
}
