using System;

namespace Tizen.TV.Application.Window
{
    /// <summary>
    /// This enum defines the type of button.
    /// </summary>
    public enum ButtonType
    {
        /// <summary>
        /// Represents left button.
        /// </summary>
        Left = 1,

        /// <summary>
        /// Represents middle button.
        /// </summary>
        Middle = 2,

        /// <summary>
        /// Represents right button.
        /// </summary>
        Right= 3
    }

    /// <summary>
    /// This enum defines the type of action.
    /// </summary>
    public enum ActionType
    {
        /// <summary>
        /// Represents Release action.
        /// </summary>
        Release = 0,

        /// <summary>
        /// Represents Press action.
        /// </summary>
        Press = 1,

        /// <summary>
        /// Represents PressRelease action.
        /// </summary>
        PressRelease = 2
    }

    /// <summary>
    /// This enum defines the type of Animation supported.
    /// </summary>
    public enum AnimationType
    {
        /// <summary>
        /// Represents Default animation.
        /// </summary>
        Default = 0,

        /// <summary>
        /// Represents BezierBasic animation.
        /// </summary>
        BezierBasic = 1
    }

	/// <summary>
    /// Provides lite ui library.
    /// </summary>
    public class Wintok
    {
        /// <summary>
        /// Holds the last native return code and is shared by every method, so concurrent calls on
        /// the singleton can overwrite it between the native call and the check.
        /// </summary>
        private int ret;
        /// <summary>
        /// Set by Instance() and cleared by DestroyWintok(); the public constructor does not set
        /// it, so objects made with new are separate from the singleton.
        /// </summary>
        private static Wintok instance = null;
        private static object wintoklock = new object();

        private const string LogTag = "Tizen.TV.Application.Window";
        /// <summary>
        /// Native window handle owned by this object; zero before creation succeeds and after
        /// DestroyWintok().
        /// </summary>
        private IntPtr tzWintok = IntPtr.Zero;

        /// <summary>
        /// Initializes a new instance of the Wintok.
        /// </summary>
        public Wintok()
        {
            // Checked before any native object is created, so a caller without the privilege never
            // gets a window.
            if (PrivilegeUtil.IsAllowedStatic("http://tizen.org/privilege/internal/default/platform") == false)
            {
                throw new UnauthorizedAccessException("Required permission was not declared");
            }
            Log.Info(LogTag, "Plaform privilege is set");
            try
            {
                tzWintok = Interop.Wintok.AddWintok();
                // A zero handle means no native window exists; every later call passes tzWintok
                // straight to native code, so construction must not finish without one.
                if (tzWintok == IntPtr.Zero)
                {
                    throw new Exception("Failed to add wintok object");
                }
            }
            catch (Exception e)
            {
                // Any failure, including the zero-handle case just above, is rethrown as a plain
                // Exception with the inner message prefixed, so callers see "Operation Failed
                // Failed to add wintok object" when the native call returns zero.
                throw new Exception("Operation Failed " + e.Message);
            }
        }

        /// <summary>
        /// Gets the static instance and initializes itself (singleton)
        /// </summary>
        /// <returns>
        /// Wintok Object
        /// </returns>
        /// <since_tizen> 3 </since_tizen>
        public static Wintok Instance()
        {
            // Unlocked first check keeps later calls from taking the lock once the instance
            // exists.
            if (instance == null)
            {
                lock(wintoklock)
                {
                    // Second null check inside the lock: two threads can both pass the outer
                    // check, and only the first to take the lock may construct, so a single native
                    // window object is created.
                    if (instance == null)
                    {
                        // The constructor throws when the platform privilege is missing or the
                        // native object cannot be created, so instance stays null and the next
                        // call retries from scratch.
                        instance = new Wintok();
                    }
                }
            }
            return instance;
        }
        /// <summary>
        /// show wintok window.
        /// </summary>
        /// <returns>Result</returns>
        /// <since_tizen> 3 </since_tizen>
        public bool ShowWintok()
        {
            // Every method below follows the same rule: a native return of 0 means success and
            // gives true, any other code or an exception is logged and gives false, and nothing is
            // thrown to the caller.
            try
            {
               ret = Interop.Wintok.ShowWintok(tzWintok);
               Log.Info(LogTag, "ShowWintok Called Ret: "+ ret.ToString());
               return (ret == 0);
            }
            catch (Exception e)
            {
               Log.Error(LogTag, "Failed to call ShowWintok: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Hides the wintok window.
        /// </summary>
        /// <returns>Result</returns>
        /// <since_tizen> 3 </since_tizen>

        public bool HideWintok()
        {
            try
            {
               ret = Interop.Wintok.HideWintok(tzWintok);
               Log.Info(LogTag, "HideWintok Called Ret: " + ret.ToString());
               return (ret == 0);
            }
            catch (Exception e)
            {
               Log.Error(LogTag, "Failed to call HideWintok: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Set text details in the wintok window.
        /// </summary>
        /// <param name="text">Text to set</param>
        /// <returns>Result</returns>
        /// <since_tizen> 3 </since_tizen>
        public bool SetWintokText(string text)
        {
            try
            {
               ret = Interop.Wintok.SetWintokText(tzWintok, text);
               Log.Info(LogTag, "SetWintokText Called Ret: " + ret.ToString());
               return (ret == 0);
            }
            catch (Exception e)
            {
               Log.Error(LogTag, "Failed to call SetWintokText: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Sets the background color of a wintok window.
        /// </summary>
        /// <param name="r">Red Color</param>
        /// <param name="g">Green Color</param>
        /// <param name="b">Blue Color</param>
        /// <param name="a">Alpha Transparency</param>
        /// <returns>Result</returns>
        /// <since_tizen> 3 </since_tizen>
        public bool SetWintokBackgroundColor(int r, int g, int b, int a)
        {
            try
            {
                 ret=Interop.Wintok.SetWintokBackgroundColor(tzWintok, r, g, b, a);
                Log.Info(LogTag, "SetWintokBackgroundColor Called Ret: " + ret.ToString());
                return (ret == 0);
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetWintokBackgroundColor: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Sets the absolute path of an image that has to be displayed in the wintok window.
        /// </summary>
        /// <param name="path">Path of image file</param>
        /// <returns>Result</returns>
        /// <since_tizen> 3 </since_tizen>
        public bool SetWintokImage(string path)
        {
            try
            {
               ret = Interop.Wintok.SetWintokImage(tzWintok, path);
               Log.Info(LogTag, "SetWintokImage Called Ret: " + ret.ToString());
               return (ret == 0);
            }
            catch (Exception e)
            {
               Log.Error(LogTag, "Failed to call SetWintokImage: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Set a maximum timeout after which a wintok window is destroyed.
        /// </summary>
        /// <param name="duration">Duration in milliseconds</param>
        /// <returns>Result</returns>
        /// <since_tizen> 3 </since_tizen>
        public bool SetWintokDuration(int duration)
        {
            try
            {
               // The duration is passed through as milliseconds; for example 5000 removes the
               // window after five seconds.
               ret = Interop.Wintok.SetWintokDuration(tzWintok, duration);
               Log.Info(LogTag, "SetWintokDuration Called Ret: " + ret.ToString());
               return (ret == 0);
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetWintokDuration: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Set the font from the list of supported font styles.
        /// </summary>
        /// <param name="name">font file name (no path)</param>
        /// <returns>Result</returns>
        /// <since_tizen> 3 </since_tizen>
        public bool SetWintokFontStyle(string name)
        {
            try
            {
               ret = Interop.Wintok.SetWintokFontStyle(tzWintok, name);
               Log.Info(LogTag, "SetWintokFontStyle Called Ret: " + ret.ToString());
               return (ret == 0);
            }
            catch (Exception e)
            {
               Log.Error(LogTag, "Failed to call SetWintokFontStyle: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Sets the font size that has to be used in the wintok window.
        /// </summary>
        /// <param name="size">Font Size</param>
        /// <returns>Result</returns>
        /// <since_tizen> 3 </since_tizen>
        public bool SetWintokFontSize(int size)
        {
            try
            {
               ret = Interop.Wintok.SetWintokFontSize(tzWintok, size);
               Log.Info(LogTag, "SetWintokFontSize Called Ret: " + ret.ToString());
               return (ret == 0);
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetWintokFontSize: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Sets the color of the font used in the wintok window.
        /// </summary>
        /// <param name="r">Red Color</param>
        /// <param name="g">Green Color</param>
        /// <param name="b">Blue Color</param>
        /// <param name="a">Alpha Transparency</param>
        /// <returns>Result</returns>
        /// <since_tizen> 3 </since_tizen>
        public bool SetWintokFontColor(int r, int g, int b, int a)
        {
            try
            {
                 ret=Interop.Wintok.SetWintokFontColor(tzWintok, r, g, b, a);
                Log.Info(LogTag, "SetWintokFontColor Called Ret: " + ret.ToString());
                return (ret == 0);
            }
            catch (Exception e)
            {
                Log.Error(LogTag, "Failed to call SetWintokFontColor: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Sets how the wintok window appears while showing.
        /// </summary>
        /// <param name="type">Animation type</param>
        /// <returns>Result</returns>
        /// <since_tizen> 3 </since_tizen>
        public bool SetWintokAnimation(int type)
        {
            try
            {
               // Takes an int rather than AnimationType, so callers pass the enum cast to int, for
               // example 1 for BezierBasic.
               ret = Interop.Wintok.SetWintokAnimation(tzWintok, type);
               Log.Info(LogTag, "SetWintokAnimation Called Ret: " + ret.ToString());
               return (ret == 0);
            }
            catch (Exception e)
            {
               Log.Error(LogTag, "Failed to call SetWintokAnimation: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Sets the geometry (dimensions and position) of wintok window.
        ///
        /// Example: w = 500, h=500, x=0, y=0 will draw 500x500 window at origin (ie. upper left corner = x0,y0)
        /// </summary>
        /// <param name="x">Position in x Axis</param>
        /// <param name="y">Position in y Axis</param>
        /// <param name="w">Width of wintok window</param>
        /// <param name="h">Height of wintok window</param>
        /// <returns>Result</returns>
        /// <since_tizen> 3 </since_tizen>
        public bool SetWintokGeometry(int x, int y, int w, int h)
        {
            try
            {
               // Arguments are forwarded in x, y, w, h order; w = 500, h = 500, x = 0, y = 0 draws
               // a 500 by 500 window at the upper left corner.
               ret = Interop.Wintok.SetWintokGeometry(tzWintok, x, y, w, h);
               Log.Info(LogTag, "SetWintokGeometry Called Ret: " + ret.ToString());
               return (ret == 0);
            }
            catch (Exception e)
            {
               Log.Error(LogTag, "Failed to call SetWintokGeometry: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Sets the flow/direction of the wintok window.
        /// </summary>
        /// <param name="direction">Direction anchoring style</param>
        /// <param name="value">Handle new align of the wintok, specified value determines the horizontal/vertical offset for the wintok</param>
        /// <param name="padding">Determines padding for x/y respectively. It only works with the anchoring style.</param>
        /// <returns>Result</returns>
        /// <since_tizen> 3 </since_tizen>
        public bool SetWintokTextAlign(int direction, int value, int padding)
        {
            try
            {
               ret = Interop.Wintok.SetWintokTextAlign(tzWintok, direction, value, padding);
               Log.Info(LogTag, "SetWintokTextAlign Called Ret: " + ret.ToString());
               return (ret == 0);
            }
            catch (Exception e)
            {
               Log.Error(LogTag, "Failed to call SetWintokTextAlign: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Sets the anchor of the wintok. Specified anchor determines the starting point of the wintok window.
        /// </summary>
        /// <param name="direction">Direction anchoring style</param>
        /// <param name="value">Handle new align of the wintok, specified value determines the horizontal/vertical offset for the wintok</param>
        /// <param name="padding">Determines padding for x/y respectively. It only works with the anchoring style.</param>
        /// <returns>Result</returns>
        /// <since_tizen> 3 </since_tizen>
        public bool SetWintokAlign(int direction, int value, int padding)
        {
            try
            {
               ret = Interop.Wintok.SetWintokAlign(tzWintok, direction, value, padding);
               Log.Info(LogTag, "SetWintokAlign Called Ret: " + ret.ToString());
               return (ret == 0);
            }
            catch (Exception e)
            {
               Log.Error(LogTag, "Failed to call SetWintokAlign: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Destroys/Deletes the wintok window.
        /// </summary>
        /// <returns>Result</returns>
        /// <since_tizen> 3 </since_tizen>
        public bool DestroyWintok()
        {
            try
            {
               ret = Interop.Wintok.DestroyWintok(tzWintok);
               Log.Info(LogTag, "DestroyWintok Called Ret: " + ret.ToString());
               // The handle, and the singleton when this is it, are cleared even when the native
               // call returns nonzero, so after any destroy attempt of the singleton Instance()
               // builds a fresh Wintok with a new native object. Other references to this object
               // keep a zero handle from here on.
               tzWintok = IntPtr.Zero;
               // Clearing the static field here lets Instance() create a new window after a
               // destroy; it runs outside wintoklock. Destroying an object made with new leaves it.
               if (instance == this) instance = null;
               return (ret == 0);
            }
            catch (Exception e)
            {
               Log.Error(LogTag, "Failed to call DestroyWintok: " + e.Message);
            }
            return false;
        }
    }
}
