using System;
using System.Text.RegularExpressions;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartShowsTheHallWithTheFirstMapAndTheRoleOnItsStartNode()
    {
        using (PlayerProcess player = new PlayerProcess())
        {
            string output = player.Run("wait 2;show DQGame;quit");
            Assert.DoesNotContain("ERROR", output);
            Assert.Contains("DQGame/GameCanvas/HallUI/Middle/Level text=\"LEVEL 1\"", output);
            Assert.DoesNotContain("DQGame/GameCanvas/BattleUI", output);
            // Map 1 is 3x3 with its Starting node (Node_2) at index 6, the top-left corner.
            Assert.Equal(9, Regex.Matches(output, @"Map\(Clone\)/Node_\d\(Clone\) pos").Count);
            Assert.Contains("Map(Clone)/Node_2(Clone) pos=(-1.00, 0.00, 1.00)", output);
            Assert.Contains("DQGame/Role(Clone) pos=(-1.00, 0.00, 1.00)", output);
        }
    }

    [Fact]
    public void ASecondStartFindsWhatTheFirstSaved()
    {
        using (PlayerProcess player = new PlayerProcess())
        {
            // Level 1: map 1 (right, down, left), then the boss map 2 (right, right, up), then the settlement's Continue.
            player.Run(PlayTests.Level1 + "click DQGame/GameCanvas/GameWindow/WSettlement(Clone)/SkipBtn;wait 3;quit");
            string output = player.Run("wait 1;show DQGame/GameCanvas;quit");
            Assert.Contains("HallUI/Middle/Level text=\"LEVEL 2\"", output);
            Assert.Contains("GoldManager(Clone)/Gold/Text text=\"100\"", output);
        }
    }
}
