namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Enumeration for virtual screen type
    /// </summary>
    public enum VirtualScreenType
    {
        /// <summary>
        /// Invalid type.
        /// </summary>
        Invalid = -1,

        /// <summary>
        /// Responsive type.
        /// </summary>
        Responsive = 0,

        /// <summary>
        /// Fixed type.
        /// </summary>
        Fixed = 1,
    }
}
