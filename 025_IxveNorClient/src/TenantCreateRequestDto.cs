/*
 * Tenant creation request. The name and Country are Required, while kind, applications, source
 * tenant, year databases and OnlyMasterData are optional.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace IxveNor.Client
{
    public class TenantCreateRequestDto
    {
    
        [Required()]
        public string TenantDatabaseName { get; set; }
        /// <summary>
        /// Nullable, so leaving it unset sends null instead of a default kind.
        /// </summary>
        public TenantKindDto? TenantKind { get; set; }

        [Required()]
        public TenantCountryDto Country { get; set; }
        public ApplicationKeyDto[] Applications { get; set; }
        public string SourceTenantDatabaseName { get; set; }
        public bool OnlyMasterData { get; set; }
        public string[] YearDatabaseNames { get; set; }
        public TenantInformationWriteDto Information { get; set; }
    }
}
