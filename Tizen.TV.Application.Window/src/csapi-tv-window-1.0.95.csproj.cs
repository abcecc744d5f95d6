using System;
using System.Linq;
using System.Reflection.Emit;
using Tizen;
using Tizen.TV.Security;
namespace Tizen.TV.Application.Window {
	/// <summary>
	/// This is a managed implementation of VirualScreenGeometry structure from native
	/// Ambient Library.
	/// </summary>
	/// <since_tizen> 9 </since_tizen>
	public struct VirtualScreenGeometry {
		public int vs;
		VirtualScreenRect rect;
		public int angle;

		/// <summary>
		/// The rectangle is private and is filled field by field. Angle defaults to 0 when omitted.
		/// </summary>
		public VirtualScreenGeometry (int vs, int x, int y, int width, int height, int angle = 0) {
			this.vs = vs;
			this.rect.x = x;
			this.rect.y = y;
			this.rect.width = width;
			this.rect.height = height;
			this.angle = angle;
		}
	}

	/// <summary>
	/// This is the central class which provide Ambient Linker & Zen Ambient Manager functionalities.
	/// The client provide certain callback implementation which are gets called as a result of
	///  these functions. The client application has can register certain callback to listen to events
	/// from Ambient Manager.
	/// </summary>
	/// <since_tizen> 9 </since_tizen>
	public class AmbientLinker {
		private static AmbientLinker instance = null;
		private static object ambientLock = new object();
		/// <summary>
		/// This is shared by every method of the instance and overwritten by each native call, so
		/// it only holds the result of the most recent call.
		/// </summary>
		int ret;
		private const string LogTag = "Tizen.TV.Application.Window";
		/// <summary>
		/// Each native wrapper forwards to the delegate the client passed at initialization. The
		/// null-conditional invoke means a client that passed null for that callback simply gets no
		/// event.
		/// </summary>
		private void NativeTransitionMotionDoneCallback (IntPtr userData, int type) {
			Log.Info(LogTag, "Internal motionDoneCb callback");
			transitionMotionDoneCallback?.Invoke (userData, type);
		}

		private void NativeTransitionBlackCallback (IntPtr userData, int type) {
			Log.Info(LogTag, "Internal blackCb callback");
			transitionBlackCallback?.Invoke (userData, type);
		}

		private void NativeTemplateEffectDoneCallback (IntPtr userData, int type) {
			Log.Info(LogTag, "Internal templateEffectDoneCb callback");
			templateEffectDoneCallback?.Invoke (userData, type);
		}

		private void NativeMessageCallback (IntPtr userData, string type, string data) {
			Log.Info(LogTag, "Internal msgCb callback");
			messageCallback?.Invoke (userData, type, data);
		}

		private TransitionMotionDoneCallback transitionMotionDoneCallback = null;
		private TransitionBlackCallback transitionBlackCallback = null;
		private TemplateEffectDoneCallback templateEffectDoneCallback = null;
		private MessageCallback messageCallback = null;

		/// <summary>
		/// These are the delegates actually handed to native code. Holding them in instance fields
		/// keeps the garbage collector from reclaiming them while native code still holds their
		/// function pointers.
		/// </summary>
		private Interop.AmbientLinker.NativeTransitionMotionDoneCallback nativeTransitionMotionDoneCallback = null;
		private Interop.AmbientLinker.NativeTransitionBlackCallback nativeTransitionBlackCallback = null;
		private Interop.AmbientLinker.NativeTemplateEffectDoneCallback nativeTemplateEffectDoneCallback = null;
		private Interop.AmbientLinker.NativeMessageCallback nativeMessageCallback = null;


		/// <summary>
		/// Method for internal use only. Use static Instance method to retive
		/// object for this class. This method will internally throw UnauthorizedAccessException
		/// if the process does not have rights to call
		/// http://tizen.org/privilege/internal/default/platform
		/// </summary>
		/// <since_tizen> 9 </since_tizen>
		protected AmbientLinker () {
			// The check runs before anything else, so an unprivileged process gets no instance and
			// no native delegates.
			if (!PrivilegeUtil.IsAllowedStatic ("http://tizen.org/privilege/internal/default/platform"))
				throw new UnauthorizedAccessException("Required permission was not declared");
			Log.Info(LogTag, "Plaform privilege is set");
			// The wrappers are built once per instance, after the privilege check, so every
			// InitializeAmbientLinkerEcore call passes the same native delegates.
			nativeTransitionMotionDoneCallback = new Interop.AmbientLinker.NativeTransitionMotionDoneCallback (NativeTransitionMotionDoneCallback);
			nativeTransitionBlackCallback = new Interop.AmbientLinker.NativeTransitionBlackCallback (NativeTransitionBlackCallback);
			nativeTemplateEffectDoneCallback = new Interop.AmbientLinker.NativeTemplateEffectDoneCallback (NativeTemplateEffectDoneCallback);
			nativeMessageCallback = new Interop.AmbientLinker.NativeMessageCallback (NativeMessageCallback);
		}

		/// <summary>
		/// This is a public static method which will return the object of this class.
		/// Only one object is supported globally for one process.
		/// </summary>
		/// <since_tizen> 9 </since_tizen>
		public static AmbientLinker Instance () {
			// This is double-checked creation. The outer test skips the lock once an instance
			// exists, and the inner test stops two threads that both saw null from each building
			// one.
			if (instance == null) {
				lock (ambientLock) {
					if (instance == null) {
						instance = new AmbientLinker (); // thread-safe
					}
				}
			}
			return instance;
		}

		/// <summary>
		/// This method initializes the ambient linker.
		/// </summary>
		/// <since_tizen> 9 </since_tizen>
		public bool InitializeAmbientLinkerEcore (TransitionMotionDoneCallback motionDoneCb, TransitionBlackCallback blackCb, 
			TemplateEffectDoneCallback templateEffectDoneCb, MessageCallback msgCb, IntPtr userData) {
			try {
				// The client callbacks are stored before the native call, so an event raised
				// during initialization already reaches them. Calling this again replaces all four
				// callbacks at once.
				transitionMotionDoneCallback = motionDoneCb;
				transitionBlackCallback = blackCb;
				templateEffectDoneCallback = templateEffectDoneCb;
				messageCallback = msgCb;

				// Native code receives the wrapper delegates, never the client's own, so the
				// client callbacks can be swapped without registering with native code again.
				ret = Interop.AmbientLinker.InitializeAmbientLinkerEcore (nativeTransitionMotionDoneCallback, nativeTransitionBlackCallback, nativeTemplateEffectDoneCallback, nativeMessageCallback, userData);

				Log.Info(LogTag, "InitializeAmbientLinkerEcore Called Ret: " + ret.ToString());
				// Only a native return of exactly 1 counts as success. Any other value, or any
				// exception, yields false.
				return (ret == 1) ? true : false;
			} catch (Exception e) {
				Log.Error(LogTag, "Failed to call InitializeAmbientLinkerEcore: " + e.Message);
			}

			return false;
		}

		/// <summary>
		/// Removes the references to all callback and unset the singleton instance.
		/// </summary>
		/// <since_tizen> 9 </since_tizen>
		public void FinalizeAmbientLinker () {
			try {
				// This runs only if the native finalize call returns without throwing.
				Interop.AmbientLinker.FinalizeAmbientLinker ();
				Log.Info(LogTag, "FinalizeAmbientLinker Called");
				// After this, the next Instance() call builds a new object, which repeats the
				// privilege check and creates new native delegates.
				instance = null;
			} catch (Exception e) {
				Log.Error(LogTag, "Failed to Call FinalizeAmbientLinker:  " + e.Message);
			}
		}

		/// <summary>
		/// This class sets the Wallpaper asscoaited with this Window.
		/// </summary>
		/// <since_tizen> 9 </since_tizen>
		public bool SetAmbientLinkerWallpaper (string path) {
			try {
				// A return of 1 means success, as in the other setters here. Exceptions are logged
				// and reported as false.
				ret = Interop.AmbientLinker.SetAmbientLinkerWallpaper (path);
				Log.Info(LogTag, "SetAmbientLinkerWallpaper Called Ret: " + ret.ToString());
				return (ret == 1) ? true : false;
			} catch (Exception e) {
				Log.Error(LogTag, "Failed to call SetAmbientLinkerWallpaper: " + e.Message);
			}

			return false;
		}

		/// <summary>
		/// This class starts the Transition Motion if configured in Zen Ambient Policy.
		/// </summary>
		/// <since_tizen> 9 </since_tizen>
		public bool StartAmbientLinkerTransitionMotion (uint type) {
			try {
				// The type value goes to native code unchecked.
				ret = Interop.AmbientLinker.StartAmbientLinkerTransitionMotion (type);
				Log.Info(LogTag, "StartAmbientLinkerTransitionMotion Called Ret: " + ret.ToString());
				return (ret == 1) ? true : false;
			} catch (Exception e) {
				Log.Error(LogTag, "Failed to call StartAmbientLinkerTransitionMotion: " + e.Message);
			}

			return false;
		}

		/// <summary>
		/// This class completes the Transition Black Process.
		/// </summary>
		/// <since_tizen> 9 </since_tizen>
		public bool DoneAmbientLinkerTransitionBlackProcess (uint type) {
			try {
				ret = Interop.AmbientLinker.DoneAmbientLinkerTransitionBlackProcess (type);

				Log.Info(LogTag, "DoneAmbientLinkerTransitionBlackProcess Called Ret: " + ret.ToString());
				return (ret == 1) ? true : false;
			} catch (Exception e) {
				Log.Error(LogTag, "Failed to call DoneAmbientLinkerTransitionBlackProcess: " + e.Message);
			}

			return false;
		}

		/// <summary>
		/// This class sets the Message.
		/// </summary>
		/// <since_tizen> 9 </since_tizen>
		public bool SetAmbientLinkerMessage (string msg) {
			try {
				ret = Interop.AmbientLinker.SetAmbientLinkerMessage (msg);

				Log.Info(LogTag, "SetAmbientLinkerMessage Called Ret: " + ret.ToString());
				return (ret == 1) ? true : false;
			} catch (Exception e) {
				Log.Error(LogTag, "Failed to call SetAmbientLinkerMessage: " + e.Message);
			}

			return false;
		}
	}

	/// <summary>
	/// Provides access to graphics composition utilities such as the maximum supported resolution.
	/// </summary>
	/// <privlevel>public</privlevel>
	/// <privilege>http://tizen.org/privilege/internal/default/platform</privilege>
	/// <class>
	///		<subtamplate type="OverView">
	///			<p> </p>
	///		</subtamplate>
	///		<subtamplate type="Example" href="../../../guides/tv/util-guide.md">
	///			<p> </p>
	///		</subtamplate>
	///	</class>
	public class CompUtil {
		/// <summary>
		/// Creates the utility object. This method will internally throw UnauthorizedAccessException
		/// if the process does not have rights to call
		/// http://tizen.org/privilege/internal/default/platform
		/// </summary>
		/// <since_tizen> 9 </since_tizen>
		public CompUtil () {
			// This is not a singleton, so every construction repeats the privilege check.
			if (!PrivilegeUtil.IsAllowedStatic("http://tizen.org/privilege/internal/default/platform"))
				throw new UnauthorizedAccessException("Required permission was not declared");
		}

		/// <summary>
		/// Retrieves the maximum resolution
		/// </summary>
		/// <param name="maxWidth">[out] maxWidth For maximum supported screen width</param>
		/// <param name="maxHeight">[out] maxHeight For maximum supported screen height</param>
		public int GfxGetMaxResolution (IntPtr maxWidth, IntPtr maxHeight) {
			// Native code writes the width and height through these pointers. The caller must
			// supply writable memory for each, and the native status code is returned unchanged.
			return Interop.CompUtil.GfxGetMaxResolution (maxWidth, maxHeight);
		}
	}


	/// <summary>
	/// Provides mouse pointer, touch and cursor control from the native
	/// CursorMgr Library.
	/// </summary>
	/// <privlevel>public</privlevel>
	/// <privilege>http://tizen.org/privilege/internal/default/platform</privilege>
	/// <class>
	///		<subtamplate type="OverView">
	///			<p> <b>CursorMgrUtilExtension</b> </p>
	///			This class provides control for mouse pointer
	///			like showing, hiding, cursor setting icon etc, for an Ecore wayland window.
	///			<p> </p>
	///		</subtamplate>
	///		<subtamplate type="Example" href="../../../guides/tv/util-guide.md">
	///			<p> </p>
	///		</subtamplate>
	///	</class>
	public class CursorMgrUtilExtension {

		private static CursorMgrUtilExtension instance = null;
		private const string LogTag = "Tizen.TV.Application.Window";
		private bool isMouseInfoEnabled = false;
		private static readonly object cursorInfoUtilVdLock = new object();

		/// <summary>
		/// Represent the cursor mouse button state.
		/// </summary>
		public enum MouseButton : uint
		{
			Left = 1,   /**< Left button. */
			Middle = 2, /**< Middle button. */
			Right = 3,  /**< Right button. */
		}

		/// <summary>
		/// Cursor Mouse Support.
		/// </summary>
		public enum MouseSupport
		{
			DISABLE = 0,	/**< Mouse Disable support for window */
			ENABLE = 1,		/**< Mouse Enable support for window */
		}

		/// <summary>
		/// Cursor Touch State.
		/// </summary>
		public enum TouchState
		{
			TOUCH_DISABLE = 0,  /**< Touch Disable support for window */
			TOUCH_ENABLE = 1,   /**< Touch Enable support for window */
		}

		/// <summary>
		/// The numeric values are significant, because native integers are cast straight to this
		/// enum.
		/// </summary>
		public enum DevClass : uint {
			None = 0,
			Seat = 1,
			Keyboard = 2,
			Mouse = 3,
			Touch = 4,
			Galaxy = 5
		}

		/// <summary>
		/// These fields are readonly and owned by the singleton. No path clears that singleton, so
		/// the native callbacks stay reachable for the life of the process.
		/// </summary>
		private readonly Interop.CursorMgrUtilExtension.NativeMouseButtonDownCB nativeMouseButtonDownCallback;
		private readonly Interop.CursorMgrUtilExtension.NativeButtonUpCB nativeButtonUpCallback;
		private readonly Interop.CursorMgrUtilExtension.NativeButtonDownCB nativeButtonDownCallback;
		private readonly Interop.CursorMgrUtilExtension.NativePointerStateChangeCB nativePointerStateChangeCallback;
		private readonly Interop.CursorMgrUtilExtension.NativeMouseButtonDownSkippedChangeCB nativeMouseButtonDownSkippedCallback;
		private readonly Interop.CursorMgrUtilExtension.NativeLastInputDeviceCB nativeLastInptDeviceCallback;
		private readonly Interop.CursorMgrUtilExtension.NativeTouchMouseSupportChangeCB nativeTouchMouseSupportChangeCallback;
		private readonly Interop.CursorMgrUtilExtension.NativeButtonDownSkippedWithResIdCB nativeButtonDownSkippedWithResIdCallback;

		public delegate void ButtonUpDelegate(DevClass devClass, int deviceId, int xPos, int yPos);
		public delegate void ButtonDownDelegate(DevClass devClass, int deviceId, int xPos, int yPos);
		public delegate void MouseButtonDownDelegate(MouseButton button, int xPos, int yPos);
		public delegate void PointerStateChangeDelegate(int state);
		public delegate void MouseButtonDownSkippedDelegate(DevClass devClass, int Idx, int xPos, int yPos);
		public delegate void LastInputdeviceDelegate(DevClass devClass);
		public delegate void TouchMouseSupportChangeDelegate(DevClass devClass, int pid, int resId, int support);
		public delegate void ButtonDownSkippedWithResIdDelegate(int devClass, int Idx, int xPos, int yPos, int resId);

		public enum CallbackState {
			CB_DISABLE = 0,
			CB_ENABLE,
		}

		public event MouseButtonDownDelegate MouseButtonDown;
		public event ButtonUpDelegate ButtonUp;
		public event ButtonDownDelegate ButtonDown;
		public event PointerStateChangeDelegate PointerStateChange;
		public event MouseButtonDownSkippedDelegate MouseButtonDownSkipped;
		public event LastInputdeviceDelegate LastInputDevice;
		public event TouchMouseSupportChangeDelegate TouchMouseSupportChange;
		public event ButtonDownSkippedWithResIdDelegate ButtonDownSkippedWithResId;

		/// <summary>
		/// Method for internal use only. Use static Instance property to retive
		/// object for this class. This method will internally throw UnauthorizedAccessException
		/// if the process does not have rights to call
		/// http://tizen.org/privilege/internal/default/platform
		/// </summary>
		/// <since_tizen> 9 </since_tizen>
		private CursorMgrUtilExtension () { 
			if (!PrivilegeUtil.IsAllowedStatic ("http://tizen.org/privilege/internal/default/platform"))
				throw new UnauthorizedAccessException("Required permission was not declared");

			// All eight wrappers are created up front, but only the four below are registered with
			// native code at construction.
			nativeMouseButtonDownCallback = new Interop.CursorMgrUtilExtension.NativeMouseButtonDownCB (OnMouseButtonDownCallback);
			nativePointerStateChangeCallback = new Interop.CursorMgrUtilExtension.NativePointerStateChangeCB (OnPointerStateChangeCallback);
			nativeMouseButtonDownSkippedCallback = new Interop.CursorMgrUtilExtension.NativeMouseButtonDownSkippedChangeCB (OnMouseButtonDownSKippedCallback);
			nativeLastInptDeviceCallback = new Interop.CursorMgrUtilExtension.NativeLastInputDeviceCB (InputDeviceCallback);
			nativeButtonUpCallback = new Interop.CursorMgrUtilExtension.NativeButtonUpCB (OnButtonUpCallback);
			nativeButtonDownCallback = new Interop.CursorMgrUtilExtension.NativeButtonDownCB (OnButtonDownCallback);
			nativeTouchMouseSupportChangeCallback = new Interop.CursorMgrUtilExtension.NativeTouchMouseSupportChangeCB (OnTouchMouseSupportChangeCallback);
			nativeButtonDownSkippedWithResIdCallback = new Interop.CursorMgrUtilExtension.NativeButtonDownSkippedWithResIdCB (OnButtonDownSkippedWithResIdCallback);

			// Mouse button down, pointer state, button-down-skipped and last-input-device events
			// flow from the moment the instance exists. Button up, button down, touch/mouse
			// support change and skipped-with-resId events are only wired up by their Register/Set
			// methods.
			Interop.CursorMgrUtilExtension.SetMouseButtonDownCallback(nativeMouseButtonDownCallback);
			Interop.CursorMgrUtilExtension.SetPointerStateCallback (nativePointerStateChangeCallback);
			Interop.CursorMgrUtilExtension.SetMouseButtonDownSkippedCallback (nativeMouseButtonDownSkippedCallback);
			Interop.CursorMgrUtilExtension.SetCursorManagerLastInputDeviceCallback (nativeLastInptDeviceCallback);
		}

		/// <summary>
		/// This is a public static property which will return the object of this class.
		/// Only one object is supported globally for one process.
		/// </summary>
		/// <since_tizen> 9 </since_tizen>
		public static CursorMgrUtilExtension Instance {
			get {
				// This is double-checked creation under a dedicated lock object, the same scheme
				// AmbientLinker uses.
				if (instance == null) {
					lock (cursorInfoUtilVdLock) {
						if (instance == null) {
							instance = new CursorMgrUtilExtension (); // thread-safe
						}
					}
				}
				return instance;
			}
		}

		///<summary>
		/// Activate/suspend mouse info to given pid             
		///</summary>
		/// <param name="enable">[in] status</param>
		/// <remarks>This function is used to active/suspend mouse info to given pid</remarks>
		/// <since_tizen> 9 </since_tizen>
		public bool EnableMouseInfo {
			get {return isMouseInfoEnabled;}
			set{
				// Setting the value it already holds does not reach native code.
				if(isMouseInfoEnabled != value)
				{
					// Convert.ToUInt32 maps true to 1 and false to 0.
					int ret = Interop.CursorMgrUtilExtension.SetMouseInfo(Convert.ToUInt32(value));
					// Only -1 is treated as failure here. The cached flag keeps its old value then,
					// so a later set to the same value calls native code again.
					if (ret == -1){
							Log.Debug(LogTag, "Failed to set EnableMouseInfo to value" +value);
					}
					else isMouseInfoEnabled = value;
				}
			}
		}


		void OnMouseButtonDownCallback (Int32 buttonId, Int32 xPos, Int32 yPos) {
			// The native button id is cast without validation, so values outside 1 to 3 arrive as
			// unnamed MouseButton values.
			MouseButtonDown?.Invoke ((MouseButton)buttonId, xPos, yPos);
		}

		void OnButtonUpCallback (DevClass devClass, Int32 deviceId, Int32 xPos, Int32 yPos) {
			ButtonUp?.Invoke (devClass, deviceId, xPos, yPos);
		}

		void OnButtonDownCallback (DevClass devClass, Int32 deviceId, Int32 xPos, Int32 yPos) {
			ButtonDown?.Invoke (devClass, deviceId, xPos, yPos);
		}

		void OnPointerStateChangeCallback (Int32 state) {
			PointerStateChange?.Invoke (state);
		}

		void OnMouseButtonDownSKippedCallback (Int32 devClass, Int32 Idx, Int32 xPos, Int32 yPos) {
			// The raw integer is cast to DevClass without validation, so values beyond 5 pass
			// through as unnamed members.
			MouseButtonDownSkipped?.Invoke ((DevClass)devClass, Idx, xPos, yPos);
		}

		void InputDeviceCallback(Int32 devClass) {
			LastInputDevice?.Invoke((DevClass)devClass);
		}

		void OnTouchMouseSupportChangeCallback(DevClass devClass, Int32 pId, Int32 resId, Int32 support) {
			TouchMouseSupportChange?.Invoke(devClass, pId, resId, support);
		}

		void OnButtonDownSkippedWithResIdCallback(Int32 devClass, Int32 Idx, Int32 xPos, Int32 yPos, Int32 resId) {
			// Unlike the other handlers, devClass reaches subscribers as a raw int, not a
			// DevClass.
			ButtonDownSkippedWithResId?.Invoke(devClass, Idx, xPos, yPos, resId);
		}
		///<summary>
		/// Set Cursor Theme Name.
		///</summary>
		/// <remarks>This API is used to set cursor cursor theme name.</remarks>
		/// <param name="cursorThemeName">[in] Cursor Theme name.</param>
		/// <returns>Returns 1 on success, 0 on failure.</returns>
		/// <since_tizen> 9 </since_tizen>
		public Int32 SetCursorThemeName (string cursorThemeName) {
			return Interop.CursorMgrUtilExtension.SetCursorThemeName(cursorThemeName);
		}

		///<summary>
		/// Use to change the cursor on the window from an existing cursor set.            
		///</summary>
		///<remarks>This function is used to set mouse cursor icon based on name of required cursor icon</remarks>
		/// <param name="cursorName">[in] Cursor Name.</param>
		/// <returns>Returns 1 on success, 0 on failure.</returns>
		/// <since_tizen> 9 </since_tizen>
		public int SetCursorFromName (string cursorName) {
			return Interop.CursorMgrUtilExtension.SetCursorFromName(cursorName);
		}		

		///<summary>
		/// Get the last input device.            
		///</summary>
		///<returns><see cref="CursorMgrUtilExtension.DevClass"/></returns>
		/// <since_tizen> 9 </since_tizen>
		public CursorMgrUtilExtension.DevClass CursorManagerGetLastInputDevice () {
			return Interop.CursorMgrUtilExtension.CursorManagerGetLastInputDevice();
		}

		///<summary>
		/// Mouse pointer state. Disable, Enable             
		///</summary>
		///<remarks>This API is used to enable or disable mouse pointer</remarks>
		/// <remarks>OwnerState : Over ride</remarks>
		/// <param name="enable">[in] Enable (1), Disable (0)</param>
		/// <param name="ecore_wl2_win">[in] Wayland surface</param>
		/// <returns>Returns 1 on success, 0 on failure</returns>
		/// <since_tizen> 9 </since_tizen>
		public int MousePointerAlter (int enable, IntPtr ecore_wl2_win) {
			int ret = Interop.CursorMgrUtilExtension.MousePointerAlter(enable, ecore_wl2_win);
			// For this setter, a return of 0 is failure. For the status getters below, -1 is
			// failure.
			if (ret == 0) {
				Log.Error (LogTag, "Failed to call MousePointerAlter");
			}
			return ret;
		}

		///<summary>
		/// Sets mouse pointer state that is not allowed.                
		///</summary>
		///<remarks>This API is used to enable or disable mouse pointer</remarks>
		/// <remarks>OwnerState : Notallow</remarks>
		/// <param name="enable">[in] Enable (1), Disable (0)</param>
		/// <param name="ecore_wl2_win">[in] Wayland surface</param>
		/// <returns>Returns 1 on success, 0 on failure.</returns>
		/// <since_tizen> 9 </since_tizen>
		public int MousePointerNotAllow (int enable, IntPtr ecore_wl2_win) {
			int ret = Interop.CursorMgrUtilExtension.MousePointerNotAllow(enable, ecore_wl2_win);
			if (ret == 0) {
				Log.Error (LogTag, "Failed to call MousePointerNotAllow");
			}
			return ret;
		}

		///<summary>
			/// When the mouse pointer is not set for a specific process, it returns the current status of the mouse pointer.
		///</summary>
		///<remarks>This API is used to get mouse pointer status</remarks>
		/// <remarks>OwnerState : Default</remarks>
		/// <param name="pid">[in] Process Id </param>
		/// <returns>Returns pointer status, when success. Returns -1, when failed.</returns>
		/// <since_tizen> 9 </since_tizen>
		public int GetMouseSupportStatus (int pid) {
			int ret = Interop.CursorMgrUtilExtension.GetMouseSupportStatus(pid);
			// Any value other than -1 is passed back to the caller as the status.
			if (ret == -1) {
				Log.Error (LogTag, "Failed to call GetMouseSupportStatus");
			}

			return ret;
		}	

		///<summary>
		/// Allow mouse pointer state. Disable, Enable             
		///</summary>
		///<remarks>This API is used to enable or disable mouse pointer</remarks>
		/// <remarks>OwnerState : Default</remarks>
		/// <param name="type">[in] Enable, Disable</param>
		/// <param name="ecore_wl2_win">[in] Wayland surface</param>
		/// <returns>Returns 1 on success, 0 on failure.</returns>
		/// <since_tizen> 9 </since_tizen>
		public int MousePointerSupport (MouseSupport type, IntPtr ecore_wl2_win) {
			int ret = Interop.CursorMgrUtilExtension.MousePointerSupport(type,ecore_wl2_win);
			if (ret == 0) {
				Log.Error (LogTag, "Failed to call MouseSupportStatus");
			}
			return ret;
		}

		///<summary>
		/// Sets touch state is Not Allowed, Disable.             
		///</summary>
		///<remarks>This API is used to set touch state is not allowed and disable</remarks>
		/// <remarks>OwnerState : Notallow</remarks>
		/// <param name="type">[in] Disable, NotAllow</param>
		/// <param name="ecore_wl2_win">[in] Wayland surface</param>
		/// <returns>Returns 1 on success, 0 on failure.</returns>
		/// <since_tizen> 9 </since_tizen>
		public int TouchNotAllow (TouchState type, IntPtr ecore_wl2_win) {
			int ret = Interop.CursorMgrUtilExtension.TouchNotAllow(type,ecore_wl2_win);
			if (ret == 0) {
				Log.Error (LogTag, "Failed to call TouchNotAllow");
			}
			return ret;
		}

		///<summary>
			/// When the touch state is not set for a specific process, it returns the current touch support status.
		///</summary>
		///<remarks>This API is used to get touch support status</remarks>
		/// <remarks>OwnerState : Default</remarks>
		/// <param name="pid">[in] Process Id</param>
		/// <returns>Returns touch status, when success. Returns -1, when failed.</returns>
		/// <since_tizen> 9 </since_tizen>
		public int GetTouchSupportStatus (int pid) {
			int ret = Interop.CursorMgrUtilExtension.GetTouchSupportStatus(pid);
			if (ret == -1) {
				Log.Error (LogTag, "Failed to call GetTouchSupportStatus");
			}

			return ret;
		}	

		///<summary>
		/// Sets touch state is enable, disable.             
		///</summary>
		///<remarks>This API is used to enable or disable touch</remarks>
		/// <remarks>OwnerState : Default</remarks>
		/// <param name="type">[in] TouchState</param>
		/// <param name="ecore_wl2_win">[in] Wayland surface</param>
		/// <returns>Returns 1 on success, 0 on failure.</returns>
		/// <since_tizen> 9 </since_tizen>
		public int TouchSupport (TouchState type, IntPtr ecore_wl2_win) {
			int ret = Interop.CursorMgrUtilExtension.TouchSupport(type, ecore_wl2_win);
			if (ret == 0) {
				Log.Error (LogTag, "Failed to call TouchSupport");
			}
			return ret;
		}

		///<summary>
		/// Register button up event call back.             
		///</summary>
		///<remarks>This API is used to set call back for button up</remarks>
		/// <param name="cbstate">[in] Call back state</param>
		/// <param name="buttonUpCallback">[in] Delegate for button up callback.</param>
		/// <returns>Returns 1 on success, 0 on failure.</returns>
		/// <since_tizen> 9 </since_tizen>
		public int RegisterButtonUpEvent (CallbackState cbstate, ButtonUpDelegate buttonUpCallback) {
			int ret = 0;
			// Enabling hands native code the long-lived wrapper. Assigning the event replaces
			// every existing subscriber with this one delegate instead of adding to them.
			if (cbstate == CallbackState.CB_ENABLE) {
				ret = Interop.CursorMgrUtilExtension.EnableButtonUpCallback(nativeButtonUpCallback);
				this.ButtonUp = buttonUpCallback;
			} else {
				// Disabling passes null to native code and drops all subscribers, whatever
				// delegate argument was given.
				ret = Interop.CursorMgrUtilExtension.EnableButtonUpCallback(null);
				this.ButtonUp = null;
			}
			// A return of 0 is logged but still returned, so the caller decides how to react.
			if (ret == 0) {
			   Log.Error (LogTag, "Failed to set button up callback");
			}
			return ret;
		}

		///<summary>
		/// Register a button down event call back.             
		///</summary>
		///<remarks>This API is used to set call back for button down</remarks>
		/// <param name="cbstate">[in] Call back state</param>
		/// <param name="buttonDownCallback">[in] Delegate for button down callback.</param>
		/// <returns>Returns 1 on success, 0 on failure.</returns>
		/// <since_tizen> 9 </since_tizen>
		public int RegisterButtonDownEvent (CallbackState cbstate, ButtonDownDelegate buttonDownCallback) {
			int ret = 0;
			if (cbstate == CallbackState.CB_ENABLE) {
				// The same replace-all rule applies: one delegate is stored per enable call.
				ret = Interop.CursorMgrUtilExtension.EnableButtonDownCallback(nativeButtonDownCallback);
				this.ButtonDown = buttonDownCallback;
			} else {
				ret = Interop.CursorMgrUtilExtension.EnableButtonDownCallback(null);
				this.ButtonDown = null;
			}
			if (ret == 0) {
			   Log.Error (LogTag, "Failed to set button down callback");
			}
			return ret;
		}

		///<summary>
		/// When the ResId is registered, it returns the state mouse support or touch mouse support is possible.             
		///</summary>
		///<remarks>This API is used to if enabled returns the state mouse support or touch mouse support is possible</remarks>
		/// <param name="resid">[in] Resource Id</param>
		/// <param name="DeviceClass">[in] DevClass Mouse or Touch</param>
		/// <returns>Returns pointer status, when success. Returns -1, when failed.</returns>
		/// <since_tizen> 9 </since_tizen>
		public int GetMouseTouchSupportStatusbyResID(int resid, DevClass DeviceClass) {
			// The device class goes to native code as its enum value. A return of -1 means
			// failure.
			int ret = Interop.CursorMgrUtilExtension.GetMouseTouchSupportStatusbyResID(resid,DeviceClass);
			if (ret == -1) {
				Log.Error (LogTag, "Failed to call GetMouseTouchSupportStatusbyResID");
			}

			return ret;
		}
				
		///<summary>
		/// Register a call back that is called when Touch or Mouse support is determined.              
		///</summary>
		///<remarks>This API is used to set call back for touch mouse support change like button down etc</remarks>
		/// <remarks>The registered callback parameters are devClass, pId, resId and support</remarks>
		/// <param name="cbstate">[in] Callback state</param>
		/// <param name="touchMouseSupportChangeCallback">[in] MouseSupportStatus callback</param>
		/// <returns>Returns 1 on success, 0 on failure.</returns>
		/// <since_tizen> 9 </since_tizen>
		public Int32 SetTouchMouseSupportChangeCallback(CallbackState cbstate, TouchMouseSupportChangeDelegate touchMouseSupportChangeCallback) {
			int ret = 0;
			// The enable path registers the wrapper and replaces all subscribers. The disable path
			// unregisters and clears them. In both cases, ret ends up holding the result of this
			// branch's call.
			if(cbstate == CallbackState.CB_ENABLE) {
				ret = Interop.CursorMgrUtilExtension.EnableTouchMouseSupportChangeCallback(nativeTouchMouseSupportChangeCallback);
				this.TouchMouseSupportChange = touchMouseSupportChangeCallback;
			} else {
				ret = Interop.CursorMgrUtilExtension.EnableTouchMouseSupportChangeCallback(null);
				this.TouchMouseSupportChange = null;
			}
			if (ret == 0) {
			   Log.Error (LogTag, "Failed to enable touch mouse support change callback");
			}

			return ret;
		}

		///<summary>
		/// Register ButtonDown SkippedWith ResId Event Call back.
		///</summary>
		///<remarks>This API is used to set call back for button down skipped with resource id.</remarks>
		/// <remarks>registered event is occurred when button down occur but the owner of a input device is enlightenment cursor manager for target window. 
		/// target window must be unlocked state. callback called before the member variable(TouchMouseSupportList) updated.</remarks>
		/// <param name="cbstate">[in] Call back state.</param>
		/// <param name="buttonDownSkippedWithResIdCallback">[in] Delegate for button down skipped with resId call back.</param>
		/// <returns>Returns 1 on success, 0 on failure.</returns>
		/// <since_tizen> 9 </since_tizen>
		public Int32 RegisterButtonDownSkippedWithResIdEvent(CallbackState cbstate, ButtonDownSkippedWithResIdDelegate buttonDownSkippedWithResIdCallback) {
			int ret = 0;
			if (cbstate == CallbackState.CB_ENABLE) {
				// Enabling registers the wrapper and stores only the given delegate. Disabling
				// unregisters and drops every subscriber.
				ret = Interop.CursorMgrUtilExtension.EnableButtonDownSkippedWithResIdCallback(nativeButtonDownSkippedWithResIdCallback);
				this.ButtonDownSkippedWithResId = buttonDownSkippedWithResIdCallback;
			} else {
				ret = Interop.CursorMgrUtilExtension.EnableButtonDownSkippedWithResIdCallback(null);
				this.ButtonDownSkippedWithResId = null;
			}
			if (ret == 0) {
			   Log.Error (LogTag, "Failed to set button down skipped with resId callback");
			}
			return ret;
		}
	}

	/// <summary>
	/// Provides a capability to retrieve the information of multiple input devices. For example, keyboards or mouse.
	/// </summary>
	/// <privlevel>public</privlevel>
	/// <privilege>http://tizen.org/privilege/internal/default/platform</privilege>
	/// <class>
	///		<subtamplate type="OverView">
	///			<p> <b>InputDevice</b> </p>
	///			Provides a capability to retrieve the information of multiple input devices. For example, keyboards or mouse.
	///			<p> </p>
	///		</subtamplate>
	///		<subtamplate type="Example" href="../../../guides/tv/util-guide.md">
	///			<p> </p>
	///		</subtamplate>
	///	</class>
	public static class InputDevice
	{
		private const string LogTag = "Tizen.TV.Application.Window";
		/// <summary>
		/// The static constructor runs once, before first use of the class. An exception thrown
		/// here reaches callers wrapped in TypeInitializationException, and every later use of the
		/// type fails the same way.
		/// </summary>
		static InputDevice()
		{
			try
			{
				// Only ObjectDisposedException is caught and logged. A failed privilege check
				// throws MethodAccessException, which escapes this constructor.
				if (!PrivilegeUtil.IsAllowedStatic("http://tizen.org/privilege/internal/default/platform"))
				{
					throw new MethodAccessException("http://tizen.org/privilege/internal/default/platform");
				}
			}
			catch (ObjectDisposedException e)
			{
				Log.Error(LogTag, "Input Device Error: " + e.Message);
			}
		}
		/// <summary>
		/// Retrieves the input device list that is connected to the TV.
		/// </summary>
		/// <returns> The logical OR of all available input device types(\ref InputDevices) which are currently connected.</returns>
		/// <remarks>If there are no connected devices, the result is zero.</remarks>
		/// <exception cref="MethodAccessException">Thrown when the process does not have http://tizen.org/privilege/internal/default/platform</exception>
		/// <since_tizen> 9</since_tizen>
		public static InputDevices GetPhysicallyConnectedInputDevices()
		{
			// The result is a flag set of connected device types. It is zero when nothing is
			// connected.
			return Interop.InputDevice.GetPhysicallyConnectedInputDevices();
		}

		/// <summary>
		/// Checks if the keyboard or mouse input devices are connected to the TV.
		/// </summary>
		/// <returns> returns True if any input device is connected.
		/// False otherwise.
		/// </returns>
		/// <remarks>This API is used to check if the keyboard or mouse input devices are connected to the TV</remarks>
		/// <exception cref="MethodAccessException">Thrown when the process does not have http://tizen.org/privilege/internal/default/platform</exception>
		/// <since_tizen> 9</since_tizen>
		public static bool IsKeyboardOrMouseConnected()
		{
			// Any nonzero flag value gives true, so every connected type counts, not just
			// keyboards and mice.
			if (GetPhysicallyConnectedInputDevices() == 0)
				return false;
			else
				return true;
		}
	}
}
