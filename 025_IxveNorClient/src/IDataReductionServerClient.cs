/*
 * Declares one asynchronous call that takes a tenant database name and a year database name and
 * returns nothing.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface IDataReductionServerClient
	{
		System.Threading.Tasks.Task DeleteYearsByTenantDatabaseNameAndYearDatabaseNameAsync(string tenantDatabaseName, string yearDatabaseName, System.Threading.CancellationToken cancellationToken);
    }
}
