using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface provides the client wrapper to receive notifications from a
    /// CustomNativeTemplateAd and also to perform various operations on it.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Returns the template ID of the CustomNativeTemplateAd.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Returns a byte array representing the specified image asset.
        /// </summary>
        /// <param name="key">Key.</param>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Returns the names of all the assets that are part of the native ad instance. The
        /// returned list includes both text and image asset names.
        /// </summary>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Returns text for a given asset name as a string.
        /// </summary>
        /// <param name="key">Key.</param>
        string GetText(string key);

        /// <summary>
        /// Performs a click operation on the asset mentioned in the assetName.
        /// </summary>
        /// <param name="assetName">Asset name.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Records an impression on the CustomNativeTemplateAd instance.
        /// Call this method if you have custom logic for recording impressions on
        /// the ad.
        /// </summary>
        void RecordImpression();
    }
}
