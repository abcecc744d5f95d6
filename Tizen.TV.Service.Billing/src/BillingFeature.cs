using System;
using System.ComponentModel;

namespace Tizen.TV.Service.Billing
{
    /// <summary>
    /// Enumeration for the billing screens that can be opened by deep link.
    /// </summary>
    [Obsolete ("BillingDeeplinkType is deprecated.")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum BillingDeeplinkType
    {
        /// <summary>
        /// These numbers are passed directly as iDeepLinkType, so they must match what the native
        /// library expects.
        /// </summary>
        RegisterCreditCard = 1,   /* enable registration of credit card */
        PurchasesHistory = 2,   /* show purchases history */
        RegisterPromotionalCode = 3,   /* enable registration of promotional code */
        PaymentInfo = 4,   /* show payment info */
    };

    /// <summary>
    /// Represents the method that handles the event raised when the server responds to the request for payment.
    /// </summary>
    public delegate void BillingClientClosedEventHandler(object sender, BillingClientClosedEventArgs e);

    /// <summary>
    /// Represents the method that handles the event raised when the server responds to an Open API request.
    /// </summary>
    public delegate void BillingRequestAPICallbackEventHandler(object sender, BillingRequestAPICallbackEventArgs e);
}
