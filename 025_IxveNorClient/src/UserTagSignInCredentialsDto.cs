/*
 * Sign-in by user tag: ApplicationKey and UserTag are Required, while ComputerName and the
 * nullable force-sign-out flag are optional, matching LogInCredentialsDto.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace IxveNor.Client
{
    public class UserTagSignInCredentialsDto
    {

        [Required()]
        public ApplicationKeyDto ApplicationKey { get; set; }
        public string ComputerName { get; set; }
        public bool? ForceSignOutMyOtherApplicationSessions { get; set; }

        [Required()]
        public string UserTag { get; set; }
    }
}
