using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Keeps an AdMob interstitial loaded and shows it when asked.
/// </summary>
public class AdmonController : MonoBehaviour
{
    // AdMob's sample interstitial unit.
    const string adUnitId = "ca-app-pub-3940256099942544/1033173712";

    InterstitialAd interstitial;

    void Start()
    {
        RequestInterstitial();
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd(adUnitId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void showAd()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        // A shown interstitial can't be shown again, so the next one loads now.
        RequestInterstitial();
    }
}
