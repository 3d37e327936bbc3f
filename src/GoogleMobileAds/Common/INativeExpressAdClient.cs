using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface describes the client wrapper of a Native Express ad instance, including
    /// its various callback events.
    /// </summary>
    internal interface INativeExpressAdClient
    {
        #region Native express ad callback events

        /// <summary> Called when an ad has finished loading. </summary>
        event EventHandler<EventArgs> OnAdLoaded;
        /// <summary> Called when an ad failed to load. </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        /// <summary> Called when an ad opens an overlay that covers the 
        /// screen. </summary>
        event EventHandler<EventArgs> OnAdOpening;
        /// <summary> Called when an ad is closed and returns to the app. </summary>
        event EventHandler<EventArgs> OnAdClosed;
        /// <summary> Called when an ad will open an overlay that leans the app. </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;
        #endregion

        /// <summary>
        /// The view created here is the one that LoadAd, Show, Hide and Destroy act on; outcomes
        /// come back only through the events above.
        /// </summary>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);
        void LoadAd(AdRequest request);
        void ShowNativeExpressAdView();
        void HideNativeExpressAdView();
        void DestroyNativeExpressAdView();
    }
}
