/*
 * When a Player-tagged collider enters this object's trigger, it plays the saw clip, tries to show
 * an interstitial and loads the MainMenu scene. Unlike the unlock scripts, it saves no progress.
 * Start must run first, because it builds the top banner and the interstitial and loads the clip
 * into the AudioSource that OnTriggerEnter plays. OnDestroy releases the banner.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

public class level9_unlock : MonoBehaviour
{
    public AudioClip saw;

    private BannerView bannerView;

    private InterstitialAd interstitial;

    /// <summary>
    /// Ad unit for the interstitial, set in the Inspector; the banner uses the fixed string in
    /// RequestBanner instead.
    /// </summary>
    public string InterstitialId;

    // Use this for initialization
    private void Start()
    {
        RequestBanner();
        RequestInterstitial();
        GetComponent<AudioSource>().playOnAwake = false;
        GetComponent<AudioSource>().clip = saw;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GetComponent<AudioSource>().Play();
            showInterstitialAd();
            SceneManager.LoadScene("MainMenu");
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

    private void HandleOnAdLoaded(object sender, System.EventArgs args)
    {
        print("loaded");
        bannerView.Show();
    }

    private void OnDestroy()
    {
        bannerView.Destroy();
    }
}
