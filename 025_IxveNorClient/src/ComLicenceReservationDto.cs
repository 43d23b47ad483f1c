using System.ComponentModel.DataAnnotations;

namespace IxveNor.Client
{
    /// <summary>
    /// Number of licences to reserve. An unset count is sent as 0.
    /// </summary>
    public class ComLicenceReservationDto
    {
        /// <summary>
        /// Gets or sets the value of LicenceCount
        /// </summary>
        [Required]
        public int LicenceCount { get; set; }
    }
}
