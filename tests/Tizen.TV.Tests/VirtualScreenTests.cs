using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Tizen.TV.Application.Window;
using Xunit;

namespace TizenTvTests
{
    /// <summary>
    /// The linker is one shared instance, so each test uses its own screen id (3 to 7) to stay
    /// clear of screens left by other tests; 15 is never set up.
    /// </summary>
    public class VirtualScreenTests
    {
        private const string Library = "/usr/lib64/libvirtualscreen-linker.so";
        [DllImport(Library)] private static extern int vsl_stub_message(string message);
        [DllImport(Library)] private static extern int vsl_stub_window_resized(int vs, int pid, int resId, int width, int height);
        [DllImport(Library)] private static extern int vsl_stub_flux_resize(int width, int height, bool followRatio);

        private readonly VirtualScreenLinker linker = VirtualScreenLinker.Instance();
        private readonly List<string> events = new List<string>();

        /// <summary>
        /// Copies the rect into unmanaged memory for the call and frees it in finally, even if the
        /// call throws. A null angle selects the overload without an angle.
        /// </summary>
        private bool SetGeometry(string state, int vs, int x, int y, int width, int height, int? angle = null)
        {
            var rect = new VirtualScreenRect { x = x, y = y, width = width, height = height };
            IntPtr pointer = Marshal.AllocHGlobal(Marshal.SizeOf(rect));
            try
            {
                Marshal.StructureToPtr(rect, pointer, false);
                return angle == null ? linker.SetVirtualScreenGeometry(state, vs, pointer)
                    : linker.SetVirtualScreenGeometryWithAngle(state, vs, pointer, angle.Value);
            }
            finally
            {
                Marshal.FreeHGlobal(pointer);
            }
        }

        [Fact]
        public void VirtualScreensKeepWhatTheirCallsSet()
        {
            EnableCB enable = (on, data) => events.Add("enable " + on);
            MessageCB message = (text, data) => events.Add("message " + text);
            WindowResizeCB resize = (vs, pid, window, width, height, data) => events.Add($"resized {vs} {window} {width}x{height}");
            FluxResizeCB flux = (width, height, follow) => events.Add($"flux {width}x{height} {follow}");
            Assert.Same(linker, VirtualScreenLinker.Instance());
            Assert.True(linker.SetVirtualScreenEnableCallback(enable, IntPtr.Zero));
            Assert.True(linker.SetVirtualScreenMessageCallback(message, IntPtr.Zero));
            Assert.True(linker.SetVirtualScreenWindowResizeCallback(resize, IntPtr.Zero));
            Assert.True(linker.SetVirtualScreenFluxResizeCallback(flux));

            Assert.True(SetGeometry("home", 3, 0, 0, 1920, 1080));
            Assert.True(linker.SetMultipleVirtualScreenGeometry("split", new[] {
                new VirtualScreenGeometry(3, 0, 0, 960, 1080), new VirtualScreenGeometry(4, 960, 0, 960, 1080, 90) }));
            Assert.True(linker.SetVirtualScreenAnimationDuration(300) && linker.SetVirtualScreenAnimationType(AnimationType.Default));
            // Each enable and disable, plain or sync, reports True then False, giving the four
            // enable entries.
            Assert.True(linker.EnableVirtualScreen(3) && linker.DisableVirtualScreen());
            Assert.True(linker.EnableVirtualScreenSync(4) && linker.DisableVirtualScreenSync());
            Assert.True(linker.SetVirtualScreenFocus(3) && linker.SetVirtualScreenHighLight(4));
            Assert.True(linker.SetVirtualScreenLayer(3, VirtualScreenLayer.Above));
            Assert.True(linker.EnableVirtualScreenDim(3, 10, 0, 0, 0, 128) && linker.SetVirtualScreenDimAlpha(3, 64));
            Assert.True(linker.DisableVirtualScreenDim(3));
            Assert.True(linker.SetOpaqueBackgroundOfVirtualScreen(3, 1) && linker.SetTransparentBackground(4, 1));
            Assert.True(linker.RaiseVirtualScreen(4) && linker.LowerVirtualScreen(3));
            Assert.True(linker.AssignWindowToVirtualScreen(501, 4) && linker.AssignController(88, 4));
            Assert.True(linker.VirtualScreenAssignPID(1234, 4) && linker.SetParentPID(4, 1000));
            int top = 0, parent = 0;
            // The top window PID comes from VirtualScreenAssignPID and the parent from
            // SetParentPID.
            Assert.True(linker.GetVirtualScreenTopWindowPID(4, ref top, ref parent));
            Assert.Equal((1234, 1000), (top, parent));
            Assert.Equal(4, linker.GetVirtualScreenId(501));
            // Window 502 was never assigned, so -1.
            Assert.Equal(-1, linker.GetVirtualScreenId(502));
            // Each trigger returns 1 when delivered; its callback adds the matching event below.
            Assert.Equal(1, vsl_stub_message("from controller"));
            Assert.Equal(1, vsl_stub_window_resized(4, 1234, 501, 800, 600));
            Assert.Equal(1, vsl_stub_flux_resize(1280, 720, true));
            Assert.True(linker.DeleteVirtualScreen(4));
            // Deleting screen 4 also drops the window assigned to it.
            Assert.Equal(-1, linker.GetVirtualScreenId(501));
            Assert.True(linker.RemoveVirtualScreenEnableCallback(enable) && linker.RemoveVirtualScreenMessageCallback(message));
            Assert.True(linker.RemoveVirtualScreenWindowResizeCallback(resize) && linker.RemoveVirtualScreenFluxResizeCallback(flux));

            // Geometry, dim, layer and assignment calls add no events; only the four registered
            // callbacks record anything.
            Assert.Equal(new[] { "enable True", "enable False", "enable True", "enable False", "message from controller",
                "resized 4 501 800x600", "flux 1280x720 True" }, events);
        }

        [Fact]
        public void StateChangeRequestReachesCallbackWithBothStateNames()
        {
            StateChangeDoneCb done = (previous, current, result, data) => events.Add($"{previous}->{current} {result} {data}");
            Assert.True(SetGeometry("movie", 5, 0, 0, 1920, 1080) && SetGeometry("sports", 5, 0, 0, 960, 540));
            Assert.True(linker.SetVirtualScreenStateChangeCallback(done, (IntPtr)6));

            Assert.True(linker.RequestVirtualScreenStateChange("movie"));
            Assert.True(linker.RequestVirtualScreenStateChange("sports"));
            // A state with no defined geometry is refused, and the last report stays movie to
            // sports.
            Assert.False(linker.RequestVirtualScreenStateChange("never-defined"));
            Assert.True(linker.RemoveVirtualScreenStateChangeCallback(done));

            // The data pointer 6 given at registration is passed back unchanged.
            Assert.Equal("movie->sports Success 6", events[^1]);
        }

        [Fact]
        public void GeometryChangeReachesGeometryCallbacks()
        {
            GeometryChangedCB changed = (vs, controller, x, y, width, height, angle) => events.Add($"{vs} {controller} {x},{y} {width}x{height} {angle}");
            ParentControllerGeometryChangedCB parent = (vs, parentPid, child, x, y, width, height, angle) => events.Add($"parent {vs} {child}");
            Assert.True(linker.SetVirtualScreenGeometryChangedCallback(changed));
            Assert.True(linker.SetParentControllerGeometryChangedCallback(parent));

            Assert.True(SetGeometry("home", 6, 10, 20, 640, 360, 180));
            Assert.True(linker.AssignController(99, 6));
            Assert.True(SetGeometry("home", 6, 0, 0, 320, 180));
            Assert.True(linker.RemoveVirtualScreenGeometryChangedCallback(changed));
            Assert.True(linker.RemoveParentControllerGeometryChangedCallback(parent));
            Assert.True(SetGeometry("home", 6, 0, 0, 100, 100));

            // The controller is -1 until AssignController. A later geometry without an angle keeps
            // 180, and the parent callback fires only once a controller is set. Nothing is
            // reported after the callbacks are removed.
            Assert.Equal(new[] { "6 -1 10,20 640x360 180", "6 99 0,0 320x180 180", "parent 6 99" }, events);
        }

        [Fact]
        public void CallsForAnUnknownVirtualScreenFail()
        {
            float factor = 0;
            var type = VirtualScreenType.Fixed;

            Assert.False(linker.EnableVirtualScreen(15));
            Assert.False(linker.SetVirtualScreenLayer(15, VirtualScreenLayer.Above));
            Assert.False(linker.GetBitmapScaleFactor(15, ref factor));
            Assert.False(linker.GetVirtualScreenType(15, ref type));
            Assert.False(linker.DeleteVirtualScreen(15));
        }

        [Fact]
        public void GettersReturnWhatTheSettersStored()
        {
            float factor = 0;
            // Starts as Invalid, so the final assert shows the getter really wrote the stored
            // type.
            var type = VirtualScreenType.Invalid;
            Assert.True(SetGeometry("home", 7, 0, 0, 1280, 720));

            Assert.True(linker.SetBitmapScaleFactor(7, 1.5f) && linker.SetVirtualScreenType(7, VirtualScreenType.Fixed));
            Assert.True(linker.GetBitmapScaleFactor(7, ref factor) && linker.GetVirtualScreenType(7, ref type));
            Assert.Equal((1.5f, VirtualScreenType.Fixed), (factor, type));
        }
    }
}
