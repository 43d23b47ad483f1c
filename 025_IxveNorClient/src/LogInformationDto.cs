/*
 * Identifier and type, plus an optional last-activity timestamp where null means no date.
 */
namespace IxveNor.Client
{
    public class LogInformationDto
    {
    
        public string Identifier { get; set; }
        public LogTypeDto Type { get; set; }
        public System.Nullable<System.DateTimeOffset> LastActivityDate { get; set; }
    }
}
