using System;

namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Motion type which is done.
    /// </summary>
    /// <param name="userData">Users data</param>
    /// <param name="type">The motion type which is done</param>
    public delegate void TransitionBlackCallback(IntPtr userData, int type);
}
