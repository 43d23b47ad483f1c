namespace IxveNor.Client
{
    /// <summary>
    /// Returned when a lock is granted. The identifier is what later calls use to change or release
    /// that lock.
    /// </summary>
    public class ActionLockResponseDto
    {
        /// <summary>
        /// Gets or sets the value of ActionName
        /// </summary>
        public string ActionName { get; set; }

        /// <summary>
        /// Gets or sets the value of ActionLockIdentifier
        /// </summary>
        public string ActionLockIdentifier { get; set; }
    }
}
