/*
 * Three strings naming a user and a computer; used as the element type of
 * LicencePositionDto.UsedLicences.
 */
namespace IxveNor.Client
{
    public class LicencePositionUserInformationDto
    {
    
        public string UserName { get; set; }
        public string DisplayName { get; set; }
        public string ComputerName { get; set; }
    }
}
