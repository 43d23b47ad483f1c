/*
 * State of one module: name, display name, reservation state, a dealer flag and the levels in
 * ValidLevels.
 */
namespace IxveNor.Client
{
    public class SessionLicenceStateReadDto
    {
    
        public string LicenceModulName { get; set; }
        public string LicenceModulDisplayName { get; set; }
        public LicenceReservationStateDto ReservationState { get; set; }
        public bool IsSpecialistDealerLicence { get; set; }
        public string[] ValidLevels { get; set; }
    }
}
