namespace IxveNor.Client
{
    /// <summary>
    /// Has no DatabaseName, DisplayName, ProductVersion or TenantNumber, which the read form
    /// carries; CountryCurrency appears only here.
    /// </summary>
    public class TenantInformationWriteDto
    {
        public string City { get; set; }
        public string Company { get; set; }
        public string CountryCode { get; set; }
        public string CountryCurrency { get; set; }
        public string Currency { get; set; }
        public string Email { get; set; }
        public string Extra { get; set; }
        public string Fax { get; set; }
        public string FirstName { get; set; }
        public string Homepage { get; set; }
        public string HouseNumber { get; set; }
        public string LastName { get; set; }
        public string Phone1 { get; set; }
        public string PostalCode { get; set; }
        public string Salutation { get; set; }
        public string Street { get; set; }
    }
}
