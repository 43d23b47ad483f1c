/*
 * Declares asynchronous calls to list logging databases, to read table and logging table
 * information for a tenant and year database pair, and to add or remove a trigger for one table of
 * a database.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface ISqlServerLoggingServerClient
	{
		System.Threading.Tasks.Task<LoggingDatabaseDto[]> GetDatabasesAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<LoggingDatabaseTableIdentifierDto[]> GetLoggingTableInfosAsync(string tenantDatabaseName, string yearDatabaseName, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Returns LoggingTriggerIdentifierDto items, the same type the trigger post returns, while
		/// GetLoggingTableInfosAsync returns LoggingDatabaseTableIdentifierDto items.
		/// </summary>
		System.Threading.Tasks.Task<LoggingTriggerIdentifierDto[]> GetTableInfosAsync(string tenantDatabaseName, string yearDatabaseName, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task DeleteTriggerByDatabaseNameAndTableNameAsync(string databaseName, string tableName, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<LoggingTriggerIdentifierDto> PostTriggerByDatabaseNameAndTableNameAsync(string databaseName, string tableName, System.Threading.CancellationToken cancellationToken);
    }
}
