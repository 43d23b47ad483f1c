/*
 * Requests a sample tenant for one application key, which is marked Required.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace IxveNor.Client
{
    public class SampleTenantCreateRequestDto
    {

        [Required()]
        public ApplicationKeyDto ApplicationKey { get; set; }
    }
}
