namespace IxveNor.Client
{
    /// <summary>
    /// Number is a string, so leading zeros and non-digit characters are kept.
    /// </summary>
    public class CreateCloudServiceEmployeeDto
    {
        public string Number { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string Email { get; set; }
    }
}
