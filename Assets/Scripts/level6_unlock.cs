/*
 * Finishes a level when the player enters this trigger. It plays saw, shows the interstitial if it
 * is loaded, lifts the saved "ReachedLevel" to at least 15 and loads "display". Start requests a
 * top banner and the interstitial so both can load ahead of the trigger. The banner is shown from
 * its load event and destroyed along with this object.
 */
using UnityEngine;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;


public class level6_unlock : MonoBehaviour {
	public AudioClip saw;

    BannerView bannerView;
    InterstitialAd interstitial;
    public string InterstitialId;

    void Start () {
        RequestBanner();
        RequestInterstitial();

        GetComponent<AudioSource>().playOnAwake = false;
        // The clip is set here and is played only from OnTriggerEnter.
        GetComponent<AudioSource>().clip = saw;
    }

    void OnTriggerEnter(Collider other){
        int currentReachedLevel = PlayerPrefs.GetInt("ReachedLevel");

        if (other.gameObject.tag == "Player")
        {
			GetComponent<AudioSource>().Play();
            showInterstitialAd();

            // A saved 14 becomes 15; a value of 15 or more is kept.
            if (currentReachedLevel < 15)
            {
                PlayerPrefs.SetInt("ReachedLevel", 15);
                Debug.Log("ReachedLevel = 15");
            }
			SceneManager.LoadScene("display");
        }
	}
    public void showInterstitialAd()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
    private void RequestInterstitial()
    {
        interstitial = new InterstitialAd(InterstitialId);

        AdRequest request = new AdRequest.Builder().Build();

        // Loading starts from Start so the ad can be ready by the time the trigger calls
        // showInterstitialAd.
        interstitial.LoadAd(request);
    }

    public void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);

        AdRequest request = new AdRequest.Builder().Build();

        // Load a banner ad.
        bannerView.LoadAd(request);

        bannerView.OnAdLoaded += HandleOnAdLoaded;
    }

    void HandleOnAdLoaded(object sender, EventArgs args)
    {
        print("loaded");
        bannerView.Show();
    }

    void OnDestroy()
    {
        bannerView.Destroy();
    }
}
