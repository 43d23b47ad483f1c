/*
 * Pairs an application key with the name of a database.
 */
namespace IxveNor.Client
{
    public class DefaultTenantDto
    {
        public ApplicationKeyDto ApplicationKey { get; set; }

        public string DefaultDatabaseName { get; set; }
    }
}
