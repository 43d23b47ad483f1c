using System.ComponentModel.DataAnnotations;

namespace IxveNor.Client
{
    public class SignInCredentialsDto
    {
        /// <summary>
        /// Only ApplicationKey is marked required; the other properties may stay null.
        /// </summary>
        [Required]
        public ApplicationKeyDto ApplicationKey { get; set; }
        public string ComputerName { get; set; }
        public bool? ForceSignOutMyOtherApplicationSessions { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
    }
}
