/*
 * Pairs an application key with a display name and a user-tag flag.
 */
namespace IxveNor.Client
{
    public class PermissionSchemaApplicationDto
    {
        public ApplicationKeyDto ApplicationKey { get; set; }
    
        
        public string DisplayName { get; set; }
        public bool IsUserTagApplication { get; set; }
    }
}
