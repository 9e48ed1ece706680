/*
 * Initializes the Mobile Ads SDK with a fixed app ID in Start, then loads a rewarded video into
 * the shared RewardBasedVideoAd instance. GameOver shows that video only once loading has
 * finished.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class videoadd : MonoBehaviour
{
    public RewardBasedVideoAd rewardBasedVideo;

    public void Start()
    {
        var appId = "ca-app-pub-3940256099942544~3347511713";
        MobileAds.Initialize(appId);
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        RequestRewardBasedVideo();
    }

    public void RequestRewardBasedVideo()
    {
        var adUnitId = "ca-app-pub-3940256099942544/5224354917";
        var request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, adUnitId);
    }

    public void GameOver()
    {
        if (rewardBasedVideo.IsLoaded()) rewardBasedVideo.Show();
    }
}
