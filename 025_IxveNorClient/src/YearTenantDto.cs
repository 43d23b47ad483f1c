/*
 * Holds a database name and a nullable start date, so the start may be absent.
 */
namespace IxveNor.Client
{
    public class YearTenantDto
    {
        /// <summary>Datenbankname</summary>
        public string DatabaseName { get; set; }
        /// <summary>Beginn des Geschäftsjahres</summary>
        public System.DateTimeOffset? StartDate { get; set; }
    }
}
