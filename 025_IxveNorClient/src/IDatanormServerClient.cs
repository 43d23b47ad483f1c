/*
 * Declares two asynchronous import calls: one sends a stream with a file name, the other takes no
 * input. Neither returns data.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface IDatanormServerClient
	{
		System.Threading.Tasks.Task DeleteImportAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PostImportAsync(System.IO.Stream stream, string fileName, System.Threading.CancellationToken cancellationToken);
    }
}
