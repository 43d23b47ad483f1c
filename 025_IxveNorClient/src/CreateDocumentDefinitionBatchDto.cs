namespace IxveNor.Client
{
    /// <summary>
    /// Batch wrapper; each entry creates one document definition.
    /// </summary>
    public class CreateDocumentDefinitionBatchDto
    {
        /// <summary>
        /// Gets or sets the value of NewDocumentDefinitions
        /// </summary>
        public CreateDocumentDefinitionDto[] NewDocumentDefinitions { get; set; }
    }
}
