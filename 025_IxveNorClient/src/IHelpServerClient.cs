/*
 * Declares one parameterless call that returns a HelpInfoDto.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface IHelpServerClient
	{
		System.Threading.Tasks.Task<HelpInfoDto> GetInfoAsync(System.Threading.CancellationToken cancellationToken);
    }
}
