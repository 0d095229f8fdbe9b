namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface called to verify an in-app purchase.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Implementers decide for each sku whether a purchase counts; AndroidPublicKey supplies
        /// the verification key.
        /// </summary>
        bool IsValidPurchase(string sku);

        string AndroidPublicKey { get; }
    }
}
