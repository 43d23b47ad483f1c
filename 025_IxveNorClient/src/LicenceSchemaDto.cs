/*
 * Holds the category and module arrays; both stay null until assigned.
 */
namespace IxveNor.Client
{
    public class LicenceSchemaDto
    {
    
        public LicenceSchemaCategoryDto[] Categories { get; set; }
        public LicenceSchemaModuleDto[] Modules { get; set; }
    }
}
