/*
 * Holds permission strings and one access-level string, both as plain text.
 */
namespace IxveNor.Client
{
    public class MergedRolesPermissionsDto
    {
    
        public string[] MergedPermissions { get; set; }
        public string MergedAccessLevel { get; set; }
    }
}
