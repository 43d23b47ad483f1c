/*
 * Declares creation of a payroll and the start and end of a history mode. Only the start of
 * history mode takes a body; the end takes none.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface IPayrollsServerClient
	{
		System.Threading.Tasks.Task PostPayrollsAsync(CreatePayrollDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task DeletePayrollsHistoryModeAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PostPayrollsHistoryModeAsync(StartHistoryModeDto body, System.Threading.CancellationToken cancellationToken);
    }
}
