// Stand-in for the Google Mobile Ads service and its in-app billing, which can't be reached here:
// no network; each ad prints a line when it is loaded, shown, hidden or destroyed, and nothing is
// ever bought but through a test's own call to StandInAdClient.Purchase.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
    }

    public class BannerView
    {
        private readonly IGoogleMobileAdsBannerClient client = new StandInAdClient();

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            client.CreateBannerView(adUnitId, adSize, position);
        }

        public void LoadAd(AdRequest request) { client.LoadAd(request); }

        public void Show() { client.ShowBannerView(); }

        public void Destroy() { client.DestroyBannerView(); }
    }

    public class InterstitialAd : IInAppPurchaseListener
    {
        internal readonly IGoogleMobileAdsInterstitialClient client = new StandInAdClient();
        private IInAppPurchaseHandler handler;

        public InterstitialAd(string adUnitId)
        {
            client.CreateInterstitialAd(adUnitId);
        }

        public void LoadAd(AdRequest request) { client.LoadAd(request); }

        public bool IsLoaded() { return client.IsLoaded(); }

        public void Show() { client.ShowInterstitial(); }

        public void Destroy() { client.DestroyInterstitial(); }

        public void SetInAppPurchaseHandler(IInAppPurchaseHandler handler)
        {
            this.handler = handler;
            client.SetInAppPurchaseParams(this, handler.AndroidPublicKey);
        }

        void IInAppPurchaseListener.FireOnInAppPurchaseFinished(IInAppPurchaseResult result)
        {
            handler.OnInAppPurchaseFinished(result);
        }

        bool IInAppPurchaseListener.FireIsValidPurchase(string sku)
        {
            return handler.IsValidPurchase(sku);
        }
    }
}

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    internal class StandInAdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient, IInAppPurchaseResult
    {
        private string adUnitId;
        private bool loaded, shown, destroyed;
        private IInAppPurchaseListener listener;

        public string ProductId { get; private set; }

        public bool PurchaseFinished { get; private set; }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }

        public void CreateInterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { Set(ref loaded, true, "loaded"); }

        public bool IsLoaded() { return loaded; }

        public void ShowBannerView() { Set(ref shown, true, "shown"); }

        public void HideBannerView() { Set(ref shown, false, "hidden"); }

        // An interstitial is shown once for each load.
        public void ShowInterstitial()
        {
            if (loaded)
                Set(ref shown, true, "shown");
            loaded = false;
        }

        public void DestroyBannerView() { Set(ref destroyed, true, "destroyed"); }

        public void DestroyInterstitial() { DestroyBannerView(); }

        public void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey) { this.listener = listener; }

        // Stands for the player buying sku from the ad; only a test calls it. The listener decides
        // whether the purchase is valid, and is handed this result to finish it.
        public bool Purchase(string sku)
        {
            if (listener == null || !listener.FireIsValidPurchase(sku))
                return false;
            ProductId = sku;
            listener.FireOnInAppPurchaseFinished(this);
            return true;
        }

        public void FinishPurchase() { PurchaseFinished = true; }

        private void Set(ref bool state, bool value, string what)
        {
            if (state == value)
                return;
            state = value;
            Console.WriteLine("Ads: " + adUnitId + " " + what);
        }
    }
}
