using System;

namespace Tizen.TV
{
    /// <summary>
    /// Provides TizenApiVersion information
    /// </summary>
    /// <since_tizen> 3 </since_tizen>
    public class VersionInfo
    {
        /// <summary>
        /// The full string of the version information
        /// </summary>
        /// <since_tizen> 3 </since_tizen>
        /// <returns>Returns string full</returns>
        public override string ToString()
        {
            return full;
        }

        /// <summary>
        /// The major version
        /// </summary>
        /// <since_tizen> 3 </since_tizen>
        /// <returns>Returns major</returns>
        public uint Major
        {
            get
            {
                return major;
            }
        }


        /// <summary>
        /// The minor version
        /// </summary>
        /// <since_tizen> 3 </since_tizen>
        /// <returns>Returns minor</returns>
        public uint Minor
        {
            get
            {
                return minor;
            }
        }


        /// <summary>
        /// The micro version
        /// </summary>
        /// <since_tizen> 3 </since_tizen>
        /// <returns>Returns micro</returns>
        public uint Micro
        {
            get
            {
                return micro;
            }
        }

        private const string LogTag = "Tizen.TV";
        private readonly string full = null;
        private readonly uint major = 0;
        private readonly uint minor = 0;
        private readonly uint micro = 0;

        /// <summary>
        /// Constructor of VersionInfo
        /// </summary>
        /// <since_tizen> 3 </since_tizen>
        /// <param name="version">String type in "X.X.X"</param>
        /// <exception cref="ArgumentException">Thrown when String format is not X.X.X</exception>
        internal VersionInfo(string version)
        {
            full = version;
            try
            {
                // Needs at least three dot-separated parts, each a non-negative integer that fits
                // in uint. Fewer parts, a negative or non-numeric part, or a null string each fail
                // inside the try and all leave as ArgumentException.
                string[] vers = version.Split('.');
                major = uint.Parse(vers[0]);
                minor = uint.Parse(vers[1]);
                micro = uint.Parse(vers[2]);
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "VersionInfo Error(" + e.Message + ")");
                // The original exception is logged but not attached as the inner exception.
                throw new ArgumentException("string format is not X.X.X");
            }
        }

        /// <summary>
        /// Copy constructor of VersionInfo
        /// </summary>
        /// <since_tizen> 3 </since_tizen>
        /// <param name="version">VersionInfo instance</param>
        public VersionInfo(VersionInfo version)
        {
            // A null argument throws NullReferenceException here, not ArgumentException.
            full = version.ToString();
            major = version.Major;
            minor = version.Minor;
            micro = version.Micro;
        }

        //Check if targetVersion has higher major version than sourceVersion
        //or the same major version has higher minor version than sourceVersion
        //or the same minor version has higher micro version than sourceVersion

        /// <summary>
        /// Compare sourceVersion with targetVersion.
        /// </summary>
        /// <since_tizen> 3 </since_tizen>
        /// <param name="sourceVersion">String type in "X.X.X"</param>
        /// <param name="targetVersion">String type in "X.X.X"</param>
        /// <returns>The value that indicates the version is compatible or not</returns>
        public static bool IsCompatible(string sourceVersion, string targetVersion)
        {
            // Both strings are parsed first. If either is malformed, ArgumentException is thrown
            // before any comparison.
            VersionInfo source = new VersionInfo(sourceVersion);
            VersionInfo target = new VersionInfo(targetVersion);

            return IsCompatible(source, target);
        }

        /// <summary>
        /// Compare sourceVersion with targetVersion.
        /// </summary>
        /// <since_tizen> 3 </since_tizen>
        /// <param name="sourceVersion">VersionInfo instance</param>
        /// <param name="targetVersion">VersionInfo instance</param>
        internal static bool IsCompatible(VersionInfo sourceVersion, VersionInfo targetVersion)
        {
            // The result is true when target Major is strictly greater, or target Major equals
            // source Major and target Minor >= source Minor, provided that target Micro >= source
            // Micro or target Minor is strictly greater. Source 3.1.2 against target 3.2.0 or
            // 4.0.1 gives true. Source 3.0.2 against target 3.0.1 gives false. All comparisons are
            // between uints, so equal versions give true.
            bool compatible = false;
            //The targetVersion should not be lower than sourceVersion

            //targetVersion.X.X >= sourceVersion.X.X
            if (targetVersion.Major >= sourceVersion.Major)
            {
                //targetVersion.Major.X >= sourceVersion.Major.X, or a higher Major
                if (targetVersion.Minor >= sourceVersion.Minor || targetVersion.Major > sourceVersion.Major)
                {
                    // Reached when Minor passes or Major is strictly higher. A lower Micro is
                    // accepted only through the strictly higher Minor or Major branches below.
                    if (targetVersion.Micro >= sourceVersion.Micro)
                    {
                        Log.Info(LogTag, "requestedAPIVersion:" + sourceVersion.ToString() + " is compatible with currentAPIVersion:" + targetVersion.ToString());
                        compatible = true;
                    }
                    else
                    {
                        //targetVersion.Major.Minor > sourceVersion.Major.Minor :
                        //even though microVer is lower, minorVer is higher
                        if (targetVersion.Minor > sourceVersion.Minor)
                        {
                            Log.Info(LogTag, "requestedAPIVersion:" + sourceVersion.ToString() + " is compatible with currentAPIVersion:" + targetVersion.ToString());
                            compatible = true;
                        }
                        else if (targetVersion.Major > sourceVersion.Major)
                        {
                            Log.Info(LogTag, "requestedAPIVersion:" + sourceVersion.ToString() + " is compatible with currentAPIVersion:" + targetVersion.ToString());
                            compatible = true;
                        }
                        else
                        {
                            Log.Info(LogTag, "requestedAPIVersion:" + sourceVersion.ToString() + " is not compatible with currentAPIVersion:" + targetVersion.ToString());
                            compatible = false;
                        }
                    }
                }
                else
                {
                    Log.Info(LogTag, "requestedAPIVersion:" + sourceVersion.ToString() + " is not compatible with currentAPIVersion:" + targetVersion.ToString());
                    compatible = false;
                }
            }
            else
            {
                Log.Info(LogTag, "requestedAPIVersion:" + sourceVersion.ToString() + " is not compatible with currentAPIVersion:" + targetVersion.ToString());
                compatible = false;
            }

            return compatible;
        }
    }
}
