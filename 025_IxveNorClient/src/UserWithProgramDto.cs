/*
 * Identifies a user session by user identifier, public session id and application key.
 */
namespace IxveNor.Client
{
    public class UserWithProgramDto
    {
    
        public string UserIdentifier { get; set; }
        public string PublicSessionId { get; set; }
        public ApplicationKeyDto ApplicationKey { get; set; }
    }
}
