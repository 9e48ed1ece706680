/*
 * When a Player-tagged collider enters the trigger, this script plays the saw clip, shows the
 * interstitial if it has loaded, raises ReachedLevel to at least 2 and loads the display scene.
 * Start creates the top banner and interstitial and puts the saw clip into this object's
 * AudioSource. OnDestroy disposes of the banner.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

public class unlock_15 : MonoBehaviour
{
    public AudioClip saw;

    private BannerView bannerView;

    private InterstitialAd interstitial;

    public string InterstitialId;

    // Use this for initialization
    private void Start()
    {
        RequestBanner();
        RequestInterstitial();
        // OnTriggerEnter plays the clip set here, so an AudioSource must sit on the same
        // GameObject; otherwise GetComponent returns null.
        GetComponent<AudioSource>().playOnAwake = false;
        GetComponent<AudioSource>().clip = saw;
    }

    private void OnTriggerEnter(Collider other)
    {
        // Missing key reads as 0 here.
        var currentReachedLevel = PlayerPrefs.GetInt("ReachedLevel");
        if (other.gameObject.tag == "Player")
        {
            GetComponent<AudioSource>().Play();
            showInterstitialAd();
            // Stored 1 is raised to 2; stored 9 is kept, so progress never drops.
            if (currentReachedLevel < 2)
            {
                PlayerPrefs.SetInt("ReachedLevel", 2);
                Debug.Log("ReachedLevel = 2");
            }

            SceneManager.LoadScene("display");
        }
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

    public void RequestBanner()
    {
        var adUnitId = "YOUR_BANNER_AD_UNIT_ID";
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
        var request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
        bannerView.OnAdLoaded += HandleOnAdLoaded;
    }

    private void HandleOnAdLoaded(object sender, EventArgs args)
    {
        print("loaded");
        bannerView.Show();
    }

    private void OnDestroy()
    {
        bannerView.Destroy();
    }
}
