namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface for determining in-app purchase valitidity and handling the finishing of in-app
    /// purchases.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// This method is called when a valid in-app purchase has been completed.
        /// </summary>
        /// <param name="result">Purchase result.</param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Determins if a given product id is valid.
        /// </summary>
        /// <param name="sku">Product ID.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the Android public key.
        /// </summary>
        /// <value>Android public key.</value>
        string AndroidPublicKey { get; }
    }
}
