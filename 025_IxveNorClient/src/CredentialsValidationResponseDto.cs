namespace IxveNor.Client
{
    /// <summary>
    /// Reports whether the submitted credentials were valid.
    /// </summary>
    public class CredentialsValidationResponseDto
    {
        /// <summary>
        /// Gets or sets the value of IsValid
        /// </summary>
        public bool IsValid { get; set; }
    }
}
