namespace IxveNor.Client
{
    /// <summary>
    /// User name and password pair; keyed on UserName, where CloudServiceCredentialsDto uses Email.
    /// </summary>
    public class ValidationCredentialsDto
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
