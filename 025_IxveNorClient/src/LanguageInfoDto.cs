namespace IxveNor.Client
{
    /// <summary>
    /// A language's display name together with its identifier.
    /// </summary>
    public class LanguageInfoDto
    {
        /// <summary>
        /// Gets or sets the value of DisplayName
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the value of Identifier
        /// </summary>
        public string Identifier { get; set; }
    }
}
