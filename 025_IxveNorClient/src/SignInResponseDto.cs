/*
 * Session id string plus a flag requiring a password change.
 */
namespace IxveNor.Client
{
    public class SignInResponseDto
    {
    
        public string SessionId { get; set; }
        public bool ForcePasswordChange { get; set; }
    }
}
