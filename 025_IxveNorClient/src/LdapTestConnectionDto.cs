namespace IxveNor.Client
{
    /// <summary>
    /// Reports whether the directory connection test succeeded.
    /// </summary>
    public class LdapTestConnectionDto
    {
        /// <summary>
        /// Gets or sets the value of Success
        /// </summary>
        public bool Success { get; set; }
    }
}
