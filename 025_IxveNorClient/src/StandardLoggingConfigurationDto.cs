/*
 * Comment, storage duration and per-program settings; StorageDuration defaults to TimeSpan.Zero.
 */
namespace IxveNor.Client
{
    public class StandardLoggingConfigurationDto
    {
    
        public string Comment { get; set; }
        public System.TimeSpan StorageDuration { get; set; }
        public ProgramConfigurationDto[] Programs { get; set; }
    }
}
