namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Listener for ad events common to both interstitial and banners.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// This method gets called when a Google ad has loaded.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// This method gets called when a Google ad has failed to load.
        /// </summary>
        /// <param name="message">Error message.</param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// This method gets called when the ad has been opened.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// This method gets called when the ad is about to close and return 
        /// control back to the app.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// This method gets called when the ad has closed.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// This method gets called when the user has left the app.
        /// </summary>
        void FireAdLeftApplication();
    }
}
