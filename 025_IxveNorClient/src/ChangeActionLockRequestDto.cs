using System.ComponentModel.DataAnnotations;

namespace IxveNor.Client
{
    /// <summary>
    /// Switches an existing lock between exclusive and shared. An unset value is sent as false.
    /// </summary>
    public class ChangeActionLockRequestDto
    {
        /// <summary>
        /// Gets or sets the value of IsExclusive
        /// </summary>
        [Required]
        public bool IsExclusive { get; set; }
    }
}
