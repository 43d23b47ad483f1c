namespace IxveNor.Client
{
    /// <summary>
    /// Both ids are nullable and are null when the tenant has no such reference.
    /// </summary>
    public class DmsTenantResponseDto
    {
        /// <summary>
        /// Gets or sets the value of TenantSystemReferenceId
        /// </summary>
        public int? TenantSystemReferenceId { get; set; }

        /// <summary>
        /// Gets or sets the value of AuthModuleConfigurationId
        /// </summary>
        public int? AuthModuleConfigurationId { get; set; }
    }
}
