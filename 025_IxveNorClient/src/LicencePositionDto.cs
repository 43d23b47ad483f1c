/*
 * Describes one licence entry with its name, type, level and user list.
 */
namespace IxveNor.Client
{
    public class LicencePositionDto
    {
    
        public string Name { get; set; }
        /// <summary>
        /// Count and ExpiresAt are nullable, so an unset value stays distinct from zero or a
        /// default date.
        /// </summary>
        public System.Nullable<int> Count { get; set; }
        public LicencePositionTypeDto Type { get; set; }
        public System.Nullable<System.DateTimeOffset> ExpiresAt { get; set; }
        public LicencePositionUserInformationDto[] UsedLicences { get; set; }
        public string Level { get; set; }
    }
}
