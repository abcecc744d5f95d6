namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Enumeration for window visibility.
    /// </summary>
    public enum WindVisibility
    {
        /// <summary>
        /// Window is totally unobscured.
        /// </summary>
        UnObscured = 0,

        /// <summary>
        /// Window is obscured.
        /// </summary>
        FullyObscured = 2
    }
}
