/*
 * Bundles permissions, groups and applications; IsAccessLevelAvailable is a plain bool, so it
 * reads false unless set.
 */
namespace IxveNor.Client
{
    public class PermissionSchemaCollectionDto
    {
    
        public PermissionSchemaDto[] Permissions { get; set; }
        public PermissionSchemaGroupDto[] Groups { get; set; }
        public PermissionSchemaApplicationDto[] Applications { get; set; }
        public bool IsAccessLevelAvailable { get; set; }
    }
}
