/*
 * Holds a single Key string, null until set.
 */
namespace IxveNor.Client
{
    public class LicensePostedDto
    {
    
        public string Key { get; set; }
    }
}
