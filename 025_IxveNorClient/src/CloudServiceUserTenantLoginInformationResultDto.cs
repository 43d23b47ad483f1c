/*
 * Combines a boolean flag with a nested details object that may stay null.
 */
namespace IxveNor.Client
{
    public class CloudServiceUserTenantLoginInformationResultDto
    {
        public bool IsLoggedIn { get; set; }

        public CloudServiceUserTenantLoginInformationDetailsDto Details { get; set; }
    }
}
