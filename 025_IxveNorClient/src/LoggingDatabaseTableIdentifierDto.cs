/*
 * Maps a source database and table to a logging database and table, all four held as plain
 * strings.
 */
namespace IxveNor.Client
{
    public class LoggingDatabaseTableIdentifierDto
    {
    
        public string SourceDatabaseName { get; set; }
        public string SourceTableName { get; set; }
        public string LoggingDatabaseName { get; set; }
        public string LoggingTableName { get; set; }
    }
}
