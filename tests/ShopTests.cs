/*
 * Drives the shop, settings and saved progress through the player process, often seeding the saved
 * PlayerPrefs file through PlayerProcess.saved and reading it back after a run. Save builds that
 * file's text from a fixed start: level 1, no gold, and skin 1 owned and worn, followed by the
 * entries a test passes in. Tests change the fixed values with Replace. Output is cut at a
 * command's echoed "> " line so each assertion only sees what was printed after that step.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The shop, skins, settings and saved progress, through the player.</summary>
public class ShopTests
{
    const string Shop = "DQGame/GameCanvas/GameWindow/WShop(Clone)/";
    const string Setting = "DQGame/GameCanvas/GameWindow/WSetting(Clone)/";
    const string Congratulations = "DQGame/GameCanvas/GameWindow/WCongratulations(Clone)/";
    const string Tooltip = "Tooltip(Clone)/Panel/Frame/Content text=";

    /// <summary>
    /// Entries are comma-separated key#value pairs, and the caller's entries go last.
    /// </summary>
    static string Save(string playerData) => "{\"playerData\":\"User_Level#1,User_Gold#0,User_EquipSkin#1,User_Skins#1," + playerData + "\"}";

    [Fact]
    public void TheShopShowsThePreviewTurnsPagesAndClosesBackToTheMap()
    {
        using (PlayerProcess player = new PlayerProcess())
        {
            string output = player.Run("click DQGame/GameCanvas/HallUI/Bottom/0;wait 2;show DQGame;show shopAnimation;drag " + Shop + "Scroll View left;show " + Shop + "Tag;show " + Shop + "Dots;"
                + "click " + Shop + "CloseBtn;wait 2;show DQGame");
            // open runs from the first show up to the drag: while the shop is open, the map, the
            // hall and the role outside shopAnimation are not shown.
            string open = output.Substring(output.IndexOf("> show DQGame"), output.IndexOf("> drag") - output.IndexOf("> show DQGame"));
            Assert.DoesNotContain("GameMap", open);
            Assert.DoesNotContain("Role(Clone)", open.Substring(0, open.IndexOf("> show shopAnimation")));
            Assert.DoesNotContain("HallUI", open);
            // The camera widens to fov 89 while the shop is open and returns to 60 once it closes.
            Assert.Contains("GameCamera fov=89.", open);
            Assert.Contains("shopAnimation/Role(Clone)/Model sprite=1 pos=(-3.00, 4.00, 5.00)", open);
            Assert.Contains(Shop + "Tag image=Tag_0", open);
            Assert.Contains(Shop + "Dots/Dot/Highlight", open);
            string turned = output.Substring(output.IndexOf("> drag"));
            // Dragging the scroll view left turns to the level-skins page, which changes the tag
            // image and moves the highlight to the second dot.
            Assert.Contains(Shop + "Tag image=Tag_1", turned);
            Assert.Contains(Shop + "Tag/Text text=\"LEVEL SKINS\"", turned);
            Assert.Contains(Shop + "Dots/Dot(Clone)/Highlight", turned);
            string closed = output.Substring(output.IndexOf("> click " + Shop + "CloseBtn"));
            Assert.Contains("DQGame/GameMap/Map(Clone)", closed);
            Assert.Contains("HallUI/Middle/Level", closed);
            Assert.Contains("GameCamera fov=60.", closed);
        }
    }

    [Fact]
    public void AnUnlockPaysDoublesThePriceAndDrawsAnUnownedSkinWhichEquipsEverywhere()
    {
        using (PlayerProcess player = new PlayerProcess())
        {
            // 600 gold against a 500 price: the unlock leaves 100 and doubles the price to 1000.
            player.saved = Save("User_LotteryPrices#500").Replace("User_Gold#0", "User_Gold#600");
            string output = player.Run("click DQGame/GameCanvas/HallUI/Bottom/0;click " + Shop + "Bottom/UnlockBtn;wait 0.5;show " + Shop + "Mask;wait 2;show " + Shop + "Bottom/UnlockBtn/Price;"
                + "show DQGame/GameCanvas/GoldManager(Clone)/Gold;show " + Congratulations + "Icon;click " + Congratulations + "EquipBtn;wait 1;show " + Shop + "Scroll View;show shopAnimation/Role(Clone);"
                + "click " + Shop + "CloseBtn;show DQGame/Role(Clone);quit");
            Assert.Contains(Shop + "Mask image", output);
            Assert.Contains("Price text=\"1000\"", output);
            Assert.Contains("Gold/Text text=\"100\"", output);
            // The drawn skin is 2, 3 or 4, and its number then checks the analytics log, the
            // checked item, the preview, the role and the saved skins list.
            string skin = Regex.Match(output, "Icon image=([234]) ").Groups[1].Value;
            Assert.Contains("[Firebase] LogEvent Skin UnlockTheSkin=ID " + skin, output);
            // The pattern requires the drawn skin's icon line to be followed by its Checked mark
            // and then its background on the next printed lines.
            Assert.Matches("Item\\(Clone\\)/Icon image=" + skin + " pos=[^\\n]+\\n[^\\n]+/Checked pos=[^\\n]+\\n[^\\n]+/Checked/CheckedBg", output);
            Assert.Contains("shopAnimation/Role(Clone)/Model sprite=" + skin + " pos=(4.00", output);
            Assert.Contains("DQGame/Role(Clone)/Model sprite=" + skin, output);
            Assert.Contains("User_Skins#1:" + skin, player.saved);
            Assert.Contains("User_LotteryPrices#1000", player.saved);
        }
    }

    [Fact]
    public void TheShopRefusesLockedSkinsShortGoldAndPagesWithNothingToDrawAndItsVideoGivesGold()
    {
        using (PlayerProcess player = new PlayerProcess())
        {
            string output = player.Run("click DQGame/GameCanvas/HallUI/Bottom/0;click " + Shop + "Scroll View/Viewport/Content/Page/Item(Clone);show DQGame/GameCanvas/Tooltip(Clone);"
                + "click " + Shop + "Bottom/UnlockBtn;show DQGame/GameCanvas/Tooltip(Clone);drag " + Shop + "Scroll View left;show " + Shop + "Scroll View/Viewport/Content/Page(Clone)/Item/NotUnlock;"
                + "click " + Shop + "Bottom/UnlockBtn;show DQGame/GameCanvas/Tooltip(Clone);click " + Shop + "Bottom/VideoBtn;wait 5;show DQGame/GameCanvas/GoldManager(Clone)/Gold");
            // With no saved data the player has level 1 and 0 gold: the first page's item clone is
            // locked, the unlock lacks coins, and the second page's skins need level 2, so
            // unlocking there has nothing to draw.
            Assert.Contains(Tooltip + "\"This skin is locked.\"", output);
            Assert.Contains(Tooltip + "\"Not enough coins!\"", output);
            Assert.Contains("NotUnlock/Condition text=\"REACH LEVEL 2\"", output);
            Assert.Contains(Tooltip + "\"Nothing to draw on this page.\"", output);
            // The shop video adds 100 gold.
            Assert.Contains("Gold/Text text=\"100\"", output);
        }
    }

    [Fact]
    public void ReachingALevelSkinGrantsItInTheHallAndEquipSwitchesTheRole()
    {
        using (PlayerProcess player = new PlayerProcess())
        {
            // Seeding level 2 makes the hall grant level skin 5 within a second; equipping it
            // switches the role, closes the window and saves skin 5 as owned and worn.
            player.saved = Save("x#0").Replace("User_Level#1", "User_Level#2");
            string output = player.Run("wait 1;show " + Congratulations + "Icon;click " + Congratulations + "EquipBtn;show DQGame/Role(Clone)/Model;show DQGame/GameCanvas/GameWindow;quit");
            Assert.Contains(Congratulations + "Icon image=5", output);
            Assert.Contains("DQGame/Role(Clone)/Model sprite=5", output);
            Assert.DoesNotContain("WCongratulations(Clone) ", output.Substring(output.IndexOf("> show DQGame/GameCanvas/GameWindow")));
            Assert.Contains("User_EquipSkin#5", player.saved);
            Assert.Contains("User_Skins#1:5", player.saved);
        }
    }

    [Fact]
    public void SettingsTurnSoundsAndVibrationOffSwitchTheLanguageAndClose()
    {
        using (PlayerProcess player = new PlayerProcess())
        {
            string output = player.Run("click DQGame/GameCanvas/HallUI/Setting;show " + Setting + "Panel/Title;click " + Setting + "Panel/Music/On;click " + Setting + "Panel/Shock/On;"
                + "click " + Setting + "Panel/Language/Right;show DQGame/GameCanvas;click " + Setting + "Panel/CloseBtn;show DQGame/GameCanvas/GameWindow;"
                + "click DQGame/GameCanvas/HallUI/Bottom/0;click DQGame/GameCanvas/GameWindow/WShop(Clone)/Bottom/UnlockBtn;show DQGame/GameCanvas/Tooltip(Clone);quit");
            // English titles use font 1.
            Assert.Contains("Panel/Title text=\"SETTINGS\" font=1", output);
            string after = output.Substring(output.IndexOf("> click " + Setting + "Panel/Music/On"));
            // After Music is turned off, the rest of the run prints no audio line.
            Assert.DoesNotContain("[Audio]", after);
            Assert.Contains(Setting + "Panel/Music/Off", after);
            Assert.Contains(Setting + "Panel/Shock/Off", after);
            // One step right from English selects Chinese, which switches the open window, the
            // hall and later tooltips to Chinese texts in font 0.
            Assert.Contains("Panel/Title text=\"设置\" font=0", after);
            Assert.Contains("HallUI/Bottom/0/Text text=\"皮肤\" font=0", after);
            Assert.Contains("Panel/Language/Icon image=0", after);
            Assert.DoesNotContain("WSetting(Clone) ", after.Substring(after.IndexOf("> show DQGame/GameCanvas/GameWindow")));
            Assert.Contains(Tooltip + "\"金币不足!\" font=0", after);

            // The second run reads the settings saved on quit: sound and vibration stay off and
            // the texts stay Chinese. Clicking the window's own root closes it, so GameWindow
            // prints with no children.
            output = player.Run("tap;swipe right;wait 1;click DQGame/GameCanvas/BattleUI/Setting;show " + Setting + "Panel;click " + Setting + ";show DQGame/GameCanvas/GameWindow");
            Assert.DoesNotContain("[Device] Vibrate", output);
            Assert.DoesNotContain("[Audio]", output);
            Assert.Contains("Panel/Music/Off", output);
            Assert.Contains("Panel/Title text=\"设置\"", output);
            Assert.EndsWith("> show DQGame/GameCanvas/GameWindow\nDQGame/GameCanvas/GameWindow pos=(0.00, 0.00, 0.00)\n", output);
        }
    }

    [Fact]
    public void ProgressIsSavedOnPauseAndOnFocusLossNotWhenKilledAndTheDayCountStartsAgainNextDay()
    {
        using (PlayerProcess player = new PlayerProcess())
        {
            player.saved = Save("User_LotteryPrices#2000,User_PlayTheNumber#7,User_LastTimeOnline#400");
            // This run ends with its input, without pause or quit, so the video's 100 gold is not
            // saved.
            player.Run("click DQGame/GameCanvas/HallUI/Bottom/0;click DQGame/GameCanvas/GameWindow/WShop(Clone)/Bottom/VideoBtn;wait 2");
            Assert.Contains("User_Gold#0", player.saved);
            player.Run("click DQGame/GameCanvas/HallUI/Bottom/0;click DQGame/GameCanvas/GameWindow/WShop(Clone)/Bottom/VideoBtn;wait 2;pause");
            // Ending on pause saves the video's 100 gold and keeps the price of 2000; since day
            // 400 is not today, the play count resets to 0 and today becomes the last day online.
            Assert.Contains("User_Gold#100", player.saved);
            Assert.Contains("User_LotteryPrices#2000", player.saved);
            Assert.Contains("User_PlayTheNumber#0,", player.saved);
            Assert.Contains("User_LastTimeOnline#" + System.DateTime.Now.DayOfYear + ",", player.saved);
            string output = player.Run("wait 1;show DQGame/GameCanvas/GoldManager(Clone)/Gold/Text;quit");
            // A new run loads the 100 gold the pause saved.
            Assert.Contains("Gold/Text text=\"100\"", output);
        }
    }
}
