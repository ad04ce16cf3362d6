using System;
using UnityEngine;

/// <summary>
/// 原生连接类
/// The game's one door to the device: analytics, vibration and ads. It lives on an object named
/// NativeConnect, so native code can reach InvokeEvent through SendMessage.
/// </summary>
public class NativeConnect : MonoBehaviour
{
    private static NativeConnect _connect;
    public static NativeConnect Connect
    {
        get
        {
            // Created on first access, on its own object that survives scene loads.
            if (_connect == null)
            {
                GameObject go = new GameObject();
                go.name = "NativeConnect";
                DontDestroyOnLoad(go);
                _connect = go.AddComponent<NativeConnect>();
            }
            return _connect;
        }
    }

    //激励视频的回调
    private Action<string> videoCallBack;
    //插屏广告的回调
    private Action<string> blockCallBack;

    /// <summary>
    /// Starts Facebook and Firebase, then the ads. ADRequestMechanism is added before AdMgr, because
    /// the ad handlers report every load to it.
    /// </summary>
    public void init()
    {
        FaceBookManager.Manager.init();
        FirebaseManager.Manager.init();
        GameObject go = new GameObject();
        go.name = "AdMgr";
        DontDestroyOnLoad(go);
        go.AddComponent<ADRequestMechanism>();
        AdMgr adMgr = go.AddComponent<AdMgr>();
        adMgr.init();
    }

    public void postEvent(string category, string action, string label)
    {
        FirebaseManager.Manager.postEvent(category, action, label);
    }

    /// <summary>
    /// Vibrates only while vibration is on in the settings; the length is the device's own.
    /// </summary>
    public void vibrate(string ms)
    {
        if (SingleClass<UserData>.Manage.isShock)
        {
            Handheld.Vibrate();
        }
    }

    /// <summary> 激励视频是否可以播放 </summary>
    public bool VideoState
    {
        get
        {
            return AdMgr.Instance.isRewardVideoReady();
        }
    }

    /// <summary> 插屏广告是否可以播放 </summary>
    public bool InterstitialState
    {
        get
        {
            return AdMgr.Instance.isInterstitialReady();
        }
    }

    /// <summary>
    /// The callback gets "True" when the video was watched to its reward, otherwise "False".
    /// </summary>
    public void showVideo(Action<string> callBack)
    {
        videoCallBack = callBack;
        AdMgr.Instance.showRewardVideo();
    }

    /// <summary>
    /// The callback gets the result when the interstitial closes.
    /// </summary>
    public void showBlock(Action<string> callBack)
    {
        blockCallBack = callBack;
        AdMgr.Instance.showInterstitial();
    }

    /// <summary>
    /// msg is name|result, e.g. "Video|True": the result goes to the callback kept for that name,
    /// which is then cleared, so each show reports once.
    /// </summary>
    public void InvokeEvent(string msg)
    {
        int split = msg.IndexOf('|');
        string eventName = msg.Substring(0, split);
        string result = msg.Substring(split + 1);
        Action<string> callBack = null;
        if (eventName == "Video")
        {
            callBack = videoCallBack;
            videoCallBack = null;
        }
        else if (eventName == "Block")
        {
            callBack = blockCallBack;
            blockCallBack = null;
        }
        if (callBack != null)
        {
            callBack(result);
        }
    }

    public void debugLog(string s)
    {
        Debug.Log(s);
    }

    private void OnApplicationPause(bool pause)
    {
        FaceBookManager.Manager.onApplicationPause(pause);
    }
}
