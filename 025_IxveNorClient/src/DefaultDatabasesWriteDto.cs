using System.ComponentModel.DataAnnotations;

namespace IxveNor.Client
{
    /// <summary>
    /// The tenant database name is required; the year database name is optional.
    /// </summary>
    public class DefaultDatabasesWriteDto
    {
        /// <summary>
        /// Gets or sets the value of TenantDatabaseName
        /// </summary>
        [Required]
        public string TenantDatabaseName { get; set; }

        /// <summary>
        /// Gets or sets the value of YearDatabaseName
        /// </summary>
        public string YearDatabaseName { get; set; }
    }
}
