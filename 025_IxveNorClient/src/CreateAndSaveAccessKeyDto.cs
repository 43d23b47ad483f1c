using System.ComponentModel.DataAnnotations;

namespace IxveNor.Client
{
    /// <summary>
    /// User bearer token from which an access key is created and saved.
    /// </summary>
    public class CreateAndSaveAccessKeyDto
    {
        /// <summary>
        /// Gets or sets the value of UserBearerToken
        /// </summary>
        [Required]
        public string UserBearerToken { get; set; }
    }
}
