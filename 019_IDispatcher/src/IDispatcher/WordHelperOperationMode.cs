namespace IDispatcher
{
    /// <summary>
    /// Determines, which operation the helper has to do.
    /// </summary>
    public enum WordHelperOperationMode
    {
        /// <summary>
        /// No operation; as the first member it is the default value of the enum.
        /// </summary>
        None,

        /// <summary>
        /// Metadata only
        /// </summary>
        Metadata,

        /// <summary>
        /// Metadata and fulltext
        /// </summary>
        Fulltext
    }
}
