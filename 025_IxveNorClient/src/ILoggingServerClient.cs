/*
 * Declares asynchronous calls to list logs, check log files, and read or delete a single log. The
 * three per-log calls are keyed by a LogTypeDto and a log identifier string.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface ILoggingServerClient
	{
		System.Threading.Tasks.Task<CheckLogFilesDto> GetCheckLogFilesByTypeAndLogIdentifierAsync(LogTypeDto type, string logIdentifier, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<LogInformationDto[]> GetLogsAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task DeleteLogsByTypeAndLogIdentifierAsync(LogTypeDto type, string logIdentifier, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Returns the log content as a FileStreamResult rather than a DTO.
		/// </summary>
		System.Threading.Tasks.Task<FileStreamResult> GetLogsByTypeAndLogIdentifierAsync(LogTypeDto type, string logIdentifier, System.Threading.CancellationToken cancellationToken);
    }
}
