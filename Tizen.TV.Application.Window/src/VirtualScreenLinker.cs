using System;
using System.Collections.Generic;

namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// The VirtualScreenLinker class provides API Linker to C API of Virtual Screen CAPI.
    /// </summary>
    public class VirtualScreenLinker
    {
        private const string LogTag = "Tizen.TV.Application.Window";

        private static VirtualScreenLinker instance = null;
        private static object virtualScreenLock = new Object();

        /// <summary>
        /// Holds the raw native result of the latest call on the shared instance. Most wrappers map
        /// it to true only when it equals 1, so any other value, including 0 or a negative code,
        /// reads as failure. Because the field is shared, concurrent calls overwrite each other's
        /// value.
        /// </summary>
        int ret = 0;

        /// <summary>
        /// Creates a new instance of the VirtualScreenLinker class.
        /// </summary>
        protected VirtualScreenLinker()
        {
            // The privilege check runs before any delegate is created. If the check fails, the
            // exception escapes from Instance() and no instance is stored, so the next call to
            // Instance() repeats the check.
            if (!PrivilegeUtil.IsAllowedStatic("http://tizen.org/privilege/internal/default/platform"))
            {
                throw new UnauthorizedAccessException("Required permission was not declared");
            }

            Log.Info(LogTag, "Plaform privilege is set");

            // Assign callback to native interface callback.
            this.nativeStateChangeDoneCb = new Interop.VirtualScreenLinker.NativeStateChangeDoneCb(NativeStateChangeDoneCallback);
            this.nativeMessageCb = new Interop.VirtualScreenLinker.NativeMessageCB(NativeMessageCallback);
            this.nativeWindowResizeCb = new Interop.VirtualScreenLinker.NativeWindowResizeCB(NativeWindowResizeCallback);
            this.nativeEnableCb = new Interop.VirtualScreenLinker.NativeEnableCB(NativeEnableCallback);
            this.nativeGeometryChangedCb = new Interop.VirtualScreenLinker.NativeGeometryChangedCB(NativeGeometryChangedCallback);
            this.nativeFluxResizeCb = new Interop.VirtualScreenLinker.NativeFluxResizeCB(NativeFluxResizeCallback);
            this.nativeParentControllerGeometryChangedCb =
                new Interop.VirtualScreenLinker.NativeParentControllerGeometryChangedCB(NativeParentControllerGeometryChangedCallback);
        }

        #region Instance

        /// <summary>
        /// Gets the singleton <see cref="VirtualScreenLinker"/> instance an VirtualScreen interface.
        /// </summary>
        public static VirtualScreenLinker Instance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both saw null from each building an instance.
            if (instance == null)
            {
                lock (virtualScreenLock)
                {
                    if (instance == null)
                    {
                        instance = new VirtualScreenLinker();
                    }
                }
            }

            return instance;
        }

        #endregion

        #region Callback

        #region StateChangeCallback

        Interop.VirtualScreenLinker.NativeStateChangeDoneCb nativeStateChangeDoneCb = null;
        List<StateChangeDoneCb> stateChangeDoneCbList = null;

        /// <summary>
        /// This method using for Native SetStateChangeDoneCallback.
        /// </summary>
        /// <param name="previousStateName">previousStateName.</param>
        /// <param name="currentStateName">currentStateName.</param>
        /// <param name="result"><see cref=" StateChangeResult"/></param>
        /// <param name="data">data.</param>
        void NativeStateChangeDoneCallback(string previousStateName, string currentStateName, StateChangeResult result, IntPtr data)
        {
            Log.Info(LogTag, "Internal VirtualScreenSetStateChangeCallback callback");
            // Each registered handler receives the native user-data pointer unchanged. A
            // null-conditional on the list means events that arrive before any registration are
            // dropped.
            stateChangeDoneCbList?.ForEach(cb => cb?.Invoke(previousStateName, currentStateName, result, data));
        }

        /// <summary>
        /// This method updates the current running application's virtual screen state and notifies the update to the window system.<br/>
        /// If this method is succeeded, you will get the state change result by the stateChangeDoneCb callback.
        /// </summary>
        /// <param name="callback"> The callback method that is used when the virtual screen state is changed by the window system service. </param>
        /// <param name="data">Pointer to the user defined data.</param>
        /// <remarks>The virtual screen must be set to the full screen mode.</remarks>
        /// <returns>Set virtual screen state callback status.</returns>
        public bool SetVirtualScreenStateChangeCallback(StateChangeDoneCb callback, IntPtr data)
        {
            try
            {
                // A null callback throws here, which the catch below turns into a false return
                // without touching the list or the native side.
                if (callback == null) throw new ArgumentNullException("callback cannot be null");
                // The list is created lazily. A handler that is already present is not added
                // again, so registering the same delegate twice still makes it fire only once per
                // event.
                if (stateChangeDoneCbList == null) stateChangeDoneCbList = new List<StateChangeDoneCb>();
                if (!stateChangeDoneCbList.Contains(callback)) stateChangeDoneCbList.Add(callback);

                // The native callback is re-registered on every call, even when the handler was
                // already in the list. The data pointer from the most recent call is what later
                // handlers receive.
                ret = Interop.VirtualScreenLinker.SetVirtualScreenStateChangeCallback(
                    this.nativeStateChangeDoneCb, data);
                Log.Info(LogTag, "SetVirtualScreenStateChangeCallback called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetVirtualScreenStateChangeCallback: " + e.Message);
                return false;
            }
        }

        #endregion

        #region MessageCallback

        Interop.VirtualScreenLinker.NativeMessageCB nativeMessageCb = null;
        System.Collections.Generic.List<MessageCB> messageCbList = null;

        /// <summary>
        /// This method using for Native SetMessageCallback.
        /// </summary>
        /// <param name="pdata">pdata.</param>
        /// <param name="data">data.</param>
        void NativeMessageCallback(string pdata, IntPtr data)
        {
            Log.Info(LogTag, "Internal VirtualScreenMessageCallback callback");
            messageCbList?.ForEach(cb => cb?.Invoke(pdata, data));
        }

        /// <summary>
        /// This method is for setting the callback to get some message by client.
        /// </summary>
        /// <param name="callback"> The callback method that is used when any message is received.</param>
        /// <param name="data">Pointer to the user defined data.</param>
        /// <returns> A set virtual screen message callback status.</returns>
        public bool SetVirtualScreenMessageCallback(MessageCB callback, IntPtr data)
        {
            try
            {
                if (callback == null) throw new ArgumentNullException("callback cannot be null");
                if (messageCbList == null) messageCbList = new List<MessageCB>();
                if (!messageCbList.Contains(callback)) messageCbList.Add(callback);

                // As with the state callback, this registers the shared native delegate each time,
                // and the latest data pointer wins.
                ret = Interop.VirtualScreenLinker.SetVirtualScreenMessageCallback(
                    this.nativeMessageCb, data);
                Log.Info(LogTag, "SetVirtualScreenMessageCallback called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetVirtualScreenMessageCallback: " + e.Message);
                return false;
            }
        }

        #endregion

        #region WindowResizeCallback

        Interop.VirtualScreenLinker.NativeWindowResizeCB nativeWindowResizeCb = null;
        System.Collections.Generic.List<WindowResizeCB> windowResizeCbList = null;

        /// <summary>
        /// This method using for Native SetWindowResizeCallback.
        /// </summary>
        /// <param name="virtualScreenId">virtualScreenId.</param>
        /// <param name="pid">pid.</param>
        /// <param name="windowId">windowId.</param>
        /// <param name="width">width.</param>
        /// <param name="height">height.</param>
        /// <param name="data">data.</param>
        void NativeWindowResizeCallback(int virtualScreenId, int pid, int windowId, int width, int height, IntPtr data)
        {
            Log.Info(LogTag, "Internal VirtualScreenWindowResizeCallback callback");
            windowResizeCbList?.ForEach(cb => cb?.Invoke(virtualScreenId, pid, windowId, width, height, data));
        }

        /// <summary>
        /// This method is for setting the callback to get window resize event.
        /// </summary>
        /// <param name="callback"> The callback method that is used for window resize event. </param>
        /// <param name="data">Pointer to the user defined data.</param>
        /// <returns>A set virtual screen window resize callback status.</returns>
        public bool SetVirtualScreenWindowResizeCallback(WindowResizeCB callback, IntPtr data)
        {
            try
            {
                if (callback == null) throw new ArgumentNullException("callback cannot be null");
                if (windowResizeCbList == null) windowResizeCbList = new List<WindowResizeCB>();
                if (!windowResizeCbList.Contains(callback)) windowResizeCbList.Add(callback);

                // Re-registers the single native resize delegate on every call; the handler list
                // is what fans the event out.
                ret = Interop.VirtualScreenLinker.SetVirtualScreenWindowResizeCallback(
                    this.nativeWindowResizeCb, data);
                Log.Info(LogTag, "SetVirtualScreenWindowResizeCallback called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetVirtualScreenWindowResizeCallback: " + e.Message);
                return false;
            }
        }

        #endregion

        #region EnableCallback

        Interop.VirtualScreenLinker.NativeEnableCB nativeEnableCb = null;
        System.Collections.Generic.List<EnableCB> enableCbList = null;

        /// <summary>
        /// This method using for Native SetEnableCallback.
        /// </summary>
        /// <param name="enable">enable.</param>
        /// <param name="data">data.</param>
        void NativeEnableCallback(bool enable, IntPtr data)
        {
            Log.Info(LogTag, "Internal VirtualScreenEnableCallback callback");
            enableCbList?.ForEach(cb => cb?.Invoke(enable, data));
        }

        /// <summary>
        /// This method is for setting the callback to get the event, after virtual screen enable.
        /// </summary>
        /// <param name="callback"> The callback method that is used when virtual screen enabled. </param>
        /// <param name="data">Pointer to the user defined data.</param>
        /// <returns> A set virtual screen enable callback status.</returns>
        public bool SetVirtualScreenEnableCallback(EnableCB callback, IntPtr data)
        {
            try
            {
                if (callback == null) throw new ArgumentNullException("callback cannot be null");
                if (enableCbList == null) enableCbList = new List<EnableCB>();
                if (!enableCbList.Contains(callback)) enableCbList.Add(callback);

                // Re-registers the single native enable delegate on every call; duplicates are
                // filtered out before this point.
                ret = Interop.VirtualScreenLinker.SetVirtualScreenEnableCallback(
                    this.nativeEnableCb, data);
                Log.Info(LogTag, "SetVirtualScreenEnableCallback called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetVirtualScreenEnableCallback: " + e.Message);
                return false;
            }
        }

        #endregion

        #region GeometryChangedCallback

        Interop.VirtualScreenLinker.NativeGeometryChangedCB nativeGeometryChangedCb = null;
        System.Collections.Generic.List<GeometryChangedCB> geometryChangedCbList = null;

        /// <summary>
        /// This method using for Native SetGeometryChangedCallback.
        /// </summary>
        /// <param name="virtualScreenId">virtualScreenId.</param>
        /// <param name="controllerPid">controllerPid.</param>
        /// <param name="x">x.</param>
        /// <param name="y">y.</param>
        /// <param name="width">width.</param>
        /// <param name="height">height.</param>
        /// <param name="angle">angle.</param>
        /// <param name="data">data.</param>
        void NativeGeometryChangedCallback(int virtualScreenId, int controllerPid, int x, int y, int width, int height, int angle, IntPtr data)
        {
            Log.Info(LogTag, "Internal VirtualScreenGeometryChangedCallback called");
            // The native user-data pointer is not forwarded to geometry handlers. They receive
            // only the id, controller pid, rectangle and angle.
            geometryChangedCbList?.ForEach(cb => cb?.Invoke(virtualScreenId, controllerPid, x, y, width, height, angle));
        }

        #endregion

        #region FluxResizeCallback

        Interop.VirtualScreenLinker.NativeFluxResizeCB nativeFluxResizeCb = null;
        System.Collections.Generic.List<FluxResizeCB> fluxResizeCbList = null;

        /// <summary>
        /// This method using for Native SetFluxResizeCallback.
        /// </summary>
        /// <param name="width">width.</param>
        /// <param name="height">height.</param>
        /// <param name="followRatio">followRatio.</param>
        /// <param name="data">data.</param>
        void NativeFluxResizeCallback(int width, int height, bool followRatio, IntPtr data)
        {
            Log.Info(LogTag, "Internal VirtualScreenFluxResizeCallback called");
            // Flux resize handlers receive only the size and the ratio flag; the data pointer is
            // dropped.
            fluxResizeCbList?.ForEach(cb => cb?.Invoke(width, height, followRatio));
        }

        #endregion

        #region ParentControllerGeometryChangedCallback

        Interop.VirtualScreenLinker.NativeParentControllerGeometryChangedCB nativeParentControllerGeometryChangedCb = null;
        System.Collections.Generic.List<ParentControllerGeometryChangedCB> parentControllerGeometryChangedCbList = null;

        /// <summary>
        /// This method using for Native SetParentControllerGeometryChangedCallback.
        /// </summary>
        /// <param name="virtualScreenId">virtualScreenId.</param>
        /// <param name="parentControllerPid">parentControllerPid.</param>
        /// <param name="childControllerPid">childControllerPid.</param>
        /// <param name="x">x.</param>
        /// <param name="y">y.</param>
        /// <param name="width">width.</param>
        /// <param name="height">height.</param>
        /// <param name="angle">angle.</param>
        /// <param name="data">data.</param>
        void NativeParentControllerGeometryChangedCallback(int virtualScreenId, int parentControllerPid, int childControllerPid, int x, int y, int width, int height, int angle, IntPtr data)
        {
            Log.Info(LogTag, "Internal VirtualScreenParentControllerGeometryChangedCallback called");
            // The data pointer is dropped here too; handlers get both controller pids along with
            // the geometry.
            parentControllerGeometryChangedCbList?.ForEach(cb => cb?.Invoke(virtualScreenId, parentControllerPid, childControllerPid, x, y, width, height, angle));
        }

        #endregion
        #endregion Callback

        /// <summary>
        /// This method updates the current running application's virtual screen geometry data and notifies the update to the window system.<br/>
        /// The geometry data of SetVirtualScreenGeometry CAPI is based on BASE rotation state.<br/>
        /// But this API uses the pointer of geometry data as the parameter and the geometry data of API is based on current rotation state.
        /// </summary>
        /// <param name="stateName">virtual screen state</param>
        /// <param name="id">virtual screen id</param>
        /// <param name="ptrGeometry">Pointer to the virtual screen geometry</param>
        /// <returns>Set virtual screen geometry status</returns>

        public bool SetVirtualScreenGeometry(string stateName, int id, IntPtr ptrGeometry)
        {
            try
            {
                // ptrGeometry is passed straight to native code. The caller must keep the memory
                // it points to valid for the duration of the call.
                ret = Interop.VirtualScreenLinker.SetVirtualScreenGeometry(
                    stateName, id, ptrGeometry);
                Log.Info(LogTag, "SetVirtualScreenGeometry called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetVirtualScreenGeometry: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Set Virutual Scree with user-defined geometry & angle offset.<br/>
        /// The geometry data of SetVirtualScreenGeometry CAPI is based on BASE rotation state.<br/>
        /// But this API uses the pointer of geometry data as the parameter and the geometry data of API is based on current rotation state.
        /// </summary>
        /// <param name="stateName">virtual screen state</param>
        /// <param name="id">virtual screen id</param>
        /// <param name="ptrGeometry">Pointer to the geometry</param>
        /// <param name="angle">User-defined offset angle(in degree)</param>
        /// <returns>A bool whether SetVirtualScreenGeometry is performed well or not.</returns>
        public bool SetVirtualScreenGeometryWithAngle(string stateName, int id, IntPtr ptrGeometry, int angle)
        {
            try
            {
                // The angle is an offset in degrees, forwarded unchanged along with the raw
                // geometry pointer.
                ret = Interop.VirtualScreenLinker.SetVirtualScreenGeometryWithAngle(
                    stateName, id, ptrGeometry, angle);
                Log.Info(LogTag, "SetVirtualScreenGeometryWithAngle called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetVirtualScreenGeometryWithAngle: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Change virtual screen state.
        /// </summary>
        ///
        /// <param name="stateName">Name of the new virtual screen state</param>
        /// <returns>Ket of requested virtual screen state change</returns>
        ///
        public bool RequestVirtualScreenStateChange(string stateName)
        {
            try
            {
                ret = Interop.VirtualScreenLinker.RequestVirtualScreenStateChange(
                    stateName);
                Log.Info(LogTag, "RequestVirtualScreenStateChange called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call RequestVirtualScreenStateChange: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Set the duration of virtual screen animation.
        /// </summary>
        /// <param name="duration">Duration</param>
        /// <returns>A bool whether SetVirtualScreenAnimationDuration is performed well or not.</returns>
        public bool SetVirtualScreenAnimationDuration(int duration)
        {
            try
            {
                ret = Interop.VirtualScreenLinker.SetVirtualScreenAnimationDuration(
                    duration);
                Log.Info(LogTag, "SetVirtualScreenAnimationDuration called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetVirtualScreenAnimationDuration: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for removing the callback that is used when the virtual screen state is changed.
        /// </summary>
        /// <param name="callback">The callback method that is used when the virtual screen state is changed.</param>
        /// <returns>A virtual screen state change callback remove status.</returns>
        public bool RemoveVirtualScreenStateChangeCallback(StateChangeDoneCb callback)
        {
            try
            {
                if (callback == null) throw new ArgumentNullException("callback cannot be null");
                // Removing from the list does not touch the native registration. The native
                // delegate stays registered and simply finds an empty list. This method returns
                // true even when the handler was not present or the list was never created.
                stateChangeDoneCbList?.Remove(callback);
                Log.Info(LogTag, String.Format("RemoveVirtualScreenStateChangeCallback( cb:{0}) => Ret: true ", callback));
                return true;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetVirtualScreenStateChangeCallback: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for removing the callback to set callback to get some message by client, after client resume and pause.
        /// </summary>
        /// <param name="callback">The callback method that is used when any message is received.</param>
        /// <remarks>The virtual screen must be set to the full screen mode</remarks>
        /// <returns>A Presentation Window message callback remove.</returns>
        public bool RemoveVirtualScreenMessageCallback(MessageCB callback)
        {
            try
            {
                if (callback == null) throw new ArgumentNullException("callback cannot be null");
                // Returns true whether or not the handler was present; the native registration
                // stays in place.
                messageCbList?.Remove(callback);
                Log.Info(LogTag, String.Format("RemoveVirtualScreenMessageCallback(cb: {0}) => Ret: true", callback));
                return true;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetVirtualScreenMessageCallback: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for removing the callback that is used for window resize event Callback.
        /// </summary>
        /// <param name="callback"> The callback method that is used for window resize event. </param>
        /// <returns>A Set Presentation Window token change callback remove.</returns>

        public bool RemoveVirtualScreenWindowResizeCallback(WindowResizeCB callback)
        {
            try
            {
                if (callback == null) throw new ArgumentNullException("callback cannot be null");
                // Returns true whether or not the handler was present; the native registration
                // stays in place.
                windowResizeCbList?.Remove(callback);
                Log.Info(LogTag, String.Format(
                    "RemoveVirtualScreenWindowResizeCallbackcb: {0}) => Ret: true", callback));
                return true;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetVirtualScreenWindowResizeCallback: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for removing the callback to get the event when virtual screen enabled Callback.
        /// </summary>
        /// <param name="callback"> The callback method that is used when virtual screen enabled. </param>
        /// <returns>A set virtual screen enable callback remove.</returns>

        public bool RemoveVirtualScreenEnableCallback(EnableCB callback)
        {
            try
            {
                if (callback == null) throw new ArgumentNullException("callback cannot be null");
                // Returns true whether or not the handler was present; the native registration
                // stays in place.
                enableCbList?.Remove(callback);
                Log.Info(LogTag, String.Format("RemoveVirtualScreenEnableCallback({0}) => Ret: true", callback));
                return true;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetVirtualScreenEnableCallback: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is setting a move or resize sync-state of screen.
        /// </summary>
        /// <param name="virtualScreenId">virtual screen id that was get from GetVirtualscreenId.</param>
        /// <param name="dx"> dx value to adjust window position after sync-state set. </param>
        /// <param name="dy"> dy value to adjust window position after sync-state set. </param>
        /// <param name="dw"> dw value to adjust window position after sync-state set. </param>
        /// <param name="dh"> dh value to adjust window position after sync-state set. </param>
        /// <returns>A set virtual screen move, resize sync state status.</returns>

        public bool SetVirtualScreenMoveResizeSyncOn(int virtualScreenId, int dx, int dy, int dw, int dh)
        {
            try
            {
                // Negative ids are rejected before the native call and reported as false through
                // the catch.
                if (virtualScreenId < 0) throw new ArgumentException("virtual screen Id cannot be less than zero");

                // Once the id check passes, the native result decides: 1 is the only success.
                ret = Interop.VirtualScreenLinker.SetVirtualScreenMoveResizeSyncOn(
                    virtualScreenId, dx, dy, dw, dh);
                Log.Info(LogTag, String.Format("SetVirtualScreenMoveResizeSyncOn(vsId:{0}, dx:{1}, dy:{2}, dw:{3}, dh:{4}) => Ret: {5}",
                    virtualScreenId, dx, dy, dw, dh, ret));
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, String.Format("SetVirtualScreenMoveResizeSyncOn(vsId:{0}, dx: {1}, dy: {2}, dw: {3}, dh: {4}) => ex: ",
                    virtualScreenId, dx, dy, dw, dh) + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is setting a move or resize sync-state of screen.
        /// </summary>
        /// <param name="virtualScreenId">virtual screen id that was get from GetVirtualscreenId.</param>
        /// <returns>A set virtual screen move, resize sync state status.</returns>

        public bool SetVirtualScreenMoveResizeSyncOff(int virtualScreenId)
        {
            try
            {
                if (virtualScreenId < 0) throw new ArgumentException("virtual screen Id cannot be less than zero");

                // A negative id, an exception or a native result other than 1 yields false.
                ret = Interop.VirtualScreenLinker.SetVirtualScreenMoveResizeSyncOff(virtualScreenId);
                Log.Info(LogTag, String.Format("SetVirtualScreenMoveResizeSyncOff(vsId:{0}) => Ret: {1}", virtualScreenId, ret));
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, String.Format("SetVirtualScreenMoveResizeSyncOff(vsId:{0}) => ex: ", virtualScreenId) + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is setting a screen saver mode when virtual screen is black.
        /// </summary>
        /// <param name="virtualScreenId">virtual screen id that was get from GetVirtualscreenId.</param>
        /// <returns>A turn on virtual screen screen save mode status.</returns>

        public bool VirtualScreenScreenSaverOn(int virtualScreenId)
        {
            try
            {
                if (virtualScreenId < 0) throw new ArgumentException("virtual screen Id cannot be less than zero");

                // A negative id, an exception or a native result other than 1 yields false.
                ret = Interop.VirtualScreenLinker.VirtualScreenScreenSaverOn(virtualScreenId);
                Log.Info(LogTag, String.Format("VirtualScreenScreenSaverOn(vsId:{0}) => Ret: {1}", virtualScreenId, ret));
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, String.Format("VirtualScreenScreenSaverOn(vsId:{0}) => ex: ", virtualScreenId) + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is to unset a screen saver mode when virtual screen is black.
        /// </summary>
        /// <param name="virtualScreenId">virtual screen id that was get from GetVirtualscreenId.</param>
        /// <returns>A turn off virtual screen screen save mode status.</returns>

        public bool VirtualScreenScreenSaverOff(int virtualScreenId)
        {
            try
            {
                if (virtualScreenId < 0) throw new ArgumentException("virtual screen Id cannot be less than zero");

                // A negative id, an exception or a native result other than 1 yields false.
                ret = Interop.VirtualScreenLinker.VirtualScreenScreenSaverOff(virtualScreenId);
                Log.Info(LogTag, String.Format("VirtualScreenScreenSaverOff(vsId:{0}) => Ret: {1}", virtualScreenId, ret));
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, String.Format("VirtualScreenScreenSaverOff(vsId:{0}) => ex: ", virtualScreenId) + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets the virtual screen to appear to viewer.
        /// </summary>
        /// <param name="resId">The id from platform.</param>
        /// <returns>This will return 1 if it is successful, Otherwise 0.</returns>
        public bool ShowVirtualScreenClient(int resId)
        {
            try
            {
                ret = Interop.VirtualScreenLinker.ShowVirtualScreenClient(resId);
                Log.Info(LogTag, "ShowVirtualScreenClient called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call ShowVirtualScreenClient: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for setting the timeout of virtual screen backgroud.
        /// </summary>
        /// <param name="timeout">The background timeout time.</param>
        /// <returns>A set virtual screen backgroud timeout status.</returns>
        public bool SetVirtualScreenBackgroundTimeout(int timeout)
        {
            try
            {
                ret = Interop.VirtualScreenLinker.SetVirtualScreenBackgroundTimeout(
                    timeout);
                Log.Info(LogTag, "SetVirtualScreenBackgroundTimeout called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetVirtualScreenBackgroundTimeout: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for setting the focus skip of virtual screen.
        /// </summary>
        /// <param name="id">virtual screen id that was get from GetVirtualscreenId.</param>
        /// <param name="set">on/off status for focus skip.</param>
        /// <returns>A set virtual screen focus skip status.</returns>
        public bool SetVirtualScreenFocusSkip(int id, int set)
        {
            try
            {
                ret = Interop.VirtualScreenLinker.SetVirtualScreenFocusSkip(id, set);
                Log.Info(LogTag, "SetVirtualScreenFocusSkip called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetVirtualScreenFocusSkip: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for updates virtual screen geometry inforamtaion about portrait angle
        /// that will be active and send the updated information to electron.
        /// </summary>
        /// <para>
        ///  If Angle is defined in 4.0 and Clients want to define other angle,
        ///  Client can change the Angle sequence. <br/>
        /// In this sequence, created virtual screen geometry will be changed when Angle changed and
        /// this method do not change virtual screen geometry. <br/>
        /// It only changes Angle information of the virtual screen geometry.
        /// </para>
        /// <param name="angle">portrait angle.</param>
        /// <returns>A change virtual screen portrait angle status.</returns>
        [Obsolete]
        public bool ChangeVirtualScreenPortraitAngle(int angle)
        {
            try
            {
                ret = Interop.VirtualScreenLinker.ChangeVirtualScreenPortraitAngle(
                    angle);
                Log.Info(LogTag, "ChangeVirtualScreenPortraitAngle called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call ChangeVirtualScreenPortraitAngle: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for rendering a virtual screen means that displaying the screen to the user.
        /// </summary>
        /// <param name="defaultVirtualScreenId">default virtual screen id that was get from GetVirtualscreenId.</param>
        /// <returns> A enable virtual screen status.</returns>

        public bool EnableVirtualScreen(int defaultVirtualScreenId)
        {
            try
            {
                // No id validation here; the id goes to native code as given.
                ret = Interop.VirtualScreenLinker.Enable(
                    defaultVirtualScreenId);
                Log.Info(LogTag, "Enable called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetEnable: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for rendering a virtual screen means that displaying the screen to the user.
        /// With this call control returns after sending request to server.
        /// </summary>
        /// <param name="defaultVirtualScreenId">default virtual screen id that was get from GetVirtualscreenId.</param>
        /// <returns> A enable virtual screen status.</returns>

        public bool EnableVirtualScreenSync(int defaultVirtualScreenId)
        {
            try
            {
                // The synchronous variant differs only in the native entry point; the result is
                // mapped the same way.
                ret = Interop.VirtualScreenLinker.EnableSync(
                    defaultVirtualScreenId);
                Log.Info(LogTag, "Enable called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetEnable: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for deleting a virtual screen means that removing a displaying screen of virtual screen.
        /// </summary>
        /// <returns> A disable virtual screen status. </returns>

        public bool DisableVirtualScreen()
        {
            try
            {
                ret = Interop.VirtualScreenLinker.Disable();
                Log.Info(LogTag, "Disable called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call Disable: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for deleting a virtual screen means that removing a displaying screen of virtual screen.
        /// With this call control returns after sending request to server.
        /// </summary>
        /// <returns> A disable virtual screen status. </returns>

        public bool DisableVirtualScreenSync()
        {
            try
            {
                // The synchronous variant of Disable; the result is mapped the same way.
                ret = Interop.VirtualScreenLinker.DisableSync();
                Log.Info(LogTag, "Disable called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call Disable: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for setting the focus to a virtual screen
        /// </summary>
        /// <param name="virtualScreenId">virtual screen id that was get from GetVirtualscreenId.</param>
        /// <returns> A set virtual screen focus status.</returns>

        public bool SetVirtualScreenFocus(int virtualScreenId)
        {
            try
            {
                ret = Interop.VirtualScreenLinker.SetFocus(
                    virtualScreenId);
                Log.Info(LogTag, "SetFocus called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetFocus: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for set a opaque background for virtual screen
        /// </summary>
        /// <param name="virtualScreenId">virtual screen id that was get from GetVirtualscreenId</param>
        /// <param name="onOff">on/off status for opaque background</param>
        /// <returns> A opaque backgound of virtual screen status</returns>

        public bool SetOpaqueBackgroundOfVirtualScreen(int virtualScreenId, int onOff)
        {
            try
            {
                ret = Interop.VirtualScreenLinker.SetBackground(
                    virtualScreenId, onOff);
                Log.Info(LogTag, "SetBackground called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetBackground: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for assigning specific window to a virtual screen.
        /// </summary>
        /// <param name="virtualScreenId">virtual screen id that was get from GetVirtualscreenId.</param>
        /// <param name="windowId">window id that was get from GetWindowId.</param>
        /// <returns> A assign window to virtual screen status.</returns>

        public bool AssignWindowToVirtualScreen(int windowId, int virtualScreenId)
        {
            try
            {
                ret = Interop.VirtualScreenLinker.Assign(
                    windowId, virtualScreenId);
                Log.Info(LogTag, "AssignWindowToVirtualScreen called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call Assign: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for flux configure policy of virtual screen.
        /// </summary>
        /// <param name="virtualScreenId">virtual screen id that was get from GetVirtualscreenId.</param>
        /// <param name="enable">enable value to configure policy.</param>
        /// <returns> A virtual screen flux configure policy status.</returns>

        public bool EnableFluxConfigurePolicy(int virtualScreenId, int enable)
        {
            try
            {
                ret = Interop.VirtualScreenLinker.EnableFluxConfigurePolicy(virtualScreenId, enable);
                Log.Info(LogTag, "EnableFluxConfigurePolicy called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call EnableFluxConfigurePolicy: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is enable Virtual Screen Dim function.
        /// </summary>
        /// <param name="virtualScreenID">virtual screen id that was get from GetVirtualscreenId.</param>
        /// <param name="pixels">width or height of dim uint is pixel.</param>
        /// <param name="r">red - 0 ~ 255 </param>
        /// <param name="g">green - 0 ~ 255</param>
        /// <param name="b">blue - 0 ~ 255</param>
        /// <param name="alpha">transparency - 0~255</param>
        /// <remarks>A set virtual screen enable dim status</remarks>
        /// <returns> A set virtual screen enable dim status. </returns>

        public bool EnableVirtualScreenDim(int virtualScreenID, int pixels, int r, int g, int b, int alpha)
        {
            try
            {
                // The colour and alpha channels are documented as 0 to 255, but they are not
                // range-checked here, so out-of-range values reach native code unchanged.
                ret = Interop.VirtualScreenLinker.EnableVirtualScreenDim(
                    virtualScreenID, pixels, r, g, b, alpha);
                Log.Info(LogTag, "EnableVirtualScreenDim called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call EnableVirtualScreenDim: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is disable Virtual Screen Dim function.
        /// </summary>
        /// <param name="virtualScreenID">virtual screen id that was get from GetVirtualscreenId.</param>
        /// <returns> A set virtual screen disable dim status. </returns>

        public bool DisableVirtualScreenDim(int virtualScreenID)
        {
            try
            {
                ret = Interop.VirtualScreenLinker.DisableVirtualScreenDim(
                    virtualScreenID);
                Log.Info(LogTag, "DisableVirtualScreenDim called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call DisableVirtualScreenDim: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Set multiple Virutual Screes geometry.
        /// </summary>
        /// <param name="stateName">State name</param>
        /// <param name="geometry">Virtual Screen Geometry array</param>
        /// <returns>Virtual Screen geometry is set or not</returns>
        public bool SetMultipleVirtualScreenGeometry(string stateName, VirtualScreenGeometry[] geometry)
        {
            try
            {
                // The length is taken from the array itself, so count and contents cannot
                // disagree. A null array throws here, and the catch turns that into false.
                ret = Interop.VirtualScreenLinker.SetMultipleVirtualScreenGeometry(stateName, geometry.Length, geometry);
                Log.Info(LogTag, "SetVirtualScreenGeometry called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetVirtualScreenGeometry: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for getting a top window PID in the virtual screen.
        /// </summary>
        /// <param name="virtualScreenID">virtual screen id.</param>
        /// <param name="topWindowPID">top window PID.</param>
        /// <param name="topWindowParentPID">top window parent PID.</param>
        /// <returns>A get top window PID in virtual screen status.</returns>
        public bool GetVirtualScreenTopWindowPID(int virtualScreenID, ref int topWindowPID, ref int topWindowParentPID)
        {
            try
            {
                // Both ref outputs are written by the native call. Read them only when this method
                // returns true.
                ret = Interop.VirtualScreenLinker.GetVirtualScreenTopWindowPID(
                    virtualScreenID, ref topWindowPID, ref topWindowParentPID);
                Log.Info(LogTag, "GetVirtualScreenTopWindowPID called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call GetVirtualScreenTopWindowPID: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for setting Virtual Screen Highlight.
        /// </summary>
        /// <param name="virtualScreenId">virtualScreenId.</param>
        /// <returns>Virtual Screen Highlight status.</returns>

        public bool SetVirtualScreenHighLight(int virtualScreenId)
        {
            try
            {
                // Negative ids are rejected before reaching native code.
                if (virtualScreenId < 0) throw new ArgumentException("virtual screen Id cannot be less than zero");
                ret = Interop.VirtualScreenLinker.SetHighLight(
                    virtualScreenId);
                Log.Info(LogTag, "SetVirtualScreenHighLight called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetVirtualScreenHighLight: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for the virtualscreen PID.
        /// </summary>
        /// <param name="pid">process id of window.</param>
        /// <param name="virtualScreenId">virtual screen id.</param>
        /// <returns> A set virtual screen pid status.</returns>

        public bool VirtualScreenAssignPID(int pid, int virtualScreenId)
        {
            try
            {
                ret = Interop.VirtualScreenLinker.VirtualScreenAssignPID(
                    pid, virtualScreenId);
                Log.Info(LogTag, String.Format("VirtualScreenAssignPID( pid:{0}, vs:{1} ) => Ret: ", pid, virtualScreenId) + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, String.Format("FAIL VirtualScreenAssignPID( pid:{0}, vs:{1} ) => ex: ",
                    pid, virtualScreenId) + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for setting the layer of virtual screen.
        /// </summary>
        /// <param name="virtualScreenId">virtual screen id.</param>
        /// <param name="vsLayer">virtual screen layer.</param>
        /// <returns> A set virtual screen layer status.</returns>

        public bool SetVirtualScreenLayer(int virtualScreenId, VirtualScreenLayer vsLayer)
        {
            try
            {
                // Negative ids are rejected before reaching native code, and the layer is passed
                // as given.
                if (virtualScreenId < 0) throw new ArgumentException("virtual screen Id cannot be less than zero");
                ret = Interop.VirtualScreenLinker.SetVirtualScreenLayer(
                    virtualScreenId, vsLayer);
                Log.Info(LogTag, String.Format("SetVirtualScreenLayer( vs:{0}, layer:{1} ) => Ret: ",
                    virtualScreenId, vsLayer) + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, String.Format("FAIL SetVirtualScreenLayer( vs:{0}, layer:{1} ) => ex: ",
                    virtualScreenId, vsLayer) + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for deleting the Virtual Screen.
        /// </summary>
        /// <param name="virtualScreenId">virtual screen id.</param>
        /// <returns> A delete virtualscreen status.</returns>

        public bool DeleteVirtualScreen(int virtualScreenId)
        {
            try
            {
                // Negative ids never reach the native delete.
                if (virtualScreenId < 0) throw new ArgumentException("virtual screen Id cannot be less than zero");
                ret = Interop.VirtualScreenLinker.DeleteVirtualScreen(
                    virtualScreenId);
                Log.Info(LogTag, String.Format("DeleteVirtualScreen( vs:{0} ) => Ret: ",
                    virtualScreenId) + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, String.Format("FAIL DeleteVirtualScreen( vs:{0} ) => ex: ",
                    virtualScreenId) + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for setting the virtual screen type.
        /// </summary>
        /// <param name="virtualScreenId">virtual screen id.</param>
        /// <param name="vsType">virtual screen type.</param>
        /// <returns> A set virtual screen type status.</returns>

        public bool SetVirtualScreenType(int virtualScreenId, VirtualScreenType vsType)
        {
            try
            {
                // Negative ids are rejected before the native call.
                if (virtualScreenId < 0) throw new ArgumentException("virtual screen Id cannot be less than zero");
                ret = Interop.VirtualScreenLinker.SetVirtualScreenType(
                    virtualScreenId, vsType);
                Log.Info(LogTag, String.Format("SetVirtualScreenType( vs:{0}, type:{1} ) => Ret: ",
                    virtualScreenId, vsType) + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, String.Format("FAIL SetVirtualScreenType( vs:{0}, type:{1} ) => ex: ",
                    virtualScreenId, vsType) + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for geting the virtual screen type.
        /// </summary>
        /// <param name="virtualScreenId">virtual screen id.</param>
        /// <param name="vsType">virtual screen type.</param>
        /// <returns>A get virtual screen type status.</returns>

        public bool GetVirtualScreenType(int virtualScreenId, ref VirtualScreenType vsType)
        {
            // Starts at -1 so that, if the native call leaves it untouched, the cast below still
            // produces a defined value: (VirtualScreenType)(-1).
            int type = -1;
            try
            {
                if (virtualScreenId < 0) throw new ArgumentException("virtual screen Id cannot be less than zero");
                ret = Interop.VirtualScreenLinker.GetVirtualScreenType(
                    virtualScreenId, ref type);
                // The cast is unchecked, so any integer the native side returns becomes a
                // VirtualScreenType, even one without a named member. The caller's vsType is
                // overwritten even when ret is not 1.
                vsType = (VirtualScreenType)type;
                Log.Info(LogTag, String.Format("GetVirtualScreenType( vs:{0}) => Ret: {1}, vsType: {2} ",
                    virtualScreenId, ret, vsType));
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                // The log reports whatever vsType held at the time of the exception, which may be
                // the caller's original value.
                Log.Error(LogTag, String.Format("FAIL SetVirtualScreenType( vs:{0}, type:{1} ) => ex: ",
                    virtualScreenId, vsType) + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for getting a ratio of bitmap in the virtual screen.
        /// </summary>
        /// <param name="virtualScreenId">virtual screen id.</param>
        /// <param name="bitmapScaleFactor">bitmap scale factor id.</param>
        /// <returns> A virtual scree bitmap ratio status.</returns>
        public bool GetBitmapScaleFactor(int virtualScreenId, ref float bitmapScaleFactor)
        {
            try
            {
                if (virtualScreenId < 0) throw new ArgumentException("virtual screen Id cannot be less than zero");
                // bitmapScaleFactor is written by the native call. When ret is not 1, its value is
                // whatever the native side left in it.
                ret = Interop.VirtualScreenLinker.GetBitmapScaleFactor(
                    virtualScreenId, ref bitmapScaleFactor);
                Log.Info(LogTag, String.Format("GetBitmapScaleFactor( vs:{0}) => Ret: {1}, scale: {2} ",
                    virtualScreenId, ret, bitmapScaleFactor));
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, String.Format("FAIL GetBitmapScaleFactor( vs:{0}, scale:{1} ) => ex: ",
                    virtualScreenId, bitmapScaleFactor) + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for setting a ratio of bitmap in the virtual screen.
        /// </summary>
        /// <param name="virtualScreenId">virtual screen id.</param>
        /// <param name="bitmapScaleFactor">bitmap scale factor id.</param>
        /// <returns>A set virtual screen bitmap ratio status.</returns>
        public bool SetBitmapScaleFactor(int virtualScreenId, float bitmapScaleFactor)
        {
            try
            {
                // Only the id is validated; any float scale, including zero or a negative value,
                // is passed through as given.
                if (virtualScreenId < 0) throw new ArgumentException("virtual screen Id cannot be less than zero");
                ret = Interop.VirtualScreenLinker.SetBitmapScaleFactor(
                    virtualScreenId, bitmapScaleFactor);
                Log.Info(LogTag, String.Format("SetBitmapScaleFactor( vs:{0}, scale: {1}) => Ret: {2} ",
                    virtualScreenId, bitmapScaleFactor, ret));
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, String.Format("FAIL SetBitmapScaleFactor( vs:{0}, scale:{1} ) => ex: ",
                    virtualScreenId, bitmapScaleFactor) + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets the PID of a virtual screens' parent window.
        /// </summary>
        /// <param name="virtualScreenId">virtual screen id.</param>
        /// <param name="parentPID">parent pid.</param>
        /// <returns>A set virtual screen parent pid status.</returns>
        public bool SetParentPID(int virtualScreenId, int parentPID)
        {
            try
            {
                if (virtualScreenId < 0) throw new ArgumentException("virtual screen Id cannot be less than zero");
                // -1 is accepted as a parent pid, while anything lower is rejected. So the allowed
                // range is -1 and above. Example: -1 passes and -2 throws.
                if (parentPID < -1) throw new ArgumentException("parent process Id cannot be less than -1");
                ret = Interop.VirtualScreenLinker.SetParentPID(
                    virtualScreenId, parentPID);
                Log.Info(LogTag, String.Format("SetParentPID( vs:{0}, pid:{1} ) => Ret: {2} ",
                    virtualScreenId, parentPID, ret));
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, String.Format("FAIL SetParentPID( vs:{0}, pid:{1} ) => ex: ",
                    virtualScreenId, parentPID) + e.Message);
                return false;
            }
        }

        ///<summary>
        /// This method is for making the virtual screen appearing over the other screen.
        /// <param name="virtualScreenId">virtual screen id.</param>
        ///<returns> A virtual scree raise status.</returns>
        /// </summary>
        public bool RaiseVirtualScreen(int virtualScreenId)
        {
            try
            {
                // Negative ids are rejected before the native call.
                if (virtualScreenId < 0) throw new ArgumentException("virtual screen Id cannot be less than zero");
                ret = Interop.VirtualScreenLinker.RaiseVirtualScreen(
                    virtualScreenId);
                Log.Info(LogTag, String.Format("Raise( vs:{0} ) => Ret: {1} ",
                    virtualScreenId, ret));
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, String.Format("FAIL Raise( vs:{0} ) => ex: ",
                    virtualScreenId) + e.Message);
                return false;
            }
        }

        ///<summary>
        /// This method is for stopping the virtual screen from appearing over the other screen.
        /// <param name="virtualScreenId">virtual screen id.</param>
        ///<returns> A virtual scree lower status.</returns>
        /// </summary>
        public bool LowerVirtualScreen(int virtualScreenId)
        {
            try
            {
                // Negative ids are rejected before the native call.
                if (virtualScreenId < 0) throw new ArgumentException("virtual screen Id cannot be less than zero");
                ret = Interop.VirtualScreenLinker.LowerVirtualScreen(
                    virtualScreenId);
                Log.Info(LogTag, String.Format("Lower( vs:{0} ) => Ret: {1} ",
                    virtualScreenId, ret));
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, String.Format("FAIL Lower( vs:{0} ) => ex: ",
                    virtualScreenId) + e.Message);
                return false;
            }
        }

        ///<summary>
        /// This method is for setting the virtual screen's background to transparent.
        /// <param name="virtualScreenId">virtual screen id.</param>
        /// <param name="set">set:1 -> on, set:0 -> off.</param>
        ///<returns> A virtual scree transparent background status.</returns>
        /// </summary>
        public bool SetTransparentBackground(int virtualScreenId, int set)
        {
            try
            {
                // Only the id is validated. set is forwarded unchanged, with 1 meaning on and 0
                // meaning off.
                if (virtualScreenId < 0) throw new ArgumentException("virtual screen Id cannot be less than zero");
                ret = Interop.VirtualScreenLinker.SetTransparentBackground(
                    virtualScreenId, set);
                Log.Info(LogTag, String.Format("SetTransparentBackground( vs:{0}, set:{1} ) => Ret: {2} ",
                    virtualScreenId, set, ret));
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, String.Format("FAIL SetTransparentBackground( vs:{0} ) => ex: ",
                    virtualScreenId) + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Set Virual Screen's alpha
        /// </summary>
        /// <param name="virtualScreenID">virtual screen id.</param>
        /// <param name="alpha">alpha - 0 ~ 255</param>
        public bool SetVirtualScreenDimAlpha(int virtualScreenID, int alpha)
        {
            try
            {
                // alpha is not clamped to 0 to 255 before the native call.
                ret = Interop.VirtualScreenLinker.SetVirtualScreenDimAlpha(
                    virtualScreenID, alpha);
                Log.Info(LogTag, "SetVirtualScreenDimAlpha called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetVirtualScreenDimAlpha: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Gets the VirtualScreen identifier.<br/>
        /// The VirtualScreen ID for each application can be known by this method.<br/>
        /// This method is used as a prerequisite for using methods defined in VirtualScreenLinker class.<br/>
        /// </summary>
        /// <param name="resourceId">The resource identifier.</param>
        /// <returns>Returns the VirtualScreen ID(integer) if it is successful, Otherwise -1.</returns>
        public int GetVirtualScreenId(int resourceId)
        {
            try
            {
                // Unlike the other wrappers, this returns the native value itself instead of a
                // bool. The result is used as the id for the other methods, and an exception
                // yields -1.
                ret = Interop.VirtualScreenLinker.GetVirtualscreenId(resourceId);
                Log.Info(LogTag, "GetVirtualscreenId called Ret: " + ret.ToString());
                return ret;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Exception occurred in GetVirtualscreenId: " + e.Message);
                return -1;
            }
        }

        #region GeometryChangedCallback

        /// <summary>
        /// This API is used to subscribe callback to get notification when there is change in the geometry of Virtual Screen.
        /// The geometry of Virtual Screen is set when the Flux notifies a virtual screen object of the current state changes with the values associated with respective state.
        /// Callback is triggered even when other processes call virtual screen APIs to change its own geometry.
        /// </summary>
        /// <param name="callback">callback which will be executed when virtual screen geometry is changed</param>
        /// <returns> A bool whether SetVirtualScreenGeometryChangedCallback is performed well or not. true: success, false: fail. </returns>
        public bool SetVirtualScreenGeometryChangedCallback(GeometryChangedCB callback)
        {
            try
            {
                if (callback == null) throw new ArgumentNullException("callback cannot be null");
                if (geometryChangedCbList == null) geometryChangedCbList = new List<GeometryChangedCB>();

                // The native delegate is registered only when the first handler arrives, and
                // always with a zero user-data pointer. If that registration fails (result other
                // than 1), the handler is not added, so the list stays empty and the next call
                // tries again.
                if (geometryChangedCbList.Count == 0)
                {
                    ret = Interop.VirtualScreenLinker.SetVirtualScreenGeometryChangedCallback(
                        this.nativeGeometryChangedCb, IntPtr.Zero);
                    if (ret != 1)
                    {
                        Log.Info(LogTag, "Unable to register callback");
                        return false;
                    }
                }

                // The handler is added only after native registration has succeeded or already
                // exists, so a non-empty list implies an active native registration.
                if (!geometryChangedCbList.Contains(callback)) geometryChangedCbList.Add(callback);

                Log.Info(LogTag, "SetVirtualScreenGeometryChangedCallback called Ret: true");
                return true;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to set Geometry changed callback: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This API is used to remove callback which gets notification when there is change in the geometry of Virtual Screen.
        /// </summary>
        /// <param name="callback">callback which will be removed from callback list</param>
        /// <returns> A bool whether RemoveVirtualScreenGeometryChangedCallback is performed well or not. true: success, false: fail. </returns>
        public bool RemoveVirtualScreenGeometryChangedCallback(GeometryChangedCB callback)
        {
            try
            {
                if (callback == null) throw new ArgumentNullException("callback cannot be null");

                // This local shadows the shared ret field, so the value returned here is the
                // outcome of the list removal, not a native result.
                bool ret = false;
                if (geometryChangedCbList != null)
                {
                    ret = geometryChangedCbList.Remove(callback);
                    // The native callback is cleared by passing null only when this removal
                    // empties the list. Removing a handler that is not in the list leaves the
                    // registration alone and returns false. The result of the native unregister
                    // call is not checked.
                    if (ret && geometryChangedCbList.Count == 0)
                    {
                        Interop.VirtualScreenLinker.SetVirtualScreenGeometryChangedCallback(null, IntPtr.Zero);
                    }
                }

                Log.Info(LogTag, String.Format("RemoveVirtualScreenGeometryChangedCallback: {0}) => Ret: {1}", callback, ret));
                return ret;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to remove Geometry changed callback: " + e.Message);
                return false;
            }
        }

        #endregion GeometryChangedCallback

        /// <summary>
        /// This method is for remove automatically when window changed.
        /// </summary>
        ///<returns> A set virtual screen automatically removed status.</returns>

        public bool EnableAutoRemoveByRestack()
        {
            try
            {
                ret = Interop.VirtualScreenLinker.EnableAutoRemoveByRestack();
                Log.Info(LogTag, "EnableAutoRemove called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call EnableAutoRemove: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for disable automatically remove when window changed.
        /// </summary>
        ///<returns> A set virtual screen automatically disabled status.</returns>

        public bool DisableAutoRemoveByRestack()
        {
            try
            {
                ret = Interop.VirtualScreenLinker.DisableAutoRemoveByRestack();
                Log.Info(LogTag, "DisableAutoRemove called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call DisableAutoRemove: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for setting the flux resize notify policy of the configured window.<br />
        /// With this method resize event will be received via registered callback.<br />
        /// Flux requires this policy to update its variables for bounds related to VirtualScreens.
        /// </summary>
        ///<param name="virtualScreenID">virtualScreenID.</param>
        ///<param name="targetWindowDepth">targetWindowDepth.</param>
        ///<returns> A flux policy status.</returns>

        public bool EnableFluxResizeNotifyPolicy(int virtualScreenID, TargetWindowDepth targetWindowDepth)
        {
            try
            {
                // The enum is passed through to the native call as is.
                ret = Interop.VirtualScreenLinker.EnableFluxResizeNotifyPolicy(
                    virtualScreenID, targetWindowDepth);
                Log.Info(LogTag, "EnableFluxResizeNotifyPolicy called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call EnableFluxResizeNotifyPolicy: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for disabling the flux resize notify policy of the configured window.<br />
        /// Use this method when you do not want to receive resize event via registered callback.
        /// </summary>
        ///<param name="virtualScreenID">virtualScreenID.</param>
        ///<returns> A flux policy status.</returns>

        public bool DisableFluxResizeNotifyPolicy(int virtualScreenID)
        {
            try
            {
                ret = Interop.VirtualScreenLinker.DisableFluxResizeNotifyPolicy(
                    virtualScreenID);
                Log.Info(LogTag, "DisableFluxResizeNotifyPolicy called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call DisableFluxResizeNotifyPolicy: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for set VirtualScreenFluxResizeCallback used by window system (e.g. Flux).
        /// </summary>
        /// <param name="callback"> callback.</param>
        /// <returns>A set virtual screen flux resize callback status.</returns>
        public bool SetVirtualScreenFluxResizeCallback(FluxResizeCB callback)
        {
            try
            {
                if (callback == null) throw new ArgumentNullException("callback cannot be null");
                if (fluxResizeCbList == null) fluxResizeCbList = new List<FluxResizeCB>();

                // Same pattern as the geometry callback: register natively on the first handler,
                // and add nothing if that fails.
                if (fluxResizeCbList.Count == 0)
                {
                    ret = Interop.VirtualScreenLinker.SetVirtualScreenFluxResizeCallback(
                        this.nativeFluxResizeCb, IntPtr.Zero);
                    if (ret != 1)
                    {
                        Log.Info(LogTag, "Unable to register callback");
                        return false;
                    }
                }

                if (!fluxResizeCbList.Contains(callback)) fluxResizeCbList.Add(callback);

                Log.Info(LogTag, "SetVirtualScreenFluxResizeCallback called Ret: true");
                return true;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to set Flux resize callback: " + e.Message);
                return false;
            }
        }
        /// <summary>
        /// This method is for removing the callback used by window system (e.g. Flux)
        /// </summary>
        /// <remarks>Platform level API</remarks>
        /// <param name="callback"> The callback method that is used when any message is received.</param>
        /// <returns> A remove virtual screen flux resize callback status.</returns>
        public bool RemoveVirtualScreenFluxResizeCallback(FluxResizeCB callback)
        {
            try
            {
                if (callback == null) throw new ArgumentNullException("callback cannot be null");

                // The return value reflects only whether the handler was in the list.
                bool ret = false;
                if (fluxResizeCbList != null)
                {
                    ret = fluxResizeCbList.Remove(callback);
                    // Native unregistration happens only when the last handler leaves.
                    if (ret && fluxResizeCbList.Count == 0)
                    {
                        Interop.VirtualScreenLinker.SetVirtualScreenFluxResizeCallback(null, IntPtr.Zero);
                    }
                }

                Log.Info(LogTag, String.Format("RemoveVirtualScreenFluxResizeCallback: {0}) => Ret: {1}", callback, ret));
                return ret;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to remove Flux resize callback: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for operating new Virtual Screen.
        /// </summary>
        /// <param name="controllerPid">process id of controller.</param>
        /// <param name="virtualScreenId">virtual screen id.</param>
        /// <returns> A set virtual screen pid status.</returns>

        public bool AssignController(int controllerPid, int virtualScreenId)
        {
            try
            {
                ret = Interop.VirtualScreenLinker.AssignController(
                    controllerPid, virtualScreenId);
                Log.Info(LogTag, String.Format("AssignController( pid:{0}, vs:{1} ) => Ret: ",
                    controllerPid, virtualScreenId) + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, String.Format("FAIL AssignController( pid:{0}, vs:{1} ) => ex: ",
                    controllerPid, virtualScreenId) + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This API is used to subscribe callback to get notification when there is change in the geometry of parent controller.
        /// The geometry of virtual screen is set when the Flux notifies a virtual screen object of the current state changes with the values associated with respective state.
        /// Callback is triggered even when other processes call virtual screen APIs to change its own geometry.
        /// </summary>
        /// <param name="callback">callback which will be executed when virtual screen geometry is changed</param>
        /// <returns> A bool whether SetVirtualScreenGeometryChangedCallback is performed well or not. true: success, false: fail. </returns>
        public bool SetParentControllerGeometryChangedCallback(ParentControllerGeometryChangedCB callback)
        {
            try
            {
                if (callback == null) throw new ArgumentNullException("callback cannot be null");
                if (parentControllerGeometryChangedCbList == null) parentControllerGeometryChangedCbList = new List<ParentControllerGeometryChangedCB>();

                // Register natively only for the first handler; a failure leaves the list empty so
                // a later call retries.
                if (parentControllerGeometryChangedCbList.Count == 0)
                {
                    ret = Interop.VirtualScreenLinker.SetParentControllerGeometryChangedCallback(
                        this.nativeParentControllerGeometryChangedCb, IntPtr.Zero);
                    if (ret != 1)
                    {
                        Log.Info(LogTag, "Unable to register callback");
                        return false;
                    }
                }

                if (!parentControllerGeometryChangedCbList.Contains(callback)) parentControllerGeometryChangedCbList.Add(callback);

                Log.Info(LogTag, "SetParentControllerGeometryChangedCallback called Ret: true");
                return true;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to set ParentControllerGeometry changed callback: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This API is used to remove a callback that gets notification when there's a change in the geometry of a Virtual Screen's parent controller.
        /// </summary>
        /// <param name="callback">callback which will be removed from callback list</param>
        /// <returns> A bool whether RemoveVirtualScreenGeometryChangedCallback is performed well or not. true: success, false: fail. </returns>
        public bool RemoveParentControllerGeometryChangedCallback(ParentControllerGeometryChangedCB callback)
        {
            try
            {
                if (callback == null) throw new ArgumentNullException("callback cannot be null");

                // The local ret shadows the field and reports only the list removal.
                bool ret = false;
                if (parentControllerGeometryChangedCbList != null)
                {
                    ret = parentControllerGeometryChangedCbList.Remove(callback);
                    // Clear the native parent-controller callback once no handlers remain.
                    if (ret && parentControllerGeometryChangedCbList.Count == 0)
                    {
                        Interop.VirtualScreenLinker.SetParentControllerGeometryChangedCallback(null, IntPtr.Zero);
                    }
                }

                Log.Info(LogTag, String.Format("RemoveVirtualScreenGeometryChangedCallback: {0}) => Ret: {1}", callback, ret));
                return ret;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to remove Geometry changed callback: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for setting time when wait after prapare geometry.
        /// </summary>
        /// <param name="timeout">wait time before geometry synchronized.</param>
        /// <returns> A boor for enabling child controller geometry synchronized timeout. </returns>
        public bool EnableChildControllerGeometrySyncUpdate(int timeout)
        {
            try
            {
                // timeout is forwarded without validation; zero or negative values reach native
                // code.
                ret = Interop.VirtualScreenLinker.EnableChildControllerGeometrySyncUpdate(
                    timeout);
                Log.Info(LogTag, "EnableChildControllerGeometrySyncUpdate called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call EnableChildControllerGeometrySyncUpdate: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This method is for set the focus visibility skip of virtual screen.
        /// </summary>
        /// <param name="id">virtual screen id that was get from GetVirtualscreenId.</param>
        /// <param name="timeout"> A bool for to set virtual screen focus visibility skip. </param>
        /// <returns> A set virtual screen focus visibility skip status.</returns>
        public bool SetVirtualScreenFocusVisibilitySkip(int id, int timeout)
        {
            try
            {
                // The second argument is forwarded as an int without interpretation.
                ret = Interop.VirtualScreenLinker.SetVirtualScreenFocusVisibilitySkip(id, timeout);
                Log.Info(LogTag, "SetVirtualScreenFocusVisibilitySkip called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetVirtualScreenFocusVisibilitySkip: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Set Virutual Scree animation type.
        /// </summary>
        /// <param name="animationType">Animation type</param>
        /// <returns>A bool whether SetVirtualScreenAnimationType is performed well or not.</returns>
        public bool SetVirtualScreenAnimationType(AnimationType animationType)
        {
            try
            {
                // The enum is passed as its underlying integer, so the native side receives the
                // numeric member value.
                ret = Interop.VirtualScreenLinker.SetVirtualScreenAnimationType((int)animationType);
                Log.Info(LogTag, "SetVirtualScreenAnimationType called Ret: " + ret.ToString());
                return ret == 1 ? true : false;
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetVirtualScreenAnimationType: " + e.Message);
                return false;
            }
        }
    }
}
