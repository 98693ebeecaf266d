using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for an in-app purchase listener.
    /// </summary>
    interface IInAppPurchaseListener
    {
        /// <summary>
        /// Forwards on-in-app-purchase-finished callback.
        /// </summary>
        /// <param name="result">Purchase result.</param>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Forwards is-valid-purchase callback.
        /// </summary>
        /// <param name="sku">Product ID.</param>
        bool FireIsValidPurchase(string sku);
    }
}
