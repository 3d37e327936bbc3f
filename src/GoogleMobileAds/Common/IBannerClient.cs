using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform wrapper for a banner; load outcomes arrive through the events below, not through
    /// return values.
    /// </summary>
    internal interface IBannerClient
    {
        #region Banner callback events

        /// <summary>
        /// This event handler is triggered when an ad has finished loading.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// This event handler is triggered when an ad has failed to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// This event handler is triggered when an ad opens an overlay that covers the 
        /// screen.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// This event handler is triggered when an ad is closed and returns to the app.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// This event handler is triggered when an ad will open an overlay that leans the app.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;
        #endregion

        /// <summary>
        /// The view created here is the one that LoadAd, Show, Hide and Destroy act on.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
        void LoadAd(AdRequest request);
        void ShowBannerView();
        void HideBannerView();
        void DestroyBannerView();
    }
}
