/*
 * Carries a Required array of role identifiers; Required rejects only a null array, so an empty
 * array still validates.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace IxveNor.Client
{
    public class MergedRolesPermissionsRequestDto
    {

        [Required()]
        public string[] RoleIdentifiers { get; set; }
    }
}
