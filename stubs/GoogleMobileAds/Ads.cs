// Stand-in for the ads SDK: the types the game and its SDK pieces name. Nothing goes over a
// network; an ad is loaded as soon as it is requested.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    /// <summary>
    /// A banner whose ad is loaded shows; Show and Hide switch it.
    /// </summary>
    public class BannerView
    {
        bool loaded;

        public bool IsShowing { get; private set; }

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            IsShowing = true;
        }

        public void Show()
        {
            IsShowing = loaded;
        }

        public void Hide()
        {
            IsShowing = false;
        }
    }

    /// <summary>
    /// Loaded once LoadAd has run; Show shows it once and uses it up until the next LoadAd.
    /// </summary>
    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            Console.WriteLine("Interstitial ad shown");
            loaded = false;
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
