/*
 * Holds a single refreshed flag, which defaults to false.
 */
namespace IxveNor.Client
{
    public class RefreshLicenceResponseDto
    {
    
        public bool IsLicenceRefreshed { get; set; }
    }
}
