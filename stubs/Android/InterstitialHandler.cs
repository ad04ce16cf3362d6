// Stand-in for the ad network's native side: the interstitial handler (loadInterstitial, isInterstitialAvailable, showInterstitial).
using System.Collections.Generic;
using UnityEngine;
using com.valtemex.sdk.export.entity;

namespace com.talsator.talsatorunityplugin
{
    public class InterstitialHandler
    {
        /// <summary>The listener registered last through setInterstitialContext.</summary>
        internal AndroidJavaProxy context;

        private readonly HashSet<string> loaded = new HashSet<string>();

        public void loadInterstitial(string placementId)
        {
            AndroidJavaProxy listener = context;
            if (AdNetwork.NoFill())
            {
                loaded.Remove(placementId);
                AdNetwork.LoadFailed(listener, "interstitial", placementId, "onInterstitialLoadFailed");
                return;
            }
            loaded.Add(placementId);
            CynotraInterstitial ad = new CynotraInterstitial(AdNetwork.NextAdId());
            AdNetwork.Log("interstitial loaded " + placementId);
            AdNetwork.Callback(listener, "onInterstitialLoadSuccess", ad);
        }

        public bool isInterstitialAvailable(string placementId)
        {
            bool available = loaded.Contains(placementId);
            AdNetwork.Log("interstitial " + placementId + (available ? " available" : " not available"));
            return available;
        }

        /// <summary>
        /// Shows the loaded ad and uses it up; the listener then hears impression and close.
        /// </summary>
        public void showInterstitial(string placementId)
        {
            AndroidJavaProxy listener = context;
            if (!loaded.Remove(placementId))
            {
                AdNetwork.Log("interstitial not shown " + placementId + ": nothing loaded");
                return;
            }
            AdNetwork.Log("interstitial shown " + placementId);
            AdNetwork.Callback(listener, "onInterstitialImpression");
            AdNetwork.Callback(listener, "onInterstitialClose");
        }
    }
}
