/*
 * Couples a tenant to one application key, which is marked Required.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace IxveNor.Client
{
    public class TenantCouplingRequestDto
    {

        [Required()]
        public ApplicationKeyDto ApplicationKey { get; set; }
    }
}
