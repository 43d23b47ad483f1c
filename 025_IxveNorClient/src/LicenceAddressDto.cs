/*
 * Plain mutable holder for three string properties, each null until assigned.
 */
namespace IxveNor.Client
{
    public class LicenceAddressDto
    {
    
        public string Name { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
    }
}
