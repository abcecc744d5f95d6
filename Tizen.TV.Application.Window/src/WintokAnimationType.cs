namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Enumeration for wintok animation type.
    /// </summary>
    public enum WintokAnimationType
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Default animation
        /// </summary>
        Default = 1,
    }
}
