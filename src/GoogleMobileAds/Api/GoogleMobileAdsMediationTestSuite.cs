using GoogleMobileAds;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface for a customized in-app purchase handler.
    /// This must be consumed by a MonoBehavior.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Process a in app purchase.
        /// </summary>
        /// <param name="purchase">An ICustomInAppPurchase object.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
    /// <summary>PurchaseResolution types.</summary>
    public enum PurchaseResolutionType {
        /// <summary>Purchase was unsuccessful.</summary>
        Failure,

        /// <summary>Purchase was completed or is already complete.</summary>
        Success,

        /// <summary>Purchase was cancelled.</summary>
        Cancelled,

        /// <summary>Purchase product was not valid.</summary>
        InvalidProduct,
    }
    /// <summary>
    /// Interface for a custom in-app purchase.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product id of the purchase.
        /// </summary>
        string ProductId { get; }
        /// <summary>
        /// Records the PurchaseResolution for a ICustomInAppPurchase.
        /// </summary>
        void RecordResolution(PurchaseResolutionType resolution);
    }
    /// <summary>
    /// Interface defining the default in-app purchase processor.
    /// This must be consumed by a MonoBehavior.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor {
        /// <summary>
        /// This method is called when a purchase is completed.
        /// </summary>
        /// <param name="result">An object that encapsulates the result of the purchase.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Checks whether the item with the given sku is a valid purchase.
        /// </summary>
        /// <param name="sku">The sku of the item.</param>
        /// <returns><c>true</c> if the purchase is valid; otherwise, <c>false</c>.</returns>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// The public key used to verify purchases on Android.
        /// </summary>
        string AndroidPublicKey { get; }
    }
    /// <summary>
    /// Interface defining the return class for when a in-app purchase
    /// occurs through the Default in app purchase handler.
    /// </summary>
    public interface IInAppPurchaseResult {
        /// <summary>
        /// Gets the product id of the purchase.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Notify Google Mobile Ads that the purchase has finished being processed.
        /// </summary>
        void FinishPurchase();
    }

    /// <summary>
    /// Gender of the user.
    /// </summary>
    public enum Gender {
        /// <summary>
        /// Unknown is pinned to 0, so a Gender field that was never assigned, or default(Gender),
        /// reads as Unknown rather than as a real gender.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Values are explicit, so reordering members keeps the integer each one casts to; changing
        /// a number changes what any stored or passed int means.
        /// </summary>
        Male = 1,
        Female = 2
    }
    /// <summary>
    /// The single member is 0, so default(NativeAdType) and any uninitialised field both mean
    /// CustomTemplate.
    /// </summary>
    public enum NativeAdType {
        /// <summary>
        /// A new member needs a distinct nonzero value to be told apart from that default.
        /// </summary>
        CustomTemplate = 0
    }
}
