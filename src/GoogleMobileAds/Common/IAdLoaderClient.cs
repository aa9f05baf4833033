using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Defines an interface for clients that load AdLoader Instances.
    internal interface IAdLoaderClient
    {
        // Called when an ad request failed.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Called when a CustomNativeTemplateAd has been loaded.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Load the AdLoader with the given ad request.
        void LoadAd(AdRequest request);
    }
}
