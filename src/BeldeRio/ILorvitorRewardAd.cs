/*
 * Declares the contract a platform reward video client meets. Loading, checking availability and
 * showing are keyed by an id, and the load and show calls return nothing. Their outcomes arrive
 * only through nine events, covering load success and failure, start, playing, click, finish,
 * close, reward and error.
 */
namespace BeldeRio
{
    /// <summary>
    /// What every platform's reward video client offers to LorvitorRewardVideoAd.
    /// </summary>
    public interface ILorvitorRewardAd
    {
        event LorvitorRewardVideoAdEventIntAndString OnLoadFailed;
        event LorvitorRewardVideoAdEventOneCynotra OnLoadSuccess;
        event LorvitorRewardVideoAdEventNone OnRewardedVideoStart;
        event LorvitorRewardVideoAdEventNone OnRewardedVideoPlaying;
        event LorvitorRewardVideoAdEventNone OnRewardedVideoClose;
        event LorvitorRewardVideoAdEventNone OnRewardedVideoFinish;
        event LorvitorRewardVideoAdEventNone OnRewardedVideoClick;
        event LorvitorRewardVideoAdEventOneString OnRewardedVideoRewarded;
        event LorvitorRewardVideoAdEventIntAndString OnRewardedVideoError;

        void LoadRewardVideo(string id);
        bool IsRewardVideoAvailable(string id);
        void ShowRewardVideo(string id);
    }
}
