/*
 * Full user record: the overview fields plus default tenants, per-user permission entries,
 * assigned role identifiers, an access-level setting and user tags. Arrays and nested objects stay
 * null unless assigned.
 */
namespace IxveNor.Client
{
    public class UserReadDto
    {
    
        public string UserIdentifier { get; set; }
        public string UserName { get; set; }
        public string DisplayName { get; set; }
        public string MailAddress { get; set; }
        public UserStatusDto Status { get; set; }
        public bool UseWindowsLogin { get; set; }
        public bool IsLocked { get; set; }
        public bool IsConnected { get; set; }
        public DefaultTenantDto[] DefaultTenants { get; set; }
        public UserPermissionDto[] Permissions { get; set; }
        /// <summary>
        /// Roles are referenced by identifier strings, the same form RoleWriteDto uses for users in
        /// AssignedUserIdentifiers.
        /// </summary>
        public string[] AssignedRoleIdentifiers { get; set; }
        public UserAccessLevelDto UserAccessLevel { get; set; }
        public UserTagDto[] UserTags { get; set; }
    }
}
