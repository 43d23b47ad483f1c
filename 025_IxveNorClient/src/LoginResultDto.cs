/*
 * Wraps a single bearer-token string.
 */
namespace IxveNor.Client
{
    public class LoginResultDto
    {
        public string UserBearerToken { get; set; }
    }
}
