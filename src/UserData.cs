/*
 * Keeps the player's save data as a string-to-string dictionary, with typed properties over it.
 * init registers the event handlers and asks PlayerPrefsExtend for the stored values. The load
 * callback replaces the dictionary, resets the daily counter and then runs loadDataCallBack. Each
 * getter inserts its default when its key is absent, and each setter writes the value as text.
 * Changes stay in memory until SaveGameConfig hands the dictionary to PlayerPrefsExtend.Save.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
public class UserData : SingleClass<UserData>
{
    //key必须简单，含义明了,但要求保证用户数据储存时不重复
    private const string KEY_GOLD = "User_Gold";
    private const string KEY_LEVEL = "User_Level";
    private const string KEY_MAXSCORE = "User_MaxScore";
    private const string KEY_EQUIPSKIN = "User_EquipSkin";
    private const string KEY_SKINS = "User_Skins";

    private const string KEY_LOTTERYPRICES = "User_LotteryPrices";

    private const string KEY_LASTTIMEONLINE = "User_LastTimeOnline";
    private const string KEY_PLAYTHENUMBER = "User_PlayTheNumber";

    private const string KEY_SHOCK = "User_Shock";



    //存储用户数据的详细明细
    private Dictionary<string, string> _UserDataDic;
    private Dictionary<string, string> userDataDic
    {
        get
        {
            // The dictionary is created empty on first use, so reads before loading return
            // defaults that the load callback then replaces.
            if (_UserDataDic == null)
            {
                _UserDataDic = new Dictionary<string, string>();
            }
            return _UserDataDic;
        }

        set
        {
            _UserDataDic = value;
        }
    }
    // 用户背包内皮肤Id
    private List<int> _skins;

    public void init(Action loadDataCallBack)
    {
        SingleClass<EventDispatcher>.Manage.AddListener(EventKey.LevelUpgrade, updateLevel);
        //关卡全部用户消息
        SingleClass<EventDispatcher>.Manage.AddListener<int>(EventKey.AcquisitionOfNewSkin, acquisitionOfNewSkin);
        SingleClass<EventDispatcher>.Manage.AddListener<int>(EventKey.WantToSwitchTheSkin, switchTheSkin);

        SingleClass<EventDispatcher>.Manage.AddListener(EventKey.LotteryPricesDouble, lotteryPricesDouble);

        BaseManage<PlayerPrefsExtend>.Manage.GetValue((param) =>
        {
            // The dictionary is replaced, not merged, so defaults written before this callback are
            // dropped.
            userDataDic = param;
            // Runs after the load so the day comparison uses the saved date.
            dateOnline();
            if (loadDataCallBack != null)
                loadDataCallBack();
        });

    }

    public bool isShock
    {
        get
        {
            if (!userDataDic.ContainsKey(KEY_SHOCK))
            {
                userDataDic.Add(KEY_SHOCK, "1");
            }
            // The default "1" means vibration starts enabled.
            return userDataDic[KEY_SHOCK] == "1";
        }
        set
        {

            userDataDic[KEY_SHOCK] = value ? "1" : "0";

        }
    }
    #region Gold
    public int gold
    {
        get
        {
            if (!userDataDic.ContainsKey(KEY_GOLD))
            {
                userDataDic.Add(KEY_GOLD, "0");
            }
            // int.Parse throws if the stored text is not an integer.
            return int.Parse(userDataDic[KEY_GOLD]);
        }
        private set
        {

            userDataDic[KEY_GOLD] = value.ToString();
        }
    }
    public void onGoldChange(int difference)
    {

        // difference may be negative, e.g. 100 + (-30) stores "70".
        gold += difference;
    }
    #endregion

    #region Level
    public int level
    {
        get
        {
            if (!userDataDic.ContainsKey(KEY_LEVEL))
            {
                userDataDic.Add(KEY_LEVEL, "1");
            }
            return int.Parse(userDataDic[KEY_LEVEL]);
        }
        private set { userDataDic[KEY_LEVEL] = value.ToString(); }
    }

    private void updateLevel()
    {
        level++;
        // Each level passed counts as one play in today's total.
        playNumberOfTheDay++;
        // Dispatches the new level, e.g. 4 after passing level 3.
        SingleClass<EventDispatcher>.Manage.Dispatch(EventKey.RefreshLevel, level);
        NativeConnect.Connect.postEvent("Level", "PassTheLevel", level + "");
    }

    #endregion


    #region MaxScore
    public int maxScore
    {
        get
        {
            if (!userDataDic.ContainsKey(KEY_MAXSCORE))
            {
                userDataDic.Add(KEY_MAXSCORE, "0");
            }

            return int.Parse(userDataDic[KEY_MAXSCORE]);
        }
        private set
        {

            userDataDic[KEY_MAXSCORE] = value.ToString();
        }
    }

    void updateMaxScore(int score)
    {
        maxScore = score;
    }
    #endregion

    #region EquipSkin
    //当前装备的皮肤
    public int equipSkin
    {
        get
        {
            if (!userDataDic.ContainsKey(KEY_EQUIPSKIN))
            {
                userDataDic.Add(KEY_EQUIPSKIN, "1");
            }
            return int.Parse(userDataDic[KEY_EQUIPSKIN]);
        }
        private set
        {
            userDataDic[KEY_EQUIPSKIN] = value.ToString();
        }
    }

    void switchTheSkin(int skinId)
    {
        // The id is saved first and then broadcast, so listeners that read equipSkin see the new
        // id.
        equipSkin = skinId;
        SingleClass<EventDispatcher>.Manage.Dispatch(EventKey.SwitchTheSkin, skinId);
    }


    #endregion


    #region skin
    public List<int> skins
    {
        get
        {
            // The list is built once. Replacing userDataDic later does not rebuild it, so its
            // first read belongs after loading.
            if (_skins == null)
            {
                if (!userDataDic.ContainsKey(KEY_SKINS))
                {
                    userDataDic.Add(KEY_SKINS, "1");
                }

                // Skins are stored as colon-separated ids, e.g. "1:3:7" → [1, 3, 7]. The default
                // "1" gives [1].
                _skins = userDataDic[KEY_SKINS].Split(new char[] { ':' }).ToList().ConvertAll(
                   delegate (string x)
                   {
                       return int.Parse(x);
                   }
               );
            }
            return _skins;
        }
    }
    //获取一个皮肤
    void acquisitionOfNewSkin(int skinId)
    {
        // Duplicates are ignored, so neither event is sent twice for the same skin.
        if (!containsSkin(skinId))
        {
            skins.Add(skinId);
            // Appends to the stored string, e.g. "1:3" with 7 → "1:3:7", matching the list entry
            // added above.
            userDataDic[KEY_SKINS] = string.Format("{0:s}:{1:D}", userDataDic[KEY_SKINS], skinId);

            SingleClass<EventDispatcher>.Manage.Dispatch(EventKey.UnlockTheSkin, skinId);
            NativeConnect.Connect.postEvent("Skin", "UnlockTheSkin", "ID "+ skinId);
        }
    }

    public bool containsSkin(int skinId)
    {
        return skins.Contains(skinId);
    }
    #endregion



    #region 奖励
    /// <summary>
    /// 奖励价格
    /// </summary>
    public int lotteryPrices
    {
        get
        {
            if (!userDataDic.ContainsKey(KEY_LOTTERYPRICES))
            {
                // Starts at 500, and each LotteryPricesDouble event doubles it: 500 → 1000 → 2000.
                userDataDic.Add(KEY_LOTTERYPRICES, "500");
            }
            return int.Parse(userDataDic[KEY_LOTTERYPRICES]);
        }
        private set
        {

            userDataDic[KEY_LOTTERYPRICES] = value.ToString();
        }
    }

    void lotteryPricesDouble()
    {
        lotteryPrices *= 2;
    }

    #endregion


    #region 每日中的数据
    //最近一次在线的时间
    private int lastTimeOnline
    {
        get
        {
            if (!userDataDic.ContainsKey(KEY_LASTTIMEONLINE))
            {
                userDataDic.Add(KEY_LASTTIMEONLINE, "0");
            }
            return int.Parse(userDataDic[KEY_LASTTIMEONLINE]);
        }
        set
        {
            userDataDic[KEY_LASTTIMEONLINE] = value.ToString();
        }
    }
    //今日游戏场数
    public int playNumberOfTheDay
    {
        get
        {
            if (!userDataDic.ContainsKey(KEY_PLAYTHENUMBER))
            {
                userDataDic.Add(KEY_PLAYTHENUMBER, "0");
            }
            return int.Parse(userDataDic[KEY_PLAYTHENUMBER]);
        }
        private set
        {
            userDataDic[KEY_PLAYTHENUMBER] = value.ToString();
        }
    }

    /// <summary>
    /// 更新每日场数
    /// </summary>
    void dateOnline()
    {
        // DayOfYear runs from 1 to 366, so the stored default of 0 never matches and the first run
        // resets the count.
        int today = System.DateTime.Now.DayOfYear;
        if (today != lastTimeOnline)//隔天
        {
            lastTimeOnline = today;
            playNumberOfTheDay = 0;
        }
    }



    #endregion

    public void SaveGameConfig()
    {
        // Only this call persists the data; everything else changes only the in-memory dictionary.
        BaseManage<PlayerPrefsExtend>.Manage.Save(userDataDic);
    }
}
