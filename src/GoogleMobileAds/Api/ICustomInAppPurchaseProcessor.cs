namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface called to report the result of in-app purchase initiated by an ad.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Called when an in-app purchase initiated by an ad is finished with success (or was already owned).
        /// </summary>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
