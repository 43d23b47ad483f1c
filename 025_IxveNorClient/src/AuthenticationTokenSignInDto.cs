using System.ComponentModel.DataAnnotations;

namespace IxveNor.Client
{
    /// <summary>
    /// Signs in with a token. ForceSignOutMyOtherApplicationSessions is nullable, so leaving it
    /// null sends no choice, which differs from sending false.
    /// </summary>
    public class AuthenticationTokenSignInDto
    {
        /// <summary>
        /// Gets or sets the value of AuthenticationToken
        /// </summary>
        [Required]
        public string AuthenticationToken { get; set; }

        /// <summary>
        /// Gets or sets the value of ForceSignOutMyOtherApplicationSessions
        /// </summary>
        public bool? ForceSignOutMyOtherApplicationSessions { get; set; }
    }
}
