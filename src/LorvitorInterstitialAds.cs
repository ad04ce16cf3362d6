/*
 * Wraps one interstitial ad object. RequestInterstitial fetches it, attaches handlers and starts a
 * load. The handlers report to ADRequestMechanism, which calls RequestInterstitial again after a
 * failed load. Closing a shown ad requests the next one and sends a Block|True event through
 * NativeConnect. showInterstitial and getInterState check availability for the same ID.
 */
using BeldeRio;
using UnityEngine;

public class LorvitorInterstitialAds
{

    private LorvitorInterstitialAd interstitialAd;
    private const string INTERSTITIAL_ID = "YOUR_INTERSTITIAL_AD_ID";

    public LorvitorInterstitialAds()
    {
    }

    public void init()
    {
        RequestInterstitial();
    }

    public void RequestInterstitial()
    {
        interstitialAd = LorvitorInterstitialAd.GetLorvitorInterstitialAd();
        interstitialAd.OnInterstitialLoadSuccess += HandleOnAdLoaded;
        interstitialAd.OnInterstitialLoadFailed += HandleOnAdFailedToLoad;
        interstitialAd.OnInterstitialClose += HandleOnAdClosed;
        interstitialAd.OnInterstitialClick += HandleOnAdClick;
        interstitialAd.OnInterstitialError += HandleOnAdError;
        interstitialAd.OnInterstitialImpression += HandleOnAdImpression;
        interstitialAd.LoadInterstitial(INTERSTITIAL_ID);
    }

    private void HandleOnAdLoaded(CynotraInterstitial interstitial)
    {
        Debug.Log("interstitialAd load success!" + interstitial.getAdId());
        ADRequestMechanism.Instance.resetIntersTime();
    }

    private void HandleOnAdFailedToLoad(int n, string s)
    {
        Debug.Log("interstitialAd load failed!" + n + s);
        ADRequestMechanism.Instance.onIntersLoadFailed();
    }

    private void HandleOnAdClosed()
    {
        // Loading the next ad right away gives a later showInterstitial a chance to find one
        // ready.
        RequestInterstitial();
        NativeConnect.Connect.debugLog("插屏广告关闭");
        NativeConnect.Connect.InvokeEvent("Block|True");
    }

    private void HandleOnAdClick()
    {
        Debug.Log("interstitialAd click!");
        NativeConnect.Connect.debugLog("插屏广告被点击");
    }

    private void HandleOnAdError(int n, string s)
    {
        // This only logs: unlike a failed load, it does not schedule a retry.
        Debug.Log("interstitialAd Error!" + s);
    }

    private void HandleOnAdImpression()
    {
        Debug.Log("interstitialAd  Impression!");
    }

    public void showInterstitial()
    {
        // interstitialAd stays null until a request has run. The show is skipped silently when no
        // ad is available.
        if (interstitialAd != null)
        {
            if (interstitialAd.IsInterstitialAvailable(INTERSTITIAL_ID))
            {
                interstitialAd.ShowInterstitial(INTERSTITIAL_ID);
            }
        }
    }

    public bool getInterState()
    {
        return interstitialAd.IsInterstitialAvailable(INTERSTITIAL_ID);
    }

}
