using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Tizen.TV.Security.Privilege;

namespace Tizen.TV.Service.Sso
{
    /// <summary>
    /// Provide functions related to the sso service.
    /// </summary>
    public partial class Sso
    {
        //Dictionary for symultaneous calls
        private static Dictionary<int, Tuple<IntPtr, RequestAccessTokenCallback>> s_AccessTokenCallbackMaps =
            new Dictionary<int, Tuple<IntPtr, RequestAccessTokenCallback>>();
        /// <summary>
        /// Keyed by request id. Each entry pairs the caller's userData with the caller's delegate
        /// until the native completion arrives.
        /// </summary>
        private static Dictionary<int, Tuple<IntPtr, AddCpAccountMappingInfoCallback>> s_AddMappingInfoCallbackMaps =
            new Dictionary<int, Tuple<IntPtr, AddCpAccountMappingInfoCallback>>();
        private static Dictionary<int, Tuple<IntPtr, RemoveCpAccountMappingInfoCallback>> s_RemoveMappingInfoCallbackMaps =
            new Dictionary<int, Tuple<IntPtr, RemoveCpAccountMappingInfoCallback>>();
        /// <summary>
        /// Holds only the delegate, with no userData, so the caller's callback gets back the
        /// request id as its userData.
        /// </summary>
        private static Dictionary<int, ShowCallback> s_ShowCallbackMaps = new Dictionary<int, ShowCallback>();
        private static Dictionary<int, Tuple<IntPtr, GetCpAccountMappingListCallback>> s_GetCpAccountMappingCallbackMaps =
            new Dictionary<int, Tuple<IntPtr, GetCpAccountMappingListCallback>>();
        private static Dictionary<int, Tuple<IntPtr, RequestAuthcodeCallback>> s_AuthCodeCallbackMaps =
            new Dictionary<int, Tuple<IntPtr, RequestAuthcodeCallback>>();
        private static Dictionary<int, Tuple<IntPtr, RequestUserAuthcodeCallback>> s_UserAuthCodeCallbackMaps =
            new Dictionary<int, Tuple<IntPtr, RequestUserAuthcodeCallback>>();
        private static Dictionary<int, Tuple<IntPtr, RequestDeviceAuthcodeCallback>> s_DeviceAuthCodeCallbackMaps =
            new Dictionary<int, Tuple<IntPtr, RequestDeviceAuthcodeCallback>>();
        private static Dictionary<int, Tuple<IntPtr, RequestAccountSwitchCallback>> s_AccountSwitchCallbackMaps =
            new Dictionary<int, Tuple<IntPtr, RequestAccountSwitchCallback>>();
        private static Dictionary<int, Tuple<IntPtr, RequestMyAcctAppJsonCallback>> s_ReqMyAcctCallbackMaps =
            new Dictionary<int, Tuple<IntPtr, RequestMyAcctAppJsonCallback>>();
        private static Dictionary<int, Tuple<IntPtr, GetUserJsonInfoCallback>> s_UserJsonInfoCallbackMaps =
            new Dictionary<int, Tuple<IntPtr, GetUserJsonInfoCallback>>();
        private static Dictionary<int, Tuple<IntPtr, SetPassFwCallback>> s_PassFwCallbackMaps =
            new Dictionary<int, Tuple<IntPtr, SetPassFwCallback>>();
        private static Dictionary<int, Tuple<IntPtr, RequestAccountSetupPinCallback>> s_SetupPinCallbackMaps =
            new Dictionary<int, Tuple<IntPtr, RequestAccountSetupPinCallback>>();
        private static Dictionary<int, Tuple<IntPtr, RequestAccountVerificationCallback>> s_AccountVerifyCallbackMaps =
            new Dictionary<int, Tuple<IntPtr, RequestAccountVerificationCallback>>();
        private static Dictionary<int, Tuple<IntPtr, RequestResetPasswordCallback>> s_ResetPassCallbackMaps =
            new Dictionary<int, Tuple<IntPtr, RequestResetPasswordCallback>>();
        private static Dictionary<int, Tuple<IntPtr, RequestVerifyPasswordCallback>> s_VerifyPassCallbackMaps =
            new Dictionary<int, Tuple<IntPtr, RequestVerifyPasswordCallback>>();
        private static Dictionary<int, Tuple<IntPtr, RequestAccountListCallback>> s_AccountListCallbackMaps =
            new Dictionary<int, Tuple<IntPtr, RequestAccountListCallback>>();
        /// <summary>
        /// One shared id source for every request map. An id is unique across all maps, so a native
        /// callback's user_data points to a single pending request.
        /// </summary>
        private static int s_requestId = 0;
        /// <summary>
        /// Entries here are invoked and not removed, so a subscription callback can fire any
        /// number of times until UnsubscribeLoginState clears them.
        /// </summary>
        private static Dictionary<int, Tuple<IntPtr, SubscribeLoginStateCallback>> s_SubscribeCallbackMaps =
            new Dictionary<int, Tuple<IntPtr, SubscribeLoginStateCallback>>();
        /// <summary>
        /// Keyed by the delegate itself. The same delegate cannot be registered twice, and
        /// unsubscribing looks it up by delegate equality.
        /// </summary>
        private static Dictionary<LoginStateMultiCallback, IntPtr> s_LoginStateMultiCallbackMap =
            new Dictionary<LoginStateMultiCallback, IntPtr>();
        /// <summary>
        /// Tracks whether the login status key is being watched, so NotifyKeyChanged is registered
        /// at most once at a time.
        /// </summary>
        private static bool s_SubscribedLoginStateVconf = false;

        /// <summary>
        /// The login status key whose changes drive s_LoginStateVconfCallback.
        /// </summary>
        private static readonly string VCONF_LOGIN_STATUS = "db/sso/login_status";

        /// <summary>
        /// Delegate method reserving on CS native callback connected to AddCpAccountMappingInfoCallback of native part.
        /// </summary>
        /// <param name="userData">User data registering for api.</param>
        /// <param name="result">Result value defined as specific error.</param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void AddCpAccountMappingInfoCallback(IntPtr userData, int result);

        /// <summary>
        /// Delegate method reserving on CS native callback connected to GetCpAccountMappingListCallback of native part.
        /// </summary>
        /// <param name="userData">User data registering for api.</param>
        /// <param name="result">Result value defined as specific error.</param>
        /// <param name="accountInfo">Response data as value of JSON type.</param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void GetCpAccountMappingListCallback(IntPtr userData, int result, string accountInfo);

        /// <summary>
        /// Delegate method reserving on CS native callback connected to sso_get_user_json_info of native part.
        /// </summary>
        /// <param name="userData">User data registering for api.</param>
        /// <param name="result">Result value defined as specific error.</param>
        /// <param name="responseData">Response data as value of JSON type.</param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void GetUserJsonInfoCallback(IntPtr userData, int result, string responseData);

        /// <summary>
        /// Well-struct login information.
        /// </summary>
        [StructLayout(LayoutKind.Sequential), Description("@So : libsso_api.so" +
                                                          "@Function : get_size_of_sso_login_info_s")]
        public struct LoginInfo
        {
            /// <summary>
            /// Each string is an inline buffer of a fixed size: 128 characters here and 1024 for
            /// UserIcon. A longer native value is cut to fit, and the total size has to match the
            /// native struct.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string LoginId;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string LoginPwd;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string GUID;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string Uid;

            /// <summary>
            /// The larger buffer holds the user icon data.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)] public string UserIcon;
        }

        /// <summary>
        /// Well login state code.
        /// State code informing user's login state.
        /// </summary>
        public enum LoginState
        {
            /// <summary>
            /// Matches the integer returned by sso_get_login_state. The login state watcher casts
            /// GetLoginStatus straight to this enum.
            /// </summary>
            Off = 0,
            On = 1
        }

        /// <summary>
        /// Delegate method invoked when the user login state has been changed.
        /// </summary>
        /// <param name="userData">User data registering for api.</param>
        /// <param name="state">Account user login state.</param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void LoginStateMultiCallback(IntPtr userData, LoginState state);

        /// <summary>
        /// The integer values are sent to sso_show, so they must match the native page codes. Login
        /// jumps to 30 and the numbers in between are unused.
        /// </summary>
        private enum PageType 
        {
            Default = 0,
            CreateAccount = 1,
            CreateAccountFacebook = 2,
            Logout = 3,
            EditProfile = 4,
            RemoveAccount = 5,
            TermsDca = 6,
            VdOpionalTerms = 7,
            AccountTNC = 8,
            RegisterVoiceID = 9,
            SwitchAccount = 10,
            Login = 30
        }

        /// <summary>
        /// Delegate method reserving on CS native callback connected to RemoveCpAccountMappingInfoCallback of native part.
        /// </summary>
        /// <param name="userData">User data registering for api.</param>
        /// <param name="result">Result value defined as specific error.</param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void RemoveCpAccountMappingInfoCallback(IntPtr userData, int result);

        /// <summary>
        /// Delegate method reserving on CS native callback connected to RequestAccessTokenCallback of native part.
        /// </summary>
        /// <param name="userData">User data registering for api.</param>
        /// <param name="result">Result value defined as specific error.</param>
        /// <param name="token">Requested access token space.</param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void RequestAccessTokenCallback(IntPtr userData, int result, string token);

        /// <summary>
        /// Delegate method reserving on CS native callback connected to RequestAccountListCallback of native part.
        /// </summary>
        /// <param name="userData">User data registering for api.</param>
        /// <param name="result">Result value defined as specific error.</param>
        /// <param name="responseData">Response data as value of JSON type.</param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void RequestAccountListCallback(IntPtr userData, int result, string responseData);

        /// <summary>
        /// Delegate method reserving on CS native callback connected to RequestAccountSetupPinCallback of native part.
        /// </summary>
        /// <param name="userData">User data registering for api.</param>
        /// <param name="result">Result value defined as specific error.</param>
        /// <param name="responseData">Response data as value of JSON type.</param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void RequestAccountSetupPinCallback(IntPtr userData, int result, string responseData);

        /// <summary>
        /// Delegate method reserving on CS native callback connected to RequestAccountSwitchCallback of native part.
        /// </summary>
        /// <param name="userData">User data registering for api.</param>
        /// <param name="result">Result value defined as specific error.</param>
        /// <param name="responseData">Response data as value of JSON type.</param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void RequestAccountSwitchCallback(IntPtr userData, int result, string responseData);

        /// <summary>
        /// Delegate method reserving on CS native callback connected to RequestAccountVerificationCallback of native part.
        /// </summary>
        /// <param name="userData">User data registering for api.</param>
        /// <param name="result">Result value defined as specific error.</param>
        /// <param name="responseData">Response data as value of JSON type.</param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void RequestAccountVerificationCallback(IntPtr userData, int result, string responseData);

        /// <summary>
        /// Delegate method reserving on CS native callback connected to RequestAuthcodeCallback of native part.
        /// </summary>
        /// <param name="userData">User data registering for api.</param>
        /// <param name="result">Result value defined as specific error.</param>
        /// <param name="responseData">Response data as value of JSON type.</param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void RequestAuthcodeCallback(IntPtr userData, int result, string responseData);

        /// <summary>
        /// Delegate method reserving on CS native callback connected to RequestDeviceAuthcodeCallback of native part.
        /// </summary>
        /// <param name="userData">User data registering for api.</param>
        /// <param name="result">Result value defined as specific error.</param>
        /// <param name="responseData">Response data as value of JSON type.</param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void RequestDeviceAuthcodeCallback(IntPtr userData, int result, string responseData);

        /// <summary>
        /// Delegate method reserving on CS native callback connected to RequestMyAcctAppJsonCallback of native part.
        /// </summary>
        /// <param name="userData">User data registering for api.</param>
        /// <param name="result">Result value defined as specific error.</param>
        /// <param name="responseData">Response data as value of JSON type.</param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void RequestMyAcctAppJsonCallback(IntPtr userData, int result, string responseData);

        /// <summary>
        /// Delegate method reserving on CS native callback connected to RequestResetPasswordCallback of native part.
        /// </summary>
        /// <param name="userData">User data registering for api.</param>
        /// <param name="result">Result value defined as specific error.</param>
        /// <param name="responseData">Response data as value of JSON type.</param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void RequestResetPasswordCallback(IntPtr userData, int result, string responseData);

        /// <summary>
        /// Delegate method reserving on CS native callback connected to RequestUserAuthcodeCallback of native part.
        /// </summary>
        /// <param name="userData">User data registering for api.</param>
        /// <param name="result">Result value defined as specific error.</param>
        /// <param name="responseData">Response data as value of JSON type.</param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void RequestUserAuthcodeCallback(IntPtr userData, int result, string responseData);

        /// <summary>
        /// Delegate method reserving on CS native callback connected to RequestVerifyPasswordCallback of native part.
        /// </summary>
        /// <param name="userData">User data registering for api.</param>
        /// <param name="result">Result value defined as specific error.</param>
        /// <param name="responseData">Response data as value of JSON type.</param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void RequestVerifyPasswordCallback(IntPtr userData, int result, string responseData);

        /// <summary>
        /// Well SSO result code
        /// To check API turn around.
        /// </summary>
        public enum Result
        {
            /// <summary>
            /// Fail is what the multi-callback subscribe and unsubscribe methods return when the
            /// input is rejected.
            /// </summary>
            Success = 0,
            Fail = -1
        }

        /// <summary>
        /// Cast to int and sent as the method argument of sso_request_account_setup_pin.
        /// </summary>
        public enum SETUPMethod
        {
            PINSetup = 0,
            PINSetup_H = 1,
            PINSetup_NAccount = 2
        }

        /// <summary>
        /// Delegate method reserving on CS native callback connected to SetPassFwCallback of native part.
        /// </summary>
        /// <param name="userData">User data registering for api.</param>
        /// <param name="result">Result value defined as specific error.</param>
        /// <param name="responseData">Response data as value of JSON type.</param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void SetPassFwCallback(IntPtr userData, int result, string responseData);

        /// <summary>
        /// Delegate method reserving on CS native callback connected to ShowCallback of native part.
        /// </summary>
        /// <param name="userData">User data registering for api.</param>
        /// <param name="result">Result value defined as specific error.</param>
        /// <param name="state">Account state model value.</param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void ShowCallback(IntPtr userData, int result, int state);

        /// <summary>
        /// Delegate method reserving on CS native callback connected to SubscribeLoginStateCallback of native part.
        /// </summary>
        /// <param name="userData">User data registering for api.</param>
        /// <param name="result">Result value defined as specific error.</param>
        /// <param name="state">Account user login state.</param>
        /// <param name="account">Account user email, base64 format.</param>
        /// <param name="userIcon">Base64 encoded user icon. Available only when login state is true.</param>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void SubscribeLoginStateCallback(IntPtr userData, int result, LoginState state, string account, string userIcon);

        /// <summary>
        /// Default sends account verification through sso_request_account_verification. Any other
        /// value goes through the PIN variant, with this value as its method.
        /// </summary>
        public enum VERIFYMethod
        {
            Default = 0,
            PINVerify = 1,
            PINVerify_NAccount = 2
        }

        /// <summary>
        /// Notify to SSO API that sso relaunch_status has been changed.
        /// </summary>
        /// <param name="callback">Vconf callback to be registered in the framework.</param>
        /// <returns>Result of function invocation.</returns>
        public static int NotifySSORelaunchKeyChanged(Tizen.TV.System.Vconf.VconfCallBack callback)
        {
            // Throws MethodAccessException before any key is watched if the caller lacks the
            // platform privilege.
            Inspector.Check(PrivilegePlatform);

            Log.Info(Tag, "START");

            string key = "memory/sso/relaunch_status";
            int ret = 0;

            // The caller's delegate is handed to Vconf as it is. The caller has to keep it alive
            // and pass the same instance to IgnoreSSORelaunchKeyChanged.
            ret = Tizen.TV.System.Vconf.NotifyKeyChanged(key, callback, IntPtr.Zero);

            Log.Info(Tag, "END");

            return ret;
        }

        /// <summary>
        /// Stop notifying that sso relaunch_status has been changed.
        /// </summary>
        /// <param name="callback">The Vconf callback registered before.</param>
        /// <returns>Result of function invocation.</returns>
        public static int IgnoreSSORelaunchKeyChanged(Tizen.TV.System.Vconf.VconfCallBack callback)
        {
            Inspector.Check(PrivilegePlatform);

            Log.Info(Tag, "START");

            string key = "memory/sso/relaunch_status";
            int ret = 0;

            // Removal matches on the callback, so it needs the same delegate that was registered.
            ret = Tizen.TV.System.Vconf.IgnoreKeyChanged(key, callback);

            Log.Info(Tag, "END");

            return ret;
        }

        /// <summary>
        /// Starts watching the login status key if it is not watched yet.
        /// </summary>
        /// <returns>Result of function invocation.</returns>
        private static int TrySubscribeLoginStateVconf()
        {
            int ret = 0;

            // Only the first subscriber registers with Vconf. Later calls return 0 without
            // registering again.
            if (!s_SubscribedLoginStateVconf)
            {
                // Passes the static delegate so the same instance can be given to IgnoreKeyChanged
                // later.
                ret = Tizen.TV.System.Vconf.NotifyKeyChanged(VCONF_LOGIN_STATUS, s_LoginStateVconfCallback, IntPtr.Zero);
                Log.Info(Tag, "login status vconf NotifyKeyChanged is invoked");

                // Set whatever NotifyKeyChanged returned, so a failed registration is not retried
                // by later subscribers.
                s_SubscribedLoginStateVconf = true;
            }

            return ret;
        }
        /// <summary>
        /// Stops watching the key only once no multi callback remains. Called with
        /// s_LoginStateMultiCallbackMap locked.
        /// </summary>
        private static int TryUnsubscribeLoginStateVconf()
        {
            int ret = 0;

            // While any subscriber is left, the key stays watched and 0 is returned.
            if (s_LoginStateMultiCallbackMap.Count == 0)
            {
                ret = Tizen.TV.System.Vconf.IgnoreKeyChanged(VCONF_LOGIN_STATUS, s_LoginStateVconfCallback);
                Log.Info(Tag, "login status vconf IgnoreKeyChanged is invoked");

                s_SubscribedLoginStateVconf = false;
            }

            return ret;
        }
    }
}
