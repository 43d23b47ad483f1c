namespace IxveNor.Client
{
    /// <summary>
    /// The only backup fields a client may change: state, the metadata update flag and the
    /// password.
    /// </summary>
    public class BackupWriteDto
    {
        /// <summary>
        /// Gets or sets the value of State
        /// </summary>
        public BackupStateDto State { get; set; }

        /// <summary>
        /// Gets or sets the value of ShouldUpdateMetadata
        /// </summary>
        public bool ShouldUpdateMetadata { get; set; }

        /// <summary>
        /// Gets or sets the value of Password
        /// </summary>
        public string Password { get; set; }
    }
}
