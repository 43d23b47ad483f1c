/*
 * Carries one base URL string, null until a value is assigned.
 */
namespace IxveNor.Client
{
    public class HelpInfoDto
    {
        public string BaseUrl { get; set; }
    }
}
