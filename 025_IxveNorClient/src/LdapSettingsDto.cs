using System.ComponentModel.DataAnnotations;

namespace IxveNor.Client
{
    /// <summary>
    /// Full directory settings. Host, AuthType, DefaultRoleIdentifiers, SyncAllUsers and the four
    /// attribute names are required. Port is nullable, so leaving it null sends no port.
    /// ObjektFilter, GroupFilter and CustomFilter are optional ways to narrow the users selected.
    /// DefaultRoleIdentifiers are given to users created by sync. Required on SyncAllUsers is
    /// always satisfied, so an unset value is sent as false. The four attribute names map directory
    /// fields onto full name, user name, mail and uuid.
    /// </summary>
    public class LdapSettingsDto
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

        /// <summary>
        /// Gets or sets the value of ObjektFilter
        /// </summary>
        public string ObjektFilter { get; set; }

        /// <summary>
        /// Gets or sets the value of GroupFilter
        /// </summary>
        public string[] GroupFilter { get; set; }

        /// <summary>
        /// Gets or sets the value of CustomFilter
        /// </summary>
        public string CustomFilter { get; set; }

        /// <summary>
        /// Gets or sets the value of DefaultRoleIdentifiers
        /// </summary>
        [Required]
        public string[] DefaultRoleIdentifiers { get; set; }

        /// <summary>
        /// Gets or sets the value of SyncAllUsers
        /// </summary>
        [Required]
        public bool SyncAllUsers { get; set; }

        /// <summary>
        /// Gets or sets the value of FullNameAttribute
        /// </summary>
        [Required]
        public string FullNameAttribute { get; set; }

        /// <summary>
        /// Gets or sets the value of UserNameAttribute
        /// </summary>
        [Required]
        public string UserNameAttribute { get; set; }

        /// <summary>
        /// Gets or sets the value of MailAttribute
        /// </summary>
        [Required]
        public string MailAttribute { get; set; }

        /// <summary>
        /// Gets or sets the value of UuidAttribute
        /// </summary>
        [Required]
        public string UuidAttribute { get; set; }
    }
}
