/*
 * Declares asynchronous calls that copy a layout setting to a role or a user, and that read, write
 * or delete layout settings. Settings are keyed by a user identifier, an ApplicationKeyDto and an
 * environment identifier. Get and put also take a layout identifier, while delete takes none.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface ILayoutManagementServerClient
	{
		/// <summary>
		/// Both copy calls take the same LayoutSettingCopyDto and differ only in whether the target
		/// is a role identifier or a user identifier.
		/// </summary>
		System.Threading.Tasks.Task PutCopyToRoleByRoleIdentifierAsync(string roleIdentifier, LayoutSettingCopyDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PutCopyToUserByUserIdentifierAsync(string userIdentifier, LayoutSettingCopyDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task DeleteSettingsByUserIdentifierAndApplicationKeyDtoAndEnvironmentIdentifierAsync(string userIdentifier, ApplicationKeyDto applicationKeyDto, string environmentIdentifier, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<LayoutSettingsDto> GetSettingsByUserIdentifierAndApplicationKeyDtoAndEnvironmentIdentifierAndLayoutIdentifierAsync(string userIdentifier, ApplicationKeyDto applicationKeyDto, string environmentIdentifier, string layoutIdentifier, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Takes the same LayoutSettingsDto that the get returns, so a read, modify and write round
		/// trip uses one type.
		/// </summary>
		System.Threading.Tasks.Task PutSettingsByUserIdentifierAndApplicationKeyDtoAndEnvironmentIdentifierAndLayoutIdentifierAsync(string userIdentifier, ApplicationKeyDto applicationKeyDto, string environmentIdentifier, string layoutIdentifier, LayoutSettingsDto body, System.Threading.CancellationToken cancellationToken);
    }
}
