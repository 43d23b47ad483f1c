/*
 * Per-application log level and trace switch; used as the element type of
 * StandardLoggingConfigurationDto.Programs.
 */
namespace IxveNor.Client
{
    public class ProgramConfigurationDto
    {
        public ApplicationKeyDto ApplicationKey { get; set; }
        public LogLevelDto LogLevel { get; set; }
        public bool TraceEnabled { get; set; }
    }
}
