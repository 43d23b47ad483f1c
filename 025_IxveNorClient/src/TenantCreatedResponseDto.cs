/*
 * Holds one tenant database name string.
 */
namespace IxveNor.Client
{
    public class TenantCreatedResponseDto
    {
    
        public string TenantDatabaseName { get; set; }
    }
}
