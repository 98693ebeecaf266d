using GoogleMobileAds.Api;


namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for representing an object listener for various signals during a visible ad's
    /// lifecycle.
    /// </summary>
    interface IAdListener
    {
        /// <summary>
        /// Called when an ad is received.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad cannot load.
        /// </summary>
        /// <param name="message">Error description.</param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when an ad opens an overlay that covers the screen.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when an ad is about to close and return to the app.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Called when an ad action has concluded and the user is about to return to the app.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Called when an ad action could cause the user to leave the application.
        /// </summary>
        void FireAdLeftApplication();
    }
}
