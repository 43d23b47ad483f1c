namespace IxveNor.Client
{
    /// <summary>
    /// The layout settings are carried as a single string value.
    /// </summary>
    public class LayoutSettingsDto
    {
        /// <summary>
        /// Gets or sets the value of SettingsValue
        /// </summary>
        public string SettingsValue { get; set; }
    }
}
