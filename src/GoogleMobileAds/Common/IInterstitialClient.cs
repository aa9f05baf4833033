using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    // This interface defines the contract between the Unity interstitial objects and the underlying
    // concrete client interstitial objects. This handles all of the message passing between Unity C#
    // and the underlying SDK.
    internal interface IInterstitialClient
    {
        // Called when an ad request loaded an interstitial.
        event EventHandler<EventArgs> OnAdLoaded;

        // Called when an ad request failed to load.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Called when an ad opened an overlay that covers the screen.
        event EventHandler<EventArgs> OnAdOpening;

        // Called when the user is about to return to the application after clicking on an ad.
        event EventHandler<EventArgs> OnAdClosed;

        // Called when the ad click caused the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Initialization for an Interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Load an Interstitial an ad.
        void LoadAd(AdRequest request);

        // Returns |true| if the ad has been loaded and |false| otherwise.
        bool IsLoaded();

        // Initialization for interstitials.
        void ShowInterstitial();

        // Destroys the interstitial and frees all associated resources.
        void DestroyInterstitial();
    }
}
