namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Result of an in-app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Notifies the backend that the in-app purchase was successful.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// Gets the item's product ID.
        /// </summary>
        /// <value>Purchased item's product id.</value>
        string ProductId { get; }
    }
}
