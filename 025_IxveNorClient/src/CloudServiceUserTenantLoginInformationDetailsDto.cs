/*
 * Holds a company name and an account email as plain strings.
 */
namespace IxveNor.Client
{
    public class CloudServiceUserTenantLoginInformationDetailsDto
    {
        public string CompanyName { get; set; }

        public string ManagementAccountEmail { get; set; }
    }
}
