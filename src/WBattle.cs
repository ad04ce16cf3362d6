/*
 * Runs the battle HUD: the localized level label, a row of progress dots, a skip button that
 * slides in and out, and the settings and home buttons. Events set the number of dots, light the
 * reached dot and show or hide the skip button. Tapping skip hides the button and, if a video is
 * ready, plays it; a "True" result dispatches SkipTheMap, otherwise tooltip 20 is shown. init must
 * run before any event arrives, since it finds the children the handlers use.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// 对战界面
/// </summary>
public class WBattle : MonoBehaviour
{

    private Transform dotParent;
    private GameObject dotGo;
    private List<Image> dotImageList;
    private Localize levelLocalize;

    private RectTransform skipRtm;
    private Image skipImage;
    //跳过的状态，为了防止频繁切换状态
    private bool isSkipState =false;
    private float duration = 0.5f;
    /// <summary>
    /// The off-screen x for the skip button. Its shown position is x = 0.
    /// </summary>
    private float minx = -500;

    public void init()
    {
        dotParent = transform.Find("Dots");
        dotGo = transform.Find("Dots/Dot").gameObject;
        dotImageList = new List<Image>();
        // The template dot is entry 0, so list index i matches child i as long as Dots starts with
        // only this child.
        dotImageList.Add(dotGo.GetComponent<Image>());

        levelLocalize = transform.Find("Level").GetComponent<Localize>();


        skipRtm = transform.Find("Skip") as RectTransform;
        skipImage = skipRtm.GetComponent<Image>();
        Button btn_skip = skipRtm.GetComponent<Button>();
        btn_skip.onClick.AddListener(btnCallBack_Skip);

        Button btn_setting = transform.Find("Setting").GetComponent<Button>();
        btn_setting.onClick.AddListener(btnCallBack_Setting);

        Button btn_home = transform.Find("Home").GetComponent<Button>();
        btn_home.onClick.AddListener(showHall);

        //设置当前关卡拥有的节点数目
        SingleClass<EventDispatcher>.Manage.AddListener<int>(EventKey.RefreshLevelNodeNumber, resetDotCount);

        //刷新当前关卡节点状态
        SingleClass<EventDispatcher>.Manage.AddListener<int>(EventKey.RefreshLevelNode, refreshLevelNode);

        //显示跳过视频
        SingleClass<EventDispatcher>.Manage.AddListener<bool>(EventKey.setSkipViewActive, setSkipActive);

    }

   
   

    void showHall()
    {
        SoundManager.Manage.playEffectById(1001);
        // Home returns to the hall only outside the Hall and Settlement states and when no guide
        // is running.
        if(SingletonManage<GameManage>.Instance.currentGame!=GameState.Hall&& SingletonManage<GameManage>.Instance.currentGame != GameState.Settlement&&!SingleClass<GuideManager>.Manage.IsGuide)
            SingleClass<EventDispatcher>.Manage.Dispatch(EventKey.ShowTheHall);
    }
    

    /// <summary>
    /// 刷新关卡数
    /// </summary>
    public  void refreshTheLevel(int level)
    {
        //字符串的拼接
        levelLocalize.resetArgs( new object[] { level });
    }
    /// <summary>
    /// 设置进度点的数目
    /// </summary>
    /// <param name="dotCount"></param>
    void resetDotCount(int dotCount)
    {
        // Loops over whichever is larger, the existing children or the wanted dots, so extra dots
        // can be hidden and missing ones cloned.
        int length = Mathf.Max(dotCount, dotParent.childCount);

        Color newColor = Color.white;
        newColor.a = 0.5f;

        for (int i = 0; i < length; i++)
        {
            // With 3 children and dotCount 5, two clones are added and all five are shown at half
            // alpha. A later dotCount of 2 shows two and hides three.
            if (i < dotCount)
            {
                if (i >= dotParent.childCount)
                {
                    GameObject temp = Instantiate(dotGo);
                    temp.transform.SetParent(dotParent, false);
                    Image tempImage = temp.GetComponent<Image>();
                    tempImage.SetNativeSize();
                    dotImageList.Add(tempImage);
                }
                dotImageList[i].color = newColor;
                dotParent.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                dotParent.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 设置关卡状态
    /// </summary>
    /// <param name="index">进度到该点</param>
    void refreshLevelNode(int index)
    {
        // Clamped to the list: index 7 with 5 dots marks dot 4, and -1 marks dot 0. The list can
        // include hidden dots.
        index = Mathf.Clamp(index, 0, dotImageList.Count - 1);
        // Full white marks reached progress, against the half-alpha default.
        dotImageList[index].color = Color.white;
    }

    /// <summary>
    /// 点击跳过按钮
    /// </summary>
    void btnCallBack_Skip()
    {
        //视频广告点击
        NativeConnect.Connect.postEvent("RewardAd", "Click", "Room");

        // Hides the button before the video request, whatever the outcome.
        setSkipActive(false);

        if (NativeConnect.Connect.VideoState)//提前判断，屏蔽掉空视频和正在播放视频
            NativeConnect.Connect.showVideo(playVideoCallBack);
        else
            SingleClass<EventDispatcher>.Manage.Dispatch(EventKey.Tooltip, 20);//"视频暂不可用，请稍后尝试。
    }

    void btnCallBack_Setting()
    {
        SoundManager.Manage.playEffectById(1001);
        SingleClass<WindowManager>.Manage.createWindow<WSetting>(WindowID.Setting, (obj) => {
            obj.showView();
        });
    }

    void playVideoCallBack(string result)
    {
        // Only the exact string "True" from the native side skips the level.
        if (result.Equals("True"))
        {
           SingleClass<EventDispatcher>.Manage.Dispatch(EventKey.SkipTheMap);
        }
    }

    void setSkipActive(bool isShow)
    {
        //没有视频资源，不管是否出现跳过按钮
        if (isShow && !NativeConnect.Connect.VideoState)
            return;

        // A request for the current state does nothing, so the slide tween does not restart.
        if (isSkipState != isShow)
        {
            isSkipState = isShow;
            // The button takes clicks only while shown.
            skipImage.raycastTarget = isShow;
            if (isSkipState)
            {
                // Showing snaps to x = -500 and then slides to 0 over 0.5 s. Hiding slides back to
                // -500 from wherever the button is.
                skipRtm.anchoredPosition = new Vector2(minx, skipRtm.anchoredPosition.y);
                skipRtm.DOAnchorPosX(0, duration);
            }
            else
            {
                skipRtm.DOAnchorPosX(minx, duration);
            }
        }
    }
}
