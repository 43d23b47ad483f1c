/*
 * Describes one permission identified by PermissionKey and TenantDatabaseName, with its category,
 * application keys, groups and properties.
 */
namespace IxveNor.Client
{
    public class PermissionSchemaDto
    {
        public string PermissionKey { get; set; }
        public string TenantDatabaseName { get; set; }
    
        public string DisplayName { get; set; }
        public string SubjectInfo { get; set; }
        public PermissionCategoryDto PermissionCategory { get; set; }
        public ApplicationKeyDto[] ApplicationKeys { get; set; }
        public PermissionGroupDto[] PermissionGroups { get; set; }
        /// <summary>
        /// Each property can refer to parent properties by a tenant, permission and property key
        /// triple; arrays stay null unless assigned.
        /// </summary>
        public PermissionSchemaPropertyDto[] Properties { get; set; }
    }
}
