/*
 * Names one user through a Required identifier string.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace IxveNor.Client
{
    public class UserConversionDto
    {

        [Required()]
        public string UserIdentifier { get; set; }
    }
}
