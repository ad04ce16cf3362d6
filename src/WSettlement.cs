/*
 * End-of-level window that shows the level text and one of three localized texts picked at random,
 * then grants gold and moves on. The video button closes the window and plays a reward ad if one
 * is available; 300 gold is granted only when the callback result is "True", else 100. The skip
 * button grants 100 gold, showing an interstitial first only on alternate skips, once more than
 * four plays happened that day and one is ready. Every path ends with nextLevel invoked half a
 * second later.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

public class WSettlement : GameWindow
{
    private Localize levelLocalize;
    private Localize perfectLocalize;
    /// <summary>
    /// Alternates interstitials: showing one sets it false, and a skip that shows none sets it
    /// true, so the first qualifying skip shows none.
    /// </summary>
    private bool isShow; 
    /// <summary>
    /// Language ids for the Perfect text, one picked per showing.
    /// </summary>
    private int[] intAry = { 27, 28, 29 };

    public override void init()
    {
        levelLocalize = transform.Find("Bg/Level").GetComponent<Localize>();
        perfectLocalize = transform.Find("Bg/Perfect").GetComponent<Localize>();
        UnityEngine.UI.Button btn = transform.Find("VideoBtn").GetComponent<UnityEngine.UI.Button>();
        btn.onClick.AddListener(btnCallBack_Video);
        btn = transform.Find("SkipBtn").GetComponent<UnityEngine.UI.Button>();
        btn.onClick.AddListener(btnCallBack_Skip);
    }

    public void showView(int index)
    {
        LanguageData data = DataManage.Manage.getTable<LanguageData>().getData(index);
        string str = LanguageTools.Manage.getTheContentByNumber(data);
        levelLocalize.resetArgs( str);
        // Integer Random.Range excludes the upper bound, so the index is 0, 1 or 2.
        int randomIndex = UnityEngine.Random.Range(0, intAry.Length);
        int languageIndex = intAry[randomIndex];
        perfectLocalize.reset(languageIndex);
        gameObject.SetActive(true);
    }

    private void btnCallBack_Video()
    {
        NativeConnect.Connect.postEvent("RewardAd", "Click", "Settlement");
        gameObject.SetActive(false);
        SoundManager.Manage.playEffectById(1001);
        if (NativeConnect.Connect.VideoState)
        {
            NativeConnect.Connect.showVideo(playAdsCallBack_Reward);
        }
        else
        {
            EventDispatcher.Manage.Dispatch(EventKey.Tooltip, 20);
            // With no video ready, an empty result takes the 100 gold path.
            playAdsCallBack_Reward(string.Empty);
        }
    }

    private void playAdsCallBack_Reward(string result)
    {
        if (result.Equals("True"))
        {
            SingletonManage<GoldManager>.Instance.onGoldChange(300, Vector2.zero);
            // Invoke finds the method by name, so renaming nextLevel breaks this silently.
            Invoke("nextLevel", 0.5f);
        }
        else
        {
            SingletonManage<GoldManager>.Instance.onGoldChange(100, Vector2.zero);
            Invoke("nextLevel", 0.5f);
        }
    }

    private void btnCallBack_Skip()
    {
        gameObject.SetActive(false);
        SoundManager.Manage.playEffectById(1001);
        if (NativeConnect.Connect.InterstitialState && UserData.Manage.playNumberOfTheDay > 4 && isShow)
        {
            isShow = false;
            NativeConnect.Connect.showBlock(playAdsCallBack_Interstitial);
        }
        else
        {
            isShow = true;
            playAdsCallBack_Interstitial(string.Empty);
        }
    }

    private void playAdsCallBack_Interstitial(string result)
    {
        SingletonManage<GoldManager>.Instance.onGoldChange(100, Vector2.zero);
        Invoke("nextLevel", 0.5f);
    }

    private void nextLevel()
    {
        EventDispatcher.Manage.Dispatch(EventKey.PassTheMap);
    }
}
