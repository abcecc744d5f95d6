namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Enumeration for registration_info
    /// </summary>
    /// <since_tizen> 9 </since_tizen>
    public enum RegistrationInfo
    {
        /// <summary>
        /// The registration is canceled
        /// </summary>
        Deregister = 0,

        /// <summary>
        /// The registration is succeeded.
        /// </summary>
        Register = 1,
    }
}
