using System.ComponentModel.DataAnnotations;

namespace IxveNor.Client
{
    /// <summary>
    /// The subset of directory settings needed to open a connection. Host and AuthType are
    /// required. Port is nullable and stays null when no port is given, leaving the choice to the
    /// server. The credentials are optional, depending on AuthType.
    /// </summary>
    public class LdapSettingsConnectionDto
    {
        /// <summary>
        /// Gets or sets the value of Host
        /// </summary>
        [Required]
        public string Host { get; set; }

        /// <summary>
        /// Gets or sets the value of Port
        /// </summary>
        public int? Port { get; set; }

        /// <summary>
        /// Gets or sets the value of BaseDistinguishedName
        /// </summary>
        public string BaseDistinguishedName { get; set; }

        /// <summary>
        /// Gets or sets the value of UserDistinguishedName
        /// </summary>
        public string UserDistinguishedName { get; set; }

        /// <summary>
        /// Gets or sets the value of Password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the value of AuthType
        /// </summary>
        [Required]
        public AuthTypeDto AuthType { get; set; }
    }
}
