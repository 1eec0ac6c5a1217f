using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Sits on the scene object named RewardedVideoCaller. Shows a rewarded video for the lock overlay named
/// in PlayerPrefs "ObjectToFind" and unlocks it for good once the reward is earned.
/// </summary>
public class WatchVideo : MonoBehaviour {

    private RewardBasedVideoAd rewardBasedVideo;

    void OnEnable()
    {
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        RequestRewardedVideo();
    }

    void OnDisable()
    {
        rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
    }

    void RequestRewardedVideo()
    {
        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, AdsIds.rewardedVideoId);
    }

    void ShowRewardedAd()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            // No video to show: the item opens for this scene only.
            GameObject.Find(PlayerPrefs.GetString("ObjectToFind")).SendMessage("TempUnLock");
            RequestRewardedVideo();
        }
    }

    void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        GameObject.Find(PlayerPrefs.GetString("ObjectToFind")).SendMessage("VideoWatched");
        RequestRewardedVideo();
    }

    void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("Rewarded video failed to load: " + args.Message);
    }
}
