/*
 * Pairs a tenant database name with a flag telling whether the database exists.
 */
namespace IxveNor.Client
{
    public class SampleTenantReadDto
    {
    
        public string TenantDatabaseName { get; set; }
        public bool DatabaseExists { get; set; }
    }
}
