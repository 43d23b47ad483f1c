/*
 * Sign-in payload. User and Password are Required, which under DataAnnotations also rejects empty
 * strings; AppKey and the nullable force flag may be omitted.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace IxveNor.Client
{
    public class LogInCredentialsDto
    {
    
        [Required()]
        public string User { get; set; }

        [Required()]
        public string Password { get; set; }
        public string AppKey { get; set; }
        public bool? ForceSignOutMyOtherApplicationSessions { get; set; }
    }
}
