namespace IExtractor
{
    /// <summary>
    /// Result object from the extractor
    /// </summary>
    public enum OcrRunnerResult
    {
        /// <summary>
        /// Values below 1000 are run outcomes; the 1000s, 1100s and 1200s group errors by the
        /// parameter they check.
        /// </summary>
        Success = 0,
        NoOcrNeeded = 1,
        Error = 2,

        // -------------------------------- Validation for parameters

        CalledWithoutArguments = 1000,
        SourceFileNotSpecified = 1001,
        SourceFileNotFound = 1002,
        WrongFileFormat = 1003,

        OutputTextFileNotSpecified = 1100,

        OutputPreviewFileNotSpecified = 1200
    }
}
