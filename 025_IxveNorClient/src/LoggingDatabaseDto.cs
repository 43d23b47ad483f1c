/*
 * Name and size pair, with the size held as a double in megabytes.
 */
namespace IxveNor.Client
{
    public class LoggingDatabaseDto
    {
    
        public string LoggingDatabaseName { get; set; }
        public double LoggingDatabaseSizeInMegaByte { get; set; }
    }
}
