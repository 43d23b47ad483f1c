/*
 * Outcome codes for an OCR run: values 0 to 2 describe the run itself, and values from 1000 name a
 * missing or invalid argument.
 */
namespace IDispatcher
{
    public enum OcrRunnerResult
    {
        Success = 0,
        NoOcrNeeded = 1,
        Error = 2,
        CalledWithoutArguments = 1000,
        SourceFileNotSpecified = 1001,
        SourceFileNotFound = 1002,
        WrongFileFormat = 1003,
        OutputTextFileNotSpecified = 1100,
        OutputPreviewFileNotSpecified = 1200
    }
}
