namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Enumeration for automatic button shown.
    /// </summary>
    public enum WindAutoShowVisibilityOption
    {
        /// <summary>
        /// Set that the captured buttons are automatically shown when particular visibility condition is met.
        /// </summary>
        VisibilityOn = 0,

        /// <summary>
        /// Set that the captured buttons is released when particular visibility condition is met.
        /// </summary>
        VisibilityOff = 1
    }
}
