/// Privilege utility API.
using System;
using Tizen.TV.Security.Privilege;
using Cynara = Tizen.TV.Security.Privilege.Cynara;

namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Checks whether the current process holds a privilege by asking Cynara with the process's own
    /// smack label, its uid and an empty client session. One static instance gathers these
    /// credentials once in its constructor and serves every IsAllowedStatic call, and its finalizer
    /// calls CynaraFinish. Construction throws if Cynara initialization or the label lookup fails.
    /// </summary>
    internal class PrivilegeUtil
    {
        private const string LogTag = "Tizen.TV.Application.Window";
        private string smackLabel;
        private string uid;
        private string clientSession;
        /// <summary>
        /// Created on first use of the class, so a constructor failure reaches IsAllowedStatic
        /// callers as a TypeInitializationException.
        /// </summary>
        private static PrivilegeUtil PrivUtil = new PrivilegeUtil();
        internal const string platformPrivilege = "http://tizen.org/privilege/internal/default/platform";

        internal PrivilegeUtil()
        {
            if (Cynara.CynaraInitialize(false) != 0)
            {
                throw new System.Exception("Cynara Initialization Fail");
            }

            int returnValue = Cynara.CredsSelfGetClient(Cynara.CynaraClientCreds.CLIENT_METHOD_DEFAULT, out smackLabel);
            if (returnValue != Cynara.CynaraAPIReturnCode.CYNARA_API_SUCCESS)
            {
                throw new System.MethodAccessException("fail to get smack label");
            }

            uid = Cynara.GetUid();

            clientSession = "";
        }

        ~PrivilegeUtil()
        {
            Tizen.Log.Info(LogTag, "CynaraFinish called in destructor, return value : " + Cynara.CynaraFinish());
        }

        public bool IsAllowed(string privilegeName)
        {
            Tizen.Log.Info(LogTag, "Platform privilege check");
            int returnValue = Cynara.CynaraCheck(smackLabel, clientSession, uid, privilegeName);
            // Any code other than ACCESS_ALLOWED, errors included, counts as a denial and is
            // logged.
            if (returnValue != Cynara.CynaraAPIReturnCode.CYNARA_API_ACCESS_ALLOWED)
            {
                Tizen.Log.Error(LogTag, "CynaraCheck denied (return value:" + returnValue + " /smakeLabel:" + smackLabel + " /privilege name:" + privilegeName + ")");
                return false;
            }
            return true;
        }

        public static bool IsAllowedStatic(string privilegeName)
        {
            return PrivUtil.IsAllowed(privilegeName);
        }
    }
}
