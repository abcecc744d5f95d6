using System;

namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// The window resizing callback of window manager.
    /// </summary>
    /// <param name="virtualScreenId">Virtual Screen Id</param>
    /// <param name="pid">The process group id of client</param>
    /// <param name="windowId">The window id of attached window</param>
    /// <param name="width">Width of Geometry</param>
    /// <param name="height">Hewith of Geometry</param>
    /// <param name="data">data handle</param>
    public delegate void WindowResizeCB(int virtualScreenId, int pid, int windowId, int width, int height, IntPtr data);
}
