using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using GoogleMobileAds.Api;

/// <summary>
/// Carries no data: the constructor discards its type argument, so applying it only tags a method.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type) { }
}
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    private static string outputMessage = string.Empty;

    private BannerView bannerView;
    internal InterstitialAd interstitial;

    // There is no screen: what the player is told is printed.
    public static string OutputMessage
    {
        get { return outputMessage; }
        set
        {
            outputMessage = value;
            Debug.Log(value);
        }
    }

    void Start()
    {
        // The interstitial is loaded ahead and carries the purchase handler; the banner waits for
        // batads, so none is on screen during play.
        interstitial = new InterstitialAd("interstitial");
        interstitial.SetInAppPurchaseHandler(new GoogleMobileAdsDemoHandler());
        interstitial.LoadAd(new AdRequest());
    }

    // Called every frame after game over: the banner is made once, the interstitial shown once.
    public void batads()
    {
        if (bannerView == null)
        {
            bannerView = new BannerView("banner", AdSize.Banner, AdPosition.Bottom);
            bannerView.LoadAd(new AdRequest());
        }
        bannerView.Show();
        if (interstitial.IsLoaded())
            interstitial.Show();
    }

    public void xoaads()
    {
        if (bannerView != null)
        {
            bannerView.Destroy();
            bannerView = null;
        }
        interstitial.Destroy();
    }
}
public class GoogleMobileAdsDemoHandler : IInAppPurchaseHandler
{
    /// <summary>
    /// Only SKUs in this list pass IsValidPurchase; matching is exact and case-sensitive.
    /// </summary>
    private readonly string[] validSkus = { "android.test.purchased" };

    // Developer public key for receipt validation.
    // Get Android support public key here:
    // https://developers.google.com/android-publisher/licensing
    public string AndroidPublicKey { get { return null; } }

    /* Forward the result of the purchase to the main scene for display. */
    public void OnInAppPurchaseFinished(IInAppPurchaseResult result)
    {
        // Finish the purchase process (either success or failure).
        result.FinishPurchase();

        // Indicate the purchase result to the viewer.
        GoogleMobileAdsDemoScript.OutputMessage = @"Purchase Succeeded! Credit user here.";
    }

    // [START iap_is_valid_purchase]
    public bool IsValidPurchase(string sku)
    {
        // A null sku matches nothing and returns false.
        foreach (string validSku in validSkus)
        {
            if (sku == validSku)
                return true;
        }

        return false;
    }
    // [END iap_is_valid_purchase]
}
