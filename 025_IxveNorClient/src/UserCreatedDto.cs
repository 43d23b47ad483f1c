/*
 * Holds the identifier string of one user.
 */
namespace IxveNor.Client
{
    public class UserCreatedDto
    {
    
        public string UserIdentifier { get; set; }
    }
}
