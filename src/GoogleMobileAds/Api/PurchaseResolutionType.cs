using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// How to report the result of an in-app purchase.
    /// </summary>
    [Serializable]
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Consume the product such that it can be purchased again.
        /// </summary>
        Failure,

        /// <summary>
        /// Acknowledge the product and make it non-purchasable.
        /// </summary>
        Success,

        /// <summary>
        /// Cancel the product and make it purchasable again.
        /// </summary>
        Cancelled,

        /// <summary>
        /// Report that the product is invalid to the source network.
        /// </summary>
        InvalidProduct
    }
}
