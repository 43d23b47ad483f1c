/*
 * Declares asynchronous LDAP calls for settings, connection detection and testing, directory
 * queries, synchronization and user linking. Several calls take settings in their body rather than
 * reading stored ones. Entries take a full LdapSettingsDto, groups and attribute names take
 * LdapSettingsForGroupsAndAttributesDto, and port detection, base distinguished name detection and
 * the connection test take LdapSettingsConnectionDto. The caller therefore supplies settings with
 * each of these calls, separately from PutSettingsAsync.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface ILdapServerClient
	{
		System.Threading.Tasks.Task<LdapAttributesDto> PostAttributeNamesAsync(LdapSettingsForGroupsAndAttributesDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PostCreateAllUsersAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<LdapEntityDto[]> PostEntriesAsync(LdapSettingsDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<LdapGroupDto[]> PostGroupsAsync(LdapSettingsForGroupsAndAttributesDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<LdapSettingsDto> GetSettingsAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PutSettingsAsync(LdapSettingsDto body, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Unlike the two detect calls below, this one takes no input and returns nothing, so no
		/// detected value comes back from it.
		/// </summary>
		System.Threading.Tasks.Task PostSettingsAutoDetectAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<DetectBaseDistinguishedNameDto> PostSettingsDetectBaseDistinguishedNameAsync(LdapSettingsConnectionDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<DetectLdapPortDto> PostSettingsDetectPortAsync(LdapSettingsConnectionDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<LdapSyncDto> GetSettingsSyncAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PutSettingsSyncAsync(LdapSyncDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<LdapTestConnectionDto> PostSettingsTestAsync(LdapSettingsConnectionDto body, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Takes no input and returns no result; the lock state is read separately through
		/// GetSyncLockStateAsync.
		/// </summary>
		System.Threading.Tasks.Task PostSynchronizationAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<LdapSyncLockStateDto> GetSyncLockStateAsync(System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<LdapEditUserDto[]> GetUsersAsync(System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Returns a UserCreatedDto; it is the only user call here that returns data about what it
		/// created.
		/// </summary>
		System.Threading.Tasks.Task<UserCreatedDto> PostUsersAsync(CreateNewLdapUserDto body, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Updates through a ReAssignLdapUserDto body, whereas PutUsersByUserIdentifierAsync takes
		/// only an identifier and no body.
		/// </summary>
		System.Threading.Tasks.Task PutUsersAsync(ReAssignLdapUserDto body, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task DeleteUsersByUserIdentifierAsync(string userIdentifier, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task<LdapUserDto> GetUsersByUserIdentifierAsync(string userIdentifier, System.Threading.CancellationToken cancellationToken);

		System.Threading.Tasks.Task PutUsersByUserIdentifierAsync(string userIdentifier, System.Threading.CancellationToken cancellationToken);
    }
}
