using System.ComponentModel.DataAnnotations;

namespace IxveNor.Client
{
    /// <summary>
    /// Both passwords are required for a password change.
    /// </summary>
    public class ChangePasswordDto
    {
        /// <summary>
        /// Gets or sets the value of OldPassword
        /// </summary>
        [Required]
        public string OldPassword { get; set; }

        /// <summary>
        /// Gets or sets the value of NewPassword
        /// </summary>
        [Required]
        public string NewPassword { get; set; }
    }
}
