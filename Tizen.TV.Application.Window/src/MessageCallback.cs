using System;
using System.Runtime.InteropServices;

namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Basic Rule message callback.
    /// </summary>
    /// <remarks>Signature matches <c>basic_rule_message_cb</c> in Tizen C API.</remarks>
    /// <remarks>Ensure the delegate remains alive while receiving callbacks by keeping it in a variable. Otherwise, the callback may be garbage collected and causing a crash.</remarks>
    public delegate void MessageCallback(IntPtr userData, [MarshalAs(UnmanagedType.LPStr)] string type,
        [MarshalAs(UnmanagedType.LPStr)] string data);
}
