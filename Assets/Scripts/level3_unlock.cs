/*
 * Finishes a level when the player enters this trigger. It plays saw, shows the interstitial if it
 * is ready, lifts the saved "ReachedLevel" to at least 12 and then loads "display". Start requests
 * a top banner and the interstitial so both can load before the trigger fires. The banner appears
 * when its load event fires and is destroyed along with this object.
 */
using UnityEngine;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;


public class level3_unlock : MonoBehaviour {
    public AudioClip saw;

    InterstitialAd interstitial;
    BannerView bannerView;
    public string InterstitialId;


    void Start () {
        RequestBanner();

        RequestInterstitial();

        GetComponent<AudioSource>().playOnAwake = false;
        GetComponent<AudioSource>().clip = saw;
    }

    void OnTriggerEnter(Collider other){
        int currentReachedLevel = PlayerPrefs.GetInt("ReachedLevel");

        // Any other collider entering the trigger is ignored.
        if (other.gameObject.tag == "Player")
        {
			GetComponent<AudioSource>().Play();
            showInterstitialAd();

            // This never lowers progress: a saved 14 is kept, and a saved 10 becomes 12.
            if (currentReachedLevel < 12)
            {
                PlayerPrefs.SetInt("ReachedLevel", 12);
                Debug.Log("ReachedLevel = 12");
            }
			SceneManager.LoadScene("display");
        }
	}

    public void showInterstitialAd()
    {
        // An ad that has not finished loading is skipped, and the scene still changes.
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
        bannerView.Destroy();
    }

}
