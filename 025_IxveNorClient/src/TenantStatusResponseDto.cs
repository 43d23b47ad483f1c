/*
 * Reorganisation status with nullable progress, plus a count of licensed production tenants that
 * defaults to zero.
 */
namespace IxveNor.Client
{
    public class TenantStatusResponseDto
    {
    
        public ReorganisationStatusCodeDto ReorganisationStatusCode { get; set; }
        public System.Nullable<int> ReorganisationProgress { get; set; }
        public int LicensedProductionTenantCount { get; set; }
    }
}
