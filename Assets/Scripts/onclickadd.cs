using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Loads one interstitial in Start; adddshow shows it only once loading has finished and otherwise
/// does nothing.
/// </summary>
public class onclickadd : MonoBehaviour
{
    private InterstitialAd interstitial;

    public string InterstitialId;

    // Use this for initialization
    private void Start()
    {
        RequestInterstitial();
    }

    public void adddshow()
    {
        showInterstitialAd();
    }

    public void showInterstitialAd()
    {
        if (interstitial.IsLoaded()) interstitial.Show();
    }

    private void RequestInterstitial()
    {
        var adUnitId = InterstitialId;
        interstitial = new InterstitialAd(adUnitId);
        var request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }
}
