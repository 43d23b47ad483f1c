/*
 * Declares two parameterless calls, returning a ServerInformationDto and a ComSettingsDto.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface IInfoServerClient
	{
		System.Threading.Tasks.Task<ServerInformationDto> GetInfoAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<ComSettingsDto> GetComAsync(System.Threading.CancellationToken cancellationToken);
    }
}
