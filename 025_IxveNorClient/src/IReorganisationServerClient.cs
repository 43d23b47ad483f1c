/*
 * Declares asynchronous calls to list reorganizable databases, read one by name, post to one,
 * write its settings, post an emergency request and refresh the list. Each of the two post calls
 * returns a ReorganisationPostedDto.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface IReorganisationServerClient
	{
		System.Threading.Tasks.Task<ReorganizableDatabaseReadDto[]> GetDatabasesAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<ReorganizableDatabaseDetailReadDto> GetDatabasesByDatabaseNameAsync(string databaseName, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<ReorganisationPostedDto> PostDatabasesByDatabaseNameAsync(string databaseName, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PutDatabasesByDatabaseNameAsync(string databaseName, ReorganizableDatabaseWriteDto body, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Returns the same ReorganisationPostedDto as the per-database post, but takes no database
		/// name.
		/// </summary>
		System.Threading.Tasks.Task<ReorganisationPostedDto> PostEmergencyAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PutRefreshDatabasesAsync(System.Threading.CancellationToken cancellationToken);
    }
}
