namespace IxveNor.Client
{
    /// <summary>
    /// Plain settable properties. This class neither requires nor checks any value.
    /// </summary>
    public class CloudServiceCreateCompanyDto
    {
        public string Company { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string MfaCode { get; set; }
        public string UserBearer { get; set; }
    }
}
