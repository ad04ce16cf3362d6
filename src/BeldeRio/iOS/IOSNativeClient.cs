using System;
using System.Runtime.InteropServices;
using AOT;

#if UNITY_IOS
using UnityEngine;

namespace BeldeRio.iOS {

internal class Externs {
    [DllImport("__Internal")]
    internal static extern void TalsatorInitialize(string apiToken,string appkey);

    [DllImport("__Internal")]
    internal static extern void LORVITORSetTestModeEnable(bool enable);

    [DllImport("__Internal")]
    internal static extern void LORVITORUseDebugLog(bool debug);

    /* RewardVideo */
    [DllImport("__Internal")]
    internal static extern void LORVITORLoadRewardVideo(string placementID);

    [DllImport("__Internal")]
    internal static extern bool LORVITORIsRewardVideoAvailable(string placementID);

    [DllImport("__Internal")]
    internal static extern void LORVITORShowRewardVideo(string placementID);

    [DllImport("__Internal")]
    internal static extern void LORVITORSetRewardVideoCallBack(
        RewardVideoAd.LorvitorOnRewardedVideoRewarded onRewardedVideoRewarded,
        RewardVideoAd.LorvitorOnLoadSuccess onLoadSuccess,
        RewardVideoAd.LorvitorOnLoadFailed onLoadFailed,
        RewardVideoAd.LorvitorOnRewardedVideoStart onRewardedVideoStart,
        RewardVideoAd.LorvitorOnRewardedVideoClose onRewardedVideoClose,
        RewardVideoAd.LorvitorOnRewardedVideoClick onRewardedVideoClick,
        RewardVideoAd.LorvitorOnRewardedVideoFinish onRewardedVideoFinish,
        RewardVideoAd.LorvitorOnRewardedVideoPlaying onRewardedVideoPlaying,
        RewardVideoAd.LorvitorOnRewardedVideoError onRewardedVideoError
        );

    /* Interstitial */
    [DllImport("__Internal")]
    internal static extern void LORVITORLoadInterstitial(string placementID);

    [DllImport("__Internal")]
    internal static extern void LORVITORShowInterstitial(string placementID);

    [DllImport("__Internal")]
    internal static extern bool LORVITORIsInterstitialAvailable(string placementID);

    [DllImport("__Internal")]
    internal static extern void LORVITORSetInterstitialCallBack(
        InterstitialAd.LorvitorOnInterstitialLoadSuccess onInterstitialLoadSuccess,
        InterstitialAd.LorvitorOnInterstitialLoadFailed onInterstitialLoadFailed,
        InterstitialAd.LorvitorOnInterstitialImpression onInterstitialImpression,
        InterstitialAd.LorvitorOnInterstitialClose onInterstitialClose,
        InterstitialAd.LorvitorOnInterstitialClick onInterstitialClick,
        InterstitialAd.LorvitorOnInterstitialError onInterstitialError
        );

    /* Banner */
    [DllImport("__Internal")]
    internal static extern void LORVITORLoadBannerAd(string placementID, IntPtr client, int x, int y, int size);

    [DllImport("__Internal")]
    internal static extern void LORVITORAutoRefresh(bool refresh);

    [DllImport("__Internal")]
    internal static extern void LORVITORHideBanner(string placementID);

    [DllImport("__Internal")]
    internal static extern void LORVITORSetBannerCallBack(
        BannerView.LorvitorOnBannerAdLoaded onBannerAdLoaded,
        BannerView.LorvitorOnBannerAdError onBannerAdError,
        BannerView.LorvitorOnBannerAdImpression onBannerAdImpression,
        BannerView.LorvitorOnBannerAdClick onBannerAdClick
        );
}

/// <summary>Ad banner view.</summary>
public class BannerView : IDisposable, ILorvitorBannerAd {

    /// <summary>Raw native bannerAd ptr.</summary>
    private IntPtr client;
    private string adID;
    private AdSize size;
    private int x;
    private int y;

    public BannerView(string placementID, AdSize size, int x, int y) {
        this.adID = placementID;
        this.size = size;
        this.x = x;
        this.y = y;
        client = (IntPtr) GCHandle.Alloc(this);
        SetBannerCallBack();
    }

    /** banner callback */
#region Banner callback
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void LorvitorOnBannerAdLoaded(IntPtr clientPtr, string s);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void LorvitorOnBannerAdError(IntPtr clientPtr, int n, string s);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void LorvitorOnBannerAdImpression(IntPtr clientPtr);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void LorvitorOnBannerAdClick(IntPtr clientPtr);

    private static LorvitorOnBannerAdLoaded bannerAdLoadedCallback;
    [MonoPInvokeCallback(typeof(LorvitorOnBannerAdImpression))]
    private static void OnBannerAdImpressionCallBack(IntPtr clientPtr) {
        BannerView banner = IntPtrToBanner(clientPtr);
        if (banner != null) {
            if (banner.OnAdImpression != null) {
                banner.OnAdImpression.Invoke();
            }
        }
    }
    private static LorvitorOnBannerAdError bannerAdErrorCallback;
    [MonoPInvokeCallback(typeof(LorvitorOnBannerAdClick))]

    private static void OnBannerAdClickCallBack(IntPtr clientPtr) {
        BannerView banner = IntPtrToBanner(clientPtr);
        if (banner != null) {
            if (banner.OnAdClick != null) {
                banner.OnAdClick.Invoke();
            }
        }
    }
    private static LorvitorOnBannerAdImpression bannerAdImpressionCallback;
    [MonoPInvokeCallback(typeof(LorvitorOnBannerAdError))]

    private static void OnBannerAdErrorCallBack(IntPtr clientPtr, int n, String s) {
        BannerView banner = IntPtrToBanner(clientPtr);
        if (banner != null) {
            if (banner.OnAdError != null) {
                banner.OnAdError.Invoke(n, s);
            }
        }
    }
    private static LorvitorOnBannerAdClick bannerAdClickCallback;
    [MonoPInvokeCallback(typeof(LorvitorOnBannerAdLoaded))]

    private static void OnBannerAdLoadedCallBack(IntPtr clientPtr, string s) {
        BannerView banner = IntPtrToBanner(clientPtr);
        if (banner != null) {
            if (banner.OnAdLoaded != null) {
                CynotraBanner cynotraBanner = new CynotraBanner();
                cynotraBanner.setPlacementId(s);
                banner.OnAdLoaded.Invoke(cynotraBanner);
            }
        }
    }

#endregion

    public static BannerView IntPtrToBanner(IntPtr banner) {
        return ((GCHandle) banner).Target as BannerView;
    }

    /// <summary>Occurs when the banner ad records an impression.</summary>
    public event LorvitorBannerEventNone OnAdImpression;

    /// <summary>Invokes when we detect any click event from banner ad.</summary>
    public event LorvitorBannerEventNone OnAdClick;

    /// <summary>Occurs when an ad request failed.</summary>
    public event LorvitorBannerEventIntAndString OnAdError;

    /// <summary>Occurs when an ad is received.</summary>
    public event LorvitorBannerEventCynotra OnAdLoaded;

    public void SetBannerCallBack() {
        Externs.LORVITORSetBannerCallBack(OnBannerAdLoadedCallBack, OnBannerAdErrorCallBack, OnBannerAdImpressionCallBack, OnBannerAdClickCallBack);
    }

    public void Dispose() {
        ((GCHandle)client).Free();
        GC.SuppressFinalize(this);
    }

    public void LoadAd() {
        Externs.LORVITORLoadBannerAd(adID, client, x, y, size.Width);
    }

    public void AutoRefresh(bool refresh) {
        Externs.LORVITORAutoRefresh(refresh);
    }

    public void HideAd() {
        Externs.LORVITORHideBanner(this.adID);
    }

    public void LoadFixedBannerAd() {
        throw new NotSupportedException();
    }

    ~BannerView() {
        this.Dispose();
    }
}

public class InterstitialAd: ILorvitorInterstitialAd, IDisposable {

    public static IntPtr interstitialAdPtr;

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void LorvitorOnInterstitialLoadSuccess(string s);
    private static LorvitorOnInterstitialLoadSuccess loadSuccessCallback;

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void LorvitorOnInterstitialLoadFailed(int n, string s);
    private static LorvitorOnInterstitialLoadFailed loadFailedCallback;

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void LorvitorOnInterstitialImpression();
    private static LorvitorOnInterstitialImpression impressionCallback;

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void LorvitorOnInterstitialClose();
    private static LorvitorOnInterstitialClose closeCallback;

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void LorvitorOnInterstitialClick();
    private static LorvitorOnInterstitialClick clickCallback;

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void LorvitorOnInterstitialError(int n, string s);
    private static LorvitorOnInterstitialError errorCallback;

    public event LorvitorInterstitialEventTwo OnInterstitialLoadFailed;
    public event LorvitorInterstitialEventTwo OnInterstitialError;
    public event LorvitorInterstitialEventNone OnInterstitialClick;
    public event LorvitorInterstitialEventNone OnInterstitialImpression;
    public event LorvitorInterstitialEventNone OnInterstitialClose;
    public event LorvitorInterstitialEventOne OnInterstitialLoadSuccess;

    [MonoPInvokeCallback(typeof(LorvitorOnInterstitialLoadSuccess))]
    private static void OnInterstitialLoadSuccessCallBack(string s) {
        InterstitialAd interstitial = InterstitialAd.IntPtrToInterstitial(interstitialAdPtr);
        if (interstitial != null) {
            if (interstitial.OnInterstitialLoadSuccess != null) {
                CynotraInterstitial cynotraInterstitial = new CynotraInterstitial();
                cynotraInterstitial.setAdId(s);
                interstitial.OnInterstitialLoadSuccess(cynotraInterstitial);
            }
        }
    }

    [MonoPInvokeCallback(typeof(LorvitorOnInterstitialLoadFailed))]
    private static void OnInterstitialLoadFailedCallBack(int n, string s) {
        InterstitialAd interstitial = InterstitialAd.IntPtrToInterstitial(interstitialAdPtr);
        if (interstitial != null) {
            if (interstitial.OnInterstitialLoadFailed != null) {
                interstitial.OnInterstitialLoadFailed(n, s);
            }
        }
    }

    [MonoPInvokeCallback(typeof(LorvitorOnInterstitialClose))]
    private static void OnInterstitialCloseCallBack() {

        Debug.Log("InterstitialAdclose 1------");
        InterstitialAd interstitial = InterstitialAd.IntPtrToInterstitial(interstitialAdPtr);
        if (interstitial != null) {
            Debug.Log("InterstitialAdclose 2------");
            if (interstitial.OnInterstitialClose != null) {
                Debug.Log("InterstitialAdclose 3------");
                interstitial.OnInterstitialClose();
            }
        }
    }
    [MonoPInvokeCallback(typeof(LorvitorOnInterstitialClick))]
    private static void OnInterstitialClickCallBack() {
        Debug.Log("InterstitialAdclick 1------");
        InterstitialAd interstitial = InterstitialAd.IntPtrToInterstitial(interstitialAdPtr);
        if (interstitial != null) {
            Debug.Log("InterstitialAdclick 2------");
            if (interstitial.OnInterstitialClick != null) {
                Debug.Log("InterstitialAdclick 3------");
                interstitial.OnInterstitialClick();
            }
        }
    }
    [MonoPInvokeCallback(typeof(LorvitorOnInterstitialImpression))]
    private static void OnInterstitialImpressionCallBack() {
        InterstitialAd interstitial = InterstitialAd.IntPtrToInterstitial(interstitialAdPtr);
        if (interstitial != null) {
            if (interstitial.OnInterstitialImpression != null) {
                interstitial.OnInterstitialImpression();
            }
        }
    }

    [MonoPInvokeCallback(typeof(LorvitorOnInterstitialError))]
    private static void OnInterstitialErrorCallBack(int n, string s) {
        InterstitialAd interstitial = InterstitialAd.IntPtrToInterstitial(interstitialAdPtr);
        if (interstitial != null) {
            if (interstitial.OnInterstitialError != null) {
                interstitial.OnInterstitialError(n, s);
            }
        }
    }

    public static InterstitialAd IntPtrToInterstitial(IntPtr ptr) {
        if (ptr == IntPtr.Zero) {
            return null;
        }
        return ((GCHandle)ptr).Target as InterstitialAd;
    }

    public static InterstitialAd GetInterstitial() {
        InterstitialAd interstitialAd = new InterstitialAd();
        interstitialAd.CreateInterstitialAdPtr();
        return interstitialAd;
    }

    public void CreateInterstitialAdPtr() {
        // Callbacks reach only the newest object, so the handle of the one before is freed.
        if (interstitialAdPtr != IntPtr.Zero) {
            ((GCHandle)interstitialAdPtr).Free();
        }
        interstitialAdPtr = (IntPtr)GCHandle.Alloc(this);
        SetInterstitialCallBack();
    }

    public static void SetInterstitialCallBack() {
        Externs.LORVITORSetInterstitialCallBack(OnInterstitialLoadSuccessCallBack, OnInterstitialLoadFailedCallBack, OnInterstitialImpressionCallBack, OnInterstitialCloseCallBack, OnInterstitialClickCallBack, OnInterstitialErrorCallBack);
    }

    public void Dispose() {
        if (IntPtrToInterstitial(interstitialAdPtr) == this) {
            ((GCHandle)interstitialAdPtr).Free();
            interstitialAdPtr = IntPtr.Zero;
        }
    }

    ~InterstitialAd() {
        this.Dispose();
    }

    public void LoadInterstitial(string placementID) {
        Externs.LORVITORLoadInterstitial(placementID);
    }
    public void ShowInterstitial(string placementID) {
        Externs.LORVITORShowInterstitial(placementID);
    }
    public bool IsInterstitialAvailable(string placementID) {
        return Externs.LORVITORIsInterstitialAvailable(placementID);
    }

}

public class LorvitorMobSDKUnityPlugin {

    public static LorvitorMobSDKUnityPlugin instance;

    public static LorvitorMobSDKUnityPlugin GetInstance() {
        if(instance==null) {
            instance = new LorvitorMobSDKUnityPlugin();
        }
        return instance;
    }

    public void SetTestMode() {
        Externs.LORVITORSetTestModeEnable(true);
    }

    public void Init(string apiToken,string appKey) {
        Externs.TalsatorInitialize(apiToken,appKey);
    }  

    public void SetDebug(bool isDebug) {
        Externs.LORVITORUseDebugLog(isDebug);
    }
}

public class RewardVideoAd: IDisposable, ILorvitorRewardAd {


    #region RewardVideo callback
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void LorvitorOnLoadSuccess(string placementId);
    private static LorvitorOnLoadSuccess loadSuccessCallback;

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void LorvitorOnLoadFailed(int n, string s);
    private static LorvitorOnLoadFailed loadFailedCallback;

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void LorvitorOnRewardedVideoStart();
    private static LorvitorOnRewardedVideoStart videoStartCallback;

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void LorvitorOnRewardedVideoClose();
    private static LorvitorOnRewardedVideoClose videoCloseCallback;

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void LorvitorOnRewardedVideoClick();
    private static LorvitorOnRewardedVideoClick videoClickCallback;

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void LorvitorOnRewardedVideoFinish();
    private static LorvitorOnRewardedVideoFinish videoFinishCallback;

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void LorvitorOnRewardedVideoPlaying();
    private static LorvitorOnRewardedVideoPlaying videoPlayingCallback;

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void LorvitorOnRewardedVideoError(int n, string s);
    private static LorvitorOnRewardedVideoError videoErrorCallback;

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void LorvitorOnRewardedVideoRewarded(string virtualAmount);
    private static LorvitorOnRewardedVideoRewarded videoRewardedCallback;

    #endregion

    public static IntPtr rewardVideoAdPtr;

    public event LorvitorRewardVideoAdEventIntAndString OnLoadFailed;
    public event LorvitorRewardVideoAdEventOneCynotra OnLoadSuccess;
    public event LorvitorRewardVideoAdEventNone OnRewardedVideoStart;
    public event LorvitorRewardVideoAdEventNone OnRewardedVideoPlaying;
    public event LorvitorRewardVideoAdEventNone OnRewardedVideoClose;
    public event LorvitorRewardVideoAdEventNone OnRewardedVideoFinish;
    public event LorvitorRewardVideoAdEventNone OnRewardedVideoClick;
    public event LorvitorRewardVideoAdEventOneString OnRewardedVideoRewarded;
    public event LorvitorRewardVideoAdEventIntAndString OnRewardedVideoError;

    [MonoPInvokeCallback(typeof(LorvitorOnLoadFailed))]
    private static void OnLoadFailedCallBack(int n, string s) {
        RewardVideoAd rewardVideoAd = RewardVideoAd.IntPtrToRewardVideo(rewardVideoAdPtr);

        if (rewardVideoAd != null) {
            if (rewardVideoAd.OnLoadFailed != null) {
                rewardVideoAd.OnLoadFailed.Invoke(n, s);
            }
        }
    }

    [MonoPInvokeCallback(typeof(LorvitorOnLoadSuccess))]
    private static void OnLoadSuccessCallBack(string s) {

        RewardVideoAd rewardVideoAd = RewardVideoAd.IntPtrToRewardVideo(rewardVideoAdPtr);

        if (rewardVideoAd != null) {
            if (rewardVideoAd.OnLoadSuccess != null) {
                CynotraVideo cynotraVideo = new CynotraVideo	();
                cynotraVideo.setPlacementId(s);
                rewardVideoAd.OnLoadSuccess.Invoke(cynotraVideo);
            }
        }
    }

    [MonoPInvokeCallback(typeof(LorvitorOnRewardedVideoStart))]
    private static void OnRewardedVideoStartCallBack () {

        RewardVideoAd rewardVideoAd = RewardVideoAd.IntPtrToRewardVideo(rewardVideoAdPtr);

        if (rewardVideoAd != null) {
            if (rewardVideoAd.OnRewardedVideoStart != null) {
                rewardVideoAd.OnRewardedVideoStart();
            }
        }
    }

    [MonoPInvokeCallback(typeof(LorvitorOnRewardedVideoPlaying))]
    private static void OnRewardedVideoPlayingCallBack() {

        RewardVideoAd rewardVideoAd = RewardVideoAd.IntPtrToRewardVideo(rewardVideoAdPtr);

        if (rewardVideoAd != null) {
            if (rewardVideoAd.OnRewardedVideoPlaying != null) {
                rewardVideoAd.OnRewardedVideoPlaying();
            }
        }
    }

    [MonoPInvokeCallback(typeof(LorvitorOnRewardedVideoClose))]
    private static void OnRewardedVideoCloseCallBack () {

        RewardVideoAd rewardVideoAd = RewardVideoAd.IntPtrToRewardVideo(rewardVideoAdPtr);

        if (rewardVideoAd != null) {
            if (rewardVideoAd.OnRewardedVideoClose != null) {
                rewardVideoAd.OnRewardedVideoClose();
            }
        }
    }

    [MonoPInvokeCallback(typeof(LorvitorOnRewardedVideoFinish))]
    private static void OnRewardedVideoFinishCallBack () {

        RewardVideoAd rewardVideoAd = RewardVideoAd.IntPtrToRewardVideo(rewardVideoAdPtr);

        if (rewardVideoAd != null) {
            if (rewardVideoAd.OnRewardedVideoFinish != null) {
                rewardVideoAd.OnRewardedVideoFinish();
            }
        }

    }

    [MonoPInvokeCallback(typeof(LorvitorOnRewardedVideoClick))]
    private static void OnRewardedVideoClickCallBack () {

        RewardVideoAd rewardVideoAd = RewardVideoAd.IntPtrToRewardVideo(rewardVideoAdPtr);

        if (rewardVideoAd != null) {
            if (rewardVideoAd.OnRewardedVideoClick != null) {
                rewardVideoAd.OnRewardedVideoClick();
            }
        }
        
    }

    [MonoPInvokeCallback(typeof(LorvitorOnRewardedVideoRewarded))]
    private static void OnRewardedVideoRewardedCallBack (string virtualAmount) {

        RewardVideoAd rewardVideoAd = RewardVideoAd.IntPtrToRewardVideo(rewardVideoAdPtr);

        if (rewardVideoAd != null) {
            if (rewardVideoAd.OnRewardedVideoRewarded != null) {
                rewardVideoAd.OnRewardedVideoRewarded(virtualAmount);
            }
        }
        
    }

    [MonoPInvokeCallback(typeof(LorvitorOnRewardedVideoError))]
    private static void OnRewardedVideoErrorCallBack (int n, string s) {

        RewardVideoAd rewardVideoAd = RewardVideoAd.IntPtrToRewardVideo(rewardVideoAdPtr);

        if (rewardVideoAd != null) {
            if (rewardVideoAd.OnRewardedVideoError != null) {
                rewardVideoAd.OnRewardedVideoError(n, s);
            }
        }
    }

    public static RewardVideoAd GetRewardVideo() {
        RewardVideoAd rewardVideoAd = new RewardVideoAd();
        rewardVideoAd.CreateRewardVideoAdPtr();

        return rewardVideoAd;
    }

    public void CreateRewardVideoAdPtr() {
        // Callbacks reach only the newest object, so the handle of the one before is freed.
        if (rewardVideoAdPtr != IntPtr.Zero) {
            ((GCHandle)rewardVideoAdPtr).Free();
        }
        rewardVideoAdPtr = (IntPtr)GCHandle.Alloc(this);
        SetRewardVideoCallBack();
    }

    public static void SetRewardVideoCallBack() { 
        Externs.LORVITORSetRewardVideoCallBack(OnRewardedVideoRewardedCallBack, OnLoadSuccessCallBack, OnLoadFailedCallBack, OnRewardedVideoStartCallBack, OnRewardedVideoCloseCallBack, OnRewardedVideoClickCallBack, OnRewardedVideoFinishCallBack, OnRewardedVideoPlayingCallBack, OnRewardedVideoErrorCallBack);
    }

    public static RewardVideoAd IntPtrToRewardVideo(IntPtr ptr) {
        if (ptr == IntPtr.Zero) {
            return null;
        }
        return ((GCHandle)ptr).Target as RewardVideoAd;
    }

    public void LoadRewardVideo(string id) {
        Externs.LORVITORLoadRewardVideo(id);
    }

    public bool IsRewardVideoAvailable(string id) {
        return Externs.LORVITORIsRewardVideoAvailable(id);
    }

    public void ShowRewardVideo(string id) {
        Externs.LORVITORShowRewardVideo(id);
    }

    public void DestroyRewardVideoAd() {
        if (IntPtrToRewardVideo(rewardVideoAdPtr) == this) {
            ((GCHandle)rewardVideoAdPtr).Free();
            rewardVideoAdPtr = IntPtr.Zero;
        }
    }

    public void Dispose() {
        this.DestroyRewardVideoAd();
    }

    ~RewardVideoAd() {
        this.Dispose();
    }
}

internal class Utils {

    public static IntPtr DelegateToPtr(Delegate dele) {
        return Marshal.GetFunctionPointerForDelegate(dele);
    }
}
}
#endif  // UNITY_IOS
