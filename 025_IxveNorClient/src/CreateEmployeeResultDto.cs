namespace IxveNor.Client
{
    /// <summary>
    /// Holds the identifier of the employee that was created.
    /// </summary>
    public class CreateEmployeeResultDto
    {
        /// <summary>
        /// Gets or sets the value of Id
        /// </summary>
        public string Id { get; set; }
    }
}
