using System.ComponentModel.DataAnnotations;

namespace IxveNor.Client
{
    /// <summary>
    /// Identifier of the extradialog to create. It is required.
    /// </summary>
    public class CreateExtradialogDto
    {
        /// <summary>
        /// Gets or sets the value of ExtradialogIdentifier
        /// </summary>
        [Required]
        public string ExtradialogIdentifier { get; set; }
    }
}
