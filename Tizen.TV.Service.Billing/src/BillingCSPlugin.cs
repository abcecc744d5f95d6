using System;
using System.Text;
using System.Text.Json;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.ComponentModel;

namespace Tizen.TV.Service.Billing
{

    /// <summary>
    /// Native interop declarations for the billing library.
    /// </summary>
    internal static class Interop
    {
        internal static class Billing
        {
            /// <summary>
            /// This native library is loaded on the first call to any import below. If it is
            /// missing, that first call throws DllNotFoundException, not the constructor.
            /// </summary>
            private const string FilePath = "libbilling_api_internal.so";

            /// <summary>
            /// Requests an in-app payment. Child thread launch to send request for payment to server and reference callback value.
            /// </summary>
            /// <remarks>
            /// Caution: If strPayDetail is wrong, callback function returned immediately, but it can not judge whether it is success or fail.
            /// </remarks>
            [DllImport(FilePath, EntryPoint = "billing_request_payment")]
            public static extern bool billing_request_payment(string app_id, string server_type, string pay_detail);

            /// <summary>
            /// The return value goes back to native code: false means the result was not delivered
            /// to a handler.
            /// </summary>
            public delegate bool BillingCallbackFunction(IntPtr user_data, IntPtr result, IntPtr pay_detail);

            /// <summary>
            /// Set callback function pointer.
            /// </summary>
            [DllImport(FilePath, EntryPoint = "set_callback")]
            public static extern void set_callback(BillingCallbackFunction payment_cb, IntPtr user_data);

            /// <summary>
            /// Request Common Open API with using HTTP Request Access.
            /// </summary>
            [DllImport(FilePath, EntryPoint = "request_open_api")]
            public static extern bool request_open_api(string apiName, string requestInfo, int iServerType);

            public delegate void BillingRequestAPICallbackFunction(IntPtr user_data, IntPtr result);

            /// <summary>
            /// Set callback function pointer.
            /// </summary>
            [DllImport(FilePath, EntryPoint = "set_request_api_callback")]
            public static extern void set_request_api_callback(BillingRequestAPICallbackFunction request_api_cb, IntPtr user_data);

            /// <summary>
            /// Request DeepLink(In-App DeepLink UI case)
            /// </summary>
            [DllImport(FilePath, EntryPoint = "request_billing_deeplink")]
            public static extern bool request_billing_deeplink(int iDeepLinkType, string optional_data, bool bIsExistReturnData);
        }
    }

    /// <summary>
    /// Event arguments class for a Billing information event.
    /// </summary>
    public class BillingClientClosedEventArgs : EventArgs
    {
        private string result;
        private string optionalData;

        /// <summary>
        /// Initialize a new instance of BillingClientClosedEventArgs class.
        /// </summary>
        public BillingClientClosedEventArgs(string result, string optionalData)
        {
            this.result = result;
            this.optionalData = optionalData;
        }

        /// <summary>
        /// When the client gets closed, this value will be provided.
        /// </summary>
        public string Result
        {
            get { return result; }
        }

        /// <summary>
        /// When the client gets closed, this value will be provided.
        /// </summary>
        public string OptionalData
        {
            get { return optionalData; }
        }
    }

    /// <summary>
    /// Event arguments class for a Billing information event.
    /// </summary>
    public class BillingRequestAPICallbackEventArgs : EventArgs
    {
        private string result;

        /// <summary>
        /// Initialize a new instance of BillingRequestAPICallbackEventArgs class.
        /// </summary>
        public BillingRequestAPICallbackEventArgs(string result)
        {
            this.result = result;
        }

        /// <summary>
        /// When the server responds to the request, this value will be provided.
        /// </summary>
        public string Result
        {
            get { return result; }
        }
     }

    /// <summary>
    /// Event arguments class for a Billing information event.
    /// </summary>
    [Obsolete("BillingShowDeepLinkCallbackEventArgs is deprecated.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class BillingShowDeepLinkCallbackEventArgs : EventArgs
    {
        private string result;
        private string resultDetail;

        /// <summary>
        /// Initialize a new instance of BillingShowDeepLinkCallbackEventArgs class.
        /// </summary>
        public BillingShowDeepLinkCallbackEventArgs(string result, string resultDetail)
        {
            this.result = result;
            this.resultDetail = resultDetail;
        }

        /// <summary>
        /// When the client gets closed, this value will be provided.
        /// </summary>
        public string Result
        {
            get { return result; }
        }

        /// <summary>
        /// When the client gets closed, this value will be provided.
        /// </summary>
        public string ResultDetail
        {
            get { return resultDetail; }
        }
    }

    /// <summary>
    /// CS API Plugin class. Interop bridge between native and C#
    /// </summary>
    public class BillingPlugin
    {
        private const string BillingCSPluginVersion = "4.4.0";
        private const string BillingCSPluginLogTag = "BLClientCS";
        /// <summary>
        /// This ItemType value is sent with every purchase-list request. Callers cannot choose it.
        /// </summary>
        private const int RequestAllPurchaseList = 2;

        /// <summary>
        /// These delegates are held in static fields so they stay reachable for as long as the
        /// native library may call them; a delegate created inline at the call site could be
        /// collected while native code still holds its function pointer.
        /// </summary>
        private static readonly Interop.Billing.BillingCallbackFunction PaymentCB = new Interop.Billing.BillingCallbackFunction(PaymentCallback);
        private static readonly Interop.Billing.BillingRequestAPICallbackFunction RequestAPICB = new Interop.Billing.BillingRequestAPICallbackFunction(RequestAPICallback);
        /// <summary>
        /// ShowDeepLinkCB has the same signature as PaymentCB and is registered through the same
        /// set_callback slot, so opening a deep link replaces the payment callback, and a later
        /// BuyItem replaces it back.
        /// </summary>
        private static readonly Interop.Billing.BillingCallbackFunction ShowDeepLinkCB = new Interop.Billing.BillingCallbackFunction(ShowDeepLinkCallback);

        /// <summary>
        /// Occurs when the client gets closed.
        /// </summary>
        public event BillingClientClosedEventHandler BuyItemEventHandler;

        /// <summary>
        /// Occurs when the server responds to an Open API request.
        /// </summary>
        public event BillingRequestAPICallbackEventHandler RequestAPIEventHandler;

        [Obsolete("ShowDeepLinkEventHandler is deprecated.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public event BillingShowDeepLinkCallbackEventHandler ShowDeepLinkEventHandler;

        private Dictionary<BillingRequestServerType, string> BLServerTypeString = null;

        public BillingPlugin()
        {
            Log.Info(BillingCSPluginLogTag, "");
            CheckBillingPrivilage();
            // This runs after the privilege check, so the map only exists if the check passed.
            InitBLServerTypeStringDic();
        }

        /// <summary>
        /// Get the version of the Billing API CS Plugin
        /// </summary>
        /// <returns>
        /// The current plugin version
        /// </returns>
        /// <since_tizen> 5 </since_tizen>
        /// <privlevel>partner</privlevel>
        /// <privilege>http://developer.quavilor.com/privilege/billing </privilege>
        public string GetVersion()
        {
            Log.Info(BillingCSPluginLogTag, "");
            return BillingCSPluginVersion;
        }

        /// <summary>
        /// This API requests an in-app payment. Child thread launched to send request for payment to server and reference callback value.
        /// </summary>
        /// <remarks>
        /// Caution: If strPayDetail is wrong, call back function returned immediately, but it can not judge whether it is success or fail.
        /// </remarks>
        /// <param name="appId">
        /// Application ID registered in portal.
        /// </param>
        /// <param name="serverType">
        /// Billing server type for dev, dummy, prd
        /// </param>
        /// <param name="payDetail">
        /// Item information including productID and doubleCheck; form is usually JSON.
        /// </param>
        /// <returns>
        /// This function returns immediately, and then a child thread starts to send a request for buying item.
        /// false: When failing to launch child thread or function parameter is not vaild.
        /// true: When launch child thread successfully.Client should be wait callback function form Billing API.
        /// </returns>
        /// <since_tizen> 5 </since_tizen>
        /// <privlevel>partner</privlevel>
        /// <privilege>http://developer.quavilor.com/privilege/billing </privilege>
        public bool BuyItem(string appId, BillingRequestServerType serverType, string payDetail)
        {
            Log.Info(BillingCSPluginLogTag, "BuyItem");
            // This must run before the native request starts. The request begins on a child thread
            // and may complete at any time after it starts, and the callback has to be registered
            // by then.
            SetCallback();
            // This throws KeyNotFoundException for any BillingRequestServerType value not added in
            // InitBLServerTypeStringDic. BuyItem sends the text name, while RequestOpenAPI sends
            // the numeric enum value.
            return Interop.Billing.billing_request_payment(appId, BLServerTypeString[serverType], payDetail);
        }

        private bool RequestOpenAPI(string strApiName, string strRequestInfo, BillingRequestServerType eServerType)
        {
            Log.Info(BillingCSPluginLogTag, "");
            SetRequestAPICallback();
            // The server type is sent as the enum's integer value, not the "DEV"/"DUMMY"/"PRD"
            // strings used for payment.
            return Interop.Billing.request_open_api(strApiName, strRequestInfo, (int)eServerType);
        }

        /// <summary>
        /// This API request to server whether the service is available.
        /// </summary>
        /// <returns>
        /// false: When failing to launch function or parameters are not valid..
        /// true: When launch function successfully.Client should be wait callback function form Billing API.
        /// </returns>
        /// <since_tizen> 5 </since_tizen>
        /// <privlevel>partner</privlevel>
        /// <privilege>http://developer.quavilor.com/privilege/billing </privilege>
        [Obsolete("IsServiceAvailable is deprecated.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsServiceAvailable(BillingRequestServerType eServerType)
        {
            Log.Info(BillingCSPluginLogTag, "IsServerAvailable");
            return RequestOpenAPI("serviceAvailable", "", eServerType);
        }

        /// <summary>
        /// This API request to server for A list of available country information.
        /// </summary>
        /// <returns>
        /// false: When failing to launch function or parameters are not valid..
        /// true: When launch function successfully.Client should be wait callback function form Billing API.
        /// </returns>
        /// <since_tizen> 5 </since_tizen>
        /// <privlevel>partner</privlevel>
        /// <privilege>http://developer.quavilor.com/privilege/billing </privilege>
        public bool GetServiceCountryAvailability(string appId, string countryCodes, string checkValue, BillingRequestServerType serverType)
        {
            Log.Info(BillingCSPluginLogTag, "GetServiceCountryAvailability");
            return RequestOpenAPI("serviceAvailability", MakeGetServiceCountryAvailabilityQueryString(appId, countryCodes, checkValue), serverType);
        }

        /// <summary>
        /// This API request to server for End user's Patchase list.
        /// </summary>
        /// <returns>
        /// false: When failing to launch function or parameters are not valid..
        /// true: When launch function successfully.Client should be wait callback function form Billing API.
        /// </returns>
        /// <since_tizen> 5 </since_tizen>
        /// <privlevel>partner</privlevel>
        /// <privilege>http://developer.quavilor.com/privilege/billing </privilege>
        public bool GetPurchaseList(string strAppId, string strCustomId, string strCountryCode, int iPageNumber, string strCheckValue, BillingRequestServerType eServerType)
        {
            Log.Info(BillingCSPluginLogTag, "GetPurchasesList");
            // The purchase list has no page size parameter. Only the page number and the fixed
            // RequestAllPurchaseList item type are sent.
            return RequestOpenAPI("getUserPurchaseList", MakeGetPurchaseListQueryString(strAppId, strCustomId, strCountryCode, RequestAllPurchaseList, iPageNumber, strCheckValue), eServerType);
        }

        /// <summary>
        /// This API request to sever for A list of item information.
        /// </summary>
        /// <returns>
        /// false: When failing to launch function or parameters are not valid..
        /// true: When launch function successfully.Client should be wait callback function form Billing API.
        /// </returns>
        /// <since_tizen> 5 </since_tizen>
        /// <privlevel>partner</privlevel>
        /// <privilege>http://developer.quavilor.com/privilege/billing </privilege>
        public bool GetProductsList(string strAppId, string strCountryCode, int iPageSize, int iPageNumber, string strCheckValue, BillingRequestServerType eServerType)
        {
            Log.Info(BillingCSPluginLogTag, "");
            return RequestOpenAPI("getProductsList", MakeGetProductsListQueryString(strAppId, strCountryCode, iPageSize, iPageNumber, strCheckValue), eServerType);
        }

        /// <summary>
        /// It request to Server for verify invoice id.
        /// </summary>
        /// <returns>
        /// false: When failing to launch function or parameters are not valid..
        /// true: When launch function successfully.Client should be wait callback function form Billing API.
        /// </returns>
        /// <since_tizen> 5 </since_tizen>
        /// <privlevel>partner</privlevel>
        /// <privilege>http://developer.quavilor.com/privilege/billing </privilege>
        public bool VerifyInvoice(string strAppId, string strCustomId, string strInvoiceId, string strCountryCode, BillingRequestServerType eServerType)
        {
            Log.Info(BillingCSPluginLogTag, "");
            return RequestOpenAPI("verifyInvoice", MakeVerifyApplyInvoiceQueryString(strAppId, strCustomId, strInvoiceId, strCountryCode), eServerType);
        }

        /// <summary>
        /// This API request to sever to apply invoice id.
        /// </summary>
        /// <returns>
        /// false: When failing to launch function or parameters are not valid..
        /// true: When launch function successfully.Client should be wait callback function form Billing API.
        /// </returns>
        /// <since_tizen> 5 </since_tizen>
        /// <privlevel>partner</privlevel>
        /// <privilege>http://developer.quavilor.com/privilege/billing </privilege>
        public bool ApplyInvoice(string strAppId, string strCustomId, string strInvoiceId, string strCountryCode, BillingRequestServerType eServerType)
        {
            Log.Info(BillingCSPluginLogTag, "");
            return RequestOpenAPI("applyInvoice", MakeVerifyApplyInvoiceQueryString(strAppId, strCustomId, strInvoiceId, strCountryCode), eServerType);
        }

        /// <summary>
        /// This API request to server for cancel suscription.
        /// </summary>
        /// <returns>
        /// false: When failing to launch function or parameters are not valid..
        /// true: When launch function successfully.Client should be wait callback function form Billing API.
        /// </returns>
        /// <since_tizen> 5 </since_tizen>
        /// <privlevel>partner</privlevel>
        /// <privilege>http://developer.quavilor.com/privilege/billing </privilege>
        public bool CancelSubscription(string strAppId, string strCustomId, string strInvoiceId, string strCountryCode, BillingRequestServerType eServerType)
        {
            Log.Info(BillingCSPluginLogTag, "");
            // The argument order differs from the builder's parameter order (invoice before custom
            // ID), but the builder matches them by name, so the JSON fields line up.
            return RequestOpenAPI("postCancelSubscription", MakePostCancelSubscriptionQueryString(strAppId, strInvoiceId, strCustomId, strCountryCode), eServerType);
        }

        private bool OpenDeepLink(BillingDeeplinkType eDeeplinkType, string strOptionalData)
        {
            Log.Info(BillingCSPluginLogTag, "");
            Log.Info(BillingCSPluginLogTag, "strOptionalData :" + strOptionalData);
            SetShowDeepLinkCallback();
            // true is always passed as bIsExistReturnData for every deep link opened from this
            // class.
            return Interop.Billing.request_billing_deeplink((int)eDeeplinkType, strOptionalData, true);
        }

        /// <summary>
        /// This API request registration credit card information.
        /// </summary>
        /// <returns>
        /// false: When failing to launch function or parameters are not valid..
        /// true: When launch function successfully.Client should be wait callback function form Billing API.
        /// </returns>
        /// <since_tizen> 5 </since_tizen>
        /// <privlevel>partner</privlevel>
        /// <privilege>http://developer.quavilor.com/privilege/billing </privilege>
        [Obsolete("ShowRegisterCreditCard is deprecated.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShowRegisterCreditCard()
        {
            Log.Info(BillingCSPluginLogTag, "");
            return OpenDeepLink(BillingDeeplinkType.RegisterCreditCard, null);
        }

        /// <summary>
        /// This API request promotional code registration.
        /// </summary>
        /// <returns>
        /// false: When failing to launch function or parameters are not valid..
        /// true: When launch function successfully.Client should be wait callback function form Billing API.
        /// </returns>
        /// <since_tizen> 5 </since_tizen>
        /// <privlevel>partner</privlevel>
        /// <privilege>http://developer.quavilor.com/privilege/billing </privilege>
        [Obsolete("ShowRegisterPromotionalCode is deprecated.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShowRegisterPromotionalCode()
        {
            Log.Info(BillingCSPluginLogTag, "");
            return OpenDeepLink(BillingDeeplinkType.RegisterPromotionalCode, null);
        }

        /// <summary>
        /// This API request display of registered account information.
        /// </summary>
        /// <returns>
        /// false: When failing to launch function or parameters are not valid..
        /// true: When launch function successfully.Client should be wait callback function form Billing API.
        /// </returns>
        /// <since_tizen> 5 </since_tizen>
        /// <privlevel>partner</privlevel>
        /// <privilege>http://developer.quavilor.com/privilege/billing </privilege>
        public bool ShowPaymentInfo()
        {
            Log.Info(BillingCSPluginLogTag, "");
            return OpenDeepLink(BillingDeeplinkType.PaymentInfo, null);
        }

        /// <summary>
        /// This API provides D2D APIs to allow an application using IAP to display the user's purchases history via the command line.
        /// </summary>
        /// <param name="strHistoryApp">
        /// Application ID within the SAPPS that including has IAP function.
        /// </param>
        /// <param name="eHistoryDetail">
        /// eHistoryDetail A number representing the detailed item with which an application is called from D2D. For example, if an application is called with HistoryDetailType value as a paramete, then only the items with corresponding to the HistoryDetailType value can be unlocked.
        /// </param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("ShowPurchaseHistory is deprecated.")]
        public bool ShowPurchaseHistory(string strHistoryApp, BillingRequestPurchaseHistoryType eHistoryDetail)
        {
            Log.Info(BillingCSPluginLogTag, "");
            // The history detail is sent as the enum's number in string form. For example, a value
            // of 3 is sent as "3".
            return OpenDeepLink(BillingDeeplinkType.PurchasesHistory, MakeshowPurchaseHistoryData(strHistoryApp, ((int)eHistoryDetail).ToString()));
        }

        /// <summary>
        /// This builds a single JSON object, for example
        /// {"AppID":"a","CountryCodes":"US","CheckValue":"c"}. The countryCode value goes into the
        /// plural "CountryCodes" field unchanged.
        /// </summary>
        private string MakeGetServiceCountryAvailabilityQueryString(string appId, string countryCode, string checkValue)
        {
            Log.Info(BillingCSPluginLogTag, "");
            MemoryStream stream = new MemoryStream();
            Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions());
            try
            {
                writer.WriteStartObject();
                writer.WritePropertyName("AppID");
                // A null string is written as JSON null, not as an empty string.
                writer.WriteStringValue(appId);
                writer.WritePropertyName("CountryCodes");
                writer.WriteStringValue(countryCode);
                writer.WritePropertyName("CheckValue");
                writer.WriteStringValue(checkValue);
                writer.WriteEndObject();
            }
            finally
            {
                // Disposing flushes the writer's buffered bytes into the stream. That is why the
                // stream is read only after this finally block; reading it earlier could return
                // incomplete JSON.
                if (writer != null)
                    writer.Dispose();
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        private string MakeshowPurchaseHistoryData(string strHistoryApp, string strHistoryDetail)
        {
            Log.Info(BillingCSPluginLogTag, "");
            MemoryStream stream = new MemoryStream();
            Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions());
            try
            {
                writer.WriteStartObject();
                writer.WritePropertyName("HistoryApp");
                writer.WriteStringValue(strHistoryApp);
                writer.WritePropertyName("HistoryDetail");
                writer.WriteStringValue(strHistoryDetail);
                writer.WriteEndObject();
            }
            finally
            {
                if (writer != null)
                    writer.Dispose();
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        private string MakePostCancelSubscriptionQueryString(string strAppId, string strInvoiceId, string strCustomId, string strCountryCode)
        {
            Log.Info(BillingCSPluginLogTag, "");
            MemoryStream stream = new MemoryStream();
            Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions());
            try
            {
                writer.WriteStartObject();
                writer.WritePropertyName("AppID");
                writer.WriteStringValue(strAppId);
                writer.WritePropertyName("CustomID");
                writer.WriteStringValue(strCustomId);
                writer.WritePropertyName("InvoiceID");
                writer.WriteStringValue(strInvoiceId);
                writer.WritePropertyName("CountryCode");
                writer.WriteStringValue(strCountryCode);
                writer.WriteEndObject();
            }
            finally
            {
                if (writer != null)
                    writer.Dispose();
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        /// <summary>
        /// VerifyInvoice and ApplyInvoice send identical bodies. Only the API name tells the two
        /// apart.
        /// </summary>
        private string MakeVerifyApplyInvoiceQueryString(string strAppId, string strCustomId, string strInvoiceId, string strCountryCode)
        {
            Log.Info(BillingCSPluginLogTag, "");
            MemoryStream stream = new MemoryStream();
            Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions());
            try
            {
                writer.WriteStartObject();
                writer.WritePropertyName("AppID");
                writer.WriteStringValue(strAppId);
                writer.WritePropertyName("CustomID");
                writer.WriteStringValue(strCustomId);
                writer.WritePropertyName("InvoiceID");
                writer.WriteStringValue(strInvoiceId);
                writer.WritePropertyName("CountryCode");
                writer.WriteStringValue(strCountryCode);
                writer.WriteEndObject();
            }
            finally
            {
                if (writer != null)
                    writer.Dispose();
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        private string MakeGetProductsListQueryString(string strAppId, string strCountryCode, int iPageSize, int iPageNumber, string strCheckValue)
        {
            Log.Info(BillingCSPluginLogTag, "");
            MemoryStream stream = new MemoryStream();
            Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions());
            try
            {
                writer.WriteStartObject();
                writer.WritePropertyName("AppID");
                writer.WriteStringValue(strAppId);
                writer.WritePropertyName("CountryCode");
                writer.WriteStringValue(strCountryCode);
                writer.WritePropertyName("PageSize");
                // Numbers are sent as JSON strings, for example PageSize 20 becomes "20", not 20.
                // ToString uses the current culture.
                writer.WriteStringValue(iPageSize.ToString());
                writer.WritePropertyName("PageNumber");
                writer.WriteStringValue(iPageNumber.ToString());
                writer.WritePropertyName("CheckValue");
                writer.WriteStringValue(strCheckValue);
                writer.WriteEndObject();
            }
            finally
            {
                if (writer != null)
                    writer.Dispose();
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        private string MakeGetPurchaseListQueryString(string strAppId, string strCustomId, string strCountryCode, int iItemType, int iPageNumber, string strCheckValue)
        {
            Log.Info(BillingCSPluginLogTag, "");
            MemoryStream stream = new MemoryStream();
            Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions());
            try
            {
                writer.WriteStartObject();
                writer.WritePropertyName("AppID");
                writer.WriteStringValue(strAppId);
                writer.WritePropertyName("CustomID");
                writer.WriteStringValue(strCustomId);
                writer.WritePropertyName("CountryCode");
                writer.WriteStringValue(strCountryCode);
                writer.WritePropertyName("PageNumber");
                writer.WriteStringValue(iPageNumber.ToString());
                writer.WritePropertyName("ItemType");
                writer.WriteStringValue(iItemType.ToString());
                writer.WritePropertyName("CheckValue");
                writer.WriteStringValue(strCheckValue);
                writer.WriteEndObject();
            }
            finally
            {
                if (writer != null)
                    writer.Dispose();
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        /// <summary>
        /// The callback is registered again on every BuyItem call, not once in the constructor,
        /// because the same native slot is also used by SetShowDeepLinkCallback and may have been
        /// replaced since.
        /// </summary>
        private void SetCallback()
        {
            Log.Info(BillingCSPluginLogTag, "SetCallback");
            // Each call allocates a new normal GCHandle that is never freed, so this instance
            // stays alive once a request has been made, and every request adds one more handle.
            // The handle is the only way the static callback finds its instance again.
            IntPtr userData = GCHandle.ToIntPtr(GCHandle.Alloc(this));
            Interop.Billing.set_callback(PaymentCB, userData);
        }

        private void SetRequestAPICallback()
        {
            Log.Info(BillingCSPluginLogTag, "SetRequestAPICallback");
            IntPtr userData = GCHandle.ToIntPtr(GCHandle.Alloc(this));
            // All Open API requests share this one native callback. The instance that sent the
            // latest request is the one that receives the next reply.
            Interop.Billing.set_request_api_callback(RequestAPICB, userData);
        }

        private void SetShowDeepLinkCallback()
        {
            Log.Info(BillingCSPluginLogTag, "");
            IntPtr userData = GCHandle.ToIntPtr(GCHandle.Alloc(this));
            Interop.Billing.set_callback(ShowDeepLinkCB, userData);
        }

        /// <summary>
        /// This runs on the native library's thread, not on the caller's thread, so
        /// BuyItemEventHandler subscribers are invoked on that thread. Returns false to native code
        /// when the handle no longer points to a BillingPlugin or when no handler is subscribed.
        /// </summary>
        private static bool PaymentCallback(IntPtr user_data, IntPtr result, IntPtr pay_detail)
        {
            Log.Info(BillingCSPluginLogTag, "PaymentCallback");
            GCHandle handle = (GCHandle)user_data;

            // The native strings are read as ANSI, so the text is only correct if native code
            // sends bytes in the process's default narrow encoding. A null pointer yields a null
            // string.
            string strResult = Marshal.PtrToStringAnsi(result);
            string strPayDetail = Marshal.PtrToStringAnsi(pay_detail);
            BillingClientClosedEventArgs res = new BillingClientClosedEventArgs(strResult, strPayDetail);
            if (handle.Target is BillingPlugin)
            {
                BillingPlugin instance = handle.Target as BillingPlugin;
                if (instance != null && instance.BuyItemEventHandler != null)
                {
                    instance.BuyItemEventHandler(instance, res);
                }
                else
                {
                    Log.Error(BillingCSPluginLogTag, "There is no registed EventHandler");
                    return false;
                }
            }
            else
            {
                Log.Error(BillingCSPluginLogTag, "user_data is not BillingPlugin");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Unlike the payment callback, this returns nothing, so a missing RequestAPIEventHandler
        /// is only logged and native code is not told.
        /// </summary>
        private static void RequestAPICallback(IntPtr user_data, IntPtr result)
        {
            Log.Info(BillingCSPluginLogTag, "RequestAPICallback");
            GCHandle handle = (GCHandle)user_data;

            string strResult = Marshal.PtrToStringAnsi(result);
            BillingRequestAPICallbackEventArgs res = new BillingRequestAPICallbackEventArgs(strResult);
            if (handle.Target is BillingPlugin)
            {
                BillingPlugin instance = handle.Target as BillingPlugin;
                if (instance != null && instance.RequestAPIEventHandler != null)
                {
                    instance.RequestAPIEventHandler(instance, res);
                }
                else
                {
                    Log.Error(BillingCSPluginLogTag, "There is no registed RequestAPIEventHandler");
                }
            }
            else
            {
                Log.Error(BillingCSPluginLogTag, "user_data is not BillingPlugin");
            }
        }

        /// <summary>
        /// This follows the same rules as PaymentCallback but raises the obsolete
        /// ShowDeepLinkEventHandler.
        /// </summary>
        private static bool ShowDeepLinkCallback(IntPtr user_data, IntPtr result, IntPtr resultDetail)
        {
            Log.Info(BillingCSPluginLogTag, "");
            GCHandle handle = (GCHandle)user_data;

            string strResult = Marshal.PtrToStringAnsi(result);
            string strResultDetail = Marshal.PtrToStringAnsi(resultDetail);
            BillingShowDeepLinkCallbackEventArgs res = new BillingShowDeepLinkCallbackEventArgs(strResult, strResultDetail);
            if (handle.Target is BillingPlugin)
            {
                BillingPlugin instance = handle.Target as BillingPlugin;
                if (instance != null && instance.ShowDeepLinkEventHandler != null)
                {
                    instance.ShowDeepLinkEventHandler(instance, res);
                }
                else
                {
                    Log.Error(BillingCSPluginLogTag, "There is no registed OpenDeepLinkEventHandler");
                    return false;
                }
            }
            else
            {
                Log.Error(BillingCSPluginLogTag, "user_data is not BillingPlugin");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Throws MethodAccessException if Cynara cannot start, if the smack label cannot be read,
        /// or if the billing privilege is denied. Because the constructor calls this, no
        /// BillingPlugin can exist without the privilege.
        /// </summary>
        private void CheckBillingPrivilage()
        {
            Log.Info(BillingCSPluginLogTag, "");
            string clientSmackLabel;
            string clientUserID;
            // An empty session string is passed to the check.
            string clientSession = "";
            string clientPrivilege = "http://developer.quavilor.com/privilege/billing";

            // CynaraFinish is only reached from the try block below, so an exception thrown before
            // that point leaves Cynara initialised.
            if (Tizen.TV.Security.Privilege.Cynara.CynaraInitialize(false) != 0)
            {
                Log.Error(BillingCSPluginLogTag, "Cynara Initialize fail");
                throw new MethodAccessException("Cynara Initialize fail");
            }

            int result = Tizen.TV.Security.Privilege.Cynara.CredsSelfGetClient(Tizen.TV.Security.Privilege.Cynara.CynaraClientCreds.CLIENT_METHOD_DEFAULT, out clientSmackLabel);
            if (result != Tizen.TV.Security.Privilege.Cynara.CynaraAPIReturnCode.CYNARA_API_SUCCESS)
            {
                throw new MethodAccessException("fail to get smack label");
            }

            clientUserID = Tizen.TV.Security.Privilege.Cynara.GetUid();

            try
            {
                if (Tizen.TV.Security.Privilege.Cynara.CynaraCheck(clientSmackLabel, clientSession, clientUserID, clientPrivilege) == Tizen.TV.Security.Privilege.Cynara.CynaraAPIReturnCode.CYNARA_API_ACCESS_ALLOWED)
                {
                    Log.Info(BillingCSPluginLogTag, "Privilege check pass");
                }
                else
                {
                    Log.Error(BillingCSPluginLogTag, "Privilege check fail");
                    throw new MethodAccessException(clientPrivilege);
                }
            }
            catch (ObjectDisposedException e)
            {
                throw new MethodAccessException(e.StackTrace);
            }
            finally
            {
                // This runs whether the check passes or throws, so each successful initialise is
                // paired with one finish.
                Tizen.TV.Security.Privilege.Cynara.CynaraFinish();
            }
        }

        /// <summary>
        /// Only these three server types have payment strings. Adding a new enum member also needs
        /// an entry here, or BuyItem will throw for it.
        /// </summary>
        private void InitBLServerTypeStringDic()
        {
            Log.Info(BillingCSPluginLogTag, "");
            BLServerTypeString = new Dictionary<BillingRequestServerType, string>();
            BLServerTypeString.Add(BillingRequestServerType.Dev, "DEV");
            BLServerTypeString.Add(BillingRequestServerType.Dummy, "DUMMY");
            BLServerTypeString.Add(BillingRequestServerType.Prd, "PRD");
        }
    }
}
