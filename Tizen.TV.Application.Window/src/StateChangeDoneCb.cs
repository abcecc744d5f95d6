using System;

namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Callback for the result of each state change
    /// </summary>
    /// <param name="previousStateName">The name of the pre-state</param>
    /// <param name="currentStateName">The name of the post-state</param>
    /// <param name="result">The result of the state change (IS_STATE_CHANGE_SUCCESS or IS_STATE_CHANGE_FAIL)</param>
    /// <param name="data">The user data passed from registration function</param>
    public delegate void StateChangeDoneCb(string previousStateName, string currentStateName, StateChangeResult result, IntPtr data);

}
