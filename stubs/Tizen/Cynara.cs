// Stand-in for the Cynara privilege server's client. The privileges granted to the app are the
// lines of the file named by CYNARA_PRIVILEGES, read at each check, as the app's manifest would
// declare them; with no file nothing is granted. The client label is this process's label from
// /proc/self/attr/current and the user is the process's uid.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Tizen.TV.Security.Privilege
{
    public static class Cynara
    {
        public enum CynaraRet
        {
            CYNARA_API_ACCESS_DENIED = 0,
            CYNARA_API_SUCCESS = 0,
            CYNARA_API_ACCESS_ALLOWED = 2,
            CYNARA_API_NOT_INITIALIZED = -1,
        }

        public static class CynaraAPIReturnCode
        {
            public const int CYNARA_API_SUCCESS = (int)CynaraRet.CYNARA_API_SUCCESS;
            public const int CYNARA_API_ACCESS_ALLOWED = (int)CynaraRet.CYNARA_API_ACCESS_ALLOWED;
        }

        public enum CynaraClientCreds
        {
            CLIENT_METHOD_SMACK = 0,
            CLIENT_METHOD_PID = 1,
            CLIENT_METHOD_DEFAULT = 0xFFFF,
        }

        private static readonly object sessionLock = new object();
        private static int sessions;
        private static volatile bool checkActive = true;

        public static int CynaraInitialize(bool collectStatistics)
        {
            lock (sessionLock) sessions++;
            return (int)CynaraRet.CYNARA_API_SUCCESS;
        }

        public static int CynaraFinish()
        {
            lock (sessionLock)
            {
                if (sessions == 0)
                    return (int)CynaraRet.CYNARA_API_NOT_INITIALIZED;
                sessions--;
            }
            return (int)CynaraRet.CYNARA_API_SUCCESS;
        }

        public static int CynaraCheck(string client, string session, string user, string privilege)
        {
            if (!checkActive)
                return (int)CynaraRet.CYNARA_API_ACCESS_ALLOWED;
            string file = global::System.Environment.GetEnvironmentVariable("CYNARA_PRIVILEGES");
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                return (int)CynaraRet.CYNARA_API_ACCESS_DENIED;
            bool granted = File.ReadLines(file).Any(line => line.Trim() == privilege);
            return (int)(granted ? CynaraRet.CYNARA_API_ACCESS_ALLOWED : CynaraRet.CYNARA_API_ACCESS_DENIED);
        }

        public static int CredsSelfGetClient(CynaraClientCreds method, out string client)
        {
            client = File.ReadAllText("/proc/self/attr/current").TrimEnd('\0', '\n');
            return (int)CynaraRet.CYNARA_API_SUCCESS;
        }

        public static string GetUid()
        {
            return getuid().ToString();
        }

        // Switches the process's privilege checks off and on again: while they are off, every
        // check is allowed.
        public static void DeactivateCynaraCheck()
        {
            checkActive = false;
        }

        public static void ActivateCynaraCheck()
        {
            checkActive = true;
        }

        [DllImport("libc")]
        private static extern uint getuid();
    }
}
