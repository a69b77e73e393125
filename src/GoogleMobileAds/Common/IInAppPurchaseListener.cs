/*
 * In-app purchase ad callbacks: validate a SKU, then receive the result.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal interface IInAppPurchaseListener
    {
        bool FireIsValidPurchase(string sku);

        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);
    }
}
