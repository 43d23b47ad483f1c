/*
 * Access-level string with a flag telling whether it is used.
 */
namespace IxveNor.Client
{
    public class UserAccessLevelDto
    {
    
        public string UserAccessLevelValue { get; set; }
        public bool UseUserAccessLevel { get; set; }
    }
}
