/*
 * Declares asynchronous operations for per-client logging configuration, a standard configuration,
 * a template, known clients, log file upload and logger lookup. Configurations are listed as an
 * array and are fetched or deleted by a string id. They are written with a single Put that takes
 * only the DTO, so there is no separate id parameter on the write.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface IClientLoggingServerClient
	{
		System.Threading.Tasks.Task<ClientLoggingConfigurationDto[]> GetConfigurationAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PutConfigurationAsync(ClientLoggingConfigurationDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task DeleteConfigurationByIdAsync(string id, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<ClientLoggingConfigurationDto> GetConfigurationByIdAsync(string id, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<string[]> GetConfigurationLogLevelsAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task DeleteConfigurationStandardAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<StandardLoggingConfigurationDto> GetConfigurationStandardAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PutConfigurationStandardAsync(StandardLoggingConfigurationDto body, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Returns a ClientLoggingConfigurationDto, which is the same type PutConfigurationAsync
		/// accepts, so a template can be filled in and passed back.
		/// </summary>
		System.Threading.Tasks.Task<ClientLoggingConfigurationDto> GetConfigurationTemplateAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<KnownClientDto[]> GetKnownClientsAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<LogFileCreatedDto> PostLogFilesByHostNameAndApplicationKeyAsync(string hostName, ApplicationKeyDto applicationKey, System.IO.Stream stream, string fileName, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// loggerId is typed as ApplicationKeyDto, the same type used for applicationKey elsewhere,
		/// so callers pass an application key here and not a string.
		/// </summary>
		System.Threading.Tasks.Task<ClientLoggingLoggerReadDto> GetLoggerByHostNameAndLoggerIdAsync(string hostName, ApplicationKeyDto loggerId, System.Threading.CancellationToken cancellationToken);
    }
}
