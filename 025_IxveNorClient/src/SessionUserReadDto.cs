/*
 * Session view of a user: public session id, application key, names, effective permissions and
 * access level, and the chosen tenant and year databases.
 */
namespace IxveNor.Client
{
    public class SessionUserReadDto
    {
    
        public string PublicSessionId { get; set; }
        public ApplicationKeyDto ApplicationKey { get; set; }
    
        
        public string DisplayName { get; set; }
        public string UserIdentifier { get; set; }
        public string UserName { get; set; }
        public string[] EffectivePermissions { get; set; }
        public string TenantDatabaseName { get; set; }
        public string YearDatabaseName { get; set; }
        public string EffectiveAccessLevel { get; set; }
        /// <summary>
        /// A separate bool that is not derived from ApplicationKey.
        /// </summary>
        public bool HasAppKey { get; set; }
    }
}
