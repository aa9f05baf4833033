namespace GoogleMobileAds.Api
{
    // Outcome of an in-app purchase.
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Failure is 0, so a default-initialized resolution reads as failure.
        /// </summary>
        Failure = 0,
        Success = 1,
        Cancelled = 2,
        InvalidProduct = 3
    }
}
