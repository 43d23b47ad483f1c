/*
 * One property key with its display name; ParentProperties refers to other properties through
 * their key triples.
 */
namespace IxveNor.Client
{
    public class PermissionSchemaPropertyDto
    {
        public string PropertyKey { get; set; }
    
        
        public string DisplayName { get; set; }
        public PermissionSchemaPropertyReferenceDto[] ParentProperties { get; set; }
    }
}
