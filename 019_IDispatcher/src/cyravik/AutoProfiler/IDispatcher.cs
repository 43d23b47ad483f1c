namespace cyravik.AutoProfiler
{
    /// <summary>
    /// The IDispatcher interface provides the ability to write your own routines for flexible
    /// document type indexing.
    /// </summary>
    public interface IDispatcher
    {
        #region Interface declaration

        /// <summary>
        /// Called with the actions file to import.
        /// </summary>
        /// <param name="sourceFilename">The actions file.
        /// </param>
        DispatcherResult GetDispatcherResult(string sourceFilename, string destinationFilename, System.Collections.Generic.Dictionary<string, string> dictFields);

        /// <summary>
        /// Called when parsing this dispatcher assembly.
        /// Here the dispatcher can get one ore more parameters.
        /// </summary>
        /// <param name="dispatcherParameter">
        /// String value, containing optional parameters for this dispatcher assembly.
        /// </param>
        void SetDispatcherParameter(string dispatcherParameter);

        #endregion Interface declaration
    }

    /// <summary>
    /// Action a dispatcher returns for a file. Import is the first member, so an unset or defaulted
    /// value reads as Import.
    /// </summary>
    public enum DispatcherAction
    {
        /// <summary>
        /// Import is also what DispatcherResult holds when built from an XML snippet alone.
        /// </summary>
        Import,
        Delete,
        Backup
    }
}
