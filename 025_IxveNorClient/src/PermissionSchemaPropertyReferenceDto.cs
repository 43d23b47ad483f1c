/*
 * Points to a property by tenant database, permission key and property key taken together.
 */
namespace IxveNor.Client
{
    public class PermissionSchemaPropertyReferenceDto
    {
    
        public string TenantDatabaseName { get; set; }
        public string PermissionKey { get; set; }
        public string PropertyKey { get; set; }
    }
}
