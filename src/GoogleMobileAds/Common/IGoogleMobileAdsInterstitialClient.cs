using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// CreateInterstitialAd makes the ad the other members act on; check IsLoaded before
    /// ShowInterstitial. SetInAppPurchaseParams matters only for in-app purchase ads.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates an interstitial ad.
        /// </summary>
        /// <param name="adUnitId">The AdMob ad unit ID.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads an ad.
        /// </summary>
        /// <param name="request">Represents a Google ad request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Determines whether the interstitial has loaded.
        /// </summary>
        /// <returns><c>true</c> if the interstitial has loaded; otherwise, <c>false</c>.</returns>
        bool IsLoaded();

        /// <summary>
        /// Shows the interstitial ad.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial ad.
        /// </summary>
        void DestroyInterstitial();

        /// <summary>
        /// Needed for in-app purchase (iap) ads.
        /// </summary>
        void SetInAppPurchaseParams(IInAppPurchaseListener listener,
            string androidPublicKey);
    }
}
