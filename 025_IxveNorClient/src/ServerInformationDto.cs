/*
 * Snapshot of server details: product data, file and log paths, runtime state, the server clock
 * and nested SQL Server information. Every value-type property is nullable, so null reads as not
 * reported rather than as zero, false or a default date.
 */
namespace IxveNor.Client
{
    public class ServerInformationDto
    {
    
        public string Company { get; set; }
        public string Copyright { get; set; }
        public System.Nullable<System.DateTimeOffset> CreationDate { get; set; }
        /// <summary>
        /// Nullable TimeSpan; null stays distinct from TimeSpan.Zero.
        /// </summary>
        public System.Nullable<System.TimeSpan> ElapsedMaintenanceDuration { get; set; }
        public string FilePath { get; set; }
        public string FileVersion { get; set; }
        public System.Nullable<FunctionCountryDto> FunctionCountry { get; set; }
        public System.Nullable<bool> IsLocalRequest { get; set; }
        public System.Nullable<bool> IsMaintenanceActive { get; set; }
        public string LogFilePath { get; set; }
        public string Name { get; set; }
        public string ProductVersion { get; set; }
        public System.Nullable<ServerStateDto> ServerState { get; set; }
        public string UserName { get; set; }
        public string UserDomain { get; set; }
        public System.Nullable<System.DateTimeOffset> CurrentServerTime { get; set; }
        /// <summary>
        /// Nested object that stays null unless assigned.
        /// </summary>
        public SqlServerInformationDto SqlServerInformation { get; set; }
    }
}
