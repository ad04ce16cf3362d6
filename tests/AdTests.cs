/*
 * Runs the game as a separate player process and checks its printed output for ads, analytics and
 * the ad SDK's demo scene. Each Run takes a script of commands joined by ';' (click or show an
 * object path, wait some seconds, send a message to an object, pause, resume), an optional
 * environment variable that steers the simulated ad network, and options such as the scene to
 * load. The output echoes each command as "> command", so the tests cut it at those echoes to see
 * what happened before or after a step. One player object can run several scripts in turn, and its
 * saved field sets up the stored player data for the next run.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Ads, analytics and the ad SDK's demo screen, through the player.</summary>
public class AdTests
{
    /// <summary>
    /// Dialogs are created as "(Clone)" objects under this window, so their paths are built from
    /// this prefix.
    /// </summary>
    const string Window = "DQGame/GameCanvas/GameWindow/";
    /// <summary>
    /// Each level script is followed directly by further commands, so it has to end with its own
    /// ';'.
    /// </summary>
    const string Level1 = PlayTests.Level1;
    const string Level2 = PlayTests.Level2;

    /// <summary>
    /// The text is escaped so that brackets such as those in "[AdNetwork]" match themselves rather
    /// than acting as a character class.
    /// </summary>
    static int Count(string output, string text) => Regex.Matches(output, Regex.Escape(text)).Count;

    [Fact]
    public void AtStartABannerShowsAtTheBottomAndTheOtherAdsLoadAgainAfterEachShow()
    {
        using (PlayerProcess player = new PlayerProcess())
        {
            string output = player.Run("click DQGame/GameCanvas/HallUI/Bottom/0;click " + Window + "WShop(Clone)/Bottom/VideoBtn;wait 1");
            // Everything printed before the first click comes from start-up alone.
            string start = output.Substring(0, output.IndexOf("> click"));
            Assert.Contains("[AdNetwork] banner loaded YOUR_BANNER_AD_ID at fixed position 2", start);
            Assert.Contains("[AdNetwork] interstitial loaded YOUR_INTERSTITIAL_AD_ID", start);
            Assert.Contains("[AdNetwork] reward video loaded YOUR_REWARDED_AD_ID", start);
            Assert.Contains("[AdNetwork] reward video shown, rewarded", output);
            // Only text after the show counts here, so this proves a fresh video was loaded once
            // the last one was used.
            Assert.Contains("[AdNetwork] reward video loaded", output.Substring(output.IndexOf("reward video shown")));
        }
    }

    [Fact]
    public void AFailedLoadIsTriedAgainLater()
    {
        using (PlayerProcess player = new PlayerProcess())
        {
            // The waits add up to 2.9, 3.1 and 5.1 seconds. The banner fails once by 2.9 and again
            // at its three-second retry; each of the other ads fails once at start and once at its
            // five-second retry.
            string output = player.Run("wait 2.9;wait 0.2;wait 2", env: "ADS_NO_FILL");
            Assert.Equal(1, Count(output.Substring(0, output.IndexOf("> wait 0.2")), "banner load failed"));
            // The trailing newline keeps this from matching "> wait 2.9".
            Assert.Equal(2, Count(output.Substring(0, output.IndexOf("> wait 2\n")), "banner load failed"));
            Assert.Equal(2, Count(output, "interstitial load failed"));
            Assert.Equal(2, Count(output, "reward video load failed"));
        }
    }

    [Fact]
    public void AVideoClosedEarlyGivesNoRewardAndAClosedInterstitialGoesOn()
    {
        using (PlayerProcess player = new PlayerProcess())
        {
            string output = player.Run(Level1 + "click " + Window + "WSettlement(Clone)/VideoBtn;wait 3;show DQGame/GameCanvas/GoldManager(Clone)/Gold/Text", env: "ADS_CLOSE_EARLY");
            Assert.Contains("[AdNetwork] reward video shown, closed early, unrewarded", output);
            Assert.Contains("Gold/Text text=\"100\"", output);

            // More than four plays today and a skip without an interstitial before: this skip shows one.
            player.saved = "{\"playerData\":\"User_Level#1,User_PlayTheNumber#5,User_LastTimeOnline#" + System.DateTime.Now.DayOfYear + "\"}";
            output = player.Run(Level1 + "click " + Window + "WSettlement(Clone)/SkipBtn;wait 3;click " + Window + "WCongratulations(Clone)/LaterBtn;"
                + Level2 + "click " + Window + "WSettlement(Clone)/SkipBtn;wait 3;show DQGame/GameCanvas");
            // Two skips give one interstitial: the second skip comes after one that showed an ad,
            // so it shows none.
            Assert.Equal(1, Count(output, "[AdNetwork] interstitial shown"));
            Assert.Contains("Gold/Text text=\"200\"", output);
            Assert.Contains("HallUI/Middle/Level text=\"LEVEL 3\"", output);
        }
    }

    [Fact]
    public void TheGamesEventsReachFirebaseAndFacebookIsActivatedOnResume()
    {
        using (PlayerProcess player = new PlayerProcess())
        {
            string output = player.Run(Level1 + "click " + Window + "WSettlement(Clone)/SkipBtn;wait 3;pause;resume");
            Assert.Contains("[Facebook] Init", output);
            Assert.Contains("[Firebase] LogEvent Level PassTheLevel=2", output);
            Assert.Contains("[Firebase] LogEvent Skin UnlockTheSkin=ID 5", output);
            // One activation comes at start-up and one on resume, and the check below proves the
            // resume's activation is the last thing printed.
            Assert.Equal(2, Count(output, "[Facebook] ActivateApp"));
            Assert.EndsWith("> resume\n[Facebook] ActivateApp\n", output);
            output = player.Run("click DQGame/GameCanvas/HallUI/Bottom/0;click " + Window + "WShop(Clone)/Bottom/VideoBtn");
            Assert.Contains("[Firebase] LogEvent RewardAd Click=Shop", output);
        }
    }

    [Fact]
    public void TheDemoScreensHandlersDriveTheSdkAndItsTextShowsEachEvent()
    {
        using (PlayerProcess player = new PlayerProcess())
        {
            // Showing the interstitial twice uses up the loaded one, so the second show reports
            // that none is available.
            string output = player.Run("send AdDemo InitSDK;send AdDemo SetDebug;send AdDemo GoToRewardVideo;show AdDemo;send AdDemo LoadRewardVideo;send AdDemo ShowRewardVideo;"
                + "send AdDemo Back;show AdDemo;send AdDemo GoToInterstitial;send AdDemo LoadInterstitial;send AdDemo ShowInterstitial;send AdDemo ShowInterstitial;"
                + "send AdDemo GoToBanner;send AdDemo LoadBanner;send AdDemo LoadFixedBanner;send AdDemo HideBanner;"
                + "send AdDemo GoToNative;send AdDemo LoadNativeAd;send AdDemo ShowNativeAd;show AdDemo/Native;send AdDemo CloseNativePanel;show AdDemo", "--scene AdDemo");
            Assert.Contains("[AdNetwork] init token YOUR_API_TOKEN", output);
            Assert.Contains("[AdNetwork] debug on", output);
            // The text after the first show reflects the screen that GoToRewardVideo opened.
            Assert.Contains("AdDemo/RewardVideo pos", output.Substring(output.IndexOf("> show AdDemo")));
            Assert.Contains("AdDemo/Main pos", output.Substring(output.IndexOf("> send AdDemo Back")));
            Assert.Contains("[AdNetwork] native loaded YOUR_NATIVE_PLACEMENT_ID template 4 at (240, 660) width 600", output);
            Assert.Contains("[AdNetwork] native shown YOUR_NATIVE_PLACEMENT_ID ad cynotra-", output);
            Assert.Contains("AdDemo/Native/Panel image", output);
            Assert.Contains("[AdNetwork] native hidden YOUR_NATIVE_PLACEMENT_ID", output);
            // The last show of the demo's text must still hold a line for every step of the
            // session, so the text gathers events rather than replacing them; each line is matched
            // exactly as the demo writes it.
            string text = output.Substring(output.LastIndexOf("AdDemo/Text text="));
            foreach (string e in new[] { "InitSDk click!", "set Debug", "load reward video success! YOUR_REWARD_VIDEO_PLACEMENT_ID", "reward video start!", "reward video playing!",
                "reward video finsh!", "congratulations! reward video got! 1", "reward video close!", "interstitialAd load success!", "interstitialAd  Impression!",
                "interstitialAd close!", "Interstitial is not avaliable", "Banner OnAdLoaded ! YOUR_BANNER_PLACEMENT_ID", "Banner Impression !", "load fixed banner!", "load native ad" })
            {
                Assert.Contains(e, text);
            }
        }
    }
}
