using System;

namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Enumeration for windowing system virtual screen applications type
    /// </summary>
    /// <since_tizen> 9 </since_tizen>
    public enum VirtualScreenAppType
    {
        /// <summary>
        /// Default type.
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Type for ambient
        /// </summary>
        Ambient = 1,

        /// <summary>
        /// Type for system ui
        /// </summary>
        SystemUI = 2,
    }
}
