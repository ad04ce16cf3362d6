/*
 * Checks user data, the weighted draw, language switching and window reuse by calling the game's
 * managers directly in this process. UserData reads and writes through PlayerPrefsExtend, so the
 * day-count test seeds that store before init and reads back what SaveGameConfig wrote. The
 * language test restores English in a finally block because LanguageTools.Manage is shared by
 * later tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopRuleTests
{
    public ShopRuleTests() { InProcess.Ready(); }

    [Fact]
    public void ANewPlayerStartsAtLevelOneWithNoGoldAndOwnsAndWearsSkinOne()
    {
        UserData user = new UserData();
        Assert.Equal(0, user.gold);
        Assert.Equal(1, user.level);
        Assert.Equal(1, user.equipSkin);
        Assert.Equal(new List<int> { 1 }, user.skins);
        Assert.Equal(500, user.lotteryPrices);
        Assert.True(user.isShock);
    }

    [Fact]
    public void NewSkinsJoinTheListOnceAndTheDayCountStartsAgainOnANewDay()
    {
        int today = DateTime.Now.DayOfYear;
        // today % 365 + 1 is never today: day 100 gives 101, day 365 gives 1, and day 366 gives 2.
        PlayerPrefsExtend.Manage.Save(new Dictionary<string, string> { { "User_LastTimeOnline", (today % 365 + 1).ToString() }, { "User_PlayTheNumber", "7" } });
        UserData user = new UserData();
        user.init(null);
        // init sees a different last day, so the day's play count of 7 starts again at 0.
        Assert.Equal(0, user.playNumberOfTheDay);
        EventDispatcher.Manage.Dispatch(EventKey.AcquisitionOfNewSkin, 3);
        EventDispatcher.Manage.Dispatch(EventKey.AcquisitionOfNewSkin, 3);
        // Skin 3 acquired twice is added once; the list is saved as "1:3", and the last day online
        // becomes today.
        Assert.Equal(new List<int> { 1, 3 }, user.skins);
        user.SaveGameConfig();
        Dictionary<string, string> saved = null;
        PlayerPrefsExtend.Manage.GetValue(d => saved = d);
        Assert.Equal("1:3", saved["User_Skins"]);
        Assert.Equal(today.ToString(), saved["User_LastTimeOnline"]);

        PlayerPrefsExtend.Manage.Save(new Dictionary<string, string> { { "User_LastTimeOnline", today.ToString() }, { "User_PlayTheNumber", "7" } });
        UserData sameDay = new UserData();
        sameDay.init(null);
        // With today saved as the last day, the count of 7 is kept.
        Assert.Equal(7, sameDay.playNumberOfTheDay);
    }

    [Fact]
    public void TheDrawTakesDistinctItemsAndFavoursTheHeavierWeight()
    {
        List<int> items = new List<int> { 4, 9 };
        int heavy = 0;
        for (int i = 0; i < 200; i++)
        {
            int[] drawn = RandomController.Manage.ControllerRandomExtract(1, items, new List<int> { 1, 50 });
            Assert.Single(drawn);
            if (drawn[0] == 9) heavy++;
        }
        // Weights 1 and 50 give item 9 about 50 draws in 51, roughly 196 of 200, so more than 180
        // is expected.
        Assert.True(heavy > 180, "the weight-50 item won " + heavy + " of 200");
        int[] both = RandomController.Manage.ControllerRandomExtract(2, new List<int> { 4, 9, 11 }, new List<int> { 1, 1, 1 });
        // Drawing two from three equal weights must give two different items.
        Assert.Equal(2, both.Distinct().Count());
    }

    [Fact]
    public void TextsFollowTheLanguageAndALanguageWithoutItsOwnColumnFallsBackToEnglish()
    {
        LanguageData row = DataManage.Manage.getTable<LanguageData>().getData(19);
        int switches = 0;
        Action count = () => switches++;
        EventDispatcher.Manage.AddListener(EventKey.OnSwitchTheLanguage, count);
        try
        {
            LanguageTools.Manage.setGameLanguage(LanguageType.CN);
            LanguageTools.Manage.setGameLanguage(LanguageType.CN);
            // The second call with the same language sends no switch event; only the first CN call
            // and the later switch count, 2 in all.
            Assert.Equal(row.CN, LanguageTools.Manage.getTheContentByNumber(row));
            // Chinese uses the font named "0" and is stored as LanguageType 0.
            Assert.Equal("0", LanguageTools.Manage.gameLanguageFont().name);
            Assert.Equal(0, PlayerPrefs.GetInt("LanguageType", -1));
            LanguageTools.Manage.setGameLanguage((LanguageType)5);
            // Type 5 has no column of its own, so the row's English text is shown.
            Assert.Equal(row.EN, LanguageTools.Manage.getTheContentByNumber(row));
            Assert.Equal(2, switches);
        }
        finally
        {
            LanguageTools.Manage.setGameLanguage(LanguageType.EN);
            EventDispatcher.Manage.RemoveListener(EventKey.OnSwitchTheLanguage, count);
        }
    }

    [Fact]
    public void AWindowIsBuiltOnceAndReusedOnTopOfTheOthers()
    {
        GameObject windows = GameObject.Find("DQGame/GameCanvas/GameWindow");
        if (windows == null)
        {
            windows = new GameObject("GameWindow");
            GameObject canvas = new GameObject("GameCanvas");
            canvas.transform.SetParent(new GameObject("DQGame").transform);
            windows.transform.SetParent(canvas.transform);
        }
        List<WQuit> shown = new List<WQuit>();
        WindowManager.Manage.createWindow<WQuit>(WindowID.Quit, w => shown.Add(w));
        WindowManager.Manage.createWindow<WCongratulations>(WindowID.Congratulations, w => { });
        WindowManager.Manage.createWindow<WQuit>(WindowID.Quit, w => shown.Add(w));
        Assert.Equal(2, shown.Count);
        // The Quit window is built on the first call, and the same object returns on the third
        // even though another window was made in between.
        Assert.Same(shown[0], shown[1]);
        Assert.Equal("WQuit(Clone)", shown[0].name);
        // It ends as the last child of GameWindow, so it is drawn over the others, and it is
        // inactive.
        Assert.Equal(windows.transform.childCount - 1, shown[0].transform.GetSiblingIndex());
        Assert.False(shown[0].gameObject.activeSelf);
    }
}
