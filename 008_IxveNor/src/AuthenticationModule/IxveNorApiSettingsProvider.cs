/*
 * Holds the ServerClient settings for one server URL and certificate key. They are built once in
 * the constructor and rebuilt from the same saved values by Reset.
 */
namespace IxveNor.AuthenticationModule
{
    using System;

    using global::IxveNor.Client;

    internal class IxveNorApiSettingsProvider : IServerClientSettingsProvider
    {
        private ServerClientSettings _settings;

        private string _serverUrl;
        private string _certificateThumbprint;

        public IxveNorApiSettingsProvider(string serverUrl, string certificateThumbprint)
        {
            _serverUrl = serverUrl;
            _certificateThumbprint = certificateThumbprint;

            // new Uri throws for a null or malformed URL. That happens while IxveNorApiConnector
            // is being constructed, which Login does outside its try block, so a bad configured
            // URL ends Login with that exception.
            _settings = new ServerClientSettings
            {
                ServerUrl = new Uri(_serverUrl),
                UseCookies = false,
                AcceptableCertificateSubjectKeyIdentifier = certificateThumbprint
            };
        }

        public ServerClientSettings GetServerClientSettings()
        {
            return _settings;
        }

        /// <summary>
        /// Replaces the settings object, so any changes made to an object that
        /// GetServerClientSettings handed out earlier are dropped.
        /// </summary>
        public void Reset()
        {
            _settings = new ServerClientSettings
            {
                ServerUrl = new Uri(_serverUrl),
                UseCookies = false,
                AcceptableCertificateSubjectKeyIdentifier = _certificateThumbprint
            };
        }
    }
}
