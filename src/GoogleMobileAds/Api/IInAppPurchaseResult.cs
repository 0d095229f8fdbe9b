namespace GoogleMobileAds.Api
{
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// FinishPurchase completes the pending purchase that ProductId identifies.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Finish an pending in-app purchase.
        /// </summary>
        void FinishPurchase();
    }
}
