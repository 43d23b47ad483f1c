/*
 * Declares asynchronous action lock calls: list the locks for an action name, request a lock, and
 * change or delete a lock by its identifier.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface ILockManagementServerClient
	{
		System.Threading.Tasks.Task<ActionLockItemDto[]> GetActionLocksAsync(string actionName, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<ActionLockResponseDto> PostActionLocksAsync(ActionLockRequestDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task DeleteActionLocksByActionLockIdentifierAsync(string actionLockIdentifier, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Changes a lock through a ChangeActionLockRequestDto, a different type from the
		/// ActionLockRequestDto used to request one.
		/// </summary>
		System.Threading.Tasks.Task PutActionLocksByActionLockIdentifierAsync(string actionLockIdentifier, ChangeActionLockRequestDto body, System.Threading.CancellationToken cancellationToken);
    }
}
