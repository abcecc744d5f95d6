namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Enumeration for state_change_result
    /// </summary>
    /// <since_tizen> 9 </since_tizen>
    public enum StateChangeResult
    {
        /// <summary>
        /// The result is Success
        /// </summary>
        Success = 0,

        /// <summary>
        /// The result is Fail
        /// </summary>
        Fail = 1,

        /// <summary>
        /// The request has been cancelled
        /// </summary>
        Cancelled = 2,
    }
}
