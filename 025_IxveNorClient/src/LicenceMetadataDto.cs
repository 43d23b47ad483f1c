/*
 * Combines two optional timestamps with two state values; the timestamps are nullable, so null
 * means no date was set.
 */
namespace IxveNor.Client
{
    public class LicenceMetadataDto
    {
    
        public System.Nullable<System.DateTimeOffset> LastUpdateDate { get; set; }
        public System.Nullable<System.DateTimeOffset> DemoExpirationDate { get; set; }
        public LicenceStateDto LicenceState { get; set; }
        public KaufWhitelistStateDto WhitelistState { get; set; }
    }
}
