/*
 * Declares P/Invoke bindings from managed code to the native SSO library named by
 * Libraries.SSOAPI, which the Sso wrapper class calls for every native operation. Synchronous
 * queries hand their answers back through out or ref parameters. Asynchronous requests take a
 * Cdecl delegate declared in Sso plus an IntPtr user_data that the native side passes back to that
 * delegate. The Sso wrappers put a request id cast to IntPtr in user_data and use it to find the
 * caller's own callback. Each entry point returns an int status, except the two condition checks,
 * which return bool.
 */
using System;
using System.Runtime.InteropServices;
using Tizen.TV.Service.Sso;

internal static partial class Interop
{
    internal static partial class SsoApi
    {
        /// <summary>
        /// Returns an int status like the other entry points; UnsubscribeLoginState in Sso treats 0
        /// as success.
        /// </summary>
        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_initialize")]
        public static extern int sso_initialize();

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_finalize")]
        public static extern int sso_finalize();

        /// <summary>
        /// The native side writes into a caller-initialized int, so GetLoginStatus starts state at
        /// 0 and returns 0 if nothing is written.
        /// </summary>
        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_get_login_state")]
        public static extern int sso_get_login_state(ref int state);

        /// <summary>
        /// For an out string, the runtime copies the returned char* into a managed string and frees
        /// the native buffer with its CoTaskMem free routine. The native side therefore has to hand
        /// over memory allocated for the caller.
        /// </summary>
        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_get_guid")]
        public static extern int sso_get_guid(out string guid);

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_get_uid")]
        public static extern int sso_get_uid(out string uid);

        /// <summary>
        /// The delegate has to stay reachable until native code calls it. The Sso wrappers pass
        /// static fields such as s_AccessTokenNativeCallback, which keep it reachable for the life
        /// of the process.
        /// </summary>
        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_request_access_token")]
        public static extern int sso_request_access_token(string app_id, string cp_key, Sso.RequestAccessTokenCallback callback, IntPtr user_data);

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_get_cp_account_mapping_list")]
        public static extern int sso_get_cp_account_mapping_list(string app_id, string cp_name, Sso.GetCpAccountMappingListCallback callback, IntPtr user_data);

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_add_cp_account_mapping_info")]
        public static extern int sso_add_cp_account_mapping_info(string app_id, string cp_name, string uid, Sso.AddCpAccountMappingInfoCallback callback, IntPtr user_data);

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_remove_cp_account_mapping_info")]
        public static extern int sso_remove_cp_account_mapping_info(string app_id, string cp_name, string uid, Sso.RemoveCpAccountMappingInfoCallback callback, IntPtr user_data);

        /// <summary>
        /// page_type carries a PageType value cast to int. Most Sso wrappers pass null for
        /// user_uid; ShowRegisterVoiceIDView passes the LoginId from GetLoginInfo.
        /// </summary>
        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_show")]
        public static extern int sso_show(int page_type, string user_uid, string caller_id, Sso.ShowCallback callback, IntPtr user_data);

        /// <summary>
        /// Unlike the request calls, this callback can fire repeatedly. Sso keeps its map entries
        /// after each call and clears them only after this unsubscribe returns 0.
        /// </summary>
        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_subscribe_login_state_change")]
        public static extern int sso_subscribe_login_state_change(Sso.SubscribeLoginStateCallback callback, IntPtr user_data);

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_unsubscribe_login_state_change")]
        public static extern int sso_unsubscribe_login_state_change();

        /// <summary>
        /// LoginInfo is filled by value, so its sequential layout has to match the native struct.
        /// With the default Ansi char set, its four 128-char fields and one 1024-char field take
        /// 4×128+1024 = 1536 bytes.
        /// </summary>
        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_get_login_info")]
        public static extern int sso_get_login_info(out Sso.LoginInfo login_info);

        /// <summary>
        /// Returns the size of the native login info struct, which the 1536-byte LoginInfo layout
        /// has to match.
        /// </summary>
        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_get_size_of_sso_login_info_s")]
        public static extern int sso_get_size_of_sso_login_info_s();

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_request_auth_code")]
        public static extern int sso_request_auth_code(string app_id, string scope, Sso.RequestAuthcodeCallback callback, IntPtr user_data);

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_request_user_authcode")]
        public static extern int sso_request_user_authcode(string app_id, string scope, Sso.RequestUserAuthcodeCallback callback, IntPtr user_data);

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_request_device_authcode")]
        public static extern int sso_request_device_authcode(string app_id, string scope, Sso.RequestDeviceAuthcodeCallback callback, IntPtr user_data);

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_request_account_list")]
        public static extern int sso_request_account_list(Sso.RequestAccountListCallback callback, IntPtr user_data);

        /// <summary>
        /// Shares RequestAccessTokenCallback with sso_request_access_token, so
        /// RequestSignatureAccessToken completes through the same s_AccessTokenNativeCallback and
        /// map.
        /// </summary>
        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_request_signature_accesstoken")]
        public static extern int sso_request_signature_accesstoken(string app_id, string scope, Sso.RequestAccessTokenCallback callback, IntPtr user_data);

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_get_signature_accesstoken")]
        public static extern int sso_get_signature_accesstoken(string app_id, out string signature_accesstoken);

        /// <summary>
        /// The password comes after user_data. The Sso wrapper passes "HAS_NO_VALUE" when the
        /// caller supplies none.
        /// </summary>
        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_switch_account")]
        public static extern int sso_switch_account(string account_id, Sso.RequestAccountSwitchCallback callback, IntPtr user_data, string password);

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_verify_password")]
        public static extern int sso_verify_password(string password, Sso.RequestVerifyPasswordCallback callback, IntPtr user_data);

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_request_reset_passwd")]
        public static extern int sso_request_reset_passwd(string email, Sso.RequestResetPasswordCallback callback, IntPtr user_data);

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_request_account_verification")]
        public static extern int sso_request_account_verification(string account_id, Sso.RequestAccountVerificationCallback callback, IntPtr user_data);

        /// <summary>
        /// method receives a VERIFYMethod cast to int. Sso sends Default to
        /// sso_request_account_verification instead, so this call gets the other values.
        /// </summary>
        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_request_account_verification_using_pin")]
        public static extern int sso_request_account_verification_using_pin(string account_id, Sso.RequestAccountVerificationCallback callback, IntPtr user_data, int method);

        /// <summary>
        /// method receives a SETUPMethod cast to int, with PINSetup (0) as the wrapper's default.
        /// </summary>
        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_request_account_setup_pin")]
        public static extern int sso_request_account_setup_pin(string account_id, Sso.RequestAccountSetupPinCallback callback, IntPtr user_data, int method);

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_set_passfw")]
        public static extern int sso_set_passfw(string account_id, string password, Sso.SetPassFwCallback callback, IntPtr user_data);

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_get_user_json_info")]
        public static extern int sso_get_user_json_info(Sso.GetUserJsonInfoCallback callback, IntPtr user_data);

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_get_dynamic_my_account_list")]
        public static extern int sso_get_dynamic_my_account_list(Sso.RequestMyAcctAppJsonCallback callback, IntPtr user_data);

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_change_sid_by_language")]
        public static extern int sso_change_sid_by_language(string country, string language, string sid, string sid_path, out string result);

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_switch_account_with_usertoken")]
        public static extern int sso_switch_account_with_usertoken(string account_id, Sso.RequestAccountSwitchCallback callback, IntPtr user_data, string usertoken);

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_get_login_json_info")]
        public static extern int sso_get_login_json_info(out string json);

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_get_account_number")]
        public static extern int sso_get_account_number(ref int account_number);

        /// <summary>
        /// The I1 return marshals a one-byte C bool; the default four-byte BOOL would read bytes
        /// the native function never set.
        /// </summary>
        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_check_enforce_login_condition")]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool sso_check_enforce_login_condition();

        /// <summary>
        /// Uses the same one-byte bool return marshaling as sso_check_enforce_login_condition
        /// above.
        /// </summary>
        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_check_temporary_logout_condition")]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool sso_check_temporary_logout_condition();

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_switch_account_by_guid")]
        public static extern int sso_switch_account_by_guid(string account_guid, Sso.RequestAccountSwitchCallback callback, IntPtr user_data, string password);

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_get_account_info")]
        public static extern int sso_get_account_info(string strParam, out string strResult);

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_do_account_action")]
        public static extern int sso_do_account_action(string strParam, out string strResult);

        /// <summary>
        /// Declared with the RequestResetPasswordCallback delegate type, as is
        /// sso_verify_password_by_id below, so both share that callback signature.
        /// </summary>
        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_request_account_verification_by_id")]
        public static extern int sso_request_account_verification_by_id(string hashedUserId, string pin, Sso.RequestResetPasswordCallback callback, IntPtr user_data);

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_verify_password_by_id")]
        public static extern int sso_verify_password_by_id(string hashedUserId, string pin, string password, Sso.RequestResetPasswordCallback callback, IntPtr user_data);

        [DllImport(Libraries.SSOAPI, EntryPoint = "sso_get_account_ui_application_package_id")]
        public static extern int sso_get_account_ui_application_package_id(out string app_id);
    }
}
