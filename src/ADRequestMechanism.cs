/*
 * Schedules delayed reload requests after failed ad loads, with one retry coroutine each for
 * banner, interstitial and rewarded video, and relays the rewarded video result. Ad wrappers call
 * the on...LoadFailed methods on a failed load and the reset methods on a successful one. The
 * first retry waits 5 s (3 s for banners), and each later retry waits 120 s until a success resets
 * the delay. Awake sets the static Instance that those wrappers use, so it must run before any ad
 * callback arrives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ADRequestMechanism : MonoBehaviour
{
    public static ADRequestMechanism Instance = null;
    private int bannerWaitingTime;
    private int bannerWaitingTime_Min = 3;
    private int bannerWaitingTime_Max = 120;

    private int intersTimeout = 5;
    private int videoTimeout = 5;


    private void Awake()
    {
        Instance = this;
        bannerWaitingTime = bannerWaitingTime_Min;
    }

    public void onBannerLoadFailed()
    {
        // Stopping by name before starting keeps at most one pending banner retry. A failure
        // reported while one is waiting restarts its countdown with the current delay.
        StopCoroutine("awaitBanner");
        StartCoroutine("awaitBanner");
    }

    public void resetBannerTime()
    {
        // A successful load cancels any retry still waiting before the delay is set back to its
        // minimum.
        StopCoroutine("awaitBanner");
        bannerWaitingTime = bannerWaitingTime_Min;
    }

    private IEnumerator awaitBanner()
    {
        yield return new WaitForSeconds(bannerWaitingTime);
        // Example: fail, wait 3 s, request; fail again, wait 120 s, and so on. The wait is raised
        // before the request, since its answer may come at once.
        bannerWaitingTime = bannerWaitingTime_Max;
        AdMgr.Instance.RequestBanner();
    }

    public void onIntersLoadFailed()
    {
        StopCoroutine("awaitInters");
        StartCoroutine("awaitInters");
    }

    public void resetIntersTime()
    {
        StopCoroutine("awaitInters");
        intersTimeout = 5;
    }

    private IEnumerator awaitInters()
    {
        yield return new WaitForSeconds(intersTimeout);
        // As with banners, the longer wait is set before the request, so a failure reported
        // straight away reschedules at 120 s.
        intersTimeout = 120;
        AdMgr.Instance.RequestInterstitial();
    }

    public void onVideoLoadFailed()
    {
        StopCoroutine("awaitVideo");
        StartCoroutine("awaitVideo");
    }

    public void resetVideoTime()
    {
        StopCoroutine("awaitVideo");
        videoTimeout = 5;
    }

    private IEnumerator awaitVideo()
    {
        yield return new WaitForSeconds(videoTimeout);
        videoTimeout = 120;
        AdMgr.Instance.RequestRewardBasedVideo();
    }

    public void invokeVideoCallBack(bool isSucceed)
    {
        StartCoroutine(invokeCallBack(isSucceed));
    }

    private IEnumerator invokeCallBack(bool isSucceed)
    {
        // The event is sent at the end of the current frame rather than from inside the caller's
        // call.
        yield return new WaitForEndOfFrame();
        if (isSucceed)
        {
            NativeConnect.Connect.InvokeEvent("Video|True");
        }
        else
        {
            NativeConnect.Connect.InvokeEvent("Video|False");
        }
    }

}
