/*
 * Result for one permission key. IsAllowed and ExistsPermission are plain bools, while five
 * nullable flags split the outcome by user, role, licence, reservation and tenant.
 */
namespace IxveNor.Client
{
    public class SessionPermissionDto
    {
    
        public string PermissionKey { get; set; }
        public bool IsAllowed { get; set; }
        public bool ExistsPermission { get; set; }
        /// <summary>
        /// In these flags null stays distinct from false.
        /// </summary>
        public System.Nullable<bool> IsAllowedFromUser { get; set; }
        public System.Nullable<bool> IsAllowedFromRole { get; set; }
        public System.Nullable<bool> IsAllowedFromLicence { get; set; }
        public System.Nullable<bool> IsAllowedFromLicenceReservation { get; set; }
        public System.Nullable<bool> IsAllowedFromTenant { get; set; }
        public string[] Detail { get; set; }
    }
}
