/*
 * Holds the identifier string of one role.
 */
namespace IxveNor.Client
{
    public class RoleCreatedDto
    {
    
        public string RoleIdentifier { get; set; }
    }
}
