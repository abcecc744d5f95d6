namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Enumeration for wind layer
    /// </summary>
    public enum VirtualScreenLayer
    {
        /// <summary>
        /// The default layer.
        /// </summary>
        Default = 0,

        /// <summary>
        /// The layer is under the application layer.
        /// </summary>
        Below = 1,

        /// <summary>
        /// The layer is upper the application layer.
        /// </summary>
        Above = 2,

        /// <summary>
        /// The notification low layer. Can be used for notification postponing.
        /// </summary>
        NotificationLow = 3,

        /// <summary>
        /// The notification normal layer. Normal notifications start at this layer.
        /// </summary>
        NotificationNormal = 4,

        /// <summary>
        /// The notification high layer. Notifications that need immediate attention start at this layer.
        /// </summary>
        NotificationHigh = 5,

        /// <summary>
        /// The notification top layer. Can be used especially for G/Q Notification POPUP.
        /// </summary>
        NotificationTop = 6,

        /// <summary>
        /// The none layer. Do not set the layer property.
        /// </summary>
        None = 7,
    }
}
