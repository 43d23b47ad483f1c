namespace IxveNor.Client
{
    /// <summary>
    /// Counts of log files found OK, not found, or locked during a check.
    /// </summary>
    public class CheckLogFilesDto
    {
        /// <summary>
        /// Gets or sets the value of FilesOkCount
        /// </summary>
        public int FilesOkCount { get; set; }

        /// <summary>
        /// Gets or sets the value of FilesNotFoundCount
        /// </summary>
        public int FilesNotFoundCount { get; set; }

        /// <summary>
        /// Gets or sets the value of FilesLockedCount
        /// </summary>
        public int FilesLockedCount { get; set; }
    }
}
