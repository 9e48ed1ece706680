/*
 * Finishes a level when the player enters this trigger. It plays saw, shows the interstitial if it
 * is loaded, lifts the saved "ReachedLevel" to at least 13 and loads "display". Start requests a
 * top banner and the interstitial so both can load ahead of the trigger. The banner is shown from
 * its load event and destroyed along with this object.
 */
using UnityEngine;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;


public class level4_unlock : MonoBehaviour {
    public AudioClip saw;
    InterstitialAd interstitial;
    public string InterstitialId;

    BannerView bannerView;
    void Start () {
        RequestBanner();
        RequestInterstitial();
        GetComponent<AudioSource>().playOnAwake = false;
        GetComponent<AudioSource>().clip = saw;
    }

    void OnTriggerEnter(Collider other){
        // This is read on every trigger entry, even from non-player colliders, and is 0 if the key
        // is missing.
        int currentReachedLevel = PlayerPrefs.GetInt("ReachedLevel");

        if (other.gameObject.tag == "Player")
        {
			GetComponent<AudioSource>().Play();
            showInterstitialAd();

            // A saved 12 becomes 13; a saved 16 is kept.
            if (currentReachedLevel < 13)
            {
                PlayerPrefs.SetInt("ReachedLevel", 13);
                Debug.Log("ReachedLevel = 13");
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

        // Show is called only from this handler, after the load event fires.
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
