/*
 * Describes a SQL Server instance. The four counters are nullable ints, so null means not
 * reported, and the version is held both as one readable string and as a string array.
 */
namespace IxveNor.Client
{
    public class SqlServerInformationDto
    {
    
        public string ServerName { get; set; }
        public string ServiceName { get; set; }
        public string Language { get; set; }
        public System.Nullable<int> MaxConnections { get; set; }
        public System.Nullable<int> ActiveTransactions { get; set; }
        public System.Nullable<int> PacketErrors { get; set; }
        public System.Nullable<int> TotalErrors { get; set; }
        public string SqlServerVersionHumanReadable { get; set; }
        public string[] SqlServerVersionComplete { get; set; }
    }
}
