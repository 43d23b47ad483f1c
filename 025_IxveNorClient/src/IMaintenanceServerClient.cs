/*
 * Declares a parameterless delete and a parameterless put; neither takes a body nor returns data.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface IMaintenanceServerClient
	{
		System.Threading.Tasks.Task DeleteMaintenanceAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PutMaintenanceAsync(System.Threading.CancellationToken cancellationToken);
    }
}
