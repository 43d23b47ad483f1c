namespace IxveNor.Client
{
    /// <summary>
    /// Directory port that was detected.
    /// </summary>
    public class DetectLdapPortDto
    {
        /// <summary>
        /// Gets or sets the value of Port
        /// </summary>
        public int Port { get; set; }
    }
}
