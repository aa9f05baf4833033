namespace GoogleMobileAds.Api
{
    // An in-app purchase offered through an ad.
    public interface ICustomInAppPurchase
    {
        // The product id of the purchase.
        string ProductId { get; }

        // Records the outcome of the purchase.
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
