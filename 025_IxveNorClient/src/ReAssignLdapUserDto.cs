/*
 * Links a Uuid to a user identifier; both strings are Required, so a null or empty value fails
 * validation.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace IxveNor.Client
{
    public class ReAssignLdapUserDto
    {
    
        [Required()]
        public string Uuid { get; set; }

        [Required()]
        public string UserIdentifier { get; set; }
    }
}
