/*
 * Same three string properties as LicenceAddressDto, but kept as its own unrelated type.
 */
namespace IxveNor.Client
{
    public class LicenceHolderDto
    {
    
        public string Name { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
    }
}
