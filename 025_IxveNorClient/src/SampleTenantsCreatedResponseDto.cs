/*
 * Lists tenant database names as a string array.
 */
namespace IxveNor.Client
{
    public class SampleTenantsCreatedResponseDto
    {
    
        public string[] TenantDatabaseNames { get; set; }
    }
}
