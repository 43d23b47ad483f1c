/*
 * Authenticates users of the host against the IxveNor server and can also offer a Windows single
 * sign-on token service over .NET Remoting. Login checks the submitted field list, passes either
 * username and password or an authentication token to a new IxveNorApiConnector, and turns the
 * returned IxveNorUser into an AuthenticationUserLogin, throwing when no user comes back. Init
 * needs AuthenticationModuleHost to be set first. It counts module instances in static fields and
 * registers one shared TCP channel for SingleSignOnService when a port is configured; UnInit
 * releases that channel with the last instance. SingleSignOnService stores a caller's
 * WindowsIdentity in the process-wide MemoryCache through the static GetTokenForIdentity, and
 * GetIdentityByToken takes it out once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.Caching;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Security.Principal;
using cyravik.Contract.Common;
using cyravik.Contract.Exceptions;
using cyravik.Contract.Plugins.AuthenticationModulePlugin;
using cyravik.Contract.Plugins.AuthenticationModulePlugin.Windows;

namespace IxveNor.AuthenticationModule
{
    [AuthenticationModuleInfo(
    AuthenticationModuleClass = "IxveNor.AuthenticationModule",
    AuthenticationModuleName = "IxveNor",
    AuthenticationModuleDescription = "Anmeldeprovider für Ixvenor-Benutzer")]
    public class IxveNor : IAuthenticationModule
    {

        private AuthenticationModuleConfig _config;

        #region Module config Values

        #region Services

        /// <summary>
        /// The Url of the IxveNor server API
        /// </summary>
        [AuthenticationModuleConfigurationValue(FieldId = 1, FieldName = "IxveNorServerURL", FieldDescription = "URL zur IxveNor Server API um IxveNor-Nutzer*innen zu authentifizieren.", FieldPrompt = "IxveNor Server URL", Category = "IxveNor Service Information", FieldType = "S", Required = true, Position = 0, Visible = true)]
        public string IxveNorServerURL { get; set; }

        /// <summary>
        /// Zertifikat-Name
        /// </summary>
        //  aus certmgr.exe im Abschnitt "Eigene Zertifikate" auf das entsprechende Zertifikat gehen.
        //  im Feld "Name Hash-Wert des Zertifikats" den Wert eintragen
        [AuthenticationModuleConfigurationValue(FieldId = 2, FieldName = "CertificateName", FieldDescription = "Zertifikat-Name", FieldPrompt = "Name Hash-Wert des Zertifikats", Category = "IxveNor Service Information", FieldType = "S", Required = true, Position = 0, Visible = true)]
        public string CertificateName { get; set; }

        /// <summary>
        /// Zertifikat-Fingerabdruck
        /// </summary>
        //  aus certmgr.exe im Abschnitt "Eigene Zertifikate" auf das entsprechende Zertifikat gehen.
        //  falls der angezeigte Fingerabdruckwert noch nicht so aussieht wie der im Zertifikat.- Feld abgelegte und gewünschte Wert, unten im Aussehen auswählen, ein paar Felder hoch scrollen und dort "Hash" auswählen
        //  den angezeigten Fingerabdruck wert hier in das Feld eintragen 
        [AuthenticationModuleConfigurationValue(FieldId = 3, FieldName = "CertificateSubjectKey", FieldDescription = "Zertifikat-Fingerabdruck", FieldPrompt = "Eindeutiger Hash-Wert des Zertifikats", Category = "IxveNor Service Information", FieldType = "S", Required = true, Position = 0, Visible = true)]
        public string CertificateSubjectKey { get; set; }

        /// <summary>
        /// Service port is the port for the Single Sign On handshake.
        /// </summary>
        [AuthenticationModuleConfigurationValue(FieldId = 4, FieldName = "SingleSignOnServicePort", FieldDescription = "Service port für den Single Sign On-Handshake (SSO). ", FieldPrompt = "SingleSignOnServicePort", FieldType = "N", Position = 0, Required = false, Visible = true)]
        public int SingleSignOnServicePort { get; set; }
        
        /// <summary>
        /// Do we need Single Sign On (SSO) at all?.
        /// </summary>
        [AuthenticationModuleConfigurationValue(FieldId = 5, FieldName = "AllowSingleSignOn", FieldDescription = "Single Sign On aktivieren/deaktivieren", FieldPrompt = "SingleSignOn aktiv", FieldType = "B", Position = 0, Required = false, Visible = true)]
        public bool AllowSingleSignOn { get; set; }

        #endregion


        /// <summary>
        /// After this timespan passed by the session will be deleted.
        /// Standard is 30 days.
        /// </summary>
        [AuthenticationModuleConfigurationValue(FieldId =6, FieldName ="SessionExpirationInterval", FieldDescription ="After this timespan passed by the session will be deleted. Standard is 30 days.", FieldPrompt="Sitzungsablauf(Minuten)", FieldType ="N", Position =0, Required = false, Visible = true, FieldValueString = "43200")]
        public int SessionExpirationInterval { get; set; }

        /// <summary>
        /// After this timespan passed by the session will be released but kept.
        /// The license will made availble to the next user in request.
        /// Standard is 15 minutes.
        /// </summary>
        [AuthenticationModuleConfigurationValue(FieldId = 7, FieldName = "SessionDisconnectionInterval", FieldDescription = "Nach dieser Zeit wird eine Sitzung getrennt und ihre Liznez wieder freigegebem. Standard ist 15 Minuten.", FieldPrompt = "Sitzungstrennung(Minuten)", FieldType = "N", Position = 0, Required = false, Visible = true, FieldValueString = "15")]
        public int SessionDisconnectionInterval { get; set; }

        #endregion

        #region Single Sign On Service

        /// <summary>
        /// Static so that SingleSignOnService can call it without a module instance. The identity
        /// is stored under "SSOTOKEN_" plus a new GUID, but only the bare GUID is returned.
        /// GetIdentityByToken adds the same prefix back, so the two prefixes must stay identical.
        /// </summary>
        public static string GetTokenForIdentity(WindowsIdentity identity)
        {
            string token = null;
            Guid tokenGuid = Guid.NewGuid();
            token = "SSOTOKEN_" + tokenGuid.ToString();
            while (_memcache.Contains(token))
            {
                tokenGuid = Guid.NewGuid();
            }
            token = "SSOTOKEN_" + tokenGuid.ToString();
            // MemoryCache.Add keeps an existing entry and returns false instead of overwriting it.
            // The shared policy lets an entry expire after two minutes without access.
            _memcache.Add(token, identity, WindowsAuthenticationModuleTokenCachePolicy);

            return tokenGuid.ToString();
        }

        /// <summary>
        /// Remove both returns and deletes the entry, so each token resolves only once. An unknown
        /// or expired token gives null because Remove returns null and the "as" cast passes it
        /// through. The cache is static, so any instance can resolve tokens created through any
        /// other.
        /// </summary>
        public WindowsIdentity GetIdentityByToken(string token)
        {
            WindowsIdentity retval = null;
            try
            {
                retval = _memcache.Remove("SSOTOKEN_" + token) as WindowsIdentity;
            }
            catch (Exception ex)
            {
                AuthenticationModuleHost.Log.Error("Could not find token in cache, maybe its retired", ex);
            }
            return retval;
        }
        /// <summary>
        /// Counts Init calls across all module instances. UnInit uses this count to unregister the
        /// shared channel only when the last instance goes away.
        /// </summary>
        private static int _dvSsoChannelModuleInstances = 0;
        /// <summary>
        /// Holds the one TCP channel shared by all instances. Null means no channel is registered
        /// yet, which lets the next Init with a positive port create one.
        /// </summary>
        private static TcpChannel _dvSsoChannel = null;
        /// <summary>
        /// Cache policy for tokens. Expiration is short (Minutes) but sliding enabled.
        /// After expiration, the tokens will be removed.
        /// </summary>
        private static CacheItemPolicy WindowsAuthenticationModuleTokenCachePolicy = new CacheItemPolicy()
        {
            SlidingExpiration = TimeSpan.FromMinutes(2)
        };
        /// <summary>
        /// MemoryCache.Default is shared by the whole process, so the "SSOTOKEN_" prefix keeps
        /// these keys apart from other entries in it.
        /// </summary>
        private static MemoryCache _memcache = MemoryCache.Default;

        #endregion

        #region IAuthenticationModule

        /// <summary>
        /// Reads AuthenticationModuleHost.Log straight away, so the host must be assigned before
        /// Init is called. Every call raises the instance count, even when no channel gets
        /// registered.
        /// </summary>
        public void Init(AuthenticationModuleConfig config)
        {
            _config = config;

            AuthenticationModuleHost.Log.Debug($"Initialisation of Ixvenor.AuthenticationModule.SL [{IxveNorServerURL}]");

            _dvSsoChannelModuleInstances++;
            // Only the first instance that sees a positive port registers the service and channel.
            // For example, if the first instance has port 0 and the second has 9000, the second
            // one registers. A port of 0 or less leaves single sign-on without a listener.
            if (_dvSsoChannel == null && SingleSignOnServicePort > 0)
            {

                // Interface Freigeben
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(SingleSignOnService),
                                            // the name will be used by callers to contact the 
                                            // service
                                            "dvSsoServiceURI",
                                            // SingleCall=ForEachRequest vs. Singleton
                                            WellKnownObjectMode.SingleCall);

                // A TcpChannel built with a port listens on that port. Passing true to
                // RegisterChannel asks Remoting to secure the channel.
                _dvSsoChannel = new TcpChannel(SingleSignOnServicePort);
                ChannelServices.RegisterChannel(_dvSsoChannel, true);
            }


        }

        /// <summary>
        /// Example: two Init calls leave the count at 2. The first UnInit only lowers it to 1, and
        /// the second unregisters the channel and nulls it so a later Init can register again. Both
        /// branches decrement the count.
        /// </summary>
        public void UnInit()
        {
            // UnRegister Channel if it is the last module instance
            if (_dvSsoChannel != null && _dvSsoChannelModuleInstances == 1)
            {
                ChannelServices.UnregisterChannel(_dvSsoChannel);
                _dvSsoChannel = null;
                _dvSsoChannelModuleInstances--;
            }
            else
            {
                _dvSsoChannelModuleInstances--;
            }
        }
        /// <summary>
        /// Thrown by Login when the input lacks the fields it needs. The protected constructor is
        /// the standard serialization constructor, so the exception can be rebuilt after crossing a
        /// serialization boundary.
        /// </summary>
        public class IxveNorAuthenticationModuleException : Exception
        {
            public IxveNorAuthenticationModuleException()
            {
            }

            public IxveNorAuthenticationModuleException(string message)
                : base(message)
            {
            }

            public IxveNorAuthenticationModuleException(string message, Exception inner)
                : base(message, inner)
            {
            }

            protected IxveNorAuthenticationModuleException(
              System.Runtime.Serialization.SerializationInfo info,
              System.Runtime.Serialization.StreamingContext context)
                : base(info, context)
            {
            }
        }

        /// <summary>
        /// Creates a new connector for every call, so each login gets its own session store.
        /// Validation exceptions are thrown before any server contact. A server-side failure ends
        /// in InvalidUserLoginException instead of a null result.
        /// </summary>
        public AuthenticationUserLogin Login(AuthenticationInformation loginInformation)
        {
            AuthenticationModuleHost.Log.Debug("Starte Ixvenor Anmeldevorgang...");

            IxveNorApiConnector helper = new IxveNorApiConnector(this.IxveNorServerURL, this.CertificateSubjectKey, AuthenticationModuleHost.Log);
            AuthenticationUserLogin retVal = null;
            IxveNorUser userinfo = null;

            #region Input Validation and typecast

            if (loginInformation == null)
            {
                throw new IxveNorAuthenticationModuleException("Anmeldeinformationen unvollständig.");
            }
            if (loginInformation.Values == null)
            {
                throw new IxveNorAuthenticationModuleException("Anmeldeinformationen unvollständig.");
            }

            // Field names are matched case-insensitively by upper-casing them, and the
            // null-conditional operators skip null entries and null names. For example,
            // "Authenticationtoken" from GetAuthenticationInformation matches
            // "AUTHENTICATIONTOKEN".
            var authenticationToken = loginInformation.Values.FirstOrDefault(x => x?.FieldName?.ToUpper() == "AUTHENTICATIONTOKEN");

            var username = loginInformation.Values.FirstOrDefault(x => x?.FieldName?.ToUpper() == "USERNAME");
            // Needs at least one non-empty value, either a username or an authentication token. A
            // token alone is enough, so a missing username is allowed here.
            if ((username == null || string.IsNullOrEmpty(username.FieldValueString)) && (authenticationToken == null || string.IsNullOrEmpty(authenticationToken.FieldValueString)))
            {
                throw new IxveNorAuthenticationModuleException("Anmeldeinformationen unvollständig.");
            }

            var password = loginInformation.Values.FirstOrDefault(x => x?.FieldName?.ToUpper() == "PASSWORD");
            // A missing password field becomes an empty string so that token-only logins can pass
            // password.FieldValueString without a null check.
            if (password == null)
            {
                password = new AuthenticationInformationValue() { FieldType = "S", FieldId = 3, FieldName = "Password", FieldValueString = string.Empty };
            }

            #endregion

            var tokenValue = loginInformation.Values.FirstOrDefault(x => x.FieldName.ToUpper() == "SSOTOKEN");

            AuthenticationModuleHost.Log.Debug("Validierung der IxveNor-Benutzer-Anmeldung erfolgreich.");

            bool success = false;
            try
            {
                // When a non-empty token is given, the connector uses the token path even if a
                // username is also present. helper.Login logs its own failures and returns false.
                // The catch here covers anything that still escapes.
                if (helper.Login(username?.FieldValueString, password.FieldValueString, authenticationToken?.FieldValueString, out userinfo))
                {
                    success = true;

                }
            }
            catch (Exception ex)
            {
                AuthenticationModuleHost.Log.ErrorFormat("Fehler beim Anmelden des Benutzers. Details:", ex);
            }

            if (success)
            {
                // Display name falls back to the short name when the server gives no display name.
                AuthenticationModuleHost.Log.Debug("IxveNor-Benutzer-Anmeldung erfolgreich für Benutzer " + (userinfo.DisplayName ?? userinfo.ShortName) + "[" + userinfo.UserID + "] ");

                // Username is set to the server's user identifier, not to the name typed at login.
                retVal = new AuthenticationUserLogin()
                {
                    Username = userinfo.UserID,
                    UserProperties = new List<dvObjectProperty>()
                    {
                        new dvObjectProperty()
                        {
                            FieldId = FieldPropertyKeys.DISPLAYNAME,
                            FieldType = dvConstants.PropertyTypeString,
                            FieldValueString = userinfo.DisplayName ?? userinfo.ShortName
                        }
                    }
                };
            }
            else
            {
                AuthenticationModuleHost.Log.ErrorFormat("IxveNor-Benutzer-Anmeldung gescheitert.");
                // When userinfo is null, the message falls through the null-conditional chain to
                // the literal "Unbekannter Benutzer".
                throw new InvalidUserLoginException(userinfo?.DisplayName ?? userinfo?.ShortName ?? "Unbekannter Benutzer");
            }

            return retVal;
        }

        public AuthenticationUserLogin ChangePassword(AuthenticationInformation changePasswordInformation)
        {
            throw new NotImplementedException();
        }



        public AuthenticationUserLogin Refresh()
        {
            throw new NotImplementedException();
        }

        public bool Logout()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns its input unchanged.
        /// </summary>
        public AuthenticationUserLogin Reactivate(AuthenticationUserLogin reactivationInformation)
        {
            return reactivationInformation;
        }

        /// <summary>
        /// Builds the login form. Its FieldName values are the names Login looks up after
        /// upper-casing them. The authentication token field is hidden and optional.
        /// </summary>
        public AuthenticationInformation GetAuthenticationInformation(int clientType, string culture)
        {
            var retval = new AuthenticationInformation();
            retval.Values = new List<AuthenticationInformationValue>()
            {
                new AuthenticationInformationValue()
                {
                    FieldId = FieldPropertyKeys.USERNAME,
                    FieldName = "Username",
                    FieldDescription = "Benutzername Beschreibung",
                    FieldPrompt="Benutzername",
                    FieldType = "S",
                    Position=1,
                    Required=true,
                    Visible = true
                },
                new AuthenticationInformationValue()
                {
                    FieldId = FieldPropertyKeys.PASSWORD,
                    FieldName = "Password",
                    FieldDescription = "Passwort Beschreibung",
                    FieldPrompt="Passwort",
                    FieldType = "S",
                    Position=2,
                    Required=true,
                    Masked = true,
                    Visible = true
                },
                new AuthenticationInformationValue()
                {
                    FieldId = FieldPropertyKeys.AUTHENTICATIONTOKEN,
                    FieldName = "Authenticationtoken",
                    FieldDescription = "Authenticationtoken",
                    FieldPrompt="Authenticationtoken",
                    FieldType = "S",
                    Position=2,
                    Required=false,
                    Masked = true,
                    Visible = false
                }
            };

            // Client type 0 is the only SupportedClients entry that needs a client-side plugin.
            // Only type 0 also gets the hidden SSO token field and the configured port as a
            // read-only value.
            if (clientType == 0)
            {
                retval.Values.Add(new AuthenticationInformationValue()
                {
                    FieldId = FieldPropertyKeys.SSOTOKEN,
                    FieldName = "SSOToken",
                    FieldDescription = "SSOTokenFieldDescription",
                    FieldPrompt = "SSOTokenFieldPrompt",
                    FieldType = "S",
                    Position = 5,
                    Required = false,
                    IsReactivationToken = false,
                    Visible = false
                });

                retval.Values.Add(new AuthenticationInformationValue()
                {
                    FieldId = FieldPropertyKeys.SSOSERVICEPORT,
                    FieldValueNumeric = SingleSignOnServicePort,
                    FieldName = "SSOServicePort",
                    FieldDescription = "SSOServicePortFieldDescription",
                    FieldPrompt = "SSOServicePortFieldPrompt",
                    FieldType = "N",
                    Position = 5,
                    Required = false,
                    IsReactivationToken = false,
                    Visible = false,
                    ReadOnly = true
                });
            }

            return retval;
        }

        /// <summary>
        /// cyravik Session handling
        /// </summary>
        public TimeSpan GetSessionExpirationInterval()
        {
            // The configured value is in minutes, and TimeSpan normalises large minute counts.
            // Example: 43200 gives TimeSpan(0, 43200, 0), which is 30 days. Zero or negative
            // values, including an unset property, fall back to 30 days.
            if (this.SessionExpirationInterval > 0)
            {
                return new TimeSpan(0, this.SessionExpirationInterval, 0);
            }
            else
            {
                // -default 30 days
                return new TimeSpan(30, 0, 0, 0);
            }
        }

        /// <summary>
        /// cyravik Session handling
        /// </summary>
        public int GetSessionDisconnectionInterval()
        {
            // Returned in minutes. Zero or negative values, including an unset property, fall back
            // to 15.
            if (this.SessionDisconnectionInterval > 0)
            {
                return this.SessionDisconnectionInterval;
            }
            else
            {
                // -default 15 minutes
                return 15;
            }
        }

        #region UsermanagementServices

        public List<dvUsermanagementItem> GetUsermanagementList(string path, string queryTerm, dvUsermanagementItemType itemType)
        {
            throw new NotImplementedException();
        }

        public List<dvUsermanagementItem> GetUsermanagementPaths(string path)
        {
            throw new NotImplementedException();
        }

        public dvUsermanagementItem GetUsermanagementItem(string id)
        {
            throw new NotImplementedException();
        }
        #endregion

        /// <summary>
        /// Assigned from outside. Init, Login and GetIdentityByToken log through it, so it must be
        /// set before any of them runs.
        /// </summary>
        public IAuthenticationModuleHost AuthenticationModuleHost { get; set; }
        public List<SupportedClient> SupportedClients
        {
            get
            {

                // A new list is built on each read, so callers may change it without affecting
                // later reads.
                List<SupportedClient> supportedClients = new List<SupportedClient>();

                supportedClients.Add(new SupportedClient() { ClientType = 0, ClientSidePluginNeeded = true, ClientSidePluginName = "cyravik.AuthenticationModuleClient.Windows" });
                supportedClients.Add(new SupportedClient() { ClientType = 1, ClientSidePluginNeeded = false });
                supportedClients.Add(new SupportedClient() { ClientType = 2, ClientSidePluginNeeded = false});
                supportedClients.Add(new SupportedClient() { ClientType = 670, ClientSidePluginNeeded = false });
                supportedClients.Add(new SupportedClient() { ClientType = 671, ClientSidePluginNeeded = false });
                supportedClients.Add(new SupportedClient() { ClientType = 672, ClientSidePluginNeeded = false });

                return supportedClients;
            }
        }


        /// <summary>
        /// These fixed flags tell the host that the module offers no auto-login, no password
        /// change, no user management and no login-page redirect, but that it is shown on the login
        /// screen.
        /// </summary>
        public bool AutoLoginSupported { get { return false; } }
        public bool CanChangePassword { get { return false; } }
        public bool ShowInLoginScreen { get { return true; } }
        public bool UserManagementSupported { get { return false; } }

        public bool RedirectToLoginPage { get => false; }

        public bool ReactivationSupported(int clientType)
        {
            return false;
        }

        public Guid InitializeOAuthLogin(int clientType, string culture)
        {
            throw new NotImplementedException();
        }

        public string GetRedirectToLoginPageUri(Guid contextGuid)
        {
            throw new NotImplementedException();
        }

        #endregion

    }
}
