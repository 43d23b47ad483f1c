/*
 * Declares asynchronous operations on auto-backup settings, backups, restore configuration and
 * tenant backup information, each taking a CancellationToken as its last parameter. After
 * creation, settings and backups are addressed by a string identifier. PostAutoBackupSettingsAsync
 * returns an AutoBackupSettingsCreatedDto, while PostBackupsAsync returns no value, so the new
 * backup's identifier has to be obtained through another call such as GetBackupsAsync.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface IBackupManagementServerClient
	{
		System.Threading.Tasks.Task<AutoBackupSettingsReadDto[]> GetAutoBackupSettingsAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<AutoBackupSettingsCreatedDto> PostAutoBackupSettingsAsync(AutoBackupSettingsUpdateDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task DeleteAutoBackupSettingsByIdentifierAsync(string identifier, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<AutoBackupSettingsReadDto> GetAutoBackupSettingsByIdentifierAsync(string identifier, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PutAutoBackupSettingsByIdentifierAsync(string identifier, AutoBackupSettingsUpdateDto body, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Returns a DateTimeOffset, so the offset from UTC comes back with the value rather than
		/// being assumed to be local time.
		/// </summary>
		System.Threading.Tasks.Task<System.DateTimeOffset> GetAutoBackupSettingsNextExecutionTimeByIdentifierAsync(string identifier, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Passes the content as a Stream and the file name as a separate string, with the name
		/// string as a third input.
		/// </summary>
		System.Threading.Tasks.Task<BackupUploadResponseDto> PostBackupFileByNameAsync(string name, System.IO.Stream stream, string fileName, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<BackupReadDto[]> GetBackupsAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PostBackupsAsync(BackupCreateDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<BackupReadDto> GetBackupsByConfigIdAsync(string configId, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task DeleteBackupsByIdentifierAsync(string identifier, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PutBackupsByIdentifierAsync(string identifier, BackupWriteDto body, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Returns a FileStreamResult rather than a DTO, so the backup file comes back as a stream
		/// for the caller to read.
		/// </summary>
		System.Threading.Tasks.Task<FileStreamResult> GetBackupsFileByIdentifierAsync(string identifier, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PostDatabasesAsync(RestoreConfigurationDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<TenantBackupInformationsDto> GetTenantsByDatabaseNameAsync(string databaseName, System.Threading.CancellationToken cancellationToken);
    }
}
