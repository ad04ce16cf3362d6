// Stand-in for the ad network's native side: the Java plugin com.talsator.talsatorunityplugin.TalsatorSDKUnityPlugin (init, handlers, banners, native ads, screen sizes).
using System.Collections.Generic;
using UnityEngine;
using com.valtemex.sdk.export.entity;

namespace com.talsator.talsatorunityplugin
{
    public class TalsatorSDKUnityPlugin
    {
        /// <summary>A standard banner's height in dp, used while no banner is loaded.</summary>
        private const int DefaultBannerHeightDp = 50;

        private static TalsatorSDKUnityPlugin instance;

        private readonly InterstitialHandler interstitialHandler = new InterstitialHandler();
        private readonly VideoHandler rewardVideoHandler = new VideoHandler();
        /// <summary>Banners on screen, by placement id.</summary>
        private readonly HashSet<string> shownBanners = new HashSet<string>();
        /// <summary>Native ads on screen, by placement id.</summary>
        private readonly HashSet<string> shownNatives = new HashSet<string>();
        /// <summary>The ids of the native ads served, by which a shown copy is known.</summary>
        private readonly HashSet<string> servedNatives = new HashSet<string>();
        /// <summary>Height in dp of the banner loaded last (0 or less: a smart banner).</summary>
        private int bannerHeightDp = DefaultBannerHeightDp;
        private bool debug;

        private TalsatorSDKUnityPlugin()
        {
        }

        public static TalsatorSDKUnityPlugin getInstance()
        {
            if (instance == null)
                instance = new TalsatorSDKUnityPlugin();
            return instance;
        }

        public void init(string token, string appKey)
        {
            AdNetwork.Log("init token " + token + ", app key " + appKey);
        }

        public void setDebug(bool isDebug)
        {
            debug = isDebug;
            AdNetwork.Log("debug " + (debug ? "on" : "off"));
        }

        public InterstitialHandler getInterstitialHandler()
        {
            AdNetwork.Log("interstitial handler given");
            return interstitialHandler;
        }

        public VideoHandler getRewardVideoHandler()
        {
            AdNetwork.Log("reward video handler given");
            return rewardVideoHandler;
        }

        /// <summary>From now on the interstitial handler calls this listener back.</summary>
        public void setInterstitialContext(AndroidJavaProxy listener)
        {
            interstitialHandler.context = listener;
            AdNetwork.Log("interstitial listener set");
        }

        /// <summary>From now on the reward video handler calls this listener back.</summary>
        public void setRewardVideoContext(AndroidJavaProxy listener)
        {
            rewardVideoHandler.context = listener;
            AdNetwork.Log("reward video listener set");
        }

        /// <summary>Loads a banner at the position (x, y) the listener gives.</summary>
        public void loadBannerAd(AndroidJavaProxy listener)
        {
            string id = AdNetwork.AskString(listener, "getBannerID");
            int x = AdNetwork.AskInt(listener, "getPoX");
            int y = AdNetwork.AskInt(listener, "getPoY");
            string where = "at (" + x + ", " + y + ")";
            LoadBanner(listener, id, where);
        }

        /// <summary>Loads a banner at the fixed position (top, bottom, …) the listener gives.</summary>
        public void loadFixedBannerAd(AndroidJavaProxy listener)
        {
            string id = AdNetwork.AskString(listener, "getBannerID");
            int pos = AdNetwork.AskInt(listener, "getFixedPos");
            string where = "at fixed position " + pos;
            LoadBanner(listener, id, where);
        }

        private void LoadBanner(AndroidJavaProxy listener, string id, string where)
        {
            int offsetX = AdNetwork.AskInt(listener, "getOffsetX");
            int offsetY = AdNetwork.AskInt(listener, "getOffsetY");
            int width = AdNetwork.AskInt(listener, "getSizeWidth");
            int height = AdNetwork.AskInt(listener, "getSizeHeight");
            if (AdNetwork.NoFill())
            {
                AdNetwork.LoadFailed(listener, "banner", id, "onAdError");
                return;
            }
            shownBanners.Add(id);
            bannerHeightDp = height;
            AdNetwork.Log("banner loaded " + id + " " + where + " offset (" + offsetX + ", " + offsetY + ") size " + width + "x" + height);
            AdNetwork.Callback(listener, "onAdLoaded", new CynotraBanner(id, AdNetwork.NextAdId()));
            AdNetwork.Callback(listener, "onAdImpression");
        }

        public void hideBannerAd(string id)
        {
            if (shownBanners.Remove(id))
                AdNetwork.Log("banner hidden " + id);
            else
                AdNetwork.Log("banner not hidden " + id + ": none shown");
        }

        /// <summary>Requests a native ad for the listener's placement and template.</summary>
        public void loadNative(AndroidJavaProxy listener)
        {
            string id = AdNetwork.AskString(listener, "getNativeID");
            int template = AdNetwork.AskInt(listener, "getTalsaTorTemplate");
            int x = AdNetwork.AskInt(listener, "getPoX");
            int y = AdNetwork.AskInt(listener, "getPoY");
            int width = AdNetwork.AskInt(listener, "getSizeWidth");
            if (AdNetwork.NoFill())
            {
                AdNetwork.LoadFailed(listener, "native", id, "onTemplateError");
                return;
            }
            string adId = AdNetwork.NextAdId();
            CynotraNative ad = new CynotraNative();
            ad.setAdId(adId);
            ad.setPlacementId(id);
            servedNatives.Add(adId);
            AdNetwork.Log("native loaded " + id + " template " + template + " at (" + x + ", " + y + ") width " + width);
            AdNetwork.Callback(listener, "onRequestFinish", new CynotraEvent(adId, 0, "success"), ad);
        }

        /// <summary>Shows the native ad the C# side hands back (a copy of the one it was served).</summary>
        public void showNative(AndroidJavaProxy listener, object nativeEntity)
        {
            CynotraNative ad = nativeEntity as CynotraNative;
            if (ad == null || !servedNatives.Contains(ad.getAdId()))
            {
                AdNetwork.Log("native not shown: " + (ad == null ? "no ad given" : "unknown ad id " + ad.getAdId()));
                return;
            }
            string id = ad.getPlacementId();
            shownNatives.Add(id);
            AdNetwork.Log("native shown " + id + " ad " + ad.getAdId());
            AdNetwork.Callback(listener, "onTemplateImpression");
        }

        public void hideNative(string id)
        {
            if (shownNatives.Remove(id))
                AdNetwork.Log("native hidden " + id);
            else
                AdNetwork.Log("native not hidden " + id + ": none shown");
        }

        /// <summary>The screen's width in pixels.</summary>
        public int getWidth()
        {
            int width = Screen.width;
            AdNetwork.Log("screen width " + width);
            return width;
        }

        /// <summary>The screen's height in pixels.</summary>
        public int getHeight()
        {
            int height = Screen.height;
            AdNetwork.Log("screen height " + height);
            return height;
        }

        /// <summary>
        /// The banner's height in pixels: its height in dp times the screen density (dpi / 160).
        /// A smart banner (height 0 or less) is 32, 50 or 90 dp tall by the screen's height in dp.
        /// </summary>
        public int getCalCulateHeight()
        {
            float density = Screen.dpi / 160f;
            if (density <= 0f)
                density = 1f;
            int heightDp = bannerHeightDp;
            if (heightDp <= 0)
            {
                float screenDp = Screen.height / density;
                heightDp = screenDp <= 400f ? 32 : (screenDp <= 720f ? 50 : 90);
            }
            int height = (int)(heightDp * density + 0.5f);
            AdNetwork.Log("banner height " + height);
            return height;
        }
    }
}
