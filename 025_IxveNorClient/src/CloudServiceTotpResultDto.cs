/*
 * Carries a secret string and an issuer string as settable properties.
 */
namespace IxveNor.Client
{
    public class CloudServiceTotpResultDto
    {
        public string Secret { get; set; }

        public string Issuer { get; set; }
    }
}
