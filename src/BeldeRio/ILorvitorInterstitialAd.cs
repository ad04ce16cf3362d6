/*
 * Declares the contract a platform interstitial client meets. Loading, checking availability and
 * showing all take a placement id. Load and show return nothing, so their results arrive only
 * through the six events: load success or failure, error, click, impression and close.
 */
namespace BeldeRio
{
    /// <summary>
    /// What every platform's interstitial client offers to LorvitorInterstitialAd.
    /// </summary>
    public interface ILorvitorInterstitialAd
    {
        event LorvitorInterstitialEventTwo OnInterstitialLoadFailed;
        event LorvitorInterstitialEventTwo OnInterstitialError;
        event LorvitorInterstitialEventNone OnInterstitialClick;
        event LorvitorInterstitialEventNone OnInterstitialImpression;
        event LorvitorInterstitialEventNone OnInterstitialClose;
        event LorvitorInterstitialEventOne OnInterstitialLoadSuccess;

        void LoadInterstitial(string placementID);
        void ShowInterstitial(string placementID);
        bool IsInterstitialAvailable(string placementID);
    }
}
