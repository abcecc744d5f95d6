namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Enumeration for pig status
    /// </summary>
    /// <since_tizen> 9 </since_tizen>
    public enum PigClientStatus
    {
        /// <summary>
        /// No client application visible
        /// </summary>
        NoClientVisible = 0,

        /// <summary>
        /// At least one client application visible
        /// </summary>
        AtleastOneVisible = 1,

        /// <summary>
        /// Error occured, wrong pig state or client status input
        /// </summary>
        Invalid = 2,
    }
}
