namespace IxveNor.Client
{
    /// <summary>
    /// A directory user as shown for editing. It adds UserState and UserIdentifier to the entity
    /// fields. Both are absent when the entry is not linked to a local user, with UserState
    /// nullable for that case.
    /// </summary>
    public class LdapEditUserDto
    {
        /// <summary>
        /// Gets or sets the value of DistinguishedName
        /// </summary>
        public string DistinguishedName { get; set; }

        /// <summary>
        /// Gets or sets the value of Fullname
        /// </summary>
        public string Fullname { get; set; }

        /// <summary>
        /// Gets or sets the value of Mail
        /// </summary>
        public string Mail { get; set; }

        /// <summary>
        /// Gets or sets the value of UserName
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the value of Uuid
        /// </summary>
        public string Uuid { get; set; }

        /// <summary>
        /// Gets or sets the value of UserState
        /// </summary>
        public LdapUserStateDto? UserState { get; set; }

        /// <summary>
        /// Gets or sets the value of UserIdentifier
        /// </summary>
        public string UserIdentifier { get; set; }
    }
}
