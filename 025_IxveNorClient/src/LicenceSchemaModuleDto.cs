/*
 * Describes one module through display strings, flags and three string arrays.
 */
namespace IxveNor.Client
{
    public class LicenceSchemaModuleDto
    {
    
        /// <summary>
        /// A plain int rather than a nullable one, so an unset Index reads as zero.
        /// </summary>
        public int Index { get; set; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public string Color { get; set; }
        public string DisplayTextForCount { get; set; }
        public string[] CategoryNames { get; set; }
        public bool IsUserLimited { get; set; }
        public string[] AvailableLevels { get; set; }
        public string[] Functions { get; set; }
    }
}
