/*
 * Sets one user permission state, addressed by permission, property and tenant keys.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace IxveNor.Client
{
    public class UserPermissionDto
    {
    
        public string PermissionKey { get; set; }
        public string PropertyKey { get; set; }
        public string TenantDatabaseName { get; set; }

        /// <summary>
        /// Only this property is Required; the three keys above may be null.
        /// </summary>
        [Required()]
        public UserPermissionStateDto UserPermissionState { get; set; }
    }
}
