/*
 * Finishes a level when the player enters this trigger. It plays the clip in saw, shows the
 * interstitial if it is ready, raises the saved "ReachedLevel" progress to at least 10 and then
 * loads the "display" scene. Start requests a bottom banner and the interstitial early so the ad
 * can load before the trigger fires. The banner is shown from its load event and destroyed along
 * with this object.
 */
using UnityEngine;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;

public class level1_unlocker : MonoBehaviour {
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
        // GetInt returns 0 for a missing key, so a new save counts as below 10.
        int currentReachedLevel = PlayerPrefs.GetInt("ReachedLevel");

        if (other.gameObject.tag == "Player")
        {
			GetComponent<AudioSource>().Play();
            showInterstitialAd();

            // Progress only rises: a saved 15 stays 15, and a saved 4 becomes 10.
            if (currentReachedLevel < 10)
            {
                PlayerPrefs.SetInt("ReachedLevel", 10);
                Debug.Log("ReachedLevel = 10");
            }
			SceneManager.LoadScene("display");
        }
	}

    public void showInterstitialAd(){
       if (interstitial.IsLoaded()){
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

        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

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
