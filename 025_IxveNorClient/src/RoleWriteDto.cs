/*
 * Writable role data: names, permissions, access level and assigned user identifiers.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace IxveNor.Client
{
    public class RoleWriteDto
    {
    
        public string DisplayName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// No property is Required, so each array or string may be null when it is sent.
        /// </summary>
        public RolePermissionDto[] Permissions { get; set; }
        public string AccessLevel { get; set; }
        public string[] AssignedUserIdentifiers { get; set; }
    }
}
