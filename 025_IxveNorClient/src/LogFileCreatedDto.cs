/*
 * Holds one HostName string and nothing else.
 */
namespace IxveNor.Client
{
    public class LogFileCreatedDto
    {
    
        public string HostName { get; set; }
    }
}
