using System.Runtime.InteropServices;

namespace TizenTvTests
{
    /// <summary>
    /// The stand-ins' triggers for events that come from outside the app.
    /// </summary>
    internal static class NativeTriggers
    {
        /// <summary>
        /// These entry points raise key, window and input events on demand, so tests can drive
        /// callbacks that otherwise need outside input.
        /// </summary>
        [DllImport("/usr/lib64/libcapi-system-input-key.so.1")]
        public static extern int capi_input_stub_press(string key, int status);

        /// <summary>
        /// Absolute library paths, so these tests only load on a system with these files under
        /// /usr/lib64.
        /// </summary>
        [DllImport("/usr/lib64/libvd-win-util.so")]
        public static extern int vd_win_util_stub_hide_done(uint pid);
        [DllImport("/usr/lib64/libvd-win-util.so")]
        public static extern void vd_win_util_stub_connect_input_devices(uint devices);
        [DllImport("/usr/lib64/libvd-win-util.so")]
        public static extern void vd_win_util_stub_mouse_button_down(int button, int x, int y);
        [DllImport("/usr/lib64/libvd-win-util.so")]
        public static extern void vd_win_util_stub_button(int down, int devClass, int deviceId, int x, int y);
        [DllImport("/usr/lib64/libvd-win-util.so")]
        public static extern void vd_win_util_stub_button_down_skipped(int devClass, int idx, int x, int y, int resId);
        [DllImport("/usr/lib64/libvd-win-util.so")]
        public static extern void vd_win_util_stub_pointer_state(int state);
        [DllImport("/usr/lib64/libvd-win-util.so")]
        public static extern void vd_win_util_stub_last_input_device(int devClass);
        [DllImport("/usr/lib64/libvd-win-util.so")]
        public static extern void vd_win_util_stub_touch_mouse_support(int devClass, int pid, int resId, int support);
    }
}
