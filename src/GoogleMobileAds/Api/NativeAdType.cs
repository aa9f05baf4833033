namespace GoogleMobileAds.Api
{
    // Types of native ads that can be requested.
    public enum NativeAdType
    {
        /// <summary>
        /// The only member is 0, so a default NativeAdType is CustomTemplate.
        /// </summary>
        CustomTemplate = 0
    }
}
