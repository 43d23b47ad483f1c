namespace IxveNor.Client
{
    /// <summary>
    /// Reports only whether an admin account is available on the server.
    /// </summary>
    public class AdminUserReadDto
    {
        /// <summary>
        /// Gets or sets the value of IsAdminAccountAvailable
        /// </summary>
        public bool IsAdminAccountAvailable { get; set; }
    }
}
