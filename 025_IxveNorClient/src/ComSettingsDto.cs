namespace IxveNor.Client
{
    /// <summary>
    /// Holds the flag for interactive sign-in on COM access.
    /// </summary>
    public class ComSettingsDto
    {
        /// <summary>
        /// Gets or sets the value of UseInteractiveSignIn
        /// </summary>
        public bool UseInteractiveSignIn { get; set; }
    }
}
