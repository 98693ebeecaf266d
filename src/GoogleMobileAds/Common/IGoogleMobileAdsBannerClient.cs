using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for an object that builds banner clients.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates a banner client.
        /// </summary>
        /// <param name="adUnitId">Ad unit ID.</param>
        /// <param name="adSize">Ad dimensions.</param>
        /// <param name="position">Position of the ad.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Asks the banner client to load an ad with the specified request.
        /// </summary>
        /// <param name="request">Ad request information.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Asks the banner client to display its ad on the screen.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Asks the banner client to hide its associated ad from the screen.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the banner client's ad.
        /// </summary>
        void DestroyBannerView();
    }
}
