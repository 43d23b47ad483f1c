/*
 * Describes one tenant by name, description and database, plus arrays of application keys and of
 * active and possible feature values, and a status.
 */
namespace IxveNor.Client
{
    public class CloudServiceTenantDto
    {
        public string DatabaseName { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public ApplicationKeyDto[] Applications { get; set; }

        public CloudServicesFeatureDto[] ActiveServices { get; set; }

        public CloudServicesFeatureDto[] PossibleServices { get; set; }

        public CloudServiceStatusDto Status { get; set; }
    }
}
