namespace IxveNor.Client
{
    /// <summary>
    /// One lock currently held on an action. It names the session, user, computer and application
    /// that hold it, and whether the lock is exclusive.
    /// </summary>
    public class ActionLockItemDto
    {
        /// <summary>
        /// Gets or sets the value of PublicSessionId
        /// </summary>
        public string PublicSessionId { get; set; }

        /// <summary>
        /// Gets or sets the value of ActionName
        /// </summary>
        public string ActionName { get; set; }

        /// <summary>
        /// Gets or sets the value of IsExclusive
        /// </summary>
        public bool IsExclusive { get; set; }

        /// <summary>
        /// Gets or sets the value of UserName
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the value of UserDisplayName
        /// </summary>
        public string UserDisplayName { get; set; }

        /// <summary>
        /// Gets or sets the value of ComputerName
        /// </summary>
        public string ComputerName { get; set; }

        /// <summary>
        /// Gets or sets the value of Application
        /// </summary>
        public ApplicationKeyDto Application { get; set; }
    }
}
