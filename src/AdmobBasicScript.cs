/*
 * Loads a top smart banner and an interstitial from the AdMob ad unit ids set in the inspector
 * when the object starts. Public methods let other scripts or UI events show the interstitial or
 * show and hide the banner.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobBasicScript : MonoBehaviour
{
    public string cod_banner;
    public string cod_interstitial;
    private BannerView bannerView;
    private InterstitialAd interstitial;

    // Start is called before the first frame update
    private void Start()
    {
        RequestBanner();
        RequestInterstitial();
    }

    // Update is called once per frame
    private void Update()
    {

    }

    private void RequestBanner()
    {
        bannerView = new BannerView(cod_banner, AdSize.SmartBanner, AdPosition.Top);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    private void RequestInterstitial()
    {
        this.interstitial = new InterstitialAd(cod_interstitial);
        AdRequest request = new AdRequest.Builder().Build();
        this.interstitial.LoadAd(request);
    
    }

    public void ShowInterstitial()
    {
        // Show runs only after IsLoaded reports a finished load, so a call made while the request
        // is still pending does nothing.
        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }
    }

    public void ShowBanner()
    {
        this.bannerView.Show();
    }

    public void HideBanner()
    {
        this.bannerView.Hide();
    }

}
