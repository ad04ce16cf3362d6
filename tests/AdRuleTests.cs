/*
 * Checks the ad manager's retry timing, NativeConnect's callback routing and the SDK wrappers'
 * event order in this process, by reading what the game prints to standard output. Printed swaps
 * Console.Out for a buffer and sets one environment variable to "1" for the run; the variable
 * steers the simulated ad network, so ADS_NO_FILL makes loads fail and ADS_CLOSE_EARLY makes
 * videos close early. Time moves only through Player.Run and Player.Step. Console.Out, the
 * environment and the AdMgr singleton belong to the whole process, so Printed puts the first two
 * back in a finally block and Ads builds the manager only once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using BeldeRio;
using UnityEngine;
using Xunit;

public class AdRuleTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test in the class.
    /// </summary>
    public AdRuleTests() { InProcess.Ready(); }

    /// <summary>Runs what with the environment variable set and returns what was printed meanwhile.</summary>
    static string Printed(string variable, Action what)
    {
        // Kept so that the real console comes back even when what throws.
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        // A null variable runs what with no failure mode switched on.
        if (variable != null) Environment.SetEnvironmentVariable(variable, "1");
        try
        {
            what();
        }
        finally
        {
            // Cleared before returning, so a later Printed call or test does not inherit this
            // failure mode.
            if (variable != null) Environment.SetEnvironmentVariable(variable, null);
            Console.SetOut(console);
        }
        // Debug writes through Console.WriteLine, so every game log line written during what is in
        // this buffer.
        return log.ToString();
    }

    static void Ads()
    {
        // The tests that call this share one manager and its retry timers; init runs only when the
        // manager is first created.
        if (AdMgr.Instance != null) return;
        GameObject go = new GameObject("AdMgr");
        go.AddComponent<ADRequestMechanism>();
        go.AddComponent<AdMgr>().init();
    }

    [Fact]
    public void AFailedBannerIsAskedForAgainAfterThreeSecondsThenEveryTwoMinutesUntilOneLoads()
    {
        Ads();
        Func<string, int> fails = printed => Regex.Matches(printed, "banner load failed").Count;
        // The request fails at once; after 2.9 seconds there is no retry yet, and by 3.1 seconds
        // one retry has failed. That retry, at about 3.0 seconds, starts the two-minute wait, so
        // 119.7 more seconds (122.8 in all) bring none, and 0.2 more (123.0) bring a retry that
        // loads, because the variable is no longer set.
        Assert.Equal(1, fails(Printed("ADS_NO_FILL", () => AdMgr.Instance.RequestBanner())));
        Assert.Equal(0, fails(Printed("ADS_NO_FILL", () => Player.Run(2.9f))));
        Assert.Equal(1, fails(Printed("ADS_NO_FILL", () => Player.Run(0.2f))));
        Assert.Equal(0, fails(Printed("ADS_NO_FILL", () => Player.Run(119.7f))));
        Assert.Contains("banner loaded", Printed(null, () => Player.Run(0.2f)));
        // A load resets the wait: the next failure is tried again after three seconds.
        Assert.Equal(2, fails(Printed("ADS_NO_FILL", () => { AdMgr.Instance.RequestBanner(); Player.Run(3.1f); })));
    }

    [Fact]
    public void TheOtherAdsAreAskedForAgainAfterFiveSecondsThenEveryTwoMinutes()
    {
        Ads();
        // Both first loads fail when requested, and by 4.9 seconds nothing has been retried. The
        // 0.2 seconds below pass the five-second mark, so each ad fails once more; 119.7 seconds
        // more (124.8 in all) stay quiet, and 0.2 more (125.0) load both.
        string printed = Printed("ADS_NO_FILL", () => { AdMgr.Instance.RequestInterstitial(); AdMgr.Instance.RequestRewardBasedVideo(); Player.Run(4.9f); });
        Assert.Single(Regex.Matches(printed, "interstitial load failed"));
        printed = Printed("ADS_NO_FILL", () => Player.Run(0.2f));
        Assert.Single(Regex.Matches(printed, "interstitial load failed"));
        Assert.Single(Regex.Matches(printed, "reward video load failed"));
        Assert.DoesNotContain("load failed", Printed("ADS_NO_FILL", () => Player.Run(119.7f)));
        printed = Printed(null, () => Player.Run(0.2f));
        Assert.Contains("interstitial loaded", printed);
        Assert.Contains("reward video loaded", printed);
    }

    [Fact]
    public void NativeConnectHandsEachAdsResultToTheCallbackKeptForItOnce()
    {
        Ads();
        List<string> results = new List<string>();
        Printed(null, () =>
        {
            NativeConnect.Connect.showVideo(r => results.Add("video " + r));
            Player.Step();
            // The step has already delivered the video's result, so this second event finds no
            // callback left, and the list gets only one "video True".
            NativeConnect.Connect.InvokeEvent("Video|True");
            NativeConnect.Connect.showBlock(r => results.Add("block " + r));
            NativeConnect.Connect.InvokeEvent("Block|True");
        });
        Printed("ADS_CLOSE_EARLY", () =>
        {
            NativeConnect.Connect.showVideo(r => results.Add("video " + r));
            // With ADS_CLOSE_EARLY set, the step alone yields "video False", which shows that the
            // step is what delivers the video's result.
            Player.Step();
        });
        Assert.Equal(new[] { "video True", "block True", "video False" }, results);
    }

    [Fact]
    public void TheSdkWrappersForwardTheNativeCallbacksInOrder()
    {
        List<string> events = new List<string>();
        string printed = Printed(null, () =>
        {
            LorvitorRewardVideoAd video = LorvitorRewardVideoAd.GetLorvitorRewardVideoAd();
            video.OnLoadSuccess += v => events.Add("loaded " + v.getPlacementId());
            video.OnRewardedVideoStart += () => events.Add("start");
            video.OnRewardedVideoPlaying += () => events.Add("playing");
            video.OnRewardedVideoFinish += () => events.Add("finish");
            video.OnRewardedVideoRewarded += s => events.Add("rewarded " + s);
            video.OnRewardedVideoClose += () => events.Add("close");
            video.LoadRewardVideo("v");
            video.ShowRewardVideo("v");
            LorvitorInterstitialAd inters = LorvitorInterstitialAd.GetLorvitorInterstitialAd();
            inters.OnInterstitialLoadSuccess += i => events.Add("inters loaded");
            inters.OnInterstitialImpression += () => events.Add("inters impression");
            inters.OnInterstitialClose += () => events.Add("inters close");
            inters.LoadInterstitial("i");
            inters.ShowInterstitial("i");
            // Read after the show, this comes out False: a shown interstitial is no longer
            // available.
            events.Add("available " + inters.IsInterstitialAvailable("i"));
            // The printed line expected below maps TOP_CENTER to fixed position 1 and
            // AdSize.BANNER to 320x50, and passes the last two arguments through as the offset (0,
            // 5).
            LorvitorBannerView banner = new LorvitorBannerView("b", AdSize.BANNER, LorvitorBannerPosition.BANNER_POSITION_TOP_CENTER, 0, 5);
            banner.OnAdLoaded += b => events.Add("banner " + b.getPlacementId());
            banner.OnAdImpression += () => events.Add("banner impression");
            banner.LoadFixedBannerAd();
            // As the line expected below shows, FEED becomes template 2, the next two arguments
            // become the position (1, 2), and 300 becomes the width.
            LorvitorNativeAd native = new LorvitorNativeAd("n", TalsaTorTemplate.FEED, 1, 2, 300);
            native.OnRequestFinish += (e, n) => events.Add("native " + e.getCode() + " " + n.getPlacementId());
            native.OnTemplateImpression += () => events.Add("native impression");
            native.LoadNativeAd();
            native.ShowNativeAd();
        });
        Assert.Equal(new[] { "loaded v", "start", "playing", "finish", "rewarded 1", "close", "inters loaded", "inters impression", "inters close", "available False",
            "banner b", "banner impression", "native 0 n", "native impression" }, events);
        Assert.Contains("banner loaded b at fixed position 1 offset (0, 5) size 320x50", printed);
        Assert.Contains("native loaded n template 2 at (1, 2) width 300", printed);

        events.Clear();
        Printed("ADS_NO_FILL", () =>
        {
            LorvitorRewardVideoAd video = LorvitorRewardVideoAd.GetLorvitorRewardVideoAd();
            video.OnLoadFailed += (n, s) => events.Add("failed " + n + " " + s);
            video.LoadRewardVideo("v");
            events.Add("available " + video.IsRewardVideoAvailable("v"));
        });
        // A failed load reports code 2005 with the message "no fill" and leaves the video
        // unavailable.
        Assert.Equal(new[] { "failed 2005 no fill", "available False" }, events);
    }
}
