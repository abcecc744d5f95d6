using Tizen.TV.Security.Privilege;
using System;
using System.IO;

namespace Tizen.TV
{
    /// <summary>
    /// Provides API to make environment information.
    /// </summary>
    /// <since_tizen> 3 </since_tizen>
    public static class Environment
    {
        private const string LogTag = "Tizen.TV";
        private const string vconfVersion = "db/dotnet-tv/tizen_api_version";
        private static string version = "0.0.0";
        private static SmartHubConfig smartHubConfig = null;

        /// <summary>
        /// Runs once, before the first use of any Environment member. If the version read below
        /// throws, the type initializer fails, and every later access to Environment throws
        /// TypeInitializationException.
        /// </summary>
        static Environment()
        {
            InitializeTizenApiVersion();
        }

        private static void InitializeTizenApiVersion()
        {
            try
            {
                // The Cynara check is switched off only for the vconf read and switched back on
                // in the finally block below, whether or not the read throws.
                PrivilegeUtil.Disable();

                // Stored as the raw vconf string, which is not parsed here. A malformed value
                // surfaces later as ArgumentException from TizenApiVersion, not from the type
                // initializer.
                version = Tizen.TV.System.Vconf.GetString(vconfVersion);
                Log.Info(LogTag, "Current TizenAPIVersion is " + version);
            }
            catch (ArgumentNullException e)
            {
                // Only ArgumentNullException is caught here. Any other exception from the read
                // propagates unchanged.
                Log.Error(LogTag, "Cannot get vconf string (" + vconfVersion + ")" + e.Message);

                // Assign exception to TypeInitializationException
                throw new TypeInitializationException("version", new Exception("Cannot get vconf string (" + vconfVersion + ")" + e.Message));
            }
            finally
            {
                PrivilegeUtil.Enable();
            }
        }

        /// <summary>
        /// Gets TizenApiVersion.
        /// </summary>
        /// <since_tizen> 3 </since_tizen>
        /// <returns>TizenApiVersion of the device</returns>
        public static VersionInfo TizenApiVersion
        {
            get
            {
                // Builds a new VersionInfo on every get, so the stored string is parsed again each
                // time.
                return new VersionInfo(version);
            }
        }

        /// <summary>
        /// Get SmartHub Configuration
        /// </summary>
        /// <since_tizen> 3 </since_tizen>
        /// <returns>Returns the SmartHubConfig object</returns>
        public static SmartHubConfig SmartHubConfig
        {
            get
            {
                // Created on first access. If the constructor throws UnauthorizedAccessException,
                // the field stays null and the next access repeats the privilege check.
                if (smartHubConfig == null)
                {
                    smartHubConfig = new SmartHubConfig();
                }
                return smartHubConfig;
            }
        }

        /// <summary>
        /// Check if the version in the parameter is compatible with current Tizen API version.
        /// </summary>
        /// <remarks>
        /// Since Tizen API provides comparability by version,
        /// it is possible to identify whether the target version is compatible with current Tizen API.
        /// </remarks>
        /// <since_tizen> 3 </since_tizen>
        /// <param name="version">The target version: String type in "X.X.X" Or VersionInfo instance</param>
        /// <returns>The value that indicates the version is compatible or not to the current API version.</returns>
        /// <exception cref="ArgumentNullException">Thrown when the version instance is null</exception>
        /// <exception cref="ArgumentException">Thrown when the version format is invalid</exception>
        public static bool IsCompatibleApiVersion(VersionInfo version)
        {
            // The requested version is passed as source and the device version as target. For
            // example, requested 3.0.0 against device 4.0.0 yields true.
            VersionInfo currentVersion = TizenApiVersion;

            return VersionInfo.IsCompatible(version, currentVersion);
        }

        /// <summary>
        /// Check if the version in the parameter is compatible with current Tizen API version.
        /// </summary>
        /// <remarks>
        /// Since Tizen API provides comparability by version,
        /// it is possible to identify whether the target version is compatible with current Tizen API.
        /// </remarks>
        /// <since_tizen> 3 </since_tizen>
        /// <param name="version">The target version: String type in "X.X.X" Or VersionInfo instance</param>
        /// <returns>The value that indicates the version is compatible or not to the current API version.</returns>
        /// <exception cref="ArgumentNullException">Thrown when the version instance is null</exception>
        /// <exception cref="ArgumentException">Thrown when the version format is invalid</exception>
        public static bool IsCompatibleApiVersion(string version)
        {
            // A null or malformed string fails inside the VersionInfo constructor and reaches the
            // caller as ArgumentException.
            return IsCompatibleApiVersion(new VersionInfo(version));
        }
    }

    /// <summary>
    /// Keeps one Cynara session for the process. It is opened by the constructor of the shared
    /// instance and closed by its finalizer.
    /// </summary>
    internal class PrivilegeUtil
    {
        /// <summary>
        /// Created when this type is first initialized. If Cynara initialization fails, the type
        /// becomes unusable and every IsAllowedStatic call throws.
        /// </summary>
        private static PrivilegeUtil privUtil = new PrivilegeUtil();
        private const string LogTag = "Tizen.TV";

        private string smackLabel;
        private string uid;
        private string clientSession;

        /// <summary>
        /// Constructor of PrivilegeUtil.
        /// </summary>
        /// <since_tizen> 3 </since_tizen>
        /// <exception cref="System.Exception">Thrown when cynara initialization returns an error.</exception>
        internal PrivilegeUtil()
        {
            //If initialization fails, return error
            if (Cynara.CynaraInitialize(false) != 0)
            {
                throw new Exception("Cynara Initialization Fail");
            }
            // The process's own label from /proc, read once. Every check uses it as the client
            // identity.
            smackLabel = File.ReadAllText("/proc/self/attr/current");
            uid = Cynara.GetUid();
            // Every check is made with an empty client session string.
            clientSession = "";
        }

        /// <summary>
        /// Destructor of PrivilegeUtil.
        /// </summary>
        /// <since_tizen> 3 </since_tizen>
        ~PrivilegeUtil()
        {
            // Pairs with the CynaraInitialize call in the constructor.
            Cynara.CynaraFinish();
        }

        //Return false if cynara check is denied
        /// <summary>
        /// Checks the smackLabel and privilege of calling thread.
        /// </summary>
        /// <since_tizen> 3 </since_tizen>
        /// <param name="privilegeName">Name of the privilege</param>
        public bool IsAllowed(string privilegeName)
        {
            int ret;
            // Any return value other than ACCESS_ALLOWED counts as denied, including error codes.
            ret = Cynara.CynaraCheck(smackLabel, clientSession, uid, privilegeName);

            //Check if cynara request is allowed
            if (ret != (int)Cynara.CynaraRet.CYNARA_API_ACCESS_ALLOWED)
            {
                Log.Error(LogTag, "CynaraCheck denied (return value:" + ret + " /smakeLabel:" + smackLabel + " /privilege name:" + privilegeName + ")");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Routes every check through the single shared instance, so all callers share its label,
        /// uid and session.
        /// </summary>
        public static bool IsAllowedStatic(string privilegeName)
		{
			return privUtil.IsAllowed(privilegeName);
		}

        internal static void Disable()
        {
            Cynara.DeactivateCynaraCheck();
        }

        internal static void Enable()
        {
            Cynara.ActivateCynaraCheck();
        }
    }
}
