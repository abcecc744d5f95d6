namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Enumeration for wintok direction type.
    /// </summary>
    public enum WintokAlignDirection
    {
        /// <summary>
        /// Vertical
        /// </summary>
        Vertical = 0,

        /// <summary>
        /// Horizontal
        /// </summary>
        Horizontal = 1,
    }
}
