namespace IxveNor.Client
{
    /// <summary>
    /// A connected user together with every program session that user has open.
    /// </summary>
    public class ConnectedUserDto
    {
        /// <summary>
        /// Gets or sets the value of UserName
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the value of UserIdentifier
        /// </summary>
        public string UserIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the value of UserPrograms
        /// </summary>
        public ConnectedUserProgramDto[] UserPrograms { get; set; }
    }
}
