// Stand-ins for the ad services, which can't be had here: the Unity Ads SDK
// (UnityEngine.Advertisements) and the AdMob interstitial (GoogleMobileAds.Api). Each has an ad
// while its public switch `hasAd` is on (the default); a shown ad is printed.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool hasAd = true;

        public static bool IsReady() { return hasAd; }

        public static bool IsReady(string placementId) { return hasAd; }

        public static void Show() { Show("video", null); }

        /// <summary>A shown video plays to the end: it reports Finished.</summary>
        public static void Show(string placementId, ShowOptions options)
        {
            if (hasAd) Console.WriteLine("[ad] Unity Ads " + placementId);
            options?.resultCallback?.Invoke(hasAd ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class InterstitialAd
    {
        public static bool hasAd = true;

        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { loaded = hasAd; }

        public bool IsLoaded() { return loaded; }

        /// <summary>Printed, then unloaded.</summary>
        public void Show()
        {
            if (!loaded) return;
            Console.WriteLine("[ad] AdMob interstitial " + adUnitId);
            loaded = false;
        }
    }

    // Placeholders for types that the vendored SDK interfaces in src/ only name.
    public class AdSize { }

    public class AdPosition { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
