/*
 * Declares two parameterless calls: one returns a SetupInfoDto, the other returns a file as a
 * FileStreamResult.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface ISetupServerClient
	{
		System.Threading.Tasks.Task<SetupInfoDto> GetSetupAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<FileStreamResult> GetFileAsync(System.Threading.CancellationToken cancellationToken);
    }
}
