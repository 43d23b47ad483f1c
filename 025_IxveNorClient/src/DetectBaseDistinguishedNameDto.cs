namespace IxveNor.Client
{
    /// <summary>
    /// Base distinguished name detected on the directory server.
    /// </summary>
    public class DetectBaseDistinguishedNameDto
    {
        /// <summary>
        /// Gets or sets the value of BaseDistinguishedName
        /// </summary>
        public string BaseDistinguishedName { get; set; }
    }
}
