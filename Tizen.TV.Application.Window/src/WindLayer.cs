namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Enumeration for wind layer.
    /// </summary>
    public enum WindLayer
    {
        /// <summary>
        /// The notification low layer. Can be used for notification postponing.
        /// </summary>
        NotificationLow = 10,

        /// <summary>
        /// The notification normal layer. Normal notifications start at this layer.
        /// </summary>
        NotificationNormal = 20,

        /// <summary>
        /// The notification high layer. Notifications that need immediate attention start at this layer.
        /// </summary>
        NotificationHigh = 30,

        /// <summary>
        /// The notification top layer. Can be used especially for G/Q Notification POPUP.
        /// </summary>
        NotificationTop = 40,

        /// <summary>
        /// The max value
        /// </summary>
        Max = 50,
    }
}
