/*
 * Wraps the rewarded video ad. RequestRewardBasedVideo fetches the ad object, attaches handlers
 * and loads, and failed loads are retried through ADRequestMechanism. isSucceed records whether
 * the reward event fired during the current showing. On close it is reported through
 * invokeVideoCallBack, cleared, and a new video is requested. showVideo plays only when the ad
 * object exists and reports a video as available.
 */
using BeldeRio;
using UnityEngine;

public class LorvitorRewardedAds
{
    private LorvitorRewardVideoAd rewardVideoAd;
    private const string REWARDED_ID = "YOUR_REWARDED_AD_ID";
    /// <summary>
    /// Only HandleRewardBasedVideoRewarded sets this flag. For example, a reward followed by a
    /// close sends Video|True, while closing before any reward sends Video|False.
    /// </summary>
    private bool isSucceed = false;

    public LorvitorRewardedAds()
    {
    }

    public void init()
    {
        RequestRewardBasedVideo();
    }

    public void RequestRewardBasedVideo()
    {
        rewardVideoAd = LorvitorRewardVideoAd.GetLorvitorRewardVideoAd();
        rewardVideoAd.OnLoadSuccess += HandleRewardBasedVideoLoaded;
        rewardVideoAd.OnLoadFailed += HandleRewardBasedVideoFailedToLoad;
        rewardVideoAd.OnRewardedVideoStart += HandleRewardBasedVideoStarted;
        rewardVideoAd.OnRewardedVideoPlaying += HandleRewardBasedVideoPlaying;
        rewardVideoAd.OnRewardedVideoClose += HandleRewardBasedVideoClosed;
        rewardVideoAd.OnRewardedVideoRewarded += HandleRewardBasedVideoRewarded;
        rewardVideoAd.OnRewardedVideoFinish += HandleRewardBasedVideoFinish;
        rewardVideoAd.OnRewardedVideoClick += HandleRewardBasedVideoClick;
        rewardVideoAd.OnRewardedVideoError += HandleRewardBasedVideoError;
        rewardVideoAd.LoadRewardVideo(REWARDED_ID);
    }

    private void HandleRewardBasedVideoLoaded(CynotraVideo video)
    {
        Debug.Log("load reward video success! " + video.getPlacementId());
        ADRequestMechanism.Instance.resetVideoTime();
    }

    private void HandleRewardBasedVideoFailedToLoad(int n, string s)
    {
        Debug.Log("load reward video faild! " + s);
        ADRequestMechanism.Instance.onVideoLoadFailed();
    }

    private void HandleRewardBasedVideoStarted()
    {
        Debug.Log("reward video start!");
    }

    private void HandleRewardBasedVideoPlaying()
    {
        Debug.Log("HandleRewardBasedVideoOpened event received");
    }

    private void HandleRewardBasedVideoClosed()
    {
        Debug.Log("reward video close!");
        // The flag is read here, before it is cleared below.
        ADRequestMechanism.Instance.invokeVideoCallBack(isSucceed);
        // Clearing it after reporting stops the next showing from reusing this reward.
        isSucceed = false;
        // Requesting again right after close readies a video for the next showVideo.
        RequestRewardBasedVideo();
    }

    private void HandleRewardBasedVideoFinish()
    {
        Debug.Log("reward video finsh!");
    }

    private void HandleRewardBasedVideoClick()
    {
        Debug.Log("reward video click");
    }

    private void HandleRewardBasedVideoError(int n, string s)
    {
        Debug.Log("reward video error! " + s);
    }

    private void HandleRewardBasedVideoRewarded(string s)
    {
        isSucceed = true;
    }

    public void showVideo()
    {
        if (rewardVideoAd != null)
        {
            if (getRewardVideoState())
            {
                rewardVideoAd.ShowRewardVideo(REWARDED_ID);
            }
        }
    }

    public bool getRewardVideoState()
    {
        // A message is logged on every check, including the one made inside showVideo.
        NativeConnect.Connect.debugLog("获取激励视频状态");
        return rewardVideoAd.IsRewardVideoAvailable(REWARDED_ID);
    }

}
