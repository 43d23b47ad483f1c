namespace IxveNor.Client
{
    /// <summary>
    /// Both flags are nullable, so null leaves that visibility setting unsent.
    /// </summary>
    public class ChangeMacroDto
    {
        /// <summary>
        /// Gets or sets the value of IsToolbuttonVisible
        /// </summary>
        public bool? IsToolbuttonVisible { get; set; }

        /// <summary>
        /// Gets or sets the value of IsInToolbarVisible
        /// </summary>
        public bool? IsInToolbarVisible { get; set; }
    }
}
