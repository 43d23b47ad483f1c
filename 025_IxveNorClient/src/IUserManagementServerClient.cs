/*
 * Declares the asynchronous user-management contract, covering the admin user, password,
 * permission schemas, roles, users and general settings. Each method takes a CancellationToken
 * last and returns a Task, with a DTO result where one is declared. Users and roles are addressed
 * by string identifiers and mirror each other: both have overview, create, read, update, delete,
 * copy and conversion calls.
 */
using System.Threading.Tasks;
using System.Net.Http;

namespace IxveNor.Client
{
    public interface IUserManagementServerClient
    {
        System.Threading.Tasks.Task<AdminUserReadDto> GetAdminUserAsync(System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<UserCreatedDto> PostAdminUserAsync(AdminUserCreateDto body, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task PutPasswordAsync(ChangePasswordDto body, System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// Returns the same PermissionSchemaCollectionDto type as
        /// GetUnrestrictedPermissionsSchemaAsync, so both results can be handled by the same code.
        /// </summary>
        System.Threading.Tasks.Task<PermissionSchemaCollectionDto> GetPermissionsSchemaAsync(System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// Takes no input apart from the token and returns no data.
        /// </summary>
        System.Threading.Tasks.Task PutRecreateAllDatabasePermissionsAsync(System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<RoleOverviewDto[]> GetRoleOverviewAsync(System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// Create calls return a Created DTO, unlike the update calls, which return a bare Task.
        /// </summary>
        System.Threading.Tasks.Task<RoleCreatedDto> PostRolesAsync(RoleWriteDto body, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task DeleteRolesByRoleIdentifierAsync(string roleIdentifier, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<RoleReadDto> GetRolesByRoleIdentifierAsync(string roleIdentifier, System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// Write calls reuse RoleWriteDto for both create and update, so the update variant adds
        /// only the roleIdentifier key.
        /// </summary>
        System.Threading.Tasks.Task PutRolesByRoleIdentifierAsync(string roleIdentifier, RoleWriteDto body, System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// Takes the role identifier plus a RoleCopyDto, mirroring
        /// PutUsersCopyByUserIdentifierAsync for users.
        /// </summary>
        System.Threading.Tasks.Task PutRolesCopyByRoleIdentifierAsync(string roleIdentifier, RoleCopyDto body, System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// Takes a UserConversionDto and returns RoleCreatedDto, the reverse of
        /// PostUsersFromRoleAsync.
        /// </summary>
        System.Threading.Tasks.Task<RoleCreatedDto> PostRolesFromUserAsync(UserConversionDto body, System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// Posts a request DTO and receives a merged permissions DTO in the reply.
        /// </summary>
        System.Threading.Tasks.Task<MergedRolesPermissionsDto> PostRolesMergedPermissionsAsync(MergedRolesPermissionsRequestDto body, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<UserGeneralSettingDto> GetSettingsAsync(System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// Uses the same UserGeneralSettingDto that GetSettingsAsync returns, so a caller can read,
        /// change and write back one object.
        /// </summary>
        System.Threading.Tasks.Task PutSettingsAsync(UserGeneralSettingDto body, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<UserManagementSummaryDto> GetSummaryAsync(System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<PermissionSchemaCollectionDto> GetUnrestrictedPermissionsSchemaAsync(System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<UserOverviewReadDto[]> GetUserOverviewAsync(System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<UserCreatedDto> PostUsersAsync(UserWriteDto body, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task DeleteUsersByUserIdentifierAsync(string userIdentifier, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<UserReadDto> GetUsersByUserIdentifierAsync(string userIdentifier, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task PutUsersByUserIdentifierAsync(string userIdentifier, UserWriteDto body, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task PutUsersCopyByUserIdentifierAsync(string userIdentifier, UserCopyDto body, System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// Takes a RoleConversionDto and returns UserCreatedDto.
        /// </summary>
        System.Threading.Tasks.Task<UserCreatedDto> PostUsersFromRoleAsync(RoleConversionDto body, System.Threading.CancellationToken cancellationToken);
    }
}
