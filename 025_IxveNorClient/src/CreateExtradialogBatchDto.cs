namespace IxveNor.Client
{
    /// <summary>
    /// Batch wrapper; each entry creates one extradialog.
    /// </summary>
    public class CreateExtradialogBatchDto
    {
        /// <summary>
        /// Gets or sets the value of NewExtradialogs
        /// </summary>
        public CreateExtradialogDto[] NewExtradialogs { get; set; }
    }
}
