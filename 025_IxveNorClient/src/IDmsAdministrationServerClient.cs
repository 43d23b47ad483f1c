/*
 * Declares delete, get and put calls for a tenant, each keyed only by the tenant database name.
 * Only the get returns data, a DmsTenantResponseDto, and the put carries no body.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface IDmsAdministrationServerClient
	{
		System.Threading.Tasks.Task DeleteDmsByTenantDatabaseNameAsync(string tenantDatabaseName, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<DmsTenantResponseDto> GetDmsByTenantDatabaseNameAsync(string tenantDatabaseName, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PutDmsByTenantDatabaseNameAsync(string tenantDatabaseName, System.Threading.CancellationToken cancellationToken);
    }
}
