namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Enumeration for wintok align type.
    /// </summary>
    public enum WintokAlignValue
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// When align direction is vertical, Top
        /// </summary>
        Top = 1,

        /// <summary>
        /// When align direction is vertical, Center
        /// </summary>
        Center = 2,

        /// <summary>
        /// When align direction is vertical, Bottom
        /// </summary>
        Botton = 3,

        /// <summary>
        /// When align direction is horizontal, Left
        /// </summary>
        Left = 4,

        /// <summary>
        /// When align direction is horizontal, Right
        /// </summary>
        Right = 5,
    }
}
