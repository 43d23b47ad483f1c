namespace IxveNor.Client
{
    /// <summary>
    /// Attribute names that the directory server offers.
    /// </summary>
    public class LdapAttributesDto
    {
        /// <summary>
        /// Gets or sets the value of Attributes
        /// </summary>
        public string[] Attributes { get; set; }
    }
}
