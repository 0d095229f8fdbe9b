namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents an in-app purchase initiated by an ad.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        string ProductId { get; }

        /// <summary>
        /// Reports how the purchase ended, using one PurchaseResolutionType value.
        /// </summary>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
