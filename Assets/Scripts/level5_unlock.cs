/*
 * Finishes a level when the player enters this trigger. It plays saw, shows the interstitial if it
 * is loaded, lifts the saved "ReachedLevel" to at least 14 and loads "display". Start requests a
 * top banner and the interstitial so both can load ahead of the trigger. The banner is shown from
 * its load event and destroyed along with this object.
 */
using UnityEngine;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;


public class level5_unlock : MonoBehaviour {
    public AudioClip saw;

    BannerView bannerView;
    InterstitialAd interstitial;
    public string InterstitialId;

    void Start () {
        RequestBanner();
        RequestInterstitial();

        GetComponent<AudioSource>().playOnAwake = false;
        GetComponent<AudioSource>().clip = saw;
    }

    void OnTriggerEnter(Collider other){
        int currentReachedLevel = PlayerPrefs.GetInt("ReachedLevel");

        if (other.gameObject.tag == "Player")
        {
			GetComponent<AudioSource>().Play();
            // The ad is shown before the scene load; if it has not loaded yet, the player goes
            // straight to "display".
            showInterstitialAd();

            // A saved 13 becomes 14; higher values are left alone.
            if (currentReachedLevel < 14)
            {
                PlayerPrefs.SetInt("ReachedLevel", 14);
                Debug.Log("ReachedLevel = 14");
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
        // Frees the banner when this object is destroyed, as happens when "display" replaces this
        // scene.
        bannerView.Destroy();
    }
}
