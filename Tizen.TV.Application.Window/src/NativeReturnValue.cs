namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Enumeration for return value of methods.
    /// </summary>
    internal enum NativeReturnValue : int
    {
        /// <summary>
        /// Macro for success an action.
        /// </summary>
        Success = 0,

        /// <summary>
        /// macro for fail to request the display mode.
        /// </summary>
        ScreenSaverError = -1
    }
}
