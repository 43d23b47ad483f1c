/*
 * Carries a single boolean result, which defaults to false when unset.
 */
namespace IxveNor.Client
{
    public class CloudServiceIsTenantRegisteredResultDto
    {
        public bool IsRegistered { get; set; }
    }
}
