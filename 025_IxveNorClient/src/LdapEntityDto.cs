namespace IxveNor.Client
{
    /// <summary>
    /// One directory entry read from the server. Uuid is its stable key; the other fields come from
    /// the configured attributes.
    /// </summary>
    public class LdapEntityDto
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
    }
}
