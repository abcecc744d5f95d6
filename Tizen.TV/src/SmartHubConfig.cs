using Tizen.TV.System;
using Tizen.TV.System.Config;
using Tizen.TV.Security.Privilege;
using System;
using System.Collections.Generic;

namespace Tizen.TV
{
    /// <summary>
    /// Provides the ability to store information about smarthub.
    /// </summary>
    /// <since_tizen> 3 </since_tizen>
    public class SmartHubConfig
    {
        /// <summary>
        /// Defines smarthub server type.
        /// </summary>
        /// <since_tizen> 3 </since_tizen>
        public enum ServerType
        {
            /// <summary>
            /// Operating Server.
            /// </summary>
            /// <since_tizen> 3 </since_tizen>
            Operating,
            /// <summary>
            /// Developement Server.
            /// </summary>
            /// <since_tizen> 3 </since_tizen>
            Developement,
            /// <summary>
            /// Developing Server.
            /// </summary>
            /// <since_tizen> 3 </since_tizen>
            Developing
        };

        private const string LogTag = "Tizen.TV";
        /// <summary>
        /// One map is shared by all SmartHubConfig instances. It is built when this type is first
        /// initialized.
        /// </summary>
        private static SmartHubConfigMap configMap = new SmartHubConfigMap();

        internal SmartHubConfigMap ConfigMap
		{
			get
			{
				return configMap;
			}
		}

        /// <summary>
        /// Constructor of SmartHubConfig.
        /// </summary>
        /// <since_tizen> 3 </since_tizen>
        /// <exception cref="UnauthorizedAccessException">Thrown when the privilege is not declared</exception>
        internal SmartHubConfig()
        {
            // Checked on every construction. On denial the constructor throws, so no instance
            // exists without the privilege.
            if (!PrivilegeUtil.IsAllowedStatic("http://developer.quavilor.com/privilege/productinfo"))
            {
                throw new UnauthorizedAccessException("Required permission was not declared");
            }
        }

        /// <summary>
        /// Constructor of SmartHubConfig.
        /// </summary>
        /// <since_tizen> 3 </since_tizen>
        /// <param name="config">A SmartHubConfig instance</param>
        /// <exception cref="UnauthorizedAccessException">Thrown when the privilege is not declared</exception>
        public SmartHubConfig(SmartHubConfig config)
        {
            // The config argument is never read. Only the privilege check runs.
            if (!PrivilegeUtil.IsAllowedStatic("http://developer.quavilor.com/privilege/productinfo"))
            {
                throw new UnauthorizedAccessException("Required permission was not declared");
            }
        }


        /// <summary>
        /// Gets Country code.
        /// </summary>
        /// <since_tizen> 3 </since_tizen>
        /// <returns>Returns the SmartHub configured country code.
        /// You can check country code list in ISO 3166-1 alpha-2. (e.g. Korea: KR, United States: US, etc.)</returns>
        /// <exception cref="Exception">Thrown when the SmartHub Configuration has not been initialized.</exception>
        public string Country
        {
            get
            {
                string ret = null;

                try
                {
                    PrivilegeUtil.Disable();
                    // The map resolves this enum entry to the vconf path "db/comss/countrycode".
                    ret = Tizen.TV.System.Vconf.GetString(configMap.GetKeyString(SmartHubConfigMap.VConfKeyString.INFOLINK_SERVER_TYPE));
                }
                catch (ArgumentNullException e)
                {
                    Log.Error(LogTag, "Null Vcont Key Argument : " + e.Message);
                    // Both failures are rethrown as plain Exception. The original message is kept
                    // only in the log.
                    throw new Exception("SmartHub NOT Initialized");
                }
                catch (KeyNotFoundException e)
                {
                    Log.Error(LogTag, "Config Map was not initialized : " + e.Message);
                    throw new Exception("Country Key NOT Initialized");
                }
                finally
                {
                    PrivilegeUtil.Enable();
                }

                return ret;
            }
        }

        /// <summary>
        /// Gets SmartHub Server type.
        /// </summary>
        /// <since_tizen> 3 </since_tizen>
        /// <returns>Returns the SmartHub server type</returns>
        public ServerType Server
        {
            get
            {
                int ret = 0;
                PrivilegeUtil.Disable();
                // The raw integer is cast with no range check. 0, 1 and 2 map to Operating,
                // Developement and Developing; any other value comes back as an undefined
                // ServerType.
                try
                {
                    ret = system_info.GetInt(SystemInfoKeye.INFOLINK_SERVER_TYPE);
                }
                finally
                {
                    PrivilegeUtil.Enable();
                }
                return (ServerType)ret;
            }
        }
    }

    /// <summary>
    /// Maps each VConfKeyString to its vconf key path. The map is filled once in the constructor.
    /// </summary>
    internal class SmartHubConfigMap
    {
        internal enum VConfKeyString
        {
            INFOLINK_SERVER_TYPE
        }


        private const string LogTag = "Tizen.TV";

        private Dictionary<VConfKeyString, string> vconfMapString = new Dictionary<VConfKeyString, string>();

        internal SmartHubConfigMap ()
        {
            InitializeMap();
        }

        private void InitializeMap()
        {
            try
            {
                // Indexer assignment replaces any existing entry instead of failing on a
                // duplicate.
                vconfMapString[VConfKeyString.INFOLINK_SERVER_TYPE] = "db/comss/countrycode";
            }
            catch (ArgumentException e)
            {
                Log.Error(LogTag, "Shouldn't be reach here : " + e.Message);
                throw e;
            }
        }

        internal string GetKeyString(VConfKeyString key)
        {
            // Throws KeyNotFoundException for an unmapped key, which the Country getter turns into
            // a plain Exception.
            return vconfMapString[key];
        }
    }
}
