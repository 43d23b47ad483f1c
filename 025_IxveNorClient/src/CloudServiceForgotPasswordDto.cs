using System.ComponentModel.DataAnnotations;

namespace IxveNor.Client
{
    /// <summary>
    /// Email address used to start a cloud password reset.
    /// </summary>
    public class CloudServiceForgotPasswordDto
    {
        /// <summary>
        /// Gets or sets the value of Email
        /// </summary>
        [Required]
        public string Email { get; set; }
    }
}
