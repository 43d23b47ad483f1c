namespace IxveNor.Client
{
    /// <summary>
    /// One open program session of a connected user, identified by its public session id and tied
    /// to a computer and a tenant database. UserChoice is nullable and stays null until a sign-out
    /// choice has been made.
    /// </summary>
    public class ConnectedUserProgramDto
    {
        /// <summary>
        /// Gets or sets the value of ApplicationKey
        /// </summary>
        public ApplicationKeyDto ApplicationKey { get; set; }

        /// <summary>
        /// Gets or sets the value of ComputerName
        /// </summary>
        public string ComputerName { get; set; }

        /// <summary>
        /// Gets or sets the value of TenantDatabaseName
        /// </summary>
        public string TenantDatabaseName { get; set; }

        /// <summary>
        /// Gets or sets the value of PublicSessionId
        /// </summary>
        public string PublicSessionId { get; set; }

        /// <summary>
        /// Gets or sets the value of UserChoice
        /// </summary>
        public SignOutUserChoiceDto? UserChoice { get; set; }
    }
}
