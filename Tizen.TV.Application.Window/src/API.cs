using System;

namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Enumeration of avaiable input devices which are accesible by the window server.
    /// </summary>
    public enum InputDevices : uint
    {
        /// <summary>
        /// No hardware input devices
        /// </summary>
        NoHwDevice = 0,
        /// <summary>
        /// Keyboard only
        /// </summary>
        Keyboard = 1,
        /// <summary>
        /// Mouse only
        /// </summary>
        Mouse = 2,
        /// <summary>
        /// Keyboard and mouse
        /// </summary>
        KeyboardAndMouse = 3
    }

    /// <summary>
    /// Grab Modes avaiable for virtual screen controller
    /// </summary>
    public enum GrabModes : int
    {
        /// <summary>
        /// The controller is not grabbed.
        /// </summary>
        None = 0,
        /// <summary>
        /// An application has requested control over the screen, but other system level applications can take control.
        /// </summary>
        Shared = 1,
        /// <summary>
        /// The control area of the screen is completely taken over by the window that was on the top when the request was processed.
        /// </summary>
        Topmost = 2,
        /// <summary>
        /// A new window over the current grab can be mapped and the current grab is released.
        /// </summary>
        OverrideExclusive = 3,
        /// <summary>
        /// The control area of the screen is completelty taken over by the window that was on the top when the request was processed.
        /// </summary>
        Exclusive = 4,
        /// <summary>
        /// UI can be drawn to u-buffer
        /// </summary>
        Registered = 5
    }

    /// <summary>
    /// Grab state of a virtual screen
    /// </summary>
    public enum GrabRequestType : int
    {
        /// <summary>
        /// Ungrab
        /// </summary>
        UnGrab = 0,
        /// <summary>
        /// Grab
        /// </summary>
        Grab = 1
    }

    /// <summary>
    /// Dim Window Changed State
    /// </summary>
    public enum DimWindowStatus : int
    {
        /// <summary>
        /// Dim Window Invisible
        /// </summary>
        Invisible = 0,
        /// <summary>
        /// Dim Window Visible
        /// </summary>
        Visible = 1,
        /// <summary>
        /// Error Window Destroy
        /// </summary>
        Invalid = 2
    }

    /// <summary>
    /// Provides a visibility state of dim window
    /// </summary>
    /// <param name="data">The user data passed from the callback registration function</param>
    /// <param name="state">Dim window status value</param>
    /// <returns>If returns 0 enlightenment will unstack the dim layer from above the owner window of the dim</returns>
    /// <since_tizen> 3 </since_tizen>
    /// <privilege>http://tizen.org/privilege/internal/default/platform</privilege>
    public delegate int DimStateChange(IntPtr data, DimWindowStatus state);

    /// <summary>
    /// Provides a details when geometry change on a certain screen
    /// </summary>
    /// <param name="virtualScreenId">Virtual screen ID reported by the window server</param>
    /// <param name="virtualScreenControllerPid">PID of the virtual screen controller that is registered as a producer of frames </param>
    /// <param name="x">Horiontal position of the virtual screen on the actual screen</param>
    /// <param name="y">Vertical position of the virtual screen on the actual screen</param>
    /// <param name="width">Width of the virtual screen</param>
    /// <param name="height">Height of the virtual screen</param>
    /// <param name="angle">Current rotation angle of the virtual screen</param>
    /// <since_tizen> 3 </since_tizen>
    /// <privilege>http://tizen.org/privilege/internal/default/platform</privilege>
    public delegate void GeometryChangedCB(int virtualScreenId, int virtualScreenControllerPid, int x, int y, int width, int height, int angle);

    /// <summary>
    /// Provides a flux resize request when virtual screen will get resized
    /// </summary>
    /// <param name="width">Width for Virtual Screen</param>
    /// <param name="height">Height for Virtual Screen</param>
    /// <param name="followRatio">FollowRatio or not</param>
    /// <since_tizen> 3 </since_tizen>
    /// <privilege>http://tizen.org/privilege/internal/default/platform</privilege>
    public delegate void FluxResizeCB(int width, int height, bool followRatio);

    /// <summary>
    /// Provides a emitter signal caller
    /// </summary>
    /// <param name="data">The user data passed from the callback registration function</param>
    /// <param name="signal">Signal name</param>
    /// <since_tizen> 3 </since_tizen>
    /// <privilege>http://tizen.org/privilege/internal/default/platform</privilege>
    public delegate void CbSignalDone(IntPtr data, string signal);

    /// <summary>
    /// Provides a window visibility state
    /// </summary>
    /// <param name="data">The user data passed from the callback registration function</param>
    /// <param name="visibility">Visibility status value</param>
    /// <since_tizen> 3 </since_tizen>
    /// <privilege>http://tizen.org/privilege/internal/default/platform</privilege>
    public delegate void CbVisibilityChange(IntPtr data, WindVisibility visibility);


    /// <summary>
    /// Provides a enable state
    /// </summary>
    /// <param name="enableStatus">Window enable state</param>
    /// <param name="data">The user data passed from the callback registration function</param>
    /// <since_tizen> 3 </since_tizen>
    /// <privilege>http://tizen.org/privilege/internal/default/platform</privilege>
    public delegate void EnableCB(bool enableStatus, IntPtr data);

     /// <summary>
    /// Provides a dim removed designated window Id
    /// </summary>
    /// <param name="user_data">The user data passed from the callback registration function</param>
    /// <param name="pid">Pid of the application whose window is removed</param>
    /// <since_tizen> 3 </since_tizen>
    /// <privilege>http://tizen.org/privilege/internal/default/platform</privilege>
    public delegate void HideDoneCB(IntPtr user_data, uint pid);
}
