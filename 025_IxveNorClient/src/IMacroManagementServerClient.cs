/*
 * Declares one asynchronous call that changes a macro, addressed by its identifier, using a
 * ChangeMacroDto.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface IMacroManagementServerClient
	{
		System.Threading.Tasks.Task PutByMacroIdentifierAsync(string macroIdentifier, ChangeMacroDto body, System.Threading.CancellationToken cancellationToken);
    }
}
