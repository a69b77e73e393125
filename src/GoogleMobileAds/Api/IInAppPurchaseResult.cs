namespace GoogleMobileAds.Api
{
    /// <summary>
    /// You should clear the item from the MarketPlace then call .FinishPurchase().
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Identifies the item to clear before FinishPurchase is called.
        /// </summary>
        string ProductId { get; }

        void FinishPurchase();
    }
}
