namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Enumeration for key_mode
    /// </summary>
    /// <since_tizen> 9 </since_tizen>
    public enum KeyMode
    {
        /// <summary>
        /// Shared Mode: No exclusive keys can be used, even if an EXCLUSIVE or an OVERRIDE_EXCLUSIVE mode is requested.
        /// </summary>
        Shared = 1,

        /// <summary>
        /// Exclusive Mode: All keys can be used, and a key already claimed in an OVERRIDE_EXCLUSIVE or a SHARED mode can be taken away.
        /// </summary>
        OverrideExclusive = 3,

        /// <summary>
        /// Exclusive Mode: All keys can be used, but a key already claimed in an OVERRIDE_EXCLUSIVE, a SHARED, or an EXCLUSIVE mode cannot be taken away from the existing owner.
        /// </summary>
        Exclusive = 4,
    }
}
