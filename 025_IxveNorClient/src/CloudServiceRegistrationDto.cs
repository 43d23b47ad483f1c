namespace IxveNor.Client
{
    /// <summary>
    /// Registration data: company, MFA code and TOTP secret beside the email and password.
    /// </summary>
    public class CloudServiceRegistrationDto
    {
        public string Company { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string MfaCode { get; set; }
        public string TotpSecret { get; set; }
    }
}
