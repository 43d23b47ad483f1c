using System.ComponentModel.DataAnnotations;

namespace IxveNor.Client
{
    /// <summary>
    /// Same fields as the full directory settings, except that the four attribute names are
    /// optional here, which allows groups and attributes to be listed before those mappings are
    /// chosen. Host, AuthType, DefaultRoleIdentifiers and SyncAllUsers stay required. Port is
    /// nullable, so leaving it null sends no port. Required on SyncAllUsers is always satisfied, so
    /// an unset value is sent as false.
    /// </summary>
    public class LdapSettingsForGroupsAndAttributesDto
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
        public string FullNameAttribute { get; set; }

        /// <summary>
        /// Gets or sets the value of UserNameAttribute
        /// </summary>
        public string UserNameAttribute { get; set; }

        /// <summary>
        /// Gets or sets the value of MailAttribute
        /// </summary>
        public string MailAttribute { get; set; }

        /// <summary>
        /// Gets or sets the value of UuidAttribute
        /// </summary>
        public string UuidAttribute { get; set; }
    }
}
