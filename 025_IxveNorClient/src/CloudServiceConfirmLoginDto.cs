namespace IxveNor.Client
{
    /// <summary>
    /// The MFA code travels with email and password; any of them may be null.
    /// </summary>
    public class CloudServiceConfirmLoginDto
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public string MfaCode { get; set; }
    }
}
