/// Contains APIs that allows applications with access authorities to process key
/// events.
namespace Tizen.TV.Application.Window
{
    using System;
    using NativeKeyInput = Tizen.TV.Application.Window.Interop.KeyInput;

    /// <summary>
    /// Provides data for the Event.
    /// </summary>
    public class KeyInputEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes the KeyInputEventArgs for the Event.
        /// </summary>
        public KeyInputEventArgs(string key, KeyStatus status)
        {
            KeyValue = key;
            Status = status;
        }

        /// <summary>
        /// Gets Key Value.
        /// </summary>
        /// <returns> Key Value. </returns>
        public string KeyValue { get; }

        /// <summary>
        /// Gets Status.
        /// </summary>
        /// <returns> Status of the key.</returns>
        public KeyStatus Status { get; }

        /// <summary>
        /// Values mirror the native KeyStatus so OnEvent can convert by direct cast.
        /// </summary>
        public enum KeyStatus
        {
            Pressed = 0,
            Released = 1,
            Unknown = 2
        }
    }

    public static class KeyInput
    {
        private const string LogTag = "Tizen.TV.Application.Window";

        private static EventHandler<KeyInputEventArgs> sEventHandler;
        private static string privilegeName = "http://tizen.org/privilege/internal/default/platform";

        /// <summary>
        /// Throws rather than returning false, so every public entry point stops before touching
        /// native code when the privilege is missing.
        /// </summary>
        private static void CheckPrivilege(string name)
        {
            if (!PrivilegeUtil.IsAllowedStatic(name))
            {
                throw new System.UnauthorizedAccessException("Platform privilege is not set");
            }

            Tizen.Log.Info(LogTag, "Privilege success for : " + name);
        }

        private static void OnEvent(string key, NativeKeyInput.KeyStatus status, IntPtr userData)
        {
            Tizen.Log.Info(LogTag, "OnEvent " + key);
            Tizen.Log.Info(LogTag, "OnEvent " + status.ToString());
            // The cast relies on the native and managed KeyStatus values matching: Pressed 0,
            // Released 1, Unknown 2. Events raised here have a null sender.
            sEventHandler?.Invoke(null, new KeyInputEventArgs(key, (KeyInputEventArgs.KeyStatus)status));
        }

        private static NativeKeyInput.EventCallback sCallback = null;

        public static event EventHandler<KeyInputEventArgs> Event
        {
            add
            {
                // Every add and remove checks the privilege first, so a caller without it can
                // neither subscribe nor unsubscribe.
                CheckPrivilege(privilegeName);
                // The native handler is registered only when the first subscriber arrives; later
                // subscribers just join the multicast delegate.
                if (sEventHandler == null)
                {
                    if (sCallback == null)
                    {
                        // The delegate is held in a static field so the garbage collector cannot
                        // reclaim it while native code still holds the callback pointer.
                        sCallback = OnEvent;
                    }

                    // If registration fails the exception is thrown before the subscriber is
                    // added, so the handler list stays empty and the next add retries.
                    int error = NativeKeyInput.KeyInputEventHandlerAdd(sCallback, IntPtr.Zero);
                    if (error != 0)
                    {
                        throw new InvalidOperationException("Failed to add handler. err = " + error);
                    }

                    Tizen.Log.Info(LogTag, "Event handler add successful err: " + error);
                }

                sEventHandler += value;
            }

            remove
            {
                CheckPrivilege(privilegeName);
                // Removing a delegate that was never added leaves the list unchanged, so the
                // native release can run again when the list is already empty.
                sEventHandler -= value;
                if (sEventHandler == null)
                {
                    // The native handler is released when the last subscriber leaves. If the
                    // release fails the exception is thrown after the subscriber has been removed
                    // and while the callback field still holds the delegate.
                    int error = NativeKeyInput.KeyInputEventHandlerRelease();
                    if (error != 0)
                    {
                        throw new InvalidOperationException("Failed to release handler. err = " + error);
                    }

                    Tizen.Log.Info(LogTag, "Event handler Released err: " + error);
                    // Cleared only after a successful release, so the delegate stays alive while
                    // native code may still call it.
                    sCallback = null;
                }
            }
        }

        /// <summary>
        /// To initialize key event window.
        /// </summary>
        /// <returns> 0 on Success, Error code on Failure.</returns>
        /// <privilege>http://tizen.org/privilege/internal/default/platform</privilege>
        /// <exception cref="UnauthorizedAccessException">Thrown when method failed due to missing internal/default/platform privilege.</exception>
        public static int Init()
        {
            CheckPrivilege(privilegeName);
            // The native result is returned as is rather than thrown, unlike the key methods
            // below.
            int error = NativeKeyInput.KeyInputInit();

            Tizen.Log.Info(LogTag, "Init err: " + error);

            return error;
        }

        /// <summary>
        /// To De-initialize key event window.
        /// </summary>
        /// <returns>The KeyInputErrorCode.</returns>
        /// <privilege>http://tizen.org/privilege/internal/default/platform</privilege>
        /// <exception cref="UnauthorizedAccessException">Thrown when method failed due to missing internal/default/platform privilege.</exception>
        public static int Deinit()
        {
            CheckPrivilege(privilegeName);
            int error = NativeKeyInput.KeyInputDeinit();

            Tizen.Log.Info(LogTag, "DeInit err: " + error);

            return error;
        }

        /// <summary>
        /// To add the multiple keys.
        /// </summary>
        /// <param name="key">The Key to be added.</param>
        /// <param name="mode">The keymode sturcture is for the additional key mode.</param>
        /// <returns>The KeyInputErrorCode.</returns>
        /// <exception cref="UnauthorizedAccessException">Thrown when method failed due to missing internal/default/platform privilege.</exception>
        /// <privilege>http://tizen.org/privilege/internal/default/platform</privilege>
        public static int AddKeys(string key, KeyMode mode)
        {
            CheckPrivilege(privilegeName);
            // Any nonzero native result becomes an exception, so the returned value is always 0.
            int error = NativeKeyInput.KeyInputAddKeys(key, mode);
            if (error != 0)
            {
                throw new InvalidOperationException("Failed to add key. err = " + error);
            }

            Tizen.Log.Info(LogTag, "AddKeys Success err: " + error);

            return error;
        }

        /// <summary>
        /// To set all the grabbed keys.
        /// </summary>
        /// <returns>The KeyInputErrorCode.</returns>
        /// <exception cref="UnauthorizedAccessException">Thrown when method failed due to missing internal/default/platform privilege.</exception>
        /// <privilege>http://tizen.org/privilege/internal/default/platform</privilege>
        public static int SetGrabbedKeys()
        {
            CheckPrivilege(privilegeName);
            int error = NativeKeyInput.KeyInputsetGrabbedKeys();
            if (error != 0)
            {
               throw new InvalidOperationException("Failed to set grab key. err = " + error);
            }

            Tizen.Log.Info(LogTag, "SetGrabbedKeys success err: " + error);

            return error;
        }

        /// <summary>
        /// To unset all the grabbed keys.
        /// </summary>
        /// <returns>The KeyInputErrorCode.</returns>
        /// <exception cref="UnauthorizedAccessException">Thrown when method failed due to missing internal/default/platform privilege.</exception>
        /// <privilege>http://tizen.org/privilege/internal/default/platform</privilege>
        public static int UnsetGrabbedKeys()
        {
            CheckPrivilege(privilegeName);
            int error = NativeKeyInput.KeyInputUnsetGrabbedKeys();
            if (error != 0)
            {
                 throw new InvalidOperationException("Failed to unset grab key. err = " + error);
            }

            Tizen.Log.Info(LogTag, "UnsetGrabbedKeys success err: " + error);

            return error;
        }

        /// <summary>
        /// To get the key-code for the key name.
        /// </summary>
        /// <param name="keyName">Name of the Key to get key code for.</param>
        /// <returns>returns the key code</returns>
        /// <exception cref="UnauthorizedAccessException">Thrown when method failed due to missing internal/default/platform privilege.</exception>
        /// <privilege>http://tizen.org/privilege/internal/default/platform</privilege>
        public static int GetKeyCode(string keyName)
        {
            CheckPrivilege(privilegeName);
            // Checked after the privilege check, so a caller without the privilege gets
            // UnauthorizedAccessException even for a null name.
            if (keyName == null)
            {
                throw new ArgumentNullException("keyName provided must NOT be null");
            }

            int error = NativeKeyInput.KeyInputGetKeyCode(keyName);
            // Only -1 is treated as failure; any other value, including other negatives, is
            // returned as the key code.
            if (error == -1)
            {
                throw new InvalidOperationException($"Failed to get key code for keyName :{keyName} ret: {error}");
            }

            Tizen.Log.Info(LogTag, "GetKeyCode success GetKeyCode(key: " + keyName + ") => ret: " + error);

            return error;
        }
    }
}
