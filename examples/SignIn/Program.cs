// Example that does the document server's part for the IxveNor sign-in module (008): builds the module, fills its
// configuration values (server URL pointing at the stand-in, single sign-on port 0 so no port opens), calls Init and
// GetAuthenticationInformation, then Login with user/password, with an authentication token, and with a wrong password.
// Usage: mono SignIn.exe <server url> <user> <password>
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using cyravik.Contract.Exceptions;
using cyravik.Contract.Plugins.AuthenticationModulePlugin;
using IxveNor.Client;

namespace SignIn
{
    public static class Program
    {
        private class ConsoleLogger : IAuthenticationModuleLogger
        {
            public void Debug(string message) => Console.WriteLine("  [debug] " + message);
            public void Info(string message) => Console.WriteLine("  [info] " + message);
            public void Error(string message) => Console.WriteLine("  [error] " + message);
            public void Error(string message, Exception exception) => Console.WriteLine("  [error] " + message + " " + exception.Message);
            public void ErrorFormat(string format, params object[] args) => Console.WriteLine("  [error] " + format + " " + string.Join(" ", args));
        }

        private class Host : IAuthenticationModuleHost
        {
            /// <summary>
            /// Everything the module logs goes to the console with its level.
            /// </summary>
            public IAuthenticationModuleLogger Log { get; } = new ConsoleLogger();
        }

        private class Settings : IServerClientSettingsProvider
        {
            public ServerClientSettings Value;
            public ServerClientSettings GetServerClientSettings() => Value;
            public void Reset() { }
        }

        public static void Main(string[] args)
        {
            IAuthenticationModule module = new IxveNor.AuthenticationModule.IxveNor { AuthenticationModuleHost = new Host() };
            // Configuration values are set before Init, as the host does. Keys not listed here
            // fall back to the attribute defaults in Configure.
            Configure(module, new Dictionary<string, string>
            {
                { "IxveNorServerURL", args[0] }, { "CertificateName", "" }, { "CertificateSubjectKey", "" },
                { "SingleSignOnServicePort", "0" }, { "AllowSingleSignOn", "false" }
            });
            module.Init(new AuthenticationModuleConfig());

            Console.WriteLine("Login fields:");
            var information = module.GetAuthenticationInformation(1, "de-DE");
            foreach (var value in information.Values)
                Console.WriteLine($"  {value.FieldId} {value.FieldName} ({value.FieldType}{(value.Required ? ", required" : "")}{(value.Masked ? ", masked" : "")})");

            Console.WriteLine("Login with user and password:");
            // Login fields are matched by FieldName. The names must be written exactly as here.
            Print(module.Login(Fields(("Username", args[1]), ("Password", args[2]))));

            Console.WriteLine("Login with authentication token:");
            // The token comes from a separate client session that signs in with the same user and
            // is not signed out.
            Print(module.Login(Fields(("Authenticationtoken", RequestToken(args[0], args[1], args[2])))));

            Console.WriteLine("Login with a wrong password:");
            // Only InvalidUserLoginException is caught. Any other exception ends the program
            // before UnInit runs.
            try
            {
                module.Login(Fields(("Username", args[1]), ("Password", args[2] + "-wrong")));
            }
            catch (InvalidUserLoginException ex)
            {
                Console.WriteLine($"  refused: {ex.GetType().Name}: {ex.Message}");
            }
            module.UnInit();
        }

        /// <summary>As the host does: each configuration value goes into the module property whose attribute names it.</summary>
        private static void Configure(object module, Dictionary<string, string> values)
        {
            // Only properties carrying the attribute are set. A value missing from values falls
            // back to the attribute's FieldValueString, and null leaves the property unchanged.
            foreach (var property in module.GetType().GetProperties())
            {
                var attribute = property.GetCustomAttribute<AuthenticationModuleConfigurationValueAttribute>();
                if (attribute == null)
                    continue;
                var text = values.TryGetValue(attribute.FieldName, out var given) ? given : attribute.FieldValueString;
                if (text != null)
                    property.SetValue(module, Convert.ChangeType(text, property.PropertyType));
            }
        }

        private static AuthenticationInformation Fields(params (string Name, string Value)[] fields) => new AuthenticationInformation
        {
            Values = fields.Select(x => new AuthenticationInformationValue { FieldName = x.Name, FieldType = "S", FieldValueString = x.Value }).ToList()
        };

        private static void Print(AuthenticationUserLogin login) =>
            Console.WriteLine($"  signed in: user {login.Username}, display name {login.UserProperties.First().FieldValueString}");

        /// <summary>An ERP application signed in as the user asks its server for a token to hand on.</summary>
        private static string RequestToken(string url, string user, string password)
        {
            var settings = new Settings { Value = new ServerClientSettings { ServerUrl = new Uri(url) } };
            var store = new DefaultServerClientSessionStore();
            using var client = new ServerClient(settings, store, new CertificateValidator(settings));
            ISessionManagementServerClient sessions = client;
            store.SetSessionId(sessions.PostSignInAsync(new SignInCredentialsDto { ApplicationKey = ApplicationKeyDto.Erp, User = user, Password = password }, CancellationToken.None).Result.SessionId);
            return sessions.PostAuthenticationTokenAsync(new AuthenticationTokenRequestDto { ApplicationKey = ApplicationKeyDto.Erp }, CancellationToken.None).Result.AuthenticationToken;
        }
    }
}
