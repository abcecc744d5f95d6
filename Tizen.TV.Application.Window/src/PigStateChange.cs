using System;

namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Callback function for PIG client status gets changed.
    /// </summary>
    /// <param name="data">User data that is passed when creating handle.</param>
    /// <param name="state">The noticed state of all client applications.<see cref="PigClientStatus"/></param>
    /// <returns>0 on success and the user level on failure.</returns>
    public delegate int PigStateChange(IntPtr data, PigClientStatus state);
}
