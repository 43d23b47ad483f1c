namespace IxveNor.Client
{
    /// <summary>
    /// Creates a user from a directory entry identified by Uuid and assigns the listed roles.
    /// </summary>
    public class CreateNewLdapUserDto
    {
        /// <summary>
        /// Gets or sets the value of Uuid
        /// </summary>
        public string Uuid { get; set; }

        /// <summary>
        /// Gets or sets the value of RoleIdentifiers
        /// </summary>
        public string[] RoleIdentifiers { get; set; }
    }
}
