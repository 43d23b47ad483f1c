/*
 * Pairs a user identifier with an unlock code; both are Required, so a null or empty value fails
 * validation.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace IxveNor.Client
{
    public class ToolboxUnlockCodeRequestDto
    {

        [Required()]
        public string UserIdentifier { get; set; }

        [Required()]
        public string Code { get; set; }
    }
}
