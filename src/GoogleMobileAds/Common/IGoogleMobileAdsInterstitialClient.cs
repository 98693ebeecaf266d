using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for an object that builds interstitial clients.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates an interstitial client.
        /// </summary>
        /// <param name="adUnitId">Ad unit ID.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Asks the interstitial client to load an ad with the specified request.
        /// </summary>
        /// <param name="request">Ad request information.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Returns whether the interstitial client has an ad ready to be presented.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Asks the interstitial client to show its ad on the screen.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial client's ad.
        /// </summary>
        void DestroyInterstitial();

        /// <summary>
        /// Sets in-app purchase params.
        /// </summary>
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }
}
