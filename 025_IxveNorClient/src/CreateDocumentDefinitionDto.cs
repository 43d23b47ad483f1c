using System.ComponentModel.DataAnnotations;

namespace IxveNor.Client
{
    /// <summary>
    /// Identifier of the document definition to create. It is required.
    /// </summary>
    public class CreateDocumentDefinitionDto
    {
        /// <summary>
        /// Gets or sets the value of DocumentDefinitionIdentifier
        /// </summary>
        [Required]
        public string DocumentDefinitionIdentifier { get; set; }
    }
}
