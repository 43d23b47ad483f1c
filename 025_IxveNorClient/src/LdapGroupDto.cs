namespace IxveNor.Client
{
    /// <summary>
    /// A directory group, given by common name and distinguished name.
    /// </summary>
    public class LdapGroupDto
    {
        /// <summary>
        /// Gets or sets the value of CommonName
        /// </summary>
        public string CommonName { get; set; }

        /// <summary>
        /// Gets or sets the value of DistinguishedName
        /// </summary>
        public string DistinguishedName { get; set; }
    }
}
