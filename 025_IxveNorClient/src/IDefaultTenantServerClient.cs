/*
 * Declares reading and writing of default databases for one user and application. Both calls are
 * keyed by the same user identifier and ApplicationKeyDto, and the write takes its own write DTO
 * rather than the read result.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface IDefaultTenantServerClient
	{
		System.Threading.Tasks.Task<DefaultDatabasesReadDto> GetUsersDefaultTenantsByUserIdentifierAndApplicationKeyAsync(string userIdentifier, ApplicationKeyDto applicationKey, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PutUsersDefaultTenantsByUserIdentifierAndApplicationKeyAsync(string userIdentifier, ApplicationKeyDto applicationKey, DefaultDatabasesWriteDto body, System.Threading.CancellationToken cancellationToken);
    }
}
