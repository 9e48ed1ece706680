/*
 * Loads one interstitial in Start from the Inspector-set InterstitialId and shows it when adddshow
 * is called, for example from a UI button; if loading has not finished, the call does nothing.
 */
using GoogleMobileAds.Api;
using UnityEngine;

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
        interstitial = new InterstitialAd(InterstitialId);
        var request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }
}
