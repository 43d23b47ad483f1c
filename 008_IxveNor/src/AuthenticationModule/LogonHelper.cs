using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace IxveNor.AuthenticationModule
{
    /// <summary>
    /// Checks Windows credentials through advapi32 LogonUser and returns the resulting identity.
    /// </summary>
    public static class LogonHelper
    {
        private enum LogonTypes : uint
        {
            Interactive = 2,
            Network = 3,
            Batch = 4,
            Service = 5,
            NetworkCleartext = 8,
            NewCredentials = 9
        }
        private enum LogonProviders : uint
        {
            Default = 0,
            WinNT35 = 1,
            WinNT40 = 2,
            WinNT50 = 3
        }
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LogonUser(string principal, string authority, string password, LogonTypes logonType, LogonProviders logonProvider, out IntPtr token);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        /// <summary>
        /// This function allows you to logon with a username/password combination to check a users credentials. If the username contains
        /// the domain name together with the user name (i.e. :DOMAIN\username or username@domain) the userDomain attribute has to be set
        /// to null!
        /// </summary>
        /// <param name="userName">The username (can contain domain name)</param>
        /// <param name="userPassword">The password</param>
        /// <param name="userDomain">The domain(can not be set if domain name is specified in username), can be null!</param>
        /// <returns>Returns true if logon was successfull, otherwise false</returns>
        public static WindowsIdentity IsValidWindowsLogin(string userName, string userPassword, string userDomain)
        {
            if (!String.IsNullOrEmpty(userName))
            {
                // A domain qualifier inside the name clears userDomain, because the name then
                // carries the domain. A '@' or '\' at index 0 does not count.
                if (userName.IndexOfAny(new [] { '@', '\\' }) > 0)
                {
                    userDomain = null;
                }
            }

            IntPtr token;
            bool valid;
            // Tries a network logon first and falls back to an interactive one. The error code in
            // the thrown exception comes from the second attempt.
            valid = LogonUser(userName, userDomain, userPassword, LogonTypes.Network, LogonProviders.Default, out token);

            if (!valid)
            {
                valid = LogonUser(userName, userDomain, userPassword, LogonTypes.Interactive, LogonProviders.Default, out token);
                if (!valid)
                {
                    Win32Exception ex = new Win32Exception(Marshal.GetLastWin32Error());
                    throw new System.Security.SecurityException("Error while authenticating user", ex);
                }
            }

            // WindowsIdentity duplicates the token, so the original handle can be closed right
            // afterwards.
            var identity = new System.Security.Principal.WindowsIdentity(token);

            if (token != IntPtr.Zero)
                CloseHandle(token);

            return identity;
        }
    }
}
