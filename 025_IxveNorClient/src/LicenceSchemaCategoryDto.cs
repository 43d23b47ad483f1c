/*
 * Name and caption pair; modules list category names as strings in CategoryNames.
 */
namespace IxveNor.Client
{
    public class LicenceSchemaCategoryDto
    {
    
        public string Name { get; set; }
        public string Caption { get; set; }
    }
}
