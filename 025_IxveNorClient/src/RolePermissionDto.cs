/*
 * Sets one permission state for a role, addressed by permission key, property key and tenant
 * database name.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace IxveNor.Client
{
    public class RolePermissionDto
    {
    
        public string PermissionKey { get; set; }
        public string PropertyKey { get; set; }
        public string TenantDatabaseName { get; set; }
        /// <summary>
        /// No property here carries Required, so any key may arrive null.
        /// </summary>
        public RolePermissionStateDto RolePermissionState { get; set; }
    }
}
