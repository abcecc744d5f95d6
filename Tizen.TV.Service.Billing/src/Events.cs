using System;
using System.ComponentModel;

namespace Tizen.TV.Service.Billing
{
    /// <summary>
    /// Represents the show deep link callback event handler.
    /// </summary>
    /// <param name="sender">The object that raised the event.</param>
    /// <param name="e">The event data.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("BillingShowDeepLinkCallbackEventHandler is deprecated.")]
    public delegate void BillingShowDeepLinkCallbackEventHandler(object sender, BillingShowDeepLinkCallbackEventArgs e);
}
