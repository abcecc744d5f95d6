using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Tizen.TV.Application.Window;
using Xunit;
using static TizenTvTests.NativeTriggers;
using Cursor = Tizen.TV.Application.Window.CursorMgrUtilExtension;

namespace TizenTvTests
{
    public class WindowTests
    {
        private const string Platform = "http://tizen.org/privilege/internal/default/platform";
        /// <summary>
        /// The status getters below are queried for this test's own process.
        /// </summary>
        private static readonly int Pid = System.Environment.ProcessId;

        [Fact]
        public void GrabbedKeyPressReachesEventSubscribers()
        {
            var pressed = new List<string>();
            EventHandler<KeyInputEventArgs> handler = (sender, e) => pressed.Add(e.KeyValue + ":" + e.Status);

            Assert.Equal(0, KeyInput.Init());
            KeyInput.AddKeys("Return", KeyMode.Exclusive);
            KeyInput.SetGrabbedKeys();
            KeyInput.Event += handler;
            // Only "Return" was grabbed, so this press is delivered and the stub returns 0, while
            // the "Up" press on the next line returns -1.
            Assert.Equal(0, capi_input_stub_press("Return", 0));
            Assert.Equal(-1, capi_input_stub_press("Up", 0));
            KeyInput.Event -= handler;
            // The handler is already detached here, and the test expects this "Return" call to
            // return -1.
            Assert.Equal(-1, capi_input_stub_press("Return", 1));
            KeyInput.UnsetGrabbedKeys();
            Assert.Equal(0, KeyInput.Deinit());

            // Only one entry is recorded: "Up" was never grabbed, and the last "Return" call came
            // after the handler was detached.
            Assert.Equal(new[] { "Return:Pressed" }, pressed);
            Assert.Equal((int)KeyCode.KeyOK, KeyInput.GetKeyCode("Return"));
        }

        [Fact]
        public void KeyCodeOfUnknownOrNullNameThrows()
        {
            Assert.Throws<InvalidOperationException>(() => KeyInput.GetKeyCode("NoSuchKey"));
            Assert.Throws<ArgumentNullException>(() => KeyInput.GetKeyCode(null));
        }

        [Fact]
        public void WindShowsHidesAndDeliversSignals()
        {
            var events = new List<string>();
            CbVisibilityChange visibility = (data, state) => events.Add(data + ":" + state);
            CbSignalDone signal = (data, name) => events.Add(data + ":" + name);
            CbSignalDone deleted = (data, name) => events.Add("deleted:" + name);
            Wind wind = Wind.Instance(WindType.Edje);

            Assert.True(wind.AddVisibilityChangeCallback(visibility, (IntPtr)7));
            Assert.True(wind.SetWindTitle("title"));
            Assert.True(wind.SetWindGeometry(0, 0, 640, 360));
            Assert.True(wind.MoveWind(10, 20) && wind.ResizeWind(320, 180));
            Assert.True(wind.SetWindParent(5) && wind.SetWindParentBelow(6) && wind.UnsetWindParent());
            Assert.True(wind.SetWindAlpha(true) && wind.SetWindLayer(WindLayer.NotificationHigh));
            Assert.True(wind.SetWindEdjeFile("/res/main.edj", "main"));
            Assert.True(wind.SetWindEdjeImageContent("icon", "/res/icon.png") && wind.SetWindEdjeText("label", "text"));
            Assert.True(wind.SetWindImageFile("/res/bg.png") && wind.SetWindBoostMode(true));
            Assert.True(wind.SetFocusSkip(true) && wind.SetIgnoreRotTransform(true));
            Assert.True(wind.SetAutoShow(true, 5, WindAutoShowVisibilityOption.VisibilityOn));
            Assert.True(wind.ShowWind());
            Assert.True(wind.AddWindEdjeSignalCallback("clicked", "button", deleted, (IntPtr)8));
            Assert.True(wind.AddWindEdjeSignalCallback("focused", "button", signal, (IntPtr)9));
            Assert.True(wind.EmitWindEdjeSignal("clicked", "button"));
            Assert.True(wind.HideWind());
            Assert.True(wind.DeleteWindEdjeSignalCallback("clicked", "button", deleted));
            Assert.True(wind.EmitWindEdjeSignal("clicked", "button"));
            Assert.True(wind.EmitWindEdjeSignal("focused", "button"));
            Assert.True(wind.DeleteVisibilityChangeCallback(visibility));
            Assert.True(wind.ShowWind());
            Assert.True(wind.DestroyWind());

            // HideWind reports FullyObscured to the visibility callback. The "clicked" emit after
            // its callback was deleted adds nothing. The final ShowWind adds nothing because the
            // visibility callback was removed.
            Assert.Equal(new[] { "7:UnObscured", "8:clicked", "7:FullyObscured", "9:focused" }, events);
            // A different object is expected for WindType.Img. It is destroyed here as well so it
            // does not outlive the test.
            Assert.NotSame(wind, Wind.Instance(WindType.Img));
            Assert.True(Wind.Instance(WindType.Img).DestroyWind());
        }

        [Fact]
        public void WintokToastTakesItsSettings()
        {
            Wintok toast = Wintok.Instance();

            // While the toast is alive, Instance keeps returning the same object.
            Assert.Same(toast, Wintok.Instance());
            Assert.True(toast.SetWintokText("Saved") && toast.SetWintokBackgroundColor(0, 0, 0, 200));
            Assert.True(toast.SetWintokImage("/res/ok.png") && toast.SetWintokDuration(3));
            Assert.True(toast.SetWintokFontStyle("Sans") && toast.SetWintokFontSize(28));
            Assert.True(toast.SetWintokFontColor(255, 255, 255, 255) && toast.SetWintokAnimation((int)WintokAnimationType.Default));
            Assert.True(toast.SetWintokGeometry(100, 100, 400, 80));
            Assert.True(toast.SetWintokTextAlign((int)WintokAlignDirection.Horizontal, (int)WintokAlignValue.Center, 4));
            Assert.True(toast.SetWintokAlign((int)WintokAlignDirection.Vertical, (int)WintokAlignValue.Botton, 20));
            Assert.True(toast.ShowWintok() && toast.HideWintok());
            // An alpha of 300 is rejected, while 200 is accepted above.
            Assert.False(toast.SetWintokBackgroundColor(0, 0, 0, 300));
            Assert.True(toast.DestroyWintok());
            // A directly constructed Wintok can also be destroyed.
            Assert.True(new Wintok().DestroyWintok());
        }

        [Fact]
        public void DeskZoomIsKeptAndHideDoneFiresOnce()
        {
            WindowUtilVd util = WindowUtilVd.Instance;
            double zoomX = 0, zoomY = 0;
            int offsetX = 0, offsetY = 0;
            var done = new List<string>();

            Assert.True(util.SetDeskZoom(1.5, 2.0, 10, 20));
            Assert.True(util.GetDeskZoom(ref zoomX, ref zoomY, ref offsetX, ref offsetY));
            Assert.Equal((1.5, 2.0, 10, 20), (zoomX, zoomY, offsetX, offsetY));

            // The first hide-done's callback registers again for the next one.
            HideDoneCB callback = null;
            callback = (data, pid) =>
            {
                done.Add(data + ":" + pid);
                if (done.Count == 1)
                    util.MonitorHideDone(pid, callback, data);
            };
            // The first delivery returns 1, and the status stays true because the callback
            // registered again. The second delivery clears the monitor, so the third delivery
            // finds nothing and returns 0.
            Assert.True(util.MonitorHideDone(4321, callback, (IntPtr)3));
            Assert.True(util.GetMonitorHideDoneStatus(4321));
            Assert.Equal(1, vd_win_util_stub_hide_done(4321));
            Assert.True(util.GetMonitorHideDoneStatus(4321));
            Assert.Equal(1, vd_win_util_stub_hide_done(4321));
            Assert.False(util.GetMonitorHideDoneStatus(4321));
            Assert.Equal(0, vd_win_util_stub_hide_done(4321));
            Assert.Equal(new[] { "3:4321", "3:4321" }, done);
        }

        [Fact]
        public void AmbientLinkerRaisesItsCallbacksAtTransitions()
        {
            var events = new List<string>();
            AmbientLinker linker = AmbientLinker.Instance();

            // The template-done callback fires during initialization with type 0, before any other
            // call.
            Assert.True(linker.InitializeAmbientLinkerEcore(
                (data, type) => events.Add("motion done " + type),
                (data, type) => events.Add("black " + type),
                (data, type) => events.Add("template done " + type),
                (data, type, message) => events.Add(data + " " + type + " " + message), (IntPtr)9));
            Assert.True(linker.SetAmbientLinkerWallpaper("/res/wallpaper.png"));
            Assert.True(linker.StartAmbientLinkerTransitionMotion(2));
            Assert.True(linker.DoneAmbientLinkerTransitionBlackProcess(2));
            // The black process can be marked done only once per transition, so a repeat returns
            // false.
            Assert.False(linker.DoneAmbientLinkerTransitionBlackProcess(2));
            Assert.True(linker.SetAmbientLinkerMessage("hello"));
            linker.FinalizeAmbientLinker();

            // The reply callback receives the data pointer 9 that was given at initialization.
            Assert.Equal(new[] { "template done 0", "black 2", "motion done 2", "9 reply hello" }, events);
            // After finalization, Instance returns a new, uninitialized linker, which rejects
            // messages.
            Assert.NotSame(linker, AmbientLinker.Instance());
            Assert.False(AmbientLinker.Instance().SetAmbientLinkerMessage("not initialized"));
        }

        [Fact]
        public void CompUtilGivesMaxResolution()
        {
            // These are unmanaged int-sized buffers for the native out-parameters. They are freed
            // in finally even when an assert fails.
            IntPtr width = Marshal.AllocHGlobal(sizeof(int)), height = Marshal.AllocHGlobal(sizeof(int));
            try
            {
                Assert.Equal(0, new CompUtil().GfxGetMaxResolution(width, height));
                Assert.Equal((3840, 2160), (Marshal.ReadInt32(width), Marshal.ReadInt32(height)));
            }
            finally
            {
                Marshal.FreeHGlobal(width);
                Marshal.FreeHGlobal(height);
            }
        }

        [Fact]
        public void CompUtilChecksPlatformPrivilegeAtEachConstruction()
        {
            new CompUtil();
            // The privilege is checked on every construction: the first one succeeds, and the same
            // call fails once the privilege is withdrawn.
            TestSettings.WithoutPrivilege(Platform, () => Assert.Throws<UnauthorizedAccessException>(() => new CompUtil()));
        }

        [Fact]
        public void CursorAndTouchStatusFollowTheSetters()
        {
            Cursor cursor = Cursor.Instance;

            Assert.Equal(1, cursor.SetCursorThemeName("default"));
            Assert.Equal(1, cursor.SetCursorFromName("arrow"));
            cursor.EnableMouseInfo = true;
            Assert.True(cursor.EnableMouseInfo);
            Assert.Equal(1, cursor.MousePointerAlter(1, IntPtr.Zero));
            Assert.Equal(1, cursor.MousePointerSupport(Cursor.MouseSupport.DISABLE, IntPtr.Zero));
            // The support status of this process follows the last MousePointerSupport call: 0
            // after DISABLE, 1 after ENABLE.
            Assert.Equal(0, cursor.GetMouseSupportStatus(Pid));
            Assert.Equal(1, cursor.MousePointerSupport(Cursor.MouseSupport.ENABLE, IntPtr.Zero));
            Assert.Equal(1, cursor.GetMouseSupportStatus(Pid));
            Assert.Equal(1, cursor.MousePointerNotAllow(1, IntPtr.Zero));
            // While the mouse pointer is not allowed, resource 12 reports no mouse support.
            Assert.Equal(0, cursor.GetMouseTouchSupportStatusbyResID(12, Cursor.DevClass.Mouse));
            Assert.Equal(1, cursor.MousePointerNotAllow(0, IntPtr.Zero));
            Assert.Equal(1, cursor.TouchSupport(Cursor.TouchState.TOUCH_DISABLE, IntPtr.Zero));
            Assert.Equal(0, cursor.GetTouchSupportStatus(Pid));
            Assert.Equal(1, cursor.TouchNotAllow(Cursor.TouchState.TOUCH_ENABLE, IntPtr.Zero));
            Assert.Equal(0, cursor.GetMouseTouchSupportStatusbyResID(12, Cursor.DevClass.Touch));
            Assert.Equal(1, cursor.TouchNotAllow(Cursor.TouchState.TOUCH_DISABLE, IntPtr.Zero));
            // A negative pid gives -1.
            Assert.Equal(-1, cursor.GetTouchSupportStatus(-5));
            // Only Mouse and Touch are answered per resource, so Keyboard gives -1.
            Assert.Equal(-1, cursor.GetMouseTouchSupportStatusbyResID(12, Cursor.DevClass.Keyboard));
        }

        [Fact]
        public void CursorEventsReachTheirSubscribers()
        {
            Cursor cursor = Cursor.Instance;
            var events = new List<string>();
            Cursor.ButtonUpDelegate buttonUp = (dev, id, x, y) => events.Add($"up {dev} {id} {x},{y}");
            Cursor.MouseButtonDownDelegate mouseDown = (button, x, y) => events.Add($"mouse {button} {x},{y}");
            Cursor.PointerStateChangeDelegate pointer = state => events.Add("pointer " + state);
            Cursor.MouseButtonDownSkippedDelegate skipped = (dev, idx, x, y) => events.Add($"skipped {dev}");
            Cursor.LastInputdeviceDelegate last = dev => events.Add("last " + dev);
            cursor.MouseButtonDown += mouseDown;
            cursor.PointerStateChange += pointer;
            cursor.MouseButtonDownSkipped += skipped;
            cursor.LastInputDevice += last;

            // ButtonUp is given directly to the register call, while the other callbacks are
            // subscribed as events above.
            Assert.Equal(1, cursor.RegisterButtonUpEvent(Cursor.CallbackState.CB_ENABLE, buttonUp));
            Assert.Equal(1, cursor.RegisterButtonDownEvent(Cursor.CallbackState.CB_ENABLE, (dev, id, x, y) => events.Add($"down {dev}")));
            Assert.Equal(1, cursor.SetTouchMouseSupportChangeCallback(Cursor.CallbackState.CB_ENABLE, (dev, pid, res, support) => events.Add($"support {dev} {pid} {res} {support}")));
            Assert.Equal(1, cursor.RegisterButtonDownSkippedWithResIdEvent(Cursor.CallbackState.CB_ENABLE, (dev, idx, x, y, res) => events.Add($"skipped res {res}")));
            vd_win_util_stub_mouse_button_down(1, 5, 6);
            // As the expected list shows, a first argument of 1 raises button-down and 0 raises
            // button-up.
            vd_win_util_stub_button(1, 4, 2, 7, 8);
            vd_win_util_stub_button(0, 4, 2, 7, 8);
            vd_win_util_stub_button_down_skipped(3, 0, 1, 1, 44);
            vd_win_util_stub_pointer_state(0);
            vd_win_util_stub_touch_mouse_support(4, 77, 44, 1);
            vd_win_util_stub_last_input_device(2);
            Assert.Equal(Cursor.DevClass.Keyboard, cursor.CursorManagerGetLastInputDevice());
            Assert.Equal(1, cursor.RegisterButtonUpEvent(Cursor.CallbackState.CB_DISABLE, buttonUp));
            // Button-up was disabled just above, so this call adds nothing.
            vd_win_util_stub_button(0, 4, 2, 7, 8);
            cursor.MouseButtonDown -= mouseDown;
            cursor.PointerStateChange -= pointer;
            cursor.MouseButtonDownSkipped -= skipped;
            cursor.LastInputDevice -= last;
            // All handlers are detached by now, so this pointer change is not recorded.
            vd_win_util_stub_pointer_state(1);

            // One button-down-skipped report reaches both the plain skipped event and the
            // resource-id callback.
            Assert.Equal(new[] { "mouse Left 5,6", "down Touch", "up Touch 2 7,8", "skipped Mouse", "skipped res 44",
                "pointer 0", "support Touch 77 44 1", "last Keyboard" }, events);
        }

        [Fact]
        public void ConnectedInputDevicesAreReported()
        {
            // The stub sets the connected device mask that the queries below read back.
            vd_win_util_stub_connect_input_devices((uint)InputDevices.KeyboardAndMouse);
            Assert.Equal(InputDevices.KeyboardAndMouse, InputDevice.GetPhysicallyConnectedInputDevices());
            Assert.True(InputDevice.IsKeyboardOrMouseConnected());

            // With no hardware device connected, neither keyboard nor mouse counts as connected.
            vd_win_util_stub_connect_input_devices((uint)InputDevices.NoHwDevice);
            Assert.False(InputDevice.IsKeyboardOrMouseConnected());
        }
    }
}
