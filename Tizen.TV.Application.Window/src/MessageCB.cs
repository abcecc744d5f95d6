using System;

namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Message callback, which is called when Basic Rule receives a message from other application.
    /// </summary>
    /// <param name="message">The message received</param>
    /// <param name="data">The userdata passed when setting the callback</param>
    public delegate void MessageCB(string message, IntPtr data);
}
