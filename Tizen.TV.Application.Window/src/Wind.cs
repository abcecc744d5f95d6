using System;

using Tizen.TV.Security;
using static Tizen.TV.Application.Window.Interop.Wind;

namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// Wind provides the interface to draw content through edje files.[SINCE_6.5]
    /// </summary>
    public class Wind
    {
        /// <summary>
        /// Returns the Singleton Instance of Wind [SINCE_6.5]
        /// </summary>
        /// <param name="type">The Type of Window to create.</param>
        /// <returns>Instance of Wind.</returns>
        public static Wind Instance(WindType type)
        {
            // The first null check skips the lock once an instance exists; the second, inside the
            // lock, stops two racing threads from each creating a window.
            if (instance == null)
            {
                lock (windlock)
                {
                    if (instance == null)
                    {
                        // The type argument only matters on the first call. Later calls return the
                        // existing window whatever type they pass, until DestroyWind clears the
                        // instance.
                        instance = new Wind(type);
                    }
                }
            }

            return instance;
        }

        /// <summary>
        /// Constructor for Wind class in Tizen.TV.Application.Window.Wind namespace.
        /// </summary>
        /// <param name="type">The Type of Window to create</param>
        /// <exception cref="UnauthorizedAccessException">Thrown when privilege (http://tizen.org/privilege/internal/default/platform) is denied.[SINCE_6.5]</exception>
        protected Wind(WindType type)
        {
            // The privilege check runs before any native window is created, so a caller without
            // the privilege gets UnauthorizedAccessException and no native handle is ever
            // allocated.
            if (!PrivilegeUtil.IsAllowedStatic("http://tizen.org/privilege/internal/default/platform"))
            {
                throw new UnauthorizedAccessException("Required permission was not declared");
            }

            Log.Info(LogTag, "Plaform privilege is set");

            // Any failure here, including the zero-handle case below, reaches the caller as
            // InvalidOperationException with the inner message appended. The instance field stays
            // null, so a later Instance call tries again.
            try
            {
                tzWind = CreateWind(type);
                // A zero handle from the native create call means no window exists. Throwing here
                // keeps a Wind object with an unusable handle from being published as the
                // singleton.
                if (IntPtr.Zero == tzWind)
                {
                    throw new InvalidOperationException("Failed to create wind object");
                }

                // The delegates passed to native code are stored in fields so they live as long as
                // this object. The garbage collector cannot then collect them while native code
                // still holds their function pointers.
                nativeCbSignalDone = NativeCbSignalDone;
                nativeCbVisibilityChange = NativeCbVisibilityChange;
            }
            catch (Exception exc)
            {
                throw new InvalidOperationException("Operation Failed" + exc.Message);
            }
        }

        /// <summary>
        /// Destroy the window
        /// </summary>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool DestroyWind()
        {
            try
            {
                // Any other method called after this runs against the zeroed handle, and its
                // result depends on how the native side treats a zero handle.
                ret = Interop.Wind.DestroyWind(tzWind);
                Log.Info(LogTag, "DestroyWind Called Ret: " + ret);
                // The handle and the singleton are cleared even when the native destroy returns an
                // error code, so the next Instance call always creates a fresh window.
                tzWind = IntPtr.Zero;
                instance = null;
                // Zero from the native call is the only success value. Every other code, and any
                // exception, is reported as false.
                return ret == 0 ? true : false;
            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call DestroyWind: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Puts a window on top of the window stack of the TV and makes it visible.
        /// </summary>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool ShowWind()
        {
            try
            {
                ret = Interop.Wind.ShowWind(tzWind);
                Log.Info(LogTag, "ShowWind Called Ret: " + ret);
                return ret == 0 ? true : false;
            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call ShowWind: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Takes a window off the window stack of the TV and makes it invisible.
        /// </summary>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool HideWind()
        {
            try
            {
                ret = Interop.Wind.HideWind(tzWind);
                Log.Info(LogTag, "HideWind Called Ret: " + ret);
                return ret == 0 ? true : false;
            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call HideWind: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Moves a window.
        /// </summary>
        /// <param name="x">The X position to set.</param>
        /// <param name="y">The Y position to set.</param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool MoveWind(int x, int y)
        {
            try
            {
                ret = Interop.Wind.MoveWind(tzWind, x, y);
                Log.Info(LogTag, "MoveWind Called Ret: " + ret);
                return ret == 0 ? true : false;
            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call MoveWind: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Resizes a window, including size, etc.
        /// </summary>
        /// <param name="width">The width to set.</param>
        /// <param name="height">The height to set.</param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool ResizeWind(int width, int height)
        {
            try
            {
                ret = Interop.Wind.ResizeWind(tzWind, width, height);
                Log.Info(LogTag, "ResizeWind Called Ret: " + ret);
                return ret == 0 ? true : false;
            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call ResizeWind: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets the geometry information of the window.
        /// </summary>
        /// <param name="x">DEPRECATED! Do not use this argument which has no use.</param>
        /// <param name="y">DEPRECATED! Do not use this argument which has no use.</param>
        /// <param name="width">The width to set.</param>
        /// <param name="height">The height to set.</param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool SetWindGeometry(int x, int y, int width, int height)
        {
            try
            {
                // The x and y values are still forwarded to the native call. Only width and height
                // have an effect, according to the parameter docs.
                ret = Interop.Wind.SetWindGeometry(tzWind, x, y, width, height);
                Log.Info(LogTag, "SetWindGeometry Called Ret: " + ret);
                return ret == 0 ? true : false;
            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call SetWindGeometry: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets the title information in the window.
        /// </summary>
        /// <param name="title">The title to set in the window.</param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool SetWindTitle(string title)
        {
            try
            {
                ret = Interop.Wind.SetWindTitle(tzWind, title);
                Log.Info(LogTag, "SetWindTitle Called Ret: " + ret);
                return ret == 0 ? true : false;
            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call SetWindTitle: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets the parent window in the window.
        /// </summary>
        /// <param name="resId">
        /// The native window resource identifier to set for the parent.
        /// This can be 0 in order to use the application's root window.
        /// </param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool SetWindParent(int resId)
        {
            try
            {
                ret = Interop.Wind.SetWindParent(tzWind, resId);
                Log.Info(LogTag, "SetWindParent Called Ret: " + ret);
                return ret == 0 ? true : false;

            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call SetWindParent: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets the parent window in the window, stackin it behind the parent (Deprecated! It will not work properly after 4k release).
        /// </summary>
        /// <param name="parentResId">The resource ID of the parent window. [SINCE_6.5]</param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool SetWindParentBelow(int parentResId)
        {
            try
            {
                ret = Interop.Wind.SetWindParentBelow(tzWind, parentResId);
                Log.Info(LogTag, "SetWindParentBelow Called Ret: " + ret);
                return ret == 0 ? true : false;
            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call SetWindParentBelow: " + exc.Message);
                return false;
            }
        }
        /// <summary>
        /// Unsets the parent of the window.
        /// </summary>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool UnsetWindParent()
        {
            // The local ret hides the ret field, so this method, unlike the others, leaves the
            // shared field untouched.
            int ret = -1;

            try
            {
                ret = Interop.Wind.UnsetWindParent(tzWind);
                Log.Info(LogTag, "UnsetWindParent Called Ret: " + ret);

            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call UnsetWindParent: " + exc.Message);
                // Resetting to -1 makes an exception report false through the same return path as
                // a native error code.
                ret = -1;
            }

            return ret == 0 ? true : false;

        }

        /// <summary>
        /// Sets the window alpha, useful to make a window transparent
        /// </summary>
        /// <param name="alpha">
        /// The window is transparent if you pass true, otherwise, you cannot see through it. By default, Wind created has alpha unset.
        /// </param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool SetWindAlpha(bool alpha)
        {
            try
            {
                ret = Interop.Wind.SetWindAlpha(tzWind, alpha);
                Log.Info(LogTag, "SetWindAlpha Called Ret: " + ret);
                return ret == 0 ? true : false;

            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call SetWindAlpha: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets the window layer
        /// </summary>
        /// <param name="layer">The layer type to set for the window. [SINCE_6.5]</param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool SetWindLayer(WindLayer layer)
        {
            try
            {
                ret = Interop.Wind.SetWindLayer(tzWind, layer);
                Log.Info(LogTag, "SetWindLayer Called Ret: " + ret);
                return ret == 0 ? true : false;
            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call SetWindLayer: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets the Edje file to draw on the window
        /// </summary>
        /// <param name="path">object The path of the Edje file. [SINCE_6.5]</param>
        /// <param name="group">object The group of the Edje file. [SINCE_6.5]</param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool SetWindEdjeFile(string path, string group)
        {
            try
            {
                ret = Interop.Wind.SetWindEdjeFile(tzWind, path, group);
                Log.Info(LogTag, "SetWindEdjeFile Called Ret: " + ret);
                return ret == 0 ? true : false;
            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call SetWindEdjeFile: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets an external image content for an Edje image content. Canvas takes care of freeing this image.
        /// </summary>
        /// <param name="part">object The part name of the Image.[SINCE_6.5]</param>
        /// <param name="path">object The path of the image file to display.[SINCE_6.5]</param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool SetWindEdjeImageContent(string part, string path)
        {
            try
            {
                ret = Interop.Wind.SetWindEdjeImageContent(tzWind, part, path);
                Log.Info(LogTag, "SetWindEdjeImageContent Called Ret: " + ret);
                return ret == 0 ? true : false;
            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call SetWindEdjeImageContent: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Add a callback function for Edje file signal of a window.
        /// </summary>
        /// <param name="signal">The name of the signal to listen [SINCE_6.5]</param>
        /// <param name="source">The source of the signal to listen [SINCE_6.5]</param>
        /// <param name="cb">The callback to trigger [SINCE_6.5]</param>
        /// <param name="data">The data to pass to callback[SINCE_6.5]</param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool AddWindEdjeSignalCallback(string signal, string source, CbSignalDone cb, IntPtr data)
        {
            try
            {
                // Only one managed signal callback is held at a time. Adding a second replaces the
                // first for every signal and source already registered, because all of them share
                // the single native delegate.
                cbSignalDone = cb;

                // The native delegate, not cb, is what gets registered, so native-side matching
                // uses the same delegate for every registration.
                ret = Interop.Wind.AddWindEdjeSignalCallback(tzWind, signal, source, nativeCbSignalDone, data);
                Log.Info(LogTag, "AddWindEdjeSignalCallback Called Ret: " + ret);
                return ret == 0 ? true : false;
            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call AddWindEdjeSignalCallback: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Delete a callback function for Edje file signal of a window.
        /// </summary>
        /// <param name="signal">The name of the signal to listen [SINCE_6.5]</param>
        /// <param name="source">The source of the signal to listen [SINCE_6.5]</param>
        /// <param name="cb">The callback to trigger [SINCE_6.5]</param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool DeleteWindEdjeSignalCallback(string signal, string source, CbSignalDone cb)
        {
            try
            {
                // The managed callback field is left as it is, so registrations for other signals
                // keep invoking the callback they were last given.
                // Removal passes the shared native delegate, so this matches by signal and source
                // rather than by the managed cb.
                ret = Interop.Wind.DeleteWindEdjeSignalCallback(tzWind, signal, source, nativeCbSignalDone);
                Log.Info(LogTag, "DeleteWindEdjeSignalCallback Called Ret: " + ret);
                return ret == 0 ? true : false;
            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call DeleteWindEdjeSignalCallback: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Emits an signal in the Edje.
        /// </summary>
        /// <param name="signal">Signal name to emit.[SINCE_6.5]</param>
        /// <param name="source">Source name to emit.[SINCE_6.5]</param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool EmitWindEdjeSignal(string signal, string source)
        {
            try
            {
                ret = Interop.Wind.EmitWindEdjeSignal(tzWind, signal, source);
                Log.Info(LogTag, "EmitWindEdjeSignal Called Ret: " + ret);
                return ret == 0 ? true : false;
            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call EmitWindEdjeSignal: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets the text of the given Edje object and part.
        /// </summary>
        /// <param name="part">The name of the Edje part.[SINCE_6.5]</param>
        /// <param name="text">The text to set.[SINCE_6.5]</param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool SetWindEdjeText(string part, string text)
        {
            try
            {
                ret = Interop.Wind.SetWindEdjeText(tzWind, part, text);
                Log.Info(LogTag, "SetWindEdjeText Called Ret: " + ret);
                return ret == 0 ? true : false;
            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call SetWindEdjeText: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets the image for the wind.
        /// </summary>
        /// <param name="path">The image file path. The supported format is PNG, SVG, and GIF.[SINCE_6.5]</param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool SetWindImageFile(string path)
        {
            try
            {
                ret = Interop.Wind.SetWindImageFile(tzWind, path);
                Log.Info(LogTag, "SetWindImageFile Called Ret: " + ret);
                return ret == 0 ? true : false;
            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call SetWindImageFile: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets the boost mode of the evas window.
        /// </summary>
        /// <param name="mode">True for boost mode to turn on and False to turn off.[SINCE_6.5]</param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool SetWindBoostMode(bool mode)
        {
            try
            {
                // Convert.ToInt32 maps true to 1 and false to 0 for the native integer flag.
                ret = Interop.Wind.SetWindBoostMode(tzWind, Convert.ToInt32(mode));
                Log.Info(LogTag, "SetWindBoostMode Called Ret: " + ret);
                return ret == 0 ? true : false;
            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call SetWindBoostMode: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Skips the Window Focusing when this window is actived.
        /// </summary>
        /// <param name="focusSkip">True for skip focusing when the Window is actived, false for window to get focus as usual</param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool SetFocusSkip(bool focusSkip)
        {
            try
            {
                ret = Interop.Wind.SetFocusSkip(tzWind, focusSkip);
                Log.Info(LogTag, "SetFocusSkip Called Ret: " + ret);
                return ret == 0 ? true : false;
            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call SetFocusSkip: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Recovers the rotation tranform when rotation.window.top.angle is set.
        /// </summary>
        /// <param name="ignore">True to ignore the rotation transform, false otherwise</param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool SetIgnoreRotTransform(bool ignore)
        {
            try
            {
                ret = Interop.Wind.SetIgnoreRotTransform(tzWind, ignore);
                Log.Info(LogTag, "SetIgnoreRotTransform Called Ret: " + ret);
                return ret == 0 ? true : false;
            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call SetIgnoreRotTransform: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets the option to make the MapProtocolWindow to show or hide automatically.
        /// </summary>
        /// <param name="set">True to start automatic drawing.[SINCE_6.5]</param>
        /// <param name="resourceID">The resource ID of the window to draw. The window ID must be getting from the Graphics Surface Manager.[SINCE_6.5]</param>
        /// <param name="option">The visibility state of the window.[SINCE_6.5]</param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool SetAutoShow(bool set, int resourceID, WindAutoShowVisibilityOption option)
        {
            try
            {
                ret = Interop.Wind.SetAutoShow(tzWind, set, resourceID, option);
                Log.Info(LogTag, "SetAutoShow Called Ret: " + ret);
                return ret == 0 ? true : false;
            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call SetAutoShow: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets the callback for the visibility changes.
        /// </summary>
        /// <param name="cb">The callback to be invoked when the visibility changes.[SINCE_6.5]</param>
        /// <param name="data">The data to be passed to the callback.[SINCE_6.5]</param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool AddVisibilityChangeCallback(CbVisibilityChange cb, IntPtr data)
        {
            try
            {
                // As with signal callbacks, a single managed visibility callback is kept. A later
                // Add replaces the previous one.
                cbVisibilityChange = cb;
                ret = Interop.Wind.AddVisibilityChangeCallback(tzWind, nativeCbVisibilityChange, data);
                Log.Info(LogTag, "AddVisibilityChangeCallback Called Ret: " + ret);
                return ret == 0 ? true : false;
            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call AddVisibilityChangeCallback: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Removes the visibility callback.
        /// </summary>
        /// <param name="cb">The callback to be invoked when the visibility changes.[SINCE_6.5]</param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool DeleteVisibilityChangeCallback(CbVisibilityChange cb)
        {
            try
            {
                // The cb argument is not used. Removal always targets the shared native delegate,
                // and the managed callback is cleared afterwards even if the native call fails.
                ret = Interop.Wind.DeleteVisibilityChangeCallback(tzWind, nativeCbVisibilityChange);
                Log.Info(LogTag, "DeleteVisibilityChangeCallback Called Ret: " + ret);
                cbVisibilityChange = null;
                return ret == 0 ? true : false;
            }
            catch (Exception exc)
            {
                Log.Error(LogTag, "Failed to call DeleteVisibilityChangeCallback: " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Internal Callback function for signal done.
        /// </summary>
        /// <param name="data">The data is given in add callback method [SINCE_6.5]</param>
        /// <param name="signal">>object The name of the signal to listen.[SINCE_6.5]</param>
        private void NativeCbSignalDone(IntPtr data, string signal)
        {
            Log.Info(LogTag, "Internal WindEdjeSignalCallbackAdd callback called");
            // The null-conditional call keeps a native signal that arrives after the managed
            // callback was cleared from throwing.
            cbSignalDone?.Invoke(data, signal);
        }

        /// <summary>
        /// Internal Callback function for visibility change.
        /// </summary>
        /// <param name="data">The data is given in add callback method [SINCE_6.5]</param>
        /// <param name="visibility">The visibile state of the window. [SINCE_6.5]</param>
        private void NativeCbVisibilityChange(IntPtr data, WindVisibility visibility)
        {
            Log.Info(LogTag, "Internal Visibility changed callback called");
            // This runs on whatever thread native code delivers the event on. The managed callback
            // must tolerate that.
            cbVisibilityChange?.Invoke(data, visibility);
        }

        private const string LogTag = "Tizen.TV.Application.Window";

        private static Wind instance = null;
        private static object windlock = new object();

        /// <summary>
        /// A single shared field holds the last native return code for every method. Concurrent
        /// calls can overwrite each other's value between the call and the check.
        /// </summary>
        private int ret;

        private IntPtr tzWind = IntPtr.Zero;
        private CbSignalDone cbSignalDone = null;
        private CbVisibilityChange cbVisibilityChange = null;

        private Interop.Wind.NativeCbSignalDone nativeCbSignalDone = null;
        private Interop.Wind.NativeCbVisibilityChange nativeCbVisibilityChange = null;
    }
}
