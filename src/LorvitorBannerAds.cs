/*
 * Loads a bottom-centered banner through the BeldeRio types and reports the outcome to
 * ADRequestMechanism. A load resets the retry delay, and an error schedules another RequestBanner
 * after that delay.
 */
using BeldeRio;
public class LorvitorBannerAds
{

    private const string BANNER_ID = "YOUR_BANNER_AD_ID";
    public LorvitorBannerAds()
    {
    }

    public void init()
    {
        RequestBanner();
    }

    public void RequestBanner()
    {
        // Every call, including each retry started by ADRequestMechanism, builds and subscribes a
        // fresh view.
        LorvitorBannerView bannerAd = new LorvitorBannerView(BANNER_ID, AdSize.BANNER, LorvitorBannerPosition.BANNER_POSITION_BOTTOM_CENTER, 0, 0);
        bannerAd.OnAdLoaded += HandleOnAdLoaded;
        bannerAd.OnAdError += HandleOnAdError;
        bannerAd.OnAdImpression += HandleOnAdImpression;
        bannerAd.OnAdClick += HandleOnAdClick;
        // Handlers are attached before loading, so a result reported immediately still reaches
        // them.
        bannerAd.LoadFixedBannerAd();
    }

    private void HandleOnAdLoaded(CynotraBanner banner)
    {
        UnityEngine.MonoBehaviour.print("HandleAdLoaded event received");
        ADRequestMechanism.Instance.resetBannerTime();
    }

    private void HandleOnAdError(int errorCode, string errorMessage)
    {
        UnityEngine.MonoBehaviour.print(
            "HandleAdError event received");
        ADRequestMechanism.Instance.onBannerLoadFailed();
    }

    public void HandleOnAdImpression()
    {
        UnityEngine.MonoBehaviour.print(
            "HandleAdImpression event received");
    }

    public void HandleOnAdClick()
    {
        UnityEngine.MonoBehaviour.print("HandleAdClick event received");
    }

}
