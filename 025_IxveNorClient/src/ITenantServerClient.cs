/*
 * Declares an asynchronous contract for tenant operations in which every method takes a
 * CancellationToken as its last parameter and returns a Task. Listing calls return arrays of DTOs,
 * while single-tenant calls are keyed by a database-name string. Some methods return a DTO and
 * others return a bare Task, so those callers get no data back beyond the task completing.
 */
using System.Threading.Tasks;
using System.Net.Http;

namespace IxveNor.Client
{
    public interface ITenantServerClient
    {
        System.Threading.Tasks.Task<SampleTenantReadDto[]> GetSampleTenantsAsync(ApplicationKeyDto application, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<SampleTenantsCreatedResponseDto> PostSampleTenantsAsync(SampleTenantCreateRequestDto body, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<TenantInformationReadDto[]> GetTenantsAsync(System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<TenantCreatedResponseDto> PostTenantsAsync(TenantCreateRequestDto body, System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// Keyed by databaseName, while the delete, update, couple and year methods below name the
        /// same kind of key tenantDatabaseName.
        /// </summary>
        System.Threading.Tasks.Task<TenantInformationReadDto> GetByDatabaseNameAsync(string databaseName, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<TenantStatusResponseDto> GetStatusByDatabaseNameAsync(string databaseName, System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// Returns no value, so the task finishing is the only result a caller can observe.
        /// </summary>
        System.Threading.Tasks.Task DeleteByTenantDatabaseNameAsync(string tenantDatabaseName, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task PutByTenantDatabaseNameAsync(string tenantDatabaseName, TenantInformationWriteDto body, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task PutCoupleByTenantDatabaseNameAsync(string tenantDatabaseName, TenantCouplingRequestDto body, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<YearCreatedResponseDto> PostYearsByTenantDatabaseNameAsync(string tenantDatabaseName, YearCreateRequestDto body, System.Threading.CancellationToken cancellationToken);
    }
}
