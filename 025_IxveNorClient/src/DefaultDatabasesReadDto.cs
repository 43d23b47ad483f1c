namespace IxveNor.Client
{
    /// <summary>
    /// Default tenant and year database names. YearDatabaseName may be empty when no year database
    /// is set.
    /// </summary>
    public class DefaultDatabasesReadDto
    {
        /// <summary>
        /// Gets or sets the value of TenantDatabaseName
        /// </summary>
        public string TenantDatabaseName { get; set; }

        /// <summary>
        /// Gets or sets the value of YearDatabaseName
        /// </summary>
        public string YearDatabaseName { get; set; }
    }
}
