/*
 * Names one role through a Required identifier string.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace IxveNor.Client
{
    public class RoleConversionDto
    {

        [Required()]
        public string RoleIdentifier { get; set; }
    }
}
