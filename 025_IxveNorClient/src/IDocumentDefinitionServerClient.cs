/*
 * Declares one asynchronous call that sends a batch of document definitions for a tenant database
 * name and returns nothing.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface IDocumentDefinitionServerClient
	{
		System.Threading.Tasks.Task PutDocumentTypesByTenantDatabaseNameAsync(string tenantDatabaseName, CreateDocumentDefinitionBatchDto body, System.Threading.CancellationToken cancellationToken);
    }
}
