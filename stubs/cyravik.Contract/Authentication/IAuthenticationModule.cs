// Stand-in for the document server's contract assembly (cyravik.Contract), authentication-module part:
// the interfaces a sign-in module implements and the host calls, with only the members the modules use.
using System;
using System.Collections.Generic;

namespace cyravik.Contract.Plugins.AuthenticationModulePlugin
{
    public interface IAuthenticationModule
    {
        IAuthenticationModuleHost AuthenticationModuleHost { get; set; }
        List<SupportedClient> SupportedClients { get; }
        bool AutoLoginSupported { get; }
        bool CanChangePassword { get; }
        bool ShowInLoginScreen { get; }
        bool UserManagementSupported { get; }
        bool RedirectToLoginPage { get; }

        void Init(AuthenticationModuleConfig config);
        void UnInit();
        AuthenticationUserLogin Login(AuthenticationInformation loginInformation);
        AuthenticationUserLogin ChangePassword(AuthenticationInformation changePasswordInformation);
        AuthenticationUserLogin Refresh();
        bool Logout();
        AuthenticationUserLogin Reactivate(AuthenticationUserLogin reactivationInformation);
        bool ReactivationSupported(int clientType);
        AuthenticationInformation GetAuthenticationInformation(int clientType, string culture);
        TimeSpan GetSessionExpirationInterval();
        int GetSessionDisconnectionInterval();
        List<dvUsermanagementItem> GetUsermanagementList(string path, string queryTerm, dvUsermanagementItemType itemType);
        List<dvUsermanagementItem> GetUsermanagementPaths(string path);
        dvUsermanagementItem GetUsermanagementItem(string id);
        Guid InitializeOAuthLogin(int clientType, string culture);
        string GetRedirectToLoginPageUri(Guid contextGuid);
    }

    public interface IAuthenticationModuleHost
    {
        IAuthenticationModuleLogger Log { get; }
    }

    public interface IAuthenticationModuleLogger
    {
        void Debug(string message);
        void Info(string message);
        void Error(string message);
        void Error(string message, Exception exception);
        void ErrorFormat(string format, params object[] args);
    }

    /// <summary>Configuration the host hands to Init; the module's own values are its attributed properties.</summary>
    public class AuthenticationModuleConfig
    {
    }

    public class SupportedClient
    {
        public int ClientType { get; set; }
        public bool ClientSidePluginNeeded { get; set; }
        public string ClientSidePluginName { get; set; }
    }

    public enum dvUsermanagementItemType
    {
        User,
        Group
    }

    public class dvUsermanagementItem
    {
    }
}

namespace cyravik.Contract.Plugins.AuthenticationModulePlugin.Windows
{
    /// <summary>Remoting service a Windows client asks for a single sign-on token.</summary>
    public interface ISingleSignOnService
    {
        string GetSSOToken();
    }
}
