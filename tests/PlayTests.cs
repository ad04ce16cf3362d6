/*
 * Runs the built player as its own process and feeds it a script of commands such as tap, swipe,
 * wait, click and show, then checks the text it prints: object paths with positions, images and
 * texts, plus log lines from the device, the ad network and analytics. A PlayerProcess keeps one
 * saved-data folder for all its runs, so a later Run in the same test starts from whatever an
 * earlier run saved. The Map1, Level1 and Level2 scripts solve the maps named in the class
 * summary, waiting a second after each swipe and longer once a map or level ends.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The jobs of play, through the player: map 1 is solved by right, down, left; the boss map 2 by right, right, up.</summary>
public class PlayTests
{
    public const string Map1 = "tap;swipe right;wait 1;swipe down;wait 1;swipe left;wait 3;";
    public const string Level1 = Map1 + "swipe right;wait 1;swipe right;wait 1;swipe up;wait 4;";
    /// <summary>Map 3 (right, down, up, left, right), then the boss map 4 (right, down, right, down, up).</summary>
    public const string Level2 = "tap;swipe right;wait 1;swipe down;wait 1;swipe up;wait 1;swipe left;wait 1;swipe right;wait 3;"
        + "swipe right;wait 1;swipe down;wait 1;swipe right;wait 1;swipe down;wait 1;swipe up;wait 4;";
    const string Window = "DQGame/GameCanvas/GameWindow/";

    /// <summary>
    /// The last gold label printed is taken, so the value reflects the final show command rather
    /// than an earlier one.
    /// </summary>
    static string Gold(string output) => Regex.Matches(output, "Gold/Text text=\"(\\d+)\"")[^1].Groups[1].Value;

    [Fact]
    public void ATapInTheHallShowsTheBattleUIWithADotAMap()
    {
        using (PlayerProcess player = new PlayerProcess())
        {
            string output = player.Run("tap;show DQGame/GameCanvas");
            // After the tap the hall is hidden, and the battle UI shows the first dot, a dimmed
            // clone at alpha 0.5 for the second map and the LEVEL 1 label.
            Assert.DoesNotContain("HallUI", output);
            Assert.Contains("BattleUI/Dots/Dot image=none pos", output);
            Assert.Contains("BattleUI/Dots/Dot(Clone) image=none alpha=0.5", output);
            Assert.Contains("BattleUI/Level text=\"LEVEL 1\"", output);
        }
    }

    [Fact]
    public void ASwipeSlidesTheRolePopsTheBallsAndVibratesOnlyWhileVibrationIsOn()
    {
        using (PlayerProcess player = new PlayerProcess())
        {
            string output = player.Run("tap;swipe right;wait 1;show DQGame");
            // One swipe right moves the role from the origin to (1, 0, 1), and the node there
            // shows its bottom with no ball left at that spot.
            Assert.Contains("DQGame/Role(Clone) pos=(1.00, 0.00, 1.00)", output);
            Assert.Matches(@"Node_0\(Clone\)/Bottom material=\d pos=\(0.00, 0.00, 1.00\)", output);
            Assert.DoesNotMatch(@"Ball\(Clone\) material=\S+ pos=\(0.00, 0.00, 1.00\)", output);
            // Vibration is on for a new player, so the swipe logs a vibrate.
            Assert.Contains("[Device] Vibrate", output.Substring(output.IndexOf("> swipe right")));

            // Turning Shock off in the hall settings before playing map 1 leaves no vibrate after
            // the tap.
            output = player.Run("click DQGame/GameCanvas/HallUI/Setting;click " + Window + "WSetting(Clone)/Panel/Shock/On;" + Map1);
            Assert.DoesNotContain("[Device] Vibrate", output.Substring(output.IndexOf("> tap")));
        }
    }

    [Fact]
    public void TouchesSwipeOnAndroid()
    {
        using (PlayerProcess player = new PlayerProcess())
        {
            // No tap is sent, yet the two swipes move the role right and then down, ending at x 1
            // and z -1.
            string output = player.Run("swipe right;wait 1;swipe down;wait 1;show DQGame/Role(Clone)", "--platform Android");
            Assert.Contains("DQGame/Role(Clone) pos=(1.00, 0.00, -1.00)", output);
        }
    }

    [Fact]
    public void APassedMapBuildsTheNextBelowDropsTheRoleAndLightsTheNextDot()
    {
        using (PlayerProcess player = new PlayerProcess())
        {
            string output = player.Run(Map1 + "show DQGame");
            // Passing map 1 drops the role to y -100, where all 16 nodes of the next map are
            // built, and no dot is left dimmed.
            Assert.Contains("DQGame/Role(Clone) pos=(-1.50, -100.00, 1.50)", output);
            Assert.Equal(16, Regex.Matches(output, @"Node_\d\(Clone\) pos=\(\S+, -100.00").Count);
            Assert.DoesNotContain("alpha=0.5", output);
        }
    }

    [Fact]
    public void TheBossMapEndsInTheSettlementAndItsVideoGivesThreeHundredGoldAndTheNextLevel()
    {
        using (PlayerProcess player = new PlayerProcess())
        {
            string output = player.Run(Level1 + "show DQGame/GameCanvas/GameWindow");
            // Level 1's boss map ends in the settlement with one of three ratings.
            Assert.Contains("WSettlement(Clone)/Bg/Level text=\"LEVEL 1 CLEAR!\"", output);
            Assert.Matches("Bg/Perfect text=\"(PERFECT|EXCELLENT|AMAZING)!\"", output);

            // Taking the settlement video logs a rewarded video, gives 300 gold and starts level
            // 2, whose first map is built at y -200.
            output = player.Run(Level1 + "click " + Window + "WSettlement(Clone)/VideoBtn;wait 3;click " + Window + "WCongratulations(Clone)/LaterBtn;show DQGame/GameCanvas/HallUI/Middle;tap;show DQGame");
            Assert.Contains("[AdNetwork] reward video shown, rewarded", output);
            Assert.Equal("300", Gold(output));
            Assert.Contains("HallUI/Middle/Level text=\"LEVEL 2\"", output);
            Assert.Contains("BattleUI/Level text=\"LEVEL 2\"", output);
            Assert.Equal(16, Regex.Matches(output, @"Node_\d\(Clone\) pos=\(\S+, -200.00").Count);
        }
    }

    [Fact]
    public void WithNoVideoTheSettlementSaysSoAndGivesOneHundredGoldAsSkipDoes()
    {
        using (PlayerProcess player = new PlayerProcess())
        {
            // With ADS_NO_FILL set the video fails with a tooltip, yet the player still gets 100
            // gold and level 2; quit saves this for the next run.
            string output = player.Run(Level1 + "click " + Window + "WSettlement(Clone)/VideoBtn;wait 3;show DQGame/GameCanvas;quit", env: "ADS_NO_FILL");
            Assert.Contains("Tooltip(Clone)/Panel/Frame/Content text=\"Video not available, please try later.\"", output);
            Assert.Equal("100", Gold(output));
            Assert.Contains("HallUI/Middle/Level text=\"LEVEL 2\"", output);

            output = player.Run(Level2 + "click " + Window + "WSettlement(Clone)/SkipBtn;wait 3;show DQGame/GameCanvas");
            // Skipping level 2's settlement adds another 100 to the 100 saved before.
            Assert.Equal("200", Gold(output));
        }
    }

    [Fact]
    public void FiveUselessMovesOfferTheSkipWhichPlaysTheVideoAndCompletesTheMap()
    {
        using (PlayerProcess player = new PlayerProcess())
        {
            // The first right passes new nodes; each later left or right retraces passed ones.
            // After four useless moves the skip is still off screen at x -500, and the fifth
            // brings it to x 0.
            string output = player.Run("tap;swipe right;wait 1;swipe left;wait 1;swipe right;wait 1;swipe left;wait 1;swipe right;wait 1;show DQGame/GameCanvas/BattleUI/Skip;"
                + "swipe left;wait 1;show DQGame/GameCanvas/BattleUI/Skip;click DQGame/GameCanvas/BattleUI/Skip;wait 3;show DQGame/Role(Clone)");
            Assert.Contains("Skip image=none pos=(-500.00", output);
            Assert.Contains("Skip image=none pos=(0.00", output);
            Assert.Contains("[AdNetwork] reward video shown, rewarded", output);
            // Clicking the skip plays the video and completes the map, dropping the role to the
            // next map.
            Assert.Contains("DQGame/Role(Clone) pos=(-1.50, -100.00, 1.50)", output);
        }
    }

    [Fact]
    public void EscapeAsksToQuitCancelClosesAndQuitEndsTheGameSaved()
    {
        using (PlayerProcess player = new PlayerProcess())
        {
            string output = player.Run("key Escape 0.1;show " + Window + "WQuit(Clone)/Panel/QuitBtn;click " + Window + "WQuit(Clone)/Panel/CancelBtn;show " + Window
                + "WQuit(Clone);" + Map1 + "key Escape 0.1;click " + Window + "WQuit(Clone)/Panel/QuitBtn;show DQGame");
            Assert.Contains("WQuit(Clone)/Panel/QuitBtn image=none", output);
            // Cancel closes the window, so showing it prints nothing before the next prompt.
            Assert.Contains("> show " + Window + "WQuit(Clone)\n>", output);
            // Quit ends the player at once, so nothing after that click is printed, and the saved
            // file is written.
            Assert.EndsWith("> click " + Window + "WQuit(Clone)/Panel/QuitBtn\n", output);
            Assert.Contains("User_PlayTheNumber#0", System.IO.File.ReadAllText(System.IO.Path.Combine(player.dataPath, "PlayerPrefs.json")));
        }
    }

    [Fact]
    public void HomeShowsTheHallExceptInTheSettlement()
    {
        using (PlayerProcess player = new PlayerProcess())
        {
            string output = player.Run("tap;click DQGame/GameCanvas/BattleUI/Home;show DQGame/GameCanvas/HallUI/Middle");
            Assert.Contains("HallUI/Middle/Level text=\"LEVEL 1\"", output);

            output = player.Run(Level1 + "click DQGame/GameCanvas/BattleUI/Home;show DQGame/GameCanvas/HallUI");
            // During the settlement Home leaves the hall hidden.
            Assert.DoesNotContain("HallUI/Middle", output);
        }
    }
}
