// Stand-in for the ad network's native side: the reward video handler (loadRewardVideo, isRewardVideoAvailable, showRewardVideo).
using System.Collections.Generic;
using UnityEngine;
using com.valtemex.sdk.export.entity;

namespace com.talsator.talsatorunityplugin
{
    public class VideoHandler
    {
        /// <summary>The reward for watching a video to the end, as the network sends it.</summary>
        private const string RewardAmount = "1";

        /// <summary>The listener registered last through setRewardVideoContext.</summary>
        internal AndroidJavaProxy context;

        private readonly HashSet<string> loaded = new HashSet<string>();

        public void loadRewardVideo(string placementId)
        {
            AndroidJavaProxy listener = context;
            if (AdNetwork.NoFill())
            {
                loaded.Remove(placementId);
                AdNetwork.LoadFailed(listener, "reward video", placementId, "onLoadFailed");
                return;
            }
            loaded.Add(placementId);
            CynotraVideo video = new CynotraVideo();
            video.setAdId(AdNetwork.NextAdId());
            video.setPlacementId(placementId);
            AdNetwork.Log("reward video loaded " + placementId);
            AdNetwork.Callback(listener, "onLoadSuccess", video);
        }

        public bool isRewardVideoAvailable(string placementId)
        {
            bool available = loaded.Contains(placementId);
            AdNetwork.Log("reward video " + placementId + (available ? " available" : " not available"));
            return available;
        }

        /// <summary>
        /// Plays the loaded video and uses it up. Watched to the end: start, playing, finish,
        /// rewarded, close; with ADS_CLOSE_EARLY=1 the viewer closes it after start, unrewarded.
        /// </summary>
        public void showRewardVideo(string placementId)
        {
            AndroidJavaProxy listener = context;
            if (!loaded.Remove(placementId))
            {
                AdNetwork.Log("reward video not shown " + placementId + ": nothing loaded");
                return;
            }
            if (AdNetwork.CloseEarly())
            {
                AdNetwork.Log("reward video shown, closed early, unrewarded");
                AdNetwork.Callback(listener, "onRewardedVideoStart");
                AdNetwork.Callback(listener, "onRewardedVideoClose");
                return;
            }
            AdNetwork.Log("reward video shown, rewarded");
            AdNetwork.Callback(listener, "onRewardedVideoStart");
            AdNetwork.Callback(listener, "onRewardedVideoPlaying");
            AdNetwork.Callback(listener, "onRewardedVideoFinish");
            AdNetwork.Callback(listener, "onRewardedVideoRewarded", RewardAmount);
            AdNetwork.Callback(listener, "onRewardedVideoClose");
        }
    }
}
