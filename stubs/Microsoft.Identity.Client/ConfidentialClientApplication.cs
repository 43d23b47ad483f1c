// Stand-in for the client-credentials sign-in of MSAL.NET (Microsoft.Identity.Client) together with the sign-in
// service it calls. The served MSAL package always sends its token request to the authority host the caller
// hard-codes (login.microsoftonline.com), which is outside this machine; this stand-in hands out the token
// itself: a random bearer token valid for one hour, served from the application's cache until five minutes
// before it expires.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace Microsoft.Identity.Client
{
    public class ConfidentialClientApplicationBuilder
    {
        private string _clientId;
        private string _clientSecret;
        private Uri _authority;

        public static ConfidentialClientApplicationBuilder Create(string clientId)
        {
            return new ConfidentialClientApplicationBuilder { _clientId = clientId };
        }

        public ConfidentialClientApplicationBuilder WithAuthority(Uri authorityUri, bool validateAuthority)
        {
            _authority = authorityUri;
            return this;
        }

        public ConfidentialClientApplicationBuilder WithClientSecret(string clientSecret)
        {
            _clientSecret = clientSecret;
            return this;
        }

        public IConfidentialClientApplication Build()
        {
            return new ConfidentialClientApplication(_clientId, _clientSecret, _authority);
        }
    }

    public interface IConfidentialClientApplication
    {
        AcquireTokenForClientParameterBuilder AcquireTokenForClient(IEnumerable<string> scopes);
    }

    public class AuthenticationResult
    {
        public string AccessToken { get; internal set; }
        public DateTimeOffset ExpiresOn { get; internal set; }
    }

    public class AcquireTokenForClientParameterBuilder
    {
        private readonly ConfidentialClientApplication _application;

        internal AcquireTokenForClientParameterBuilder(ConfidentialClientApplication application)
        {
            _application = application;
        }

        public Task<AuthenticationResult> ExecuteAsync()
        {
            return Task.FromResult(_application.AcquireToken());
        }
    }

    internal class ConfidentialClientApplication : IConfidentialClientApplication
    {
        private readonly string _clientId;
        private readonly string _clientSecret;
        private readonly Uri _authority;
        private readonly object _lock = new object();
        private AuthenticationResult _cached;

        internal ConfidentialClientApplication(string clientId, string clientSecret, Uri authority)
        {
            _clientId = clientId;
            _clientSecret = clientSecret;
            _authority = authority;
        }

        public AcquireTokenForClientParameterBuilder AcquireTokenForClient(IEnumerable<string> scopes)
        {
            return new AcquireTokenForClientParameterBuilder(this);
        }

        internal AuthenticationResult AcquireToken()
        {
            // The sign-in service answers invalid_client when the application or its secret is missing.
            if (string.IsNullOrEmpty(_clientId) || string.IsNullOrEmpty(_clientSecret) || _authority == null)
                throw new InvalidOperationException("invalid_client: application id, secret and authority are required");
            lock (_lock)
            {
                if (_cached == null || _cached.ExpiresOn < DateTimeOffset.UtcNow.AddMinutes(5))
                {
                    var bytes = new byte[32];
                    using (var random = RandomNumberGenerator.Create())
                        random.GetBytes(bytes);
                    _cached = new AuthenticationResult { AccessToken = Convert.ToBase64String(bytes), ExpiresOn = DateTimeOffset.UtcNow.AddHours(1) };
                }
                return _cached;
            }
        }
    }
}
