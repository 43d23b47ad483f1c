/*
 * Pairs a group key with its display name.
 */
namespace IxveNor.Client
{
    public class PermissionSchemaGroupDto
    {
        public PermissionGroupDto GroupKey { get; set; }
    
        
        public string DisplayName { get; set; }
    }
}
