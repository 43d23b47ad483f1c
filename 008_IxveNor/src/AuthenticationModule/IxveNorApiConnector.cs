/*
 * Wraps the IxveNor client library so the module can check a user's login with one call. The
 * constructor wires a settings provider built from the server URL and certificate key, an
 * in-memory session store and a certificate validator into a ServerClient. Login picks credential
 * or token sign-in, stores the returned session id, reads the session's user data into an
 * IxveNorUser and then signs that session out again. Each async client call is blocked on with
 * Result or Wait, using a token that can't be cancelled.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

namespace IxveNor.AuthenticationModule
{
    using cyravik.Contract.Plugins.AuthenticationModulePlugin;
    using System.Net.NetworkInformation;

    using global::IxveNor.Client;

    internal class IxveNorApiConnector
    {
        private ServerClient _client;

        /// <summary>
        /// The logger instance of cyravik
        /// </summary>
        private IAuthenticationModuleLogger _log;

        public IxveNorApiSettingsProvider SettingsProvider { get; private set; }

        public DefaultServerClientSessionStore SessionStore { get; private set; }

        /// <summary>
        /// Exposes the single ServerClient through its session-management interface. All sign-in,
        /// session and sign-out calls go through it.
        /// </summary>
        public ISessionManagementServerClient SessionManagement
        {
            get
            {
                return _client;
            }
        }



        internal IxveNorApiConnector(string ixveNorServerURL, string certificateThumbprint, IAuthenticationModuleLogger logger)
        {
            SettingsProvider = new IxveNorApiSettingsProvider(ixveNorServerURL, certificateThumbprint);
            SessionStore = new DefaultServerClientSessionStore();
            _log = logger;

            // The client and the validator share one settings provider, and the client receives
            // the same SessionStore that SignIn later writes the session id into.
            _client = new ServerClient(SettingsProvider, SessionStore, new CertificateValidator(SettingsProvider));
        }

        /// <summary>
        /// Returns true only when a user object was obtained. Exceptions are logged and turned into
        /// false, and userInformation is set to null first so callers see null on any early
        /// failure.
        /// </summary>
        internal bool Login(string username, string password, string authenticationToken, out IxveNorUser userInformation)
        {
            bool isLoginOk = false;
            userInformation = null;
            try
            {
                // A null or empty token selects the credential path, so a token always takes
                // precedence over a username and password.
                if (string.IsNullOrEmpty(authenticationToken))
                {
                    _log.Info($"Versuche Anmeldung für IxveNor-Benutzer {username} mit Credentials");
                    userInformation = this.SignIn(username, password);
                }
                else
                {
                    _log.Info($"Versuche Anmeldung für IxveNor-Benutzer mit Authentifizierungstoken");
                    userInformation = this.SignIn(authenticationToken);
                }

                if (userInformation != null)
                {
                    _log.Info($"Anmeldung erfolgreich für IxveNor-Benutzer {userInformation.DisplayName} [{userInformation.UserID}]");
                    isLoginOk = true;
                    // The session is closed right after its user data is read. SessionGuid in the
                    // returned object therefore names a session that has already been signed out.
                    SignOut(userInformation.ShortName);
                }
                else
                {
                    _log.Error($"Benutzer {username} konnte nicht am IxveNor angemeldet werden.");
                }
            }
            catch (Exception ex)
            {
                _log.Error($"Fehler beim Anmelden von IxveNor-Benutzer {username}. Details:{ex}");
            }

            return isLoginOk;
        }

        public IxveNorUser SignIn(string username, string password)
        {
            var response = this.SignInWithCredentials(username, password);

            return this.SignIn(response);
        }

        public IxveNorUser SignIn(string authenticationToken)
        {
            var response = this.SignInWithAccessToken(authenticationToken);

            return this.SignIn(response);
        }

        /// <summary>
        /// Returns null when the sign-in response or the session information is missing. Each of
        /// these cases is logged separately.
        /// </summary>
        private IxveNorUser SignIn(SignInResponseDto signInResponse)
        {
            IxveNorUser userInfo = null;
            if(signInResponse!=null)
            {
                // The session id is stored before the session query so that query runs under the
                // session that was just opened.
                SessionStore.SetSessionId(signInResponse.SessionId);
                _log.Debug($"Session wurde im SessionStore hinterlegt");

                SessionUserReadDto sessionInformation = this.GetSessionInformation();

                _log.Debug($"Sessioninformationen werden abgefragt");

                if (sessionInformation != null)
                {
                    userInfo = new IxveNorUser
                    {
                        DisplayName = sessionInformation.DisplayName,
                        ShortName = sessionInformation.UserName,
                        SessionGuid = sessionInformation.PublicSessionId,
                        UserID = sessionInformation.UserIdentifier
                    };
                }
                else
                {
                    _log.Error($"Sessioninformationen waren leer. (SessionUserReadDto==null)");
                }
            }
            else
            {
                _log.Error($"Die IxveNor-Anmeldnug lieferte keine Antwort. (SignInResponseDto==null)");
            }

            return userInfo;
        }

        /// <summary>
        /// Failures are logged and swallowed so that a sign-out problem does not undo a successful
        /// login. The username is used only in the log messages.
        /// </summary>
        private void SignOut(string username)
        {
            try
            {
                // A default CancellationToken can never be cancelled, so Wait blocks until the
                // request finishes or faults.
                var cancellationToken = new CancellationToken();
                _log.Debug($"Select-Benutzer {username} wird abgemeldet.");

                var response = SessionManagement.PostSignOutAsync(cancellationToken);
                response.Wait(cancellationToken);

                _log.Debug($"Abmeldung des IxveNor-Benutzers {username} erfolgreich.");
            }
            catch(Exception ex)
            {
                _log.ErrorFormat("Fehler beim Abmelden des IxveNor-Benutzers {0}.", ex,username);
            }
        }

        private SessionUserReadDto GetSessionInformation()
        {
            var cancellationToken = new CancellationToken();
            Task<SessionUserReadDto> response = SessionManagement.GetSessionInformationAsync(cancellationToken);

            // Result blocks the thread. A failed request surfaces as an AggregateException, which
            // Login's catch turns into a false result.
            return response.Result;
        }

        private SignInResponseDto SignInWithCredentials(string username, string password)
        {
            var cancellationToken = new CancellationToken();

            // ForceSignOutMyOtherApplicationSessions is false, so the user's other sessions are
            // left alone. ComputerName reports this server's machine name.
            var authenticationDto = new SignInCredentialsDto
            {
                ApplicationKey = ApplicationKeyDto.Erp,
                ComputerName = Environment.MachineName,

                ForceSignOutMyOtherApplicationSessions = false,
                User = username,
                Password = password
            };

            Task<SignInResponseDto> response = SessionManagement.PostSignInAsync(authenticationDto, cancellationToken);

            return response.Result;
        }

        private SignInResponseDto SignInWithAccessToken(string authenticationToken)
        {
            var cancellationToken = new CancellationToken();

            var authenticationTokenSignInDto = new AuthenticationTokenSignInDto
            {
                AuthenticationToken = authenticationToken,
            };

            var response = SessionManagement.PostSignInAuthenticationTokenAsync(authenticationTokenSignInDto, cancellationToken);

            return response.Result;
        }
    }
}
