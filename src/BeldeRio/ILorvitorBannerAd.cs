namespace BeldeRio
{
    /// <summary>
    /// What every platform's banner client offers to LorvitorBannerView.
    /// </summary>
    public interface ILorvitorBannerAd
    {
        event LorvitorBannerEventNone OnAdImpression;
        event LorvitorBannerEventNone OnAdClick;
        event LorvitorBannerEventIntAndString OnAdError;
        event LorvitorBannerEventCynotra OnAdLoaded;

        void LoadAd();
        void LoadFixedBannerAd();
        void AutoRefresh(bool refresh);
        void HideAd();
    }
}
