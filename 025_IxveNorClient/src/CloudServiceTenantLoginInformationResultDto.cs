/*
 * Pairs a boolean flag with a nested details object that may be null.
 */
namespace IxveNor.Client
{
    public class CloudServiceTenantLoginInformationResultDto
    {
        public bool IsLoggedIn { get; set; }

        public CloudServiceTenantLoginInformationDetailsResultDto Details { get; set; }
    }
}
