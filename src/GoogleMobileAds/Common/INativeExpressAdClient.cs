using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    // This interface defines the contract between the Unity NativeExpressAd object and the underlying
    // concrete clients. This handles all of the message passing between Unity C# and the underlying SDKs.
    internal interface INativeExpressAdClient
    {
        // Called when an ad request has successfully loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Called when an ad request failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Called when an ad opens an overlay that covers the screen.
        event EventHandler<EventArgs> OnAdOpening;

        // Called when the user is about to return to the app after tapping on an ad.
        event EventHandler<EventArgs> OnAdClosed;

        // Called when the user has left the app.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates the native express ad view with the given configurations.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        // Create a native express ad view with the given configurations.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows the native express ad view.
        void ShowNativeExpressAdView();

        // Hides the native express ad view.
        void HideNativeExpressAdView();

        // Destroys the native express ad view.
        void DestroyNativeExpressAdView();
    }
}
