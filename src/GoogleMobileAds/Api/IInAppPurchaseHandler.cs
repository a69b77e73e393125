namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Handler you implement to handle in-app purchases from iap-type ads.
    /// Key is your public key and required on Android.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        string AndroidPublicKey { get; }

        /// <summary>
        /// The result is then cleared from the marketplace and finished.
        /// </summary>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        bool IsValidPurchase(string sku);
    }
}
