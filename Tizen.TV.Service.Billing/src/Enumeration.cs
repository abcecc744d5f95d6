using System.ComponentModel;
namespace Tizen.TV.Service.Billing
{

    ///<summary>
    /// The type of Billing Registered Purchase History Modified causing Job.
    ///</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [System.Obsolete("BillingRequestPurchaseHistoryType is deprecated.")]
    public enum BillingRequestPurchaseHistoryType
    {
        /// <summary>
        /// History Modified by all types
        /// </summary>
        All,

        /// <summary>
        /// History Modified by subscription
        /// </summary>
        Subscription,

        /// <summary>
        /// History Modified by non subscription
        /// </summary>
        NonSubscription,
    }

    /// <summary>
    /// Represents the type of billing request server
    /// </summary>
    public enum BillingRequestServerType
	{
		/// <summary>
		/// Used for the commercial product
		/// </summary>
		Prd = 10005,
		/// <summary>
		/// Used for development purposes
		/// </summary>
		Dev = 10006,
		/// <summary>
		/// Used for dummy purposes
		/// </summary>
		Dummy = 10008
	}
}
