/*
 * Remoting object that the module's Init registers in SingleCall mode. GetSSOToken takes the
 * caller's WindowsIdentity from Thread.CurrentPrincipal and, if it is authenticated, caches it
 * through IxveNor.GetTokenForIdentity and returns the GUID token. In every other case it returns
 * null.
 */
using System;
using System.Security.Principal;
using System.Threading;
using cyravik.Contract.Plugins.AuthenticationModulePlugin.Windows;

namespace IxveNor.AuthenticationModule
{
    public class SingleSignOnService : MarshalByRefObject, ISingleSignOnService
    {
        #region Service Client Interface

        public string GetSSOToken()
        {
            WindowsIdentity currentIdentity = Thread.CurrentPrincipal.Identity as WindowsIdentity;

            if (currentIdentity != null && currentIdentity.IsAuthenticated)
                return IxveNor.GetTokenForIdentity(currentIdentity);
            else
                return null;
        }

        #endregion

        #region Lifetime services Marshall By Ref Object Control

        /// <summary>
        /// Get Rid of Remoting Lease
        /// </summary>
        /// <returns></returns>
        public override object InitializeLifetimeService()
        {
            // Returning a null lease gives the remote object an unlimited lifetime, so Remoting
            // never expires it by lease.
            return null;
        }


        #endregion
    }
}
