using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface describes the methods and event handlers for an AdLoader, which is
    /// used for displaying native ad formats to the user.
    /// </summary>
    internal interface IAdLoaderClient
    {
        /// <summary>
        /// This event handler is triggered when the AdLoader has failed to load an ad.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// This event handler is triggered when the AdLoader has successfully loaded a
        /// custom native template ad.
        /// </summary>
        event EventHandler<CustomNativeEventArgs>
            OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Calls AdLoader to load ads using AdRequest.
        /// </summary>
        /// <param name="request">Request.</param>
        void LoadAd(AdRequest request);
    }
}
