using BeldeRio;
using UnityEngine;

/// <summary>
/// Starts the ad SDK and owns the banner, interstitial and reward video handlers.
/// </summary>
public class AdMgr : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; ADRequestMechanism's retries and NativeConnect reach the ads through it.
    /// </summary>
    public static AdMgr Instance = null;

    private const string API_TOKEN = "YOUR_API_TOKEN";
    private const string APP_KEY = "YOUR_APP_KEY";

    private LorvitorBannerAds bannerAds;
    private LorvitorInterstitialAds interstitialAds;
    private LorvitorRewardedAds rewardedAds;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Initialises the SDK, then makes each handler and lets it request its first ad.
    /// </summary>
    public void init()
    {
        LorvitorMobSDKUnityPluginClient.GetLorvitorMobSDKUnityPluginClient().Init(API_TOKEN, APP_KEY);
        bannerAds = new LorvitorBannerAds();
        bannerAds.init();
        interstitialAds = new LorvitorInterstitialAds();
        interstitialAds.init();
        rewardedAds = new LorvitorRewardedAds();
        rewardedAds.init();
    }

    public void RequestBanner()
    {
        bannerAds.RequestBanner();
    }

    public void RequestInterstitial()
    {
        interstitialAds.RequestInterstitial();
    }

    public void RequestRewardBasedVideo()
    {
        rewardedAds.RequestRewardBasedVideo();
    }

    public void showRewardVideo()
    {
        rewardedAds.showVideo();
    }

    public bool isRewardVideoReady()
    {
        return rewardedAds.getRewardVideoState();
    }

    public void showInterstitial()
    {
        interstitialAds.showInterstitial();
    }

    public bool isInterstitialReady()
    {
        return interstitialAds.getInterState();
    }
}
