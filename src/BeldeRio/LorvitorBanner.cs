using UnityEngine;
using BeldeRio;
using UnityEngine.UI;

namespace BeldeRio {
    public delegate void LorvitorBannerEventNone();
    public delegate void LorvitorBannerEventIntAndString(int n, string s);
    public delegate void LorvitorBannerEventCynotra(CynotraBanner banner);
    public class LorvitorBannerPosition {
        public static int BANNER_POSITION_TOP_CENTER = 1;
        public static int BANNER_POSITION_BOTTOM_CENTER = 2;
    }
public class LorvitorBannerView {
    private ILorvitorBannerAd client = null;

    public LorvitorBannerView(string adUnitID, AdSize size, int x, int y) {
#if UNITY_IOS
        client = new BeldeRio.iOS.BannerView(adUnitID,size,x,y);
#else
        client = new BeldeRio.Android.BannerView(adUnitID,size,x,y);
#endif

        if (client != null) {
        client.OnAdClick += () => {
            if (OnAdClick != null) {
                OnAdClick();
            }
        };
        client.OnAdError += (n, s) => {
            if (OnAdError != null) {
                OnAdError(n, s);
            }
        };
        client.OnAdImpression += () => {
            if (OnAdImpression != null) {
                OnAdImpression();
            }
        };
        client.OnAdLoaded += (banner) => {
            if (OnAdLoaded != null) {
                OnAdLoaded(banner);
            }
        };
        }
    }

    public LorvitorBannerView(string adUnitID, AdSize size, int bannerPos, int offsetX, int offsetY) {
        client = new BeldeRio.Android.BannerView(adUnitID, size, bannerPos, offsetX, offsetY);

        if (client != null) {
        client.OnAdClick += () => {
            if (OnAdClick != null) {
                OnAdClick();
            }
        };
        client.OnAdError += (n, s) => {
            if (OnAdError != null) {
                OnAdError(n, s);
            }
        };
        client.OnAdImpression += () => {
            if (OnAdImpression != null) {
                OnAdImpression();
            }
        };
        client.OnAdLoaded += (banner) => {
            if (OnAdLoaded != null) {
                OnAdLoaded(banner);
            }
        };
        }
    }

    public event LorvitorBannerEventNone OnAdImpression;
    public event LorvitorBannerEventNone OnAdClick;
    public event LorvitorBannerEventIntAndString OnAdError;
    public event LorvitorBannerEventCynotra OnAdLoaded;

    public void LoadAd() {
        if (client != null) {
            client.LoadAd();
        }
    }

    public void LoadFixedBannerAd() {
        if (client != null) {
            client.LoadFixedBannerAd();
        }
    }

    public void AutoRefresh(bool enable) {
        if (client != null) {
            client.AutoRefresh(enable);
        }
    }

    public void HideAd() {
        if (client != null) {
            client.HideAd();
        }
    }
}

}
