namespace IxveNor.Client
{
    /// <summary>
    /// The tenant identity and address properties of TenantInformationReadDto, without Currency,
    /// Email, Extra, Fax, Homepage or Phone1.
    /// </summary>
    public class ReorganizableDatabaseDetailReadDto
    {
        public string DatabaseName { get; set; }
        public string TenantNumber { get; set; }
        public string DisplayName { get; set; }
        public string ProductVersion { get; set; }
        public string Company { get; set; }
        public string Salutation { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Street { get; set; }
        public string HouseNumber { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string CountryCode { get; set; }
    }
}
