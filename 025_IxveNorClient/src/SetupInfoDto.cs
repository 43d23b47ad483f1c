/*
 * File name, size as a long byte count, and version string.
 */
namespace IxveNor.Client
{
    public class SetupInfoDto
    {
    
        public string FileName { get; set; }
        public long SizeInBytes { get; set; }
        public string Version { get; set; }
    }
}
