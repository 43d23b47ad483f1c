using System.ComponentModel.DataAnnotations;

namespace IxveNor.Client
{
    /// <summary>
    /// Requests a lock on a named action. Required on a non-nullable bool is always satisfied, so
    /// an unset IsExclusive is sent as false.
    /// </summary>
    public class ActionLockRequestDto
    {
        /// <summary>
        /// Gets or sets the value of ActionName
        /// </summary>
        [Required]
        public string ActionName { get; set; }

        /// <summary>
        /// Gets or sets the value of IsExclusive
        /// </summary>
        [Required]
        public bool IsExclusive { get; set; }
    }
}
