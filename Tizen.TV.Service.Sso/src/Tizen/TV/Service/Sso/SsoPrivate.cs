using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Tizen.TV.Security.Privilege;
using Tizen.TV.System;

namespace Tizen.TV.Service.Sso
{
    public partial class Sso
    {
#pragma warning disable 1591
        /// <summary>
        /// Public terms identifier strings. Their values are passed through unchanged.
        /// </summary>
        public const string TermsOntvTnc = "user_rec_tnc";
        public const string TermsOntvPn = "user_rec_pn";
        public const string TermsGame = "user_game_tnc";
        public const string TermsTvplus = "user_tvplus_tnc";
        /// <summary>
        /// Size limit kept alongside the fixed 128-character LoginInfo buffers.
        /// </summary>
        private const int MaxString = 128;
        private const string Tag = "SSO_CS_API";
        /// <summary>
        /// Partner-level privilege, checked by the read-only and page-showing calls.
        /// </summary>
        private const string PrivilegePartner = "http://developer.quavilor.com/privilege/sso.partner";
        /// <summary>
        /// Platform-level privilege, required by token, account switching, password and
        /// subscription calls.
        /// </summary>
        private const string PrivilegePlatform = "http://developer.quavilor.com/privilege/sso.platform";
#pragma warning restore 1591
        /// <summary>
        /// Get account ui application package id.
        /// </summary>
        /// <returns></returns>
        public static string GetAccountUIApplicationPackageID()
        {
            // Every public method starts with this check. It throws MethodAccessException on
            // denial before any native call.
            Inspector.Check(PrivilegePlatform);

            Log.Info(Tag, "START");

            string ret = string.Empty;
            // The native status code is ignored. On failure the caller gets whatever the out
            // string holds.
            int ssoResult = Interop.SsoApi.sso_get_account_ui_application_package_id(out ret);
            Log.Info(Tag, "Account ui package id : [" + ret + "]");
            Log.Info(Tag, "END");

            return ret;
        }

        /// <summary>
        /// To get user's login status information.
        /// </summary>
        /// <param name="info">Login/Logout status information stored in LoginInfo struct type value.</param>
        /// <returns>Function invocation result.</returns>
        public static int GetLoginInfo(out LoginInfo info)
        {
            // Requires the platform privilege. The partner-level methods below that call this one
            // therefore also need it.
            Inspector.Check(PrivilegePlatform);

            Log.Info(Tag, "GetLoginInfo is invoked!");
            // C# requires every field of an out struct to be assigned before it is read. These
            // empty defaults satisfy that, and the native call overwrites the whole struct.
            info.LoginId = "";
            info.LoginPwd = "";
            info.GUID = "";
            info.Uid = "";
            info.UserIcon = "";

            // The native status is returned to the caller. The fields are logged whatever it is.
            int ssoResult = Interop.SsoApi.sso_get_login_info(out info);

            Log.Info(Tag, "ssoResult : " + ssoResult);
            Log.Info(Tag, "login_id : " + info.LoginId);
            Log.Info(Tag, "login_guid : " + info.GUID);
            Log.Info(Tag, "uid : " + info.Uid);
            Log.Info(Tag, "user_icon : " + info.UserIcon);

            return ssoResult;
        }

        /// <summary>
        /// To get login status.
        /// </summary>
        /// <returns>Current login status</returns>
        public static int GetLoginStatus()
        {
            // Returns the state value rather than the native status. If the call fails, the
            // initial 0 comes back, which reads as LoginState.Off.
            Inspector.Check(PrivilegePartner);

            // Starts at 0 so a native call that leaves the value unset reports logged off.
            int state = 0;
            int ret = Interop.SsoApi.sso_get_login_state(ref state);
            Log.Info(Tag, "result of get login state : " + state);

            return state;
        }

        /// <summary>
        /// To get user's guid
        /// </summary>
        /// <returns>GUID string</returns>
        public static string GetGuid()
        {
            Inspector.Check(PrivilegePartner);

            string ret = "";
            string guid;
            // The native status is ignored. On failure, guid is whatever the marshaller leaves in
            // the out parameter.
            int ssoResult = Interop.SsoApi.sso_get_guid(out guid);
            Log.Info(Tag, "result of get guid : " + guid);
            ret = guid;

            return ret;
        }

        /// <summary>
        /// To get user's UID.
        /// </summary>
        /// <returns>UID string</returns>
        public static string GetLoginUid()
        {
            Inspector.Check(PrivilegePartner);

            string ret = "";
            LoginInfo loginInfo;
            // Reads the full login info and returns only Uid, so it needs only the partner
            // privilege and not the platform one that GetLoginInfo checks.
            int ssoResult = Interop.SsoApi.sso_get_login_info(out loginInfo);

            ret = loginInfo.Uid;
            Log.Info(Tag, "result of get uid : " + ret);

            return ret;
        }

        /// <summary>
        /// To get login via json format.
        /// </summary>
        /// <returns>LoginInfo string</returns>
        public static string GetLoginJsonInfo()
        {
            Inspector.Check(PrivilegePlatform);

            string ret = "";
            string login_info;
            // The native status is ignored and the JSON string is returned as given.
            int ssoResult = Interop.SsoApi.sso_get_login_json_info(out login_info);
            Log.Info(Tag, "result of get login json info : " + login_info);
            ret = login_info;

            return ret;
        }

        /// <summary>
        /// To external call a My account page.
        /// </summary>
        /// <param name="callerId">caller's application id</param>
        /// <param name="callback">A callback managed to be registered of ShowCallback Method.</param>
        /// <returns>Function invocation result.</returns>
        public static int ShowAccountView(string callerId, ShowCallback callback)
        {
            Inspector.Check(PrivilegePartner);

            int ssoResult = 0;
            // Without a callback, null and zero user data go to the native call, and nothing is
            // added to any map.
            if (callback != null)
            {
                int requestId = 0;
                // Locks the show map while the shared id is taken and the entry is stored, so the
                // completion cannot look up the id before its entry exists.
                lock (s_ShowCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_ShowCallbackMaps[requestId] = callback;
                }
                Log.Info(Tag, string.Format("requestId : {0}", requestId));
                // The request id travels in the native user_data pointer. s_ShowNativeCallback
                // turns it back into the map key.
                ssoResult = Interop.SsoApi.sso_show((int)PageType.Default, null, callerId, s_ShowNativeCallback, (IntPtr)requestId);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_show((int)PageType.Default, null, callerId, null, IntPtr.Zero);
            }

            Log.Info(Tag, "[ShowAccountView]sso_show is invoked. ssoResult : " + ssoResult);

            return ssoResult;
        }

        /// <summary>
        /// To external call a Create a Quavilor Account page.
        /// </summary>
        /// <param name="callerId">caller's application id</param>
        /// <param name="callback">A callback managed to be registered of ShowCallback Method.</param>
        /// <returns>Function invocation result.</returns>
        public static int ShowCreateAccountView(string callerId, ShowCallback callback)
        {
            Inspector.Check(PrivilegePartner);

            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                lock (s_ShowCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_ShowCallbackMaps[requestId] = callback;
                }
                Log.Info(Tag, string.Format("requestId : {0}", requestId));
                ssoResult = Interop.SsoApi.sso_show((int)PageType.CreateAccount, null, callerId, s_ShowNativeCallback, (IntPtr)requestId);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_show((int)PageType.CreateAccount, null, callerId, null, IntPtr.Zero);
            }

            Log.Info(Tag, "[ShowCreateAccountView]sso_show is invoked. ssoResult : " + ssoResult);

            return ssoResult;
        }

        /// <summary>
        /// To external call a Voice ID registration page.
        /// </summary>
        /// <param name="callerId">caller's application id</param>
        /// <param name="callback">A callback managed to be registered of ShowCallback Method.</param>
        /// <returns>Function invocation result.</returns>
        public static int ShowRegisterVoiceIDView(string callerId, ShowCallback callback)
        {
            // Needs both privileges: the partner one here, and the platform one inside
            // GetLoginInfo.
            Inspector.Check(PrivilegePartner);

            LoginInfo loginInfo;
            // The status of GetLoginInfo is ignored. When logged off, LoginId is whatever the
            // native call left, possibly empty.
            GetLoginInfo(out loginInfo);
            string uid = loginInfo.LoginId;

            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                lock (s_ShowCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_ShowCallbackMaps[requestId] = callback;
                }
                Log.Info(Tag, string.Format("requestId : {0}", requestId));
                // Only this page type sends the current LoginId as the user argument. The other
                // Show methods send null.
                ssoResult = Interop.SsoApi.sso_show((int)PageType.RegisterVoiceID, uid, callerId, s_ShowNativeCallback, (IntPtr)requestId);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_show((int)PageType.RegisterVoiceID, uid, callerId, null, IntPtr.Zero);
            }

            Log.Info(Tag, "[ShowRegisterVoiceIDView]sso_show is invoked");

            return ssoResult;
        }

        /// <summary>
        /// To external call a account TNC page.
        /// </summary>
        /// <param name="callerId">caller's application id</param>
        /// <param name="callback">A callback managed to be registered of ShowCallback Method.</param>
        /// <returns>Function invocation result.</returns>
        public static int ShowAccountTncView(string callerId, ShowCallback callback)
        {
            Inspector.Check(PrivilegePartner);

            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                lock (s_ShowCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_ShowCallbackMaps[requestId] = callback;
                }
                Log.Info(Tag, string.Format("requestId : {0}", requestId));
                ssoResult = Interop.SsoApi.sso_show((int)PageType.AccountTNC, null, callerId, s_ShowNativeCallback, (IntPtr)requestId);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_show((int)PageType.AccountTNC, null, callerId, null, IntPtr.Zero);
            }

            Log.Info(Tag, "[ShowAccountTncView]sso_show is invoked");

            return ssoResult;
        }

        /// <summary>
        /// It requests for AccessToken to token server.
        /// </summary>
        /// <param name="appId">The application ID.</param>
        /// <param name="secretKey">The cp key for SSO API.</param>
        /// <param name="callback">A callback managed to be registered of requestAccessTokenCallback Method.</param>
        /// <param name="userData">User data passing when a callback is invoked.</param>
        /// <returns>Function invocation result.</returns>
        public static int RequestAccessToken(string appId, string secretKey, RequestAccessTokenCallback callback, IntPtr userData)
        {
            Inspector.Check(PrivilegePlatform);

            // Both strings are required. A null throws ArgumentException before the native call.
            if (appId == null || secretKey == null)
            {
                throw new ArgumentException("Input value is null");
            }
            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                // Signature-based token requests share this map and dispatcher, so ids from both
                // paths sit together here.
                lock (s_AccessTokenCallbackMaps)
                {
                    requestId = s_requestId++;
                    // The caller's userData is kept here. Only the integer id goes to the native
                    // layer, and the dispatcher restores userData before calling the caller back.
                    s_AccessTokenCallbackMaps[requestId] = new Tuple<IntPtr, RequestAccessTokenCallback>(userData, callback);
                }
                Log.Info(Tag, string.Format("requestId : {0}, userData : {1}", requestId, userData));
                // Register before calling native. A fast completion could otherwise arrive before
                // the entry exists, and the result would be dropped.
                ssoResult = Interop.SsoApi.sso_request_access_token(appId, secretKey, s_AccessTokenNativeCallback, (IntPtr)requestId);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_request_access_token(appId, secretKey, null, IntPtr.Zero);
            }

            Log.Info(Tag, "sso_request_access_token is invoked");

            return ssoResult;
        }

        /// <summary>
        /// It retrieves all the mapping information in an account's account_mapping_list.
        /// However it has a final restriction, that is while a function is invoked,
        /// another same function should not be invoked.
        /// </summary>
        /// <param name="appId">The application ID.</param>
        /// <param name="cpName">The content provider's name.</param>
        /// <param name="callback">A callback managed to be registered of GetCpAccountMappingListCallback Method.</param>
        /// <param name="userData">User data passing when a callback is invoked.</param>
        /// <returns>Function invocation result.</returns>
        public static int GetCpAccountMappingList(string appId, string cpName, GetCpAccountMappingListCallback callback, IntPtr userData)
        {
            Inspector.Check(PrivilegePartner);

            // The summary forbids overlapping calls. Nothing here enforces that, so callers must
            // serialize.
            if (appId == null || cpName == null)
            {
                throw new ArgumentException("Input value is null");
            }
            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                lock (s_GetCpAccountMappingCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_GetCpAccountMappingCallbackMaps[requestId] = new Tuple<IntPtr, GetCpAccountMappingListCallback>(userData, callback);
                }
                Log.Info(Tag, string.Format("requestId : {0}, userData : {1}", requestId, userData));
                ssoResult = Interop.SsoApi.sso_get_cp_account_mapping_list(appId, cpName, s_GetCpAccountMappingNativeCallback, (IntPtr)requestId);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_get_cp_account_mapping_list(appId, cpName, null, IntPtr.Zero);
            }

            Log.Info(Tag, "sso_get_cp_account_mapping_list is invoked");

            return ssoResult;
        }

        /// <summary>
        /// It stores a new CP account-mapping-info to an account's account_mapping_list.
        /// </summary>
        /// <param name="appId">The application ID.</param>
        /// <param name="cpName">The content provider's name.</param>
        /// <param name="uid">UID.</param>
        /// <param name="callback">A callback managed to be registered of AddCpAccountMappingInfoCallback Method.</param>
        /// <param name="userData">User data passing when a callback is invoked.</param>
        /// <returns>Function invocation result.</returns>
        public static int AddCpAccountMappingInfo(string appId, string cpName, string uid, AddCpAccountMappingInfoCallback callback, IntPtr userData)
        {
            Inspector.Check(PrivilegePartner);

            if (appId == null || cpName == null || uid == null)
            {
                throw new ArgumentException("Input value is null");
            }
            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                lock (s_AddMappingInfoCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_AddMappingInfoCallbackMaps[requestId] = new Tuple<IntPtr, AddCpAccountMappingInfoCallback>(userData, callback);
                }
                Log.Info(Tag, string.Format("requestId : {0}, userData : {1}", requestId, userData));
                ssoResult = Interop.SsoApi.sso_add_cp_account_mapping_info(appId, cpName, uid, s_AddMappingInfoNativeCallback, (IntPtr)requestId);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_add_cp_account_mapping_info(appId, cpName, uid, null, IntPtr.Zero);
            }

            Log.Info(Tag, "sso_add_cp_account_mapping_info is invoked");

            return ssoResult;
        }

        /// <summary>
        /// It removes an CP account-mapping-info from an account's account_mapping_list.
        /// </summary>
        /// <param name="appId">The application ID.</param>
        /// <param name="cpName">The content provider's name.</param>
        /// <param name="uid">UID.</param>
        /// <param name="callback">A callback managed to be registered of RemoveCpAccountMappingInfoCallback Method.</param>
        /// <param name="userData">User data passing when a callback is invoked.</param>
        /// <returns>Function invocation result.</returns>
        public static int RemoveCpAccountMappingInfo(string appId, string cpName, string uid, RemoveCpAccountMappingInfoCallback callback, IntPtr userData)
        {
            Inspector.Check(PrivilegePartner);

            if (appId == null || cpName == null || uid == null)
            {
                throw new ArgumentException("Input value is null");
            }
            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                lock (s_RemoveMappingInfoCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_RemoveMappingInfoCallbackMaps[requestId] = new Tuple<IntPtr, RemoveCpAccountMappingInfoCallback>(userData, callback);
                }
                Log.Info(Tag, string.Format("requestId : {0}, userData : {1}", requestId, userData));
                ssoResult = Interop.SsoApi.sso_remove_cp_account_mapping_info(appId, cpName, uid, s_RemoveMappingInfoNativeCallback, (IntPtr)requestId);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_remove_cp_account_mapping_info(appId, cpName, uid, null, IntPtr.Zero);
            }

            Log.Info(Tag, "sso_remove_cp_account_mapping_info is invoked");

            return ssoResult;
        }

        /// <summary>
        /// Subscribe to SSO API that user login state has been changed.
        /// </summary>
        /// <param name="callback">User callback function implementing SubscribeLoginStateCallback method of SSO API.</param>
        /// <param name="userData">User data passing when SubscribeLoginStateCallback method of SSO API is invoked.</param>
        /// <returns>Result of function invocation.</returns>
        public static int SubscribeLoginState(SubscribeLoginStateCallback callback, IntPtr userData)
        {
            Inspector.Check(PrivilegePlatform);

            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                lock (s_SubscribeCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_SubscribeCallbackMaps[requestId] = new Tuple<IntPtr, SubscribeLoginStateCallback>(userData, callback);
                }
                Log.Info(Tag, string.Format("requestId : {0}, userData : {1}", requestId, userData));
                ssoResult = Interop.SsoApi.sso_subscribe_login_state_change(s_SubscribeNativeCallback, (IntPtr)requestId);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_subscribe_login_state_change(null, IntPtr.Zero);
            }

            Log.Info(Tag, "sso_subscribe_login_state_change is invoked");

            return ssoResult;
        }

        /// <summary>
        /// Unsubscribe from SSO API that user has been changed.
        /// </summary>
        /// <returns>Result of function invocation.</returns>
        public static int UnsubscribeLoginState()
        {
            Inspector.Check(PrivilegePlatform);

            int ssoResult = Interop.SsoApi.sso_unsubscribe_login_state_change();
            Log.Info(Tag, "sso_unsubscribe_login_state_change is invoked");
            if (ssoResult == 0)
            {
                lock (s_SubscribeCallbackMaps)
                {
                    s_SubscribeCallbackMaps.Clear();
                }
            }

            return ssoResult;
        }

        /// <summary>
        /// Subscribe to SSO API that user login state has been changed.
        /// </summary>
        /// <param name="callback">User callback function implementing LoginStateMultiCallback method.</param>
        /// <param name="userData">User data passing when the callback is invoked.</param>
        /// <returns>Result of function invocation.</returns>
        public static int SubscribeLoginStateWithMultiCallback(LoginStateMultiCallback callback, IntPtr userData)
        {
            Inspector.Check(PrivilegePlatform);

            if (callback == null)
                return (int)Result.Fail;

            int ret = 0;
            lock (s_LoginStateMultiCallbackMap)
            {
                if (s_LoginStateMultiCallbackMap.ContainsKey(callback))
                {
                    return (int)Result.Fail;
                }
                s_LoginStateMultiCallbackMap.Add(callback, userData);
                Log.Info(Tag, "Added callback in LoginStateMultiCallbackMap");

            }
            ret = TrySubscribeLoginStateVconf();
            return ret;
        }

        /// <summary>
        /// Unsubscribe from SSO API that user has been changed.
        /// </summary>
        /// <returns>Result of function invocation.</returns>
        public static int UnsubscribeLoginStateWithMultiCallback(LoginStateMultiCallback callback)
        {
            Inspector.Check(PrivilegePlatform);

            if (callback == null)
                return (int)Result.Fail;

            int ret = 0;
            lock (s_LoginStateMultiCallbackMap)
            {
                if (s_LoginStateMultiCallbackMap.ContainsKey(callback))
                {
                    s_LoginStateMultiCallbackMap.Remove(callback);
                    Log.Info(Tag, "Removed callback from LoginStateMultiCallbackMap");

                    ret = TryUnsubscribeLoginStateVconf();
                }
                else
                {
                    ret = (int)Result.Fail;
                }
            }
            return ret;
        }

        /// <summary>
        /// To request for Authorization Code to Device or User via HTTP
        /// function is run asynchronous
        /// </summary>
        /// <param name="appId">The application ID.</param>
        /// <param name="scope">authorization resource</param>
        /// <param name="callback">A callback managed to be registered of requestAuthcodeCallback Method.</param>
        /// <param name="userData">User data passing when a callback is invoked.</param>
        /// <returns>Function invocation result.</returns>
        public static int RequestAuthcode(string appId, string scope, RequestAuthcodeCallback callback, IntPtr userData)
        {
            Inspector.Check(PrivilegePlatform);

            // Only appId is required. scope may be null and is passed through as null.
            if (appId == null)
            {
                throw new ArgumentException("Input value is null");
            }
            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                lock (s_AuthCodeCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_AuthCodeCallbackMaps[requestId] = new Tuple<IntPtr, RequestAuthcodeCallback>(userData, callback);
                }
                Log.Info(Tag, string.Format("requestId : {0}, userData : {1}", requestId, userData));
                ssoResult = Interop.SsoApi.sso_request_auth_code(appId, scope, s_AuthCodeNativeCallback, (IntPtr)requestId);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_request_auth_code(appId, scope, null, IntPtr.Zero);
            }

            Log.Info(Tag, "sso_request_auth_code is invoked");

            return ssoResult;
        }

        /// <summary>
        /// To request for User's Authorization Code via HTTP
        /// function is run asynchronous
        /// </summary>
        /// <param name="appId">The application ID.</param>
        /// <param name="scope">authorization resource</param>
        /// <param name="callback">A callback managed to be registered of RequestUserAuthcodeCallback Method.</param>
        /// <param name="userData">User data passing when a callback is invoked.</param>
        /// <returns>Function invocation result.</returns>
        public static int RequestUserAuthcode(string appId, string scope, RequestUserAuthcodeCallback callback, IntPtr userData)
        {
            Inspector.Check(PrivilegePlatform);
            if (appId == null)
            {
                throw new ArgumentException("Input value is null");
            }
            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                lock (s_UserAuthCodeCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_UserAuthCodeCallbackMaps[requestId] = new Tuple<IntPtr, RequestUserAuthcodeCallback>(userData, callback);
                }
                Log.Info(Tag, string.Format("requestId : {0}, userData : {1}", requestId, userData));
                ssoResult = Interop.SsoApi.sso_request_user_authcode(appId, scope, s_UserAuthCodeNativeCallback, (IntPtr)requestId);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_request_user_authcode(appId, scope, null, IntPtr.Zero);
            }

            Log.Info(Tag, "sso_request_user_authcode is invoked");

            return ssoResult;
        }

        /// <summary>
        /// To request for Device's [AuthCode]
        /// function is run asynchronous
        /// </summary>
        /// <param name="appId">The application ID.</param>
        /// <param name="scope">authorization resource</param>
        /// <param name="callback">A callback managed to be registered of requestDeviceAuthcodeCallback Method.</param>
        /// <param name="userData">User data passing when a callback is invoked.</param>
        /// <returns>Function invocation result.</returns>
        public static int RequestDeviceAuthcode(string appId, string scope, RequestDeviceAuthcodeCallback callback, IntPtr userData)
        {
            Inspector.Check(PrivilegePlatform);
            if (appId == null)
            {
                throw new ArgumentException("Input value is null");
            }
            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                lock (s_DeviceAuthCodeCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_DeviceAuthCodeCallbackMaps[requestId] = new Tuple<IntPtr, RequestDeviceAuthcodeCallback>(userData, callback);
                }
                Log.Info(Tag, string.Format("requestId : {0}, userData : {1}", requestId, userData));
                ssoResult = Interop.SsoApi.sso_request_device_authcode(appId, scope, s_DeviceAuthCodeNativeCallback, (IntPtr)requestId);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_request_device_authcode(appId, scope, null, IntPtr.Zero);
            }

            Log.Info(Tag, "sso_request_device_authcode is invoked");

            return ssoResult;
        }

        /// <summary>
        /// To request for Account List
        /// function is run asynchronous
        /// </summary>
        /// <param name="callback">A callback managed to be registered of RequestAccountListCallback Method.</param>
        /// <param name="userData">User data passing when a callback is invoked.</param>
        /// <returns>Function invocation result.</returns>
        public static int RequestAccountList(RequestAccountListCallback callback, IntPtr userData)
        {
            Inspector.Check(PrivilegePlatform);

            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                lock (s_AccountListCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_AccountListCallbackMaps[requestId] = new Tuple<IntPtr, RequestAccountListCallback>(userData, callback);
                }
                Log.Info(Tag, string.Format("requestId : {0}, userData : {1}", requestId, userData));
                ssoResult = Interop.SsoApi.sso_request_account_list(s_AccountListNativeCallback, (IntPtr)requestId);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_request_account_list(null, IntPtr.Zero);
            }

            Log.Info(Tag, "sso_request_account_list is invoked");

            return ssoResult;
        }

        /// <summary>
        /// To request for Signature Based AccessToken to TokenServer via HTTP
        /// function is run asynchronous
        /// </summary>
        /// <param name="appId">The application ID.</param>
        /// <param name="scope">The authorization resource.</param>
        /// <param name="callback">A callback managed to be registered of requestAccessTokenCallback Method.</param>
        /// <param name="userData">User data passing when a callback is invoked.</param>
        /// <returns>Function invocation result.</returns>
        public static int RequestSignatureAccessToken(string appId, string scope, RequestAccessTokenCallback callback, IntPtr userData)
        {
            Inspector.Check(PrivilegePlatform);
            if (appId == null)
            {
                throw new ArgumentException("Input value is null");
            }
            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                lock (s_AccessTokenCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_AccessTokenCallbackMaps[requestId] = new Tuple<IntPtr, RequestAccessTokenCallback>(userData, callback);
                }
                Log.Info(Tag, string.Format("requestId : {0}, userData : {1}", requestId, userData));
                ssoResult = Interop.SsoApi.sso_request_signature_accesstoken(appId, scope, s_AccessTokenNativeCallback, (IntPtr)requestId);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_request_signature_accesstoken(appId, scope, null, IntPtr.Zero);
            }

            Log.Info(Tag, "sso_request_signature_accesstoken is invoked");

            return ssoResult;
        }

        /// <summary>
        /// To excute Account switch
        /// function is run asynchronous
        /// </summary>
        /// <param name="account_id">account id string to switch</param>
        /// <param name="callback">A callback managed to be registered of requestAccountSwitchCallback Method.</param>
        /// <param name="userData">User data passing when a callback is invoked.</param>
        /// <param name="password">account password with  url endcoed form</param>
        /// <returns>Function invocation result.</returns>
        public static int RequestAccountSwitch(string account_id, RequestAccountSwitchCallback callback, IntPtr userData, string password = "HAS_NO_VALUE")
        {
            Inspector.Check(PrivilegePlatform);
            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                lock (s_AccountSwitchCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_AccountSwitchCallbackMaps[requestId] = new Tuple<IntPtr, RequestAccountSwitchCallback>(userData, callback);
                }
                Log.Info(Tag, string.Format("requestId : {0}, userData : {1}", requestId, userData));
                // The argument order follows the native signature: user_data comes before
                // password.
                ssoResult = Interop.SsoApi.sso_switch_account(account_id, s_AccountSwitchNativeCallback, (IntPtr)requestId, password);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_switch_account(account_id, null, IntPtr.Zero, password);
            }

            Log.Info(Tag, "sso_switch_account is invoked");

            return ssoResult;
        }

        /// <summary>
        /// Function sso_verify_password verifies account password using API
        /// function is run asynchronous
        /// </summary>
        /// <param name="password">account password with url encoded form</param>
        /// <param name="callback">A callback managed to be registered of requestVerifyPasswordCallback Method.</param>
        /// <param name="userData">User data passing when a callback is invoked.</param>
        /// <returns>Function invocation result.</returns>
        public static int RequestVerifyPassword(string password, RequestVerifyPasswordCallback callback, IntPtr userData)
        {
            Inspector.Check(PrivilegePlatform);
            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                lock (s_VerifyPassCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_VerifyPassCallbackMaps[requestId] = new Tuple<IntPtr, RequestVerifyPasswordCallback>(userData, callback);
                }
                Log.Info(Tag, string.Format("requestId : {0}, userData : {1}", requestId, userData));
                ssoResult = Interop.SsoApi.sso_verify_password(password, s_VerifyPassNativeCallback, (IntPtr)requestId);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_verify_password(password, null, IntPtr.Zero);
            }

            Log.Info(Tag, "sso_verify_password is invoked");

            return ssoResult;
        }

        /// <summary>
        /// Function sso_request_reset_passwd requests for reset password through email API
        /// function is run asynchronous
        /// </summary>
        /// <param name="email">email address of current account that user want to reset password</param>
        /// <param name="callback">A callback managed to be registered of requestResetPasswordCallback Method.</param>
        /// <param name="userData">User data passing when a callback is invoked.</param>
        /// <returns>Function invocation result.</returns>
        public static int RequestResetPassword(string email, RequestResetPasswordCallback callback, IntPtr userData)
        {
            Inspector.Check(PrivilegePlatform);
            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                lock (s_ResetPassCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_ResetPassCallbackMaps[requestId] = new Tuple<IntPtr, RequestResetPasswordCallback>(userData, callback);
                }
                Log.Info(Tag, string.Format("requestId : {0}, userData : {1}", requestId, userData));
                ssoResult = Interop.SsoApi.sso_request_reset_passwd(email, s_ResetPassNativeCallback, (IntPtr)requestId);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_request_reset_passwd(email, null, IntPtr.Zero);
            }

            Log.Info(Tag, "sso_request_reset_passwd is invoked");

            return ssoResult;
        }

        /// <summary>
        /// Function sso_request_account_verification requests whether
        /// account verification is required for account switching API.
        /// function is run asynchronous
        /// </summary>
        /// <param name="caller_id">caller application id</param>
        /// <param name="callback">A callback managed to be registered of requestAccountVerificationCallback Method.</param>
        /// <param name="userData">User data passing when a callback is invoked.</param>
        /// <returns>Function invocation result.</returns>
        public static int RequestAccountVerification(string caller_id, RequestAccountVerificationCallback callback, IntPtr userData)
        {
            Inspector.Check(PrivilegePlatform);

            // This overload always verifies the logged-in account's LoginId. caller_id is not sent
            // to the native call.
            LoginInfo loginInfo;
            // Needs the platform privilege twice over: once here and once inside GetLoginInfo.
            GetLoginInfo(out loginInfo);
            string account_id = loginInfo.LoginId;

            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                lock (s_AccountVerifyCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_AccountVerifyCallbackMaps[requestId] = new Tuple<IntPtr, RequestAccountVerificationCallback>(userData, callback);
                }
                Log.Info(Tag, string.Format("requestId : {0}, userData : {1}", requestId, userData));
                ssoResult = Interop.SsoApi.sso_request_account_verification(account_id, s_AccountVerifyNativeCallback, (IntPtr)requestId);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_request_account_verification(account_id, null, IntPtr.Zero);
            }

            Log.Info(Tag, "sso_request_account_verification is invoked");

            return ssoResult;
        }

        /// <summary>
        /// Function sso_request_account_verification_using_pin invokes the pin verification page of UX
        /// pin verification page is shown with the method param:
        /// 0 for host device pin verification
        /// 1 for user account pin verification
        ///
        /// result of the verification will be given back through requestAccountVerificationCallback Method.
        /// </summary>
        /// <param name="account_id">account id</param>
        /// <param name="callback">A callback managed to be registered of requestAccountVerificationCallback Method.</param>
        /// <param name="userData">User data passing when a callback is invoked.</param>
        /// <param name="emMethod">the method of verification, SUPPORTED_EM_METHOD_ENUM</param>
        /// <returns>Function invocation result.</returns>
        public static int RequestAccountVerification(string account_id, RequestAccountVerificationCallback callback, IntPtr userData, VERIFYMethod emMethod)
        {
            Inspector.Check(PrivilegePlatform);
            // Unlike most methods, this overload refuses a null callback and throws
            // ArgumentException, so the branch that follows always takes the callback path.
            if (account_id == null || callback == null)
            {
                throw new ArgumentException("Input value is null");
            }

            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                lock (s_AccountVerifyCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_AccountVerifyCallbackMaps[requestId] = new Tuple<IntPtr, RequestAccountVerificationCallback>(userData, callback);
                }
                Log.Info(Tag, string.Format("requestId : {0}, userData : {1}", requestId, userData));
                // Default goes to the non-PIN entry point. PINVerify and PINVerify_NAccount go to
                // the PIN entry point, with their integer value as the method.
                if (emMethod == VERIFYMethod.Default)
                {
                    ssoResult = Interop.SsoApi.sso_request_account_verification(account_id, s_AccountVerifyNativeCallback, (IntPtr)requestId);
                    Log.Info(Tag, "RequestAccountVerification is invoked");
                }
                else
                {
                    ssoResult = Interop.SsoApi.sso_request_account_verification_using_pin(account_id, s_AccountVerifyNativeCallback, (IntPtr)requestId, (int)emMethod);
                    Log.Info(Tag, "RequestAccountVerification using pin is invoked");
                }
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_request_account_verification_using_pin(account_id, null, IntPtr.Zero, (int)emMethod);
            }

            return ssoResult;
        }

        /// <summary>
        /// Function sso_request_account_setup_pin invokes the pin setup page of UX
        /// pin verification page is shown with the method param:
        /// 0 for host device pin setup
        /// 1 for user account pin setup
        ///
        /// result of the verification will be given back through requestAccountSetupPinCallback Method.
        /// </summary>
        /// <param name="account_id">account id</param>
        /// <param name="callback">A callback managed to be registered of requestAccountSetupPinCallback Method.</param>
        /// <param name="userData">User data passing when a callback is invoked.</param>
        /// <param name="emMethod">the method of verification id 0, pin verification </param>
        /// <returns>Function invocation result.</returns>
        public static int RequestAccountSetupPin(string account_id, RequestAccountSetupPinCallback callback, IntPtr userData, SETUPMethod emMethod = SETUPMethod.PINSetup)
        {
            Inspector.Check(PrivilegePlatform);

            // Both account_id and the callback are required. A null throws before any request id
            // is used.
            if (account_id == null || callback == null)
            {
                throw new ArgumentException("Input value is null");
            }

            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                lock (s_SetupPinCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_SetupPinCallbackMaps[requestId] = new Tuple<IntPtr, RequestAccountSetupPinCallback>(userData, callback);
                }
                Log.Info(Tag, string.Format("requestId : {0}, userData : {1}", requestId, userData));
                // The method is sent as its integer value. The default, PINSetup, sends 0.
                ssoResult = Interop.SsoApi.sso_request_account_setup_pin(account_id, s_SetupPinNativeCallback, (IntPtr)requestId, (int)emMethod);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_request_account_setup_pin(account_id, null, IntPtr.Zero, (int)emMethod);
            }

            Log.Info(Tag, "sso_request_account_setup_pin is invoked");
            return ssoResult;
        }

        /// <summary>
        /// Function SetPassFw refreshes account password using API
        /// function is run asynchronous
        /// </summary>
        /// <param name="account_id">account id</param>
        /// <param name="password">account password with url encoded form</param>
        /// <param name="callback">A callback managed to be registered of setPassFwCallback Method.</param>
        /// <param name="userData">User data passing when a callback is invoked.</param>
        /// <returns>Function invocation result.</returns>
        public static int SetPassFw(string account_id, string password, SetPassFwCallback callback, IntPtr userData)
        {
            Inspector.Check(PrivilegePlatform);
            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                lock (s_PassFwCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_PassFwCallbackMaps[requestId] = new Tuple<IntPtr, SetPassFwCallback>(userData, callback);
                }
                Log.Info(Tag, string.Format("requestId : {0}, userData : {1}", requestId, userData));
                ssoResult = Interop.SsoApi.sso_set_passfw(account_id, password, s_PassFwNativeCallback, (IntPtr)requestId);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_set_passfw(account_id, password, null, IntPtr.Zero);
            }

            Log.Info(Tag, "sso_set_passfw is invoked");

            return ssoResult;
        }

        /// <summary>
        /// Function sso_get_user_json_info gets the basic UserInfo with JSON format
        /// function is run asynchronous
        /// </summary>
        /// <param name="callback">A callback managed to be registered of getUserJsonInfoCallback Method.</param>
        /// <param name="userData">User data passing when a callback is invoked.</param>
        /// <returns>Function invocation result.</returns>
        public static int GetUserJsonInfo(GetUserJsonInfoCallback callback, IntPtr userData)
        {
            Inspector.Check(PrivilegePlatform);

            Log.Info(Tag, "sso_get_user_json_info test code for callback changed");
            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                lock (s_UserJsonInfoCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_UserJsonInfoCallbackMaps[requestId] = new Tuple<IntPtr, GetUserJsonInfoCallback>(userData, callback);
                }
                Log.Info(Tag, string.Format("requestId : {0}, userData : {1}", requestId, userData));
                ssoResult = Interop.SsoApi.sso_get_user_json_info(s_UserJsonInfoNativeCallback, (IntPtr)requestId);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_get_user_json_info(null, IntPtr.Zero);
            }

            Log.Info(Tag, "sso_get_user_json_info is invoked");

            return ssoResult;
        }

        /// <summary>
        /// Function ReqMyAcctAppJson requests app list who use SSO service.
        /// function is run asynchronous
        /// </summary>
        /// <param name="callback">A callback managed to be registered of requestMyAcctAppJsonCallback Method.</param>
        /// <param name="userData">User data passing when a callback is invoked.</param>
        /// <returns>Function invocation result.</returns>
        public static int ReqMyAcctAppJson(RequestMyAcctAppJsonCallback callback, IntPtr userData)
        {
            Inspector.Check(PrivilegePlatform);

            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                lock (s_ReqMyAcctCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_ReqMyAcctCallbackMaps[requestId] = new Tuple<IntPtr, RequestMyAcctAppJsonCallback>(userData, callback);
                }
                Log.Info(Tag, string.Format("requestId : {0}, userData : {1}", requestId, userData));
                ssoResult = Interop.SsoApi.sso_get_dynamic_my_account_list(s_ReqMyAcctNativeCallback, (IntPtr)requestId);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_get_dynamic_my_account_list(null, IntPtr.Zero);
            }

            Log.Info(Tag, "sso_get_dynamic_my_account_list is invoked");

            return ssoResult;
        }

        /// <summary>
        /// Deprecated. It no longer translates the SID and returns "Deprecated API".
        /// </summary>
        /// <param name="domain">txt domain string</param>
        /// <param name="sid">the value of _sid_</param>
        /// <param name="sid_path">the path of devicecert/sid.txt</param>
        /// <returns>Function invocation result.</returns>
        [Obsolete("This is deprecated since 12.12.0, please don't use it.")]
        public static string TransSIDByLanguage(string domain, string sid, string sid_path)
        {
            // The privilege is still checked even though the method does no work and always
            // returns the literal "Deprecated API".
            Inspector.Check(PrivilegePlatform);

            Log.Info(Tag, "START");
            string ret = string.Empty;
            Log.Warn(Tag, "Deprecated since 12.12.0");
            ret = "Deprecated API";

            return ret;
        }

        /// <summary>
        /// To excute Account switch with a user token
        /// function is run asynchronous
        /// </summary>
        /// <param name="account_id">account id string to switch</param>
        /// <param name="callback">A callback managed to be registered of requestAccountSwitchCallback Method.</param>
        /// <param name="userData">User data passing when a callback is invoked.</param>
        /// <param name="usertoken">Used for globally SSO policy</param>
        /// <returns>Function invocation result.</returns>
        public static int RequestAccountSwitchWithUsertoken(string account_id, RequestAccountSwitchCallback callback, IntPtr userData, string usertoken)
        {
            Inspector.Check(PrivilegePlatform);

            Log.Info(Tag, "START");
            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                // Shares the account switch map and dispatcher with RequestAccountSwitch and
                // RequestAccountSwitchByGuid.
                lock (s_AccountSwitchCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_AccountSwitchCallbackMaps[requestId] = new Tuple<IntPtr, RequestAccountSwitchCallback>(userData, callback);
                }
                Log.Info(Tag, string.Format("requestId : {0}, userData : {1}", requestId, userData));
                ssoResult = Interop.SsoApi.sso_switch_account_with_usertoken(account_id, s_AccountSwitchNativeCallback, (IntPtr)requestId, usertoken);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_switch_account_with_usertoken(account_id, null, IntPtr.Zero, usertoken);
            }

            Log.Info(Tag, "sso_change_sid_by_language is invoked");

            return ssoResult;
        }

        /// <summary>
        /// Function sso_get_signature_accesstoken gets the signature accesstoken
        /// Request signature based accesstoken before this function
        /// it is executed by synchronous.
        /// </summary>
        /// <param name="appId">The application ID.</param>
        /// <returns>Signature access token</returns>
        public static string GetSignatureAccessToken(string appId)
        {
            Inspector.Check(PrivilegePlatform);

            Log.Info(Tag, "START");
            string ret = string.Empty;
            // Throws ArgumentNullException here, unlike the ArgumentException thrown by the
            // request methods.
            if (appId == null)
            {
                throw new ArgumentNullException("appid is null");
            }
            // The native status is ignored. An empty or unset token is returned as it is.
            int ssoResult = Interop.SsoApi.sso_get_signature_accesstoken(appId, out ret);
            Log.Info(Tag, "sso get signature accesstoken is invoked");
            Log.Info(Tag, "END");

            return ret;
        }

        /// <summary>
        /// To get the number of accounts.
        /// </summary>
        /// <returns>Number of accounts.</returns>
        public static int GetAccountNumber()
        {
            Inspector.Check(PrivilegePlatform);

            int ssoResult = 0;
            int state = 0;
            // Returns the count and not the status. If the native call fails, the initial 0 comes
            // back.
            ssoResult = Interop.SsoApi.sso_get_account_number(ref state);
            Log.Info(Tag, "result of get account number : " + state);

            return state;
        }

        /// <summary>
        /// Function check whether the enforce account login condition is enabled.
        /// </summary>
        /// <returns>Command invocation result.</returns>
        public static bool CheckEnforceLoginCondition()
        {
            Inspector.Check(PrivilegePlatform);

            // Native bool: any non-zero result reads as true.
            bool ssoResult = Interop.SsoApi.sso_check_enforce_login_condition();
            Log.Info(Tag, "result of check enforce login condition := " + ssoResult);

            return ssoResult;
        }

        /// <summary>
        /// Function check whether the temporary logout condition is met.
        /// </summary>
        /// <returns>Command invocation result.</returns>
        public static bool CheckTemporaryLogoutCondition()
        {
            Inspector.Check(PrivilegePlatform);

            bool ssoResult = Interop.SsoApi.sso_check_temporary_logout_condition();
            Log.Info(Tag, "result of check temparary logout condition := " + ssoResult);

            return ssoResult;
        }

        /// <summary>
        /// To excute Account switch by GUID
        /// function is run asynchronous
        /// </summary>
        /// <param name="account_guid">account id string to switch</param>
        /// <param name="callback">A callback managed to be registered of requestAccountSwitchCallback Method.</param>
        /// <param name="userData">User data passing when a callback is invoked.</param>
        /// <param name="password">account password with  url endcoed form</param>
        /// <returns></returns>
        public static int RequestAccountSwitchByGuid(string account_guid, RequestAccountSwitchCallback callback, IntPtr userData, string password = "HAS_NO_VALUE")
        {
            Inspector.Check(PrivilegePlatform);

            Log.Info(Tag, "account_guid : " + account_guid);
            int ssoResult = 0;
            if (callback != null)
            {
                int requestId = 0;
                lock (s_AccountSwitchCallbackMaps)
                {
                    requestId = s_requestId++;
                    s_AccountSwitchCallbackMaps[requestId] = new Tuple<IntPtr, RequestAccountSwitchCallback>(userData, callback);
                }
                Log.Info(Tag, string.Format("requestId : {0}, userData : {1}", requestId, userData));
                ssoResult = Interop.SsoApi.sso_switch_account_by_guid(account_guid, s_AccountSwitchNativeCallback, (IntPtr)requestId, password);
            }
            else
            {
                ssoResult = Interop.SsoApi.sso_switch_account_by_guid(account_guid, null, IntPtr.Zero, password);
            }

            Log.Info(Tag, "sso_switch_account_by_guid is invoked");

            return ssoResult;
        }

        /// <summary>
        /// Deprecated. It no longer executes the given param and returns "Deprecated API".
        /// </summary>
        /// <param name="strParam">A new parameter string provided by the application.</param>
        /// <returns>Result string.</returns>
        [Obsolete("This is deprecated since 12.12.0, please don't use it.")]
        public static string GetAccountInfo(string strParam)
        {
            // Always returns the literal "Deprecated API". strParam is not used.
            Inspector.Check(PrivilegePlatform);

            Log.Info(Tag, "START");

            string strResult = string.Empty;

            Log.Warn(Tag, "Deprecated since 12.12.0");
            strResult = "Deprecated API";

            Log.Info(Tag, "END");

            return strResult;
        }

        /// <summary>
        /// Deprecated. It no longer executes the given param and returns "Deprecated API".
        /// </summary>
        /// <param name="strParam">A new parameter string provided by the application.</param>
        /// <returns>Result string.</returns>
        [Obsolete("This is deprecated since 12.12.0, please don't use it.")]
        public static string DoAccountAction(string strParam)
        {
            // Always returns the literal "Deprecated API". strParam is not used.
            Inspector.Check(PrivilegePlatform);

            Log.Info(Tag, "START");

            string strResult = string.Empty;

            Log.Warn(Tag, "Deprecated since 12.12.0");
            strResult = "Deprecated API";

            Log.Info(Tag, "END");

            return strResult;
        }

        /// <summary>
        /// Function GetCountryDefaultData gets the default country from SSO
        /// </summary>
        /// <returns>Function invocation result.</returns>
        public static string GetCountryDefaultData()
        {
            Inspector.Check(PrivilegePlatform);

            Log.Info(Tag, "START");
            string key = "db/sso/sso_country_default";
            // Reads the key straight from Vconf. No native SSO call is made.
            string result = Tizen.TV.System.Vconf.GetString(key);

            Log.Info(Tag, "END");

            return result;
        }

        #region Marshalling defines and functions for callbacks
        /// <summary>
        /// Each dispatcher is held in a static field so the delegate stays reachable for as long as
        /// the native side might call it. A collected delegate would leave the native layer holding
        /// a dead function pointer.
        /// </summary>
        private static RequestAccountListCallback s_AccountListNativeCallback =
            (IntPtr userData, int result, string responseData) =>
            {
                // user_data carries back the request id created when the request was registered.
                int requestId = (int)userData;
                Log.Info(Tag, string.Format("requestId : {0}", requestId));
                // The lock is held while the caller's callback runs. A callback that starts
                // another request of the same kind blocks only if it runs on a different thread,
                // because the lock is re-entrant on the same thread.
                lock (s_AccountListCallbackMaps)
                {
                    // An unknown id is ignored, including a second completion for an id already
                    // removed.
                    if (s_AccountListCallbackMaps.ContainsKey(requestId))
                    {
                        Log.Info(Tag, "Invoke caller app's callback");
                        userData = s_AccountListCallbackMaps[requestId].Item1;
                        // The caller's callback receives the caller's own userData in place of the
                        // request id.
                        s_AccountListCallbackMaps[requestId].Item2(userData, result, responseData);
                        // Removed only after the caller's callback returns. If that callback
                        // throws, the entry stays in the map.
                        s_AccountListCallbackMaps.Remove(requestId);
                    }
                }
            };

        private static RequestVerifyPasswordCallback s_VerifyPassNativeCallback =
            (IntPtr userData, int result, string responseData) =>
            {
                int requestId = (int)userData;
                Log.Info(Tag, string.Format("requestId : {0}", requestId));
                lock (s_VerifyPassCallbackMaps)
                {
                    if (s_VerifyPassCallbackMaps.ContainsKey(requestId))
                    {
                        Log.Info(Tag, "Invoke caller app's callback");
                        userData = s_VerifyPassCallbackMaps[requestId].Item1;
                        s_VerifyPassCallbackMaps[requestId].Item2(userData, result, responseData);
                        s_VerifyPassCallbackMaps.Remove(requestId);
                    }
                }
            };

        private static RequestResetPasswordCallback s_ResetPassNativeCallback =
            (IntPtr userData, int result, string responseData) =>
            {
                int requestId = (int)userData;
                Log.Info(Tag, string.Format("requestId : {0}", requestId));
                lock (s_ResetPassCallbackMaps)
                {
                    if (s_ResetPassCallbackMaps.ContainsKey(requestId))
                    {
                        Log.Info(Tag, "Invoke caller app's callback");
                        userData = s_ResetPassCallbackMaps[requestId].Item1;
                        s_ResetPassCallbackMaps[requestId].Item2(userData, result, responseData);
                        s_ResetPassCallbackMaps.Remove(requestId);
                    }
                }
            };

        private static RequestAccountVerificationCallback s_AccountVerifyNativeCallback =
            (IntPtr userData, int result, string responseData) =>
            {
                int requestId = (int)userData;
                Log.Info(Tag, string.Format("requestId : {0}", requestId));
                lock (s_AccountVerifyCallbackMaps)
                {
                    if (s_AccountVerifyCallbackMaps.ContainsKey(requestId))
                    {
                        Log.Info(Tag, "Invoke caller app's callback");
                        userData = s_AccountVerifyCallbackMaps[requestId].Item1;
                        s_AccountVerifyCallbackMaps[requestId].Item2(userData, result, responseData);
                        s_AccountVerifyCallbackMaps.Remove(requestId);
                    }
                }
            };

        private static RequestAccountSetupPinCallback s_SetupPinNativeCallback =
            (IntPtr userData, int result, string responseData) =>
            {
                int requestId = (int)userData;
                Log.Info(Tag, string.Format("requestId : {0}", requestId));
                lock (s_SetupPinCallbackMaps)
                {
                    if (s_SetupPinCallbackMaps.ContainsKey(requestId))
                    {
                        Log.Info(Tag, "Invoke caller app's callback");
                        userData = s_SetupPinCallbackMaps[requestId].Item1;
                        s_SetupPinCallbackMaps[requestId].Item2(userData, result, responseData);
                        s_SetupPinCallbackMaps.Remove(requestId);
                    }
                }
            };

        private static SetPassFwCallback s_PassFwNativeCallback =
            (IntPtr userData, int result, string responseData) =>
            {
                int requestId = (int)userData;
                Log.Info(Tag, string.Format("requestId : {0}", requestId));
                lock (s_PassFwCallbackMaps)
                {
                    if (s_PassFwCallbackMaps.ContainsKey(requestId))
                    {
                        Log.Info(Tag, "Invoke caller app's callback");
                        userData = s_PassFwCallbackMaps[requestId].Item1;
                        s_PassFwCallbackMaps[requestId].Item2(userData, result, responseData);
                        s_PassFwCallbackMaps.Remove(requestId);
                    }
                }
            };

        private static GetUserJsonInfoCallback s_UserJsonInfoNativeCallback =
            (IntPtr userData, int result, string responseData) =>
            {
                int requestId = (int)userData;
                Log.Info(Tag, string.Format("requestId : {0}", requestId));
                lock (s_UserJsonInfoCallbackMaps)
                {
                    if (s_UserJsonInfoCallbackMaps.ContainsKey(requestId))
                    {
                        Log.Info(Tag, "Invoke caller app's callback");
                        userData = s_UserJsonInfoCallbackMaps[requestId].Item1;
                        s_UserJsonInfoCallbackMaps[requestId].Item2(userData, result, responseData);
                        s_UserJsonInfoCallbackMaps.Remove(requestId);
                    }
                }
            };

        private static RequestMyAcctAppJsonCallback s_ReqMyAcctNativeCallback =
            (IntPtr userData, int result, string responseData) =>
            {
                int requestId = (int)userData;
                Log.Info(Tag, string.Format("requestId : {0}", requestId));
                lock (s_ReqMyAcctCallbackMaps)
                {
                    if (s_ReqMyAcctCallbackMaps.ContainsKey(requestId))
                    {
                        Log.Info(Tag, "Invoke caller app's callback");
                        userData = s_ReqMyAcctCallbackMaps[requestId].Item1;
                        s_ReqMyAcctCallbackMaps[requestId].Item2(userData, result, responseData);
                        s_ReqMyAcctCallbackMaps.Remove(requestId);
                    }
                }
            };

        private static RequestAccountSwitchCallback s_AccountSwitchNativeCallback =
            (IntPtr userData, int result, string responseData) =>
            {
                int requestId = (int)userData;
                Log.Info(Tag, string.Format("requestId : {0}", requestId));
                lock (s_AccountSwitchCallbackMaps)
                {
                    if (s_AccountSwitchCallbackMaps.ContainsKey(requestId))
                    {
                        Log.Info(Tag, "Invoke caller app's callback");
                        userData = s_AccountSwitchCallbackMaps[requestId].Item1;
                        s_AccountSwitchCallbackMaps[requestId].Item2(userData, result, responseData);
                        s_AccountSwitchCallbackMaps.Remove(requestId);
                    }
                }
            };

        private static RequestDeviceAuthcodeCallback s_DeviceAuthCodeNativeCallback =
            (IntPtr userData, int result, string responseData) =>
            {
                int requestId = (int)userData;
                Log.Info(Tag, string.Format("requestId : {0}", requestId));
                lock (s_DeviceAuthCodeCallbackMaps)
                {
                    if (s_DeviceAuthCodeCallbackMaps.ContainsKey(requestId))
                    {
                        Log.Info(Tag, "Invoke caller app's callback");
                        userData = s_DeviceAuthCodeCallbackMaps[requestId].Item1;
                        s_DeviceAuthCodeCallbackMaps[requestId].Item2(userData, result, responseData);
                        s_DeviceAuthCodeCallbackMaps.Remove(requestId);
                    }
                }
            };

        private static RequestUserAuthcodeCallback s_UserAuthCodeNativeCallback =
            (IntPtr userData, int result, string responseData) =>
            {
                int requestId = (int)userData;
                Log.Info(Tag, string.Format("requestId : {0}", requestId));
                lock (s_UserAuthCodeCallbackMaps)
                {
                    if (s_UserAuthCodeCallbackMaps.ContainsKey(requestId))
                    {
                        Log.Info(Tag, "Invoke caller app's callback");
                        userData = s_UserAuthCodeCallbackMaps[requestId].Item1;
                        s_UserAuthCodeCallbackMaps[requestId].Item2(userData, result, responseData);
                        s_UserAuthCodeCallbackMaps.Remove(requestId);
                    }
                }
            };

        private static RequestAuthcodeCallback s_AuthCodeNativeCallback =
            (IntPtr userData, int result, string responseData) =>
            {
                int requestId = (int)userData;
                Log.Info(Tag, string.Format("requestId : {0}", requestId));
                lock (s_AuthCodeCallbackMaps)
                {
                    if (s_AuthCodeCallbackMaps.ContainsKey(requestId))
                    {
                        Log.Info(Tag, "Invoke caller app's callback");
                        userData = s_AuthCodeCallbackMaps[requestId].Item1;
                        s_AuthCodeCallbackMaps[requestId].Item2(userData, result, responseData);
                        s_AuthCodeCallbackMaps.Remove(requestId);
                    }
                }
            };

        private static RequestAccessTokenCallback s_AccessTokenNativeCallback =
            (IntPtr userData, int result, string responseData) =>
            {
                int requestId = (int)userData;
                Log.Info(Tag, string.Format("requestId : {0}", requestId));
                lock (s_AccessTokenCallbackMaps)
                {
                    if (s_AccessTokenCallbackMaps.ContainsKey(requestId))
                    {
                        Log.Info(Tag, "Invoke caller app's callback");
                        userData = s_AccessTokenCallbackMaps[requestId].Item1;
                        s_AccessTokenCallbackMaps[requestId].Item2(userData, result, responseData);
                        s_AccessTokenCallbackMaps.Remove(requestId);
                    }
                }
            };

        private static GetCpAccountMappingListCallback s_GetCpAccountMappingNativeCallback =
            (IntPtr userData, int result, string responseData) =>
            {
                int requestId = (int)userData;
                Log.Info(Tag, string.Format("requestId : {0}", requestId));
                lock (s_GetCpAccountMappingCallbackMaps)
                {
                    if (s_GetCpAccountMappingCallbackMaps.ContainsKey(requestId))
                    {
                        Log.Info(Tag, "Invoke caller app's callback");
                        userData = s_GetCpAccountMappingCallbackMaps[requestId].Item1;
                        s_GetCpAccountMappingCallbackMaps[requestId].Item2(userData, result, responseData);
                        s_GetCpAccountMappingCallbackMaps.Remove(requestId);
                    }
                }
            };

        private static AddCpAccountMappingInfoCallback s_AddMappingInfoNativeCallback =
            (IntPtr userData, int result) =>
            {
                int requestId = (int)userData;
                Log.Info(Tag, string.Format("requestId : {0}", requestId));
                lock (s_AddMappingInfoCallbackMaps)
                {
                    if (s_AddMappingInfoCallbackMaps.ContainsKey(requestId))
                    {
                        Log.Info(Tag, "Invoke caller app's callback");
                        userData = s_AddMappingInfoCallbackMaps[requestId].Item1;
                        s_AddMappingInfoCallbackMaps[requestId].Item2(userData, result);
                        s_AddMappingInfoCallbackMaps.Remove(requestId);
                    }
                }
            };

        private static RemoveCpAccountMappingInfoCallback s_RemoveMappingInfoNativeCallback =
            (IntPtr userData, int result) =>
            {
                int requestId = (int)userData;
                Log.Info(Tag, string.Format("requestId : {0}", requestId));
                lock (s_RemoveMappingInfoCallbackMaps)
                {
                    if (s_RemoveMappingInfoCallbackMaps.ContainsKey(requestId))
                    {
                        Log.Info(Tag, "Invoke caller app's callback");
                        userData = s_RemoveMappingInfoCallbackMaps[requestId].Item1;
                        s_RemoveMappingInfoCallbackMaps[requestId].Item2(userData, result);
                        s_RemoveMappingInfoCallbackMaps.Remove(requestId);
                    }
                }
            };

        /// <summary>
        /// Show requests store no userData, so the request id itself goes to the caller's callback.
        /// </summary>
        private static ShowCallback s_ShowNativeCallback =
            (IntPtr userData, int result, int state) =>
            {
                int requestId = (int)userData;
                Log.Info(Tag, string.Format("requestId : {0}", requestId));
                lock (s_ShowCallbackMaps)
                {
                    if (s_ShowCallbackMaps.ContainsKey(requestId))
                    {
                        Log.Info(Tag, "Invoke caller app's callback");
                        // userData here is still the request id.
                        s_ShowCallbackMaps[requestId](userData, result, state);
                        s_ShowCallbackMaps.Remove(requestId);
                    }
                }
            };

        /// <summary>
        /// The entry is not removed after invoking, so the same subscription gets every later login
        /// state change.
        /// </summary>
        private static SubscribeLoginStateCallback s_SubscribeNativeCallback =
            (IntPtr userData, int result, LoginState state, string account, string userIcon) =>
            {
                int requestId = (int)userData;
                Log.Info(Tag, string.Format("requestId : {0}", requestId));
                lock (s_SubscribeCallbackMaps)
                {
                    if (s_SubscribeCallbackMaps.ContainsKey(requestId))
                    {
                        Log.Info(Tag, "Invoke caller app's callback");
                        userData = s_SubscribeCallbackMaps[requestId].Item1;
                        // No Remove here. A successful UnsubscribeLoginState clears this map.
                        s_SubscribeCallbackMaps[requestId].Item2(userData, result, state, account, userIcon);
                    }
                }
            };
        #endregion

        #region Vconf
        /// <summary>
        /// Runs on every change to the login status key. It reads the state again through
        /// GetLoginStatus rather than decoding the node.
        /// </summary>
        private static Tizen.TV.System.Vconf.VconfCallBack s_LoginStateVconfCallback =
            (IntPtr node, IntPtr userData) =>
            {
                // GetLoginStatus checks the partner privilege, so this callback can throw if that
                // check fails. A failed read yields 0, which is Off.
                LoginState loginState = (LoginState)GetLoginStatus();
                Log.Info(Tag, string.Format("loginState : {0}", loginState));

                // The map stays locked while the callbacks run, so a callback that subscribes or
                // unsubscribes from another thread waits until the loop ends.
                lock (s_LoginStateMultiCallbackMap)
                {
                    Log.Info(Tag, "Invoke caller app's callbacks");
                    foreach (KeyValuePair<LoginStateMultiCallback, IntPtr> callbackUserDataPairs in s_LoginStateMultiCallbackMap)
                    {
                        LoginStateMultiCallback callback = callbackUserDataPairs.Key;
                        IntPtr callbackData = callbackUserDataPairs.Value;

                        // Callbacks run in dictionary order. Every one gets the same state value.
                        callback(callbackData, loginState);
                    }
                }
            };

        #endregion

        /// <summary>
        /// Privilege Inspector class who privilege immigration
        /// It will checks Privilege status and shows Result or throws error
        /// </summary>
        private class PrivilegeInspector
        {
            /// <summary>
            /// Filled from the client credentials on each Init and used as the client in every
            /// check.
            /// </summary>
            private string smackLabel;
            private string uid;
            private string clientSession;
            private const string Tag = "SSO_CS_API_INSPECTOR";
            /// <summary>
            /// Static, so credential reads are serialized across all inspector instances.
            /// </summary>
            private static readonly object locker = new object();
            /// <summary>
            /// Cleared by Release after each successful check, so the next Check starts with a
            /// fresh Init.
            /// </summary>
            private bool OnInitialized;

            /// <summary>
            /// Constructor of PrivilegeInspector class
            /// </summary>
            public PrivilegeInspector()
            {
                OnInitialized = false;
                Init();
            }

            /// <summary>
            /// Initializes the structure and connects to cynara-native
            /// </summary>
            public void Init()
            {
                // A failed initialize is only logged. The credential read and the check still run,
                // and a denied check then throws.
                if (Tizen.TV.Security.Privilege.Cynara.CynaraInitialize(false) != 0)
                {
                    Log.Error(Tag, "Failed to initialize cynara structre");
                }

                lock (PrivilegeInspector.locker)
                {
                    // A failed label read is only logged. smackLabel keeps its previous value, or
                    // stays null on the first call.
                    if (Tizen.TV.Security.Privilege.Cynara.CredsSelfGetClient(Tizen.TV.Security.Privilege.Cynara.CynaraClientCreds.CLIENT_METHOD_DEFAULT, out this.smackLabel) != Tizen.TV.Security.Privilege.Cynara.CynaraAPIReturnCode.CYNARA_API_SUCCESS)
                    {
                        Log.Error(Tag, "Failed to get smack label");
                    }
                }

                this.uid = Tizen.TV.Security.Privilege.Cynara.GetUid();
                // The session is always an empty string.
                this.clientSession = "";
                this.OnInitialized = true;

                Log.Info(Tag, "Consturtor Insepctor");
            }

            /// <summary>
            /// Releases the structure and disconnects from cynara-native
            /// </summary>
            public void Release()
            {
                this.OnInitialized = false;
                // Ends the cynara session. Check calls Init again next time because OnInitialized
                // is now false.
                Tizen.TV.Security.Privilege.Cynara.CynaraFinish();
            }

            /// <summary>
            /// Checks the result value and judges privilege status
            /// </summary>
            /// <param name="privilegeUrl">Privilege URL string to check</param>
            [MethodImpl(MethodImplOptions.Synchronized)]
            public void Check(string privilegeUrl)
            {
                // Cynara's allowed result code. Any other value, including errors, is treated as a
                // denial.
                const int CynaraAccessAllowed = 2;

                // Re-initializes after the Release that ends each successful check, so every check
                // sets up its own cynara session. Checks run one at a time, so one thread's Release
                // cannot end the session while another thread checks.
                if (!OnInitialized)
                {
                    Init();
                }

                int cynaraResult = Tizen.TV.Security.Privilege.Cynara.CynaraCheck(smackLabel, this.clientSession, uid, privilegeUrl);

                // On denial it throws without calling Release, so the session stays open and
                // OnInitialized stays true for the next call.
                if (cynaraResult != CynaraAccessAllowed)
                {
                    Log.Error(Tag, "Permission error : code= " + cynaraResult + " URL=" + privilegeUrl);
                    throw new MethodAccessException(privilegeUrl);
                }

                // Runs only after a successful check.
                Release();
            }
        }

        /// <summary>
        /// Here defines Privilege Inspector class object and has to be called before API execution
        /// </summary>
        private static PrivilegeInspector Inspector = new PrivilegeInspector();
    }
}
