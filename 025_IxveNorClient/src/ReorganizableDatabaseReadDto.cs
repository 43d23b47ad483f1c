/*
 * Describes one database with its reorganisation status, progress, tenant details and display
 * name.
 */
namespace IxveNor.Client
{
    public class ReorganizableDatabaseReadDto
    {
    
        public ReorganisationStatusCodeDto ReorganisationStatusCode { get; set; }
        /// <summary>
        /// ReorganisationProgress and TenantKind are nullable, so null marks a missing value rather
        /// than zero or a default kind.
        /// </summary>
        public System.Nullable<int> ReorganisationProgress { get; set; }
        public string DatabaseName { get; set; }
        public string TenantNumber { get; set; }
        public System.Nullable<TenantKindDto> TenantKind { get; set; }
        public string DisplayName { get; set; }
    }
}
