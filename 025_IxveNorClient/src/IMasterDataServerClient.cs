/*
 * Declares asynchronous master data calls: read and write default update information, read one
 * update script, and import a file.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface IMasterDataServerClient
	{
		/// <summary>
		/// Takes the tenant and year database names as parameters, while the matching put has only
		/// its MasterDataUpdateInfoDto body.
		/// </summary>
		System.Threading.Tasks.Task<MasterDataUpdateInfoDto> GetDefaultsAsync(string tenantDatabaseName, string yearDatabaseName, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PutDefaultsAsync(MasterDataUpdateInfoDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<MasterDataUpdateScriptDto> GetDefaultsByDatabaseNameAndIdentifierAsync(string databaseName, string identifier, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Sends the file as a Stream with a file name, for the given database name.
		/// </summary>
		System.Threading.Tasks.Task PutImportByDatabaseNameAsync(string databaseName, System.IO.Stream stream, string fileName, System.Threading.CancellationToken cancellationToken);
    }
}
