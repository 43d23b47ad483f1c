namespace IxveNor.Client
{
    /// <summary>
    /// Email and password pair; nothing here validates or requires either property.
    /// </summary>
    public class CloudServiceCredentialsDto
    {
        public string Email { get; set; }
        public string Password { get; set; }
    }
}
