/*
 * Declares one asynchronous call keyed by a template tenant database name, with no body and no
 * result.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface IDataUpdateServerClient
	{
		System.Threading.Tasks.Task PutUpdateTemplateTenantDatabaseByTemplateTenantDatabaseNameAsync(string templateTenantDatabaseName, System.Threading.CancellationToken cancellationToken);
    }
}
