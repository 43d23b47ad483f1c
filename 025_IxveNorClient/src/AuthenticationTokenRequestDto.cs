using System.ComponentModel.DataAnnotations;

namespace IxveNor.Client
{
    /// <summary>
    /// Asks for an authentication token for the given application key, which must be set.
    /// </summary>
    public class AuthenticationTokenRequestDto
    {
        /// <summary>
        /// Gets or sets the value of ApplicationKey
        /// </summary>
        [Required]
        public ApplicationKeyDto ApplicationKey { get; set; }
    }
}
