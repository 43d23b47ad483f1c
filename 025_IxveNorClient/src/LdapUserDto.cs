using System;

namespace IxveNor.Client
{
    /// <summary>
    /// LastSync is nullable and is null when the user has never been synced.
    /// </summary>
    public class LdapUserDto
    {
        /// <summary>
        /// Gets or sets the value of HasLdapConnection
        /// </summary>
        public bool HasLdapConnection { get; set; }

        /// <summary>
        /// Gets or sets the value of LastSync
        /// </summary>
        public DateTimeOffset? LastSync { get; set; }
    }
}
