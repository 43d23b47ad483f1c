/*
 * Carries the client id, secret and tenant id that GraphClientHelper authenticates with.
 */
namespace cyravik.Tools.GraphHelper.Models
{
    public class GraphApplicationConnectionInfo
    {
        public string ApplicationClientId { get; set; }
        public string ClientSecret { get; set; }
        public string AzureTenantId { get; set; }
    }
}
