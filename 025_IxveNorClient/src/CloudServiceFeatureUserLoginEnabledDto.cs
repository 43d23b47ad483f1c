using System.ComponentModel.DataAnnotations;

namespace IxveNor.Client
{
    /// <summary>
    /// Turns user login on or off for a cloud feature.
    /// </summary>
    public class CloudServiceFeatureUserLoginEnabledDto
    {
        /// <summary>
        /// Gets or sets the value of UserLoginEnabled
        /// </summary>
        [Required]
        public bool UserLoginEnabled { get; set; }
    }
}
