using System;
using System.Collections.Generic;
using Tizen.TV.Security;
using static Tizen.TV.Application.Window.Interop.WindowUtilVd;

namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// WindowUtilVd provides APIs to get and set screen zoom settings, monitor hide done
    /// status for specific process.[SINCE_6.5]
    /// </summary>
    public class WindowUtilVd
    {
        /// <summary>
        /// Each entry pairs a watched process id with its managed callback and user data. The
        /// native side only receives one shared delegate, so dispatch happens here.
        /// </summary>
        private struct HideDoneData
        {
            public HideDoneCB cb;
            public uint pid;
            public IntPtr data;

            public HideDoneData(uint pid, HideDoneCB cb, IntPtr data)
            {
                this.pid = pid;
                this.cb = cb;
                this.data = data;
            }
        }

        private const string LogTag = "Tizen.TV.Application.Window";

        private static WindowUtilVd instance = null;
        private static readonly object windowUtilVdLock = new object();

        private static readonly int SUCCESS = 0;
        private static readonly int FAIL = -1;

        private int ret;

        private NativeHideDoneCB nativeHideDoneCB = null;
        private List<HideDoneData> hideDoneDataList = null;

        /// <summary>
        /// Constructor for WindowUtilVd class in Tizen.TV.Application.Window.WindowUtilVd
        /// namespace.
        /// </summary>
        /// <exception cref="UnauthorizedAccessException">Thrown when privilege (http://tizen.org/privilege/internal/default/platform) is denied.[SINCE_6.5]</exception>
        protected WindowUtilVd()
        {
            if (!PrivilegeUtil.IsAllowedStatic("http://tizen.org/privilege/internal/default/platform"))
            {
                throw new UnauthorizedAccessException("Required permission was not declared");
            }

            Log.Info(LogTag, "Plaform privilege is set");
            // The delegate is kept in a field so it stays reachable for as long as native code may
            // call it.
            nativeHideDoneCB = NativeHideDoneCallback;
        }

        /// <summary>
        /// Gets the Singleton Instance of WindowUtilVd.[SINCE_6.5]
        /// </summary>
        /// <value>Instance of WindowUtilVd.[SINCE_6.5]</value>
        public static WindowUtilVd Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (windowUtilVdLock)
                    {
                        if (instance == null)
                        {
                            instance = new WindowUtilVd();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Sets the zoom ratio and its offset relative to the root window.[SINCE_6.5]
        /// </summary>
        /// <param name="zoom_x">Zoom ratio of x[SINCE_6.5]</param>
        /// <param name="zoom_y">Zoom ratio of y[SINCE_6.5]</param>
        /// <param name="offset_x">X-coordinate of the offset value[SINCE_6.5]</param>
        /// <param name="offset_y">Y-coordinate of the offset value[SINCE_6.5]</param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool SetDeskZoom(double zoom_x, double zoom_y, int offset_x, int offset_y)
        {
            // A zero handle is passed as the first argument, so the zoom is not tied to any
            // particular window object.
            ret = Interop.WindowUtilVd.SetDeskZoom(IntPtr.Zero,
                              zoom_x, zoom_y, offset_x, offset_y);

            Log.Info(LogTag, "SetDeskZoom Called Ret: " + ret);

            return (ret == SUCCESS) ? true : false;
        }

        /// <summary>
        /// Gets the zoom ratio and its offset relative to the root window.[SINCE_6.5]
        /// </summary>
        /// <param name="zoom_x">Zoom ratio of x[SINCE_6.5]</param>
        /// <param name="zoom_y">Zoom ratio of y[SINCE_6.5]</param>
        /// <param name="offset_x">X-coordinate of the offset value[SINCE_6.5]</param>
        /// <param name="offset_y">Y-coordinate of the offset value[SINCE_6.5]</param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool GetDeskZoom(ref double zoom_x, ref double zoom_y, ref int offset_x,
                                                                      ref int offset_y)
        {
            ret = Interop.WindowUtilVd.GetDeskZoom(IntPtr.Zero,
                              ref zoom_x, ref zoom_y, ref offset_x, ref offset_y);

            Log.Info(LogTag, $"GetDeskZoom Called ret: {ret}, zoom_x: {zoom_x}, zoom_y: {zoom_y}" +
                $", offset_x: {offset_x}, offset_y: {offset_y}");

            return (ret == SUCCESS) ? true : false;
        }

        /// <summary>
        /// Monitors the hide done status of specific process to prevent flickering of UI
        /// garbage of the previous screen in Widget screen of first depth.[SINCE_6.5]
        /// </summary>
        /// <param name="pid">The process id to be monitored[SINCE_6.5]</param>
        /// <param name="callback">The callback function to be invoked[SINCE_6.5]</param>
        /// <param name="data">The pointer to user_data[SINCE_6.5]</param>
        /// <returns>true if the operation is successful otherwise false.[SINCE_6.5]</returns>
        public bool MonitorHideDone(uint pid, HideDoneCB callback, IntPtr data)
        {
            // The native side gets the shared delegate plus the caller's data pointer. The managed
            // callback is recorded only on success, so a failed call leaves no entry.
            ret = Interop.WindowUtilVd.MonitorHideDone(pid, nativeHideDoneCB, data);

            Log.Info(LogTag, $"MonitorHideDone(pid: {pid}, .. ) => ret: {ret}");

            if (ret == 0)
            {
                if (hideDoneDataList == null)
                    hideDoneDataList = new List<HideDoneData>();

                // Duplicate pids are allowed. Every entry for a pid is invoked when that pid's
                // hide-done arrives, and then all of them are removed.
                hideDoneDataList.Add(new HideDoneData(pid, callback, data));

                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the monitor status of specific process.[SINCE_6.5]
        /// </summary>
        /// <param name="pid">The process id to be monitored[SINCE_6.5]</param>
        /// <returns>true if the monitor status is set otherwise false.[SINCE_6.5]</returns>
        public bool GetMonitorHideDoneStatus(uint pid)
        {
            ret = Interop.WindowUtilVd.GetMonitorHideDoneStatus(pid);
            Log.Info(LogTag, $"GetMonitorHideDoneStatus(pid: {pid}, .. ) => ret: {ret}");

            // Only 1 counts as monitored. Zero, negative error codes and any other value all
            // return false.
            if (ret == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void NativeHideDoneCallback(IntPtr user_data, uint pid)
        {
            Log.Info(LogTag, $"Internal NativeHideDoneCallback pid:{pid}");
            // Monitoring is one-shot. A pid's entries are dropped before they are invoked, so a
            // callback may call MonitorHideDone for the same pid to observe it a second time.
            List<HideDoneData> doneDataList = hideDoneDataList?.FindAll((HideDoneData item) => item.pid == pid);
            hideDoneDataList?.RemoveAll((HideDoneData item) => item.pid == pid);
            doneDataList?.ForEach((HideDoneData item) =>
            {
                item.cb?.Invoke(item.data, pid);
            });
        }
    }
}
