/*
 * Finishes a level when the player enters this trigger. It plays saw, shows the interstitial if it
 * is loaded, lifts the saved "ReachedLevel" to at least 18 and loads "display". Start requests a
 * top banner and the interstitial so both can load ahead of the trigger. The banner is shown from
 * its load event and destroyed along with this object.
 */
using UnityEngine;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;


public class level8_unlock : MonoBehaviour {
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
        // GetInt gives 0 when the key has never been saved.
        int currentReachedLevel = PlayerPrefs.GetInt("ReachedLevel");

        if (other.gameObject.tag == "Player")
        {
			GetComponent<AudioSource>().Play();
            showInterstitialAd();

            // A saved 16 becomes 18, and a saved 18 or more is kept, so replaying this level never
            // lowers progress.
            if (currentReachedLevel < 18)
            {
                PlayerPrefs.SetInt("ReachedLevel", 18);
                Debug.Log("ReachedLevel = 18");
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
        // Releases the banner created in RequestBanner when this object is destroyed.
        bannerView.Destroy();
    }

}
