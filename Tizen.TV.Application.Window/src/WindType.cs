namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Enumeration for wind type.
    /// </summary>
    public enum WindType
    {
        /// <summary>
        /// Set the window as using EDJE file.
        /// </summary>
        Edje = 0,

        /// <summary>
        /// it does not need edje file.
        /// </summary>
        Img = 1,
    }
}
