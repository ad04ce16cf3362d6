/*
 * Runs a demo screen whose button handlers drive an ad SDK for reward video, interstitial, banner
 * and native ads. Each Load method gets or creates an ad object, subscribes lambdas that append
 * status lines to showTxt, and then requests the ad. The reward video and interstitial Show
 * methods check availability before showing. Update copies showTxt into the on-screen Text, so
 * each callback message appears on the next frame. ChangeUI switches panels using the uiList that
 * Start builds, so Start must run before any navigation handler.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using BeldeRio;

public class AdDemoIOS : MonoBehaviour
{
    /// <summary>
    /// Grows without limit: each message is appended and nothing here clears it. Update mirrors it
    /// into showText.
    /// </summary>
    public string showTxt = string.Empty;
    /// <summary>
    /// preUI keeps only one step of history, so Back toggles. After MAIN to BANNER, Back sets curUI
    /// to MAIN and preUI to BANNER, and a second Back returns to BANNER.
    /// </summary>
    public AdUIType preUI;
    public AdUIType curUI;
    private BeldeRio.LorvitorRewardVideoAd rewardVideoAd;
    private BeldeRio.LorvitorInterstitialAd interstitialAd;
    private BeldeRio.LorvitorBannerView bannerView;
    private BeldeRio.LorvitorNativeAd nativeAd;
    public Button setDebugBtn;
    public Button setTestBtn;
    public Button nativeUIBtn;
    public Text showText;
    public GameObject main;
    public GameObject reward;
    public GameObject interstitial;
    public GameObject banner;
    public GameObject native;
    public GameObject mPanel;
    /// <summary>
    /// Keyed by the enum name string, such as "BANNER", which ChangeUI compares against
    /// Enum.GetName of the requested value.
    /// </summary>
    public Dictionary<string, GameObject> uiList;

    string apiToken = "YOUR_API_TOKEN";
	string appkey = "YOUR_APP_KEY";
    string lorvitorRewardVideoPlacement = "YOUR_REWARD_VIDEO_PLACEMENT_ID";

    string lorvitorInterstitialPlacement = "YOUR_INTERSTITIAL_PLACEMENT_ID";

    string lorvitorBannerPlacement = "YOUR_BANNER_PLACEMENT_ID";

    string lorvitorNativePlacement = "YOUR_NATIVE_PLACEMENT_ID";


	// Use this for initialization
	void Start ()
	{
        setDebugBtn.gameObject.SetActive(true);
        setTestBtn.gameObject.SetActive(false);
        nativeUIBtn.gameObject.SetActive(true);

        // Dictionary.Add throws on a duplicate key, so each AdUIType value can be registered only
        // once.
        this.uiList = new Dictionary<string, GameObject> ();
        this.uiList.Add (Enum.GetName (typeof(AdUIType), AdUIType.MAIN), this.main);
        this.uiList.Add (Enum.GetName (typeof(AdUIType), AdUIType.BANNER), this.banner);
        this.uiList.Add (Enum.GetName (typeof(AdUIType), AdUIType.INTERSTITIAL), this.interstitial);
        this.uiList.Add (Enum.GetName (typeof(AdUIType), AdUIType.REWARDVIDEO), this.reward);
        this.uiList.Add (Enum.GetName (typeof(AdUIType), AdUIType.NATIVE), this.native);

        // Both fields start at MAIN, so after ChangeUI below both are MAIN and an early Back stays
        // on the main panel.
        preUI = AdUIType.MAIN;
        curUI = AdUIType.MAIN;
        this.ChangeUI (AdUIType.MAIN);
    }
	
	// Update is called once per frame
	void Update ()
	{
        // Assigning only on change avoids resetting the Text component every frame when no new
        // message has arrived.
        if (!showText.text.Equals(showTxt))
        {
            showText.text = showTxt;
        }
	}

    public void InitSDK ()
	{
		Debug.Log ("InitSDk click!");
        AddTextToshow ("InitSDk click! \n");
        LorvitorMobSDKUnityPluginClient.GetLorvitorMobSDKUnityPluginClient ().Init (this.apiToken, this.appkey);
     
	}

    public void SetTest ()
	{

	}

    public void SetDebug ()
	{
        Debug.Log ("set Debug ");
        AddTextToshow ("set Debug \n");
        LorvitorMobSDKUnityPluginClient.GetLorvitorMobSDKUnityPluginClient ().SetDebug (true);
         
	}

    /// <summary>
    /// Appends the message to the running log. If showTxt has been set to null, the message is
    /// dropped rather than starting a new log.
    /// </summary>
    public void AddTextToshow (string t)
    {
        if (this.showTxt != null)
        {
            this.showTxt += t;
            
        }
    }






	/*
	 *	+++++++++++++++++ RewardVideo callback +++++++++++++++++++++++++++++++
	 */
	public void LoadRewardVideo ()
	{
        this.AddTextToshow ("LoadRewardVideo \n");
        // Handlers are attached with += on every call and never removed here, so repeated loads
        // keep adding subscriptions to whatever object the getter returns.
        this.rewardVideoAd = BeldeRio.LorvitorRewardVideoAd.GetLorvitorRewardVideoAd ();
        this.rewardVideoAd.OnLoadFailed += (int n, string s) => {
            Debug.Log ("load reward video faild! ");
            this.AddTextToshow ("load reward video faild! " + s + "\n");
        };
        this.rewardVideoAd.OnLoadSuccess += (CynotraVideo video) => {
            Debug.Log ("load reward video success!");
            this.AddTextToshow ("load reward video success! " + video.getPlacementId () + "\n");
        };
        this.rewardVideoAd.OnRewardedVideoStart += () => {
            Debug.Log ("reward video start!");
            this.AddTextToshow ("reward video start! \n");
        };
        this.rewardVideoAd.OnRewardedVideoPlaying += () => {
            Debug.Log ("reward video playing!");
            this.AddTextToshow ("reward video playing! \n");
        };
        this.rewardVideoAd.OnRewardedVideoClose += () => {
            Debug.Log ("reward video close!");
            this.AddTextToshow ("reward video close! \n");
        };
        this.rewardVideoAd.OnRewardedVideoFinish += () => {
            Debug.Log ("reward video finsh!");
            this.AddTextToshow ("reward video finsh! \n");
        };
        this.rewardVideoAd.OnRewardedVideoClick += () => {
            Debug.Log ("reward video click");
            this.AddTextToshow ("reward video click! \n");
        };
        this.rewardVideoAd.OnRewardedVideoRewarded += (string s) => {
            Debug.Log ("congratulations! reward video got! ");
            this.AddTextToshow ("congratulations! reward video got! " + s + "\n");
        };
        this.rewardVideoAd.OnRewardedVideoError += (int n, string s) => {
            Debug.Log ("reward video error! ");
            this.AddTextToshow ("reward video error! " + s + "\n");
        };
        // The load is requested only after all handlers are attached, so callbacks raised by this
        // load are not missed.
        this.rewardVideoAd.LoadRewardVideo (this.lorvitorRewardVideoPlacement);
	}

    public void ShowRewardVideo ()
    {
        // Does nothing if LoadRewardVideo was never called. Otherwise it asks whether the
        // placement is ready and logs a message when it is not.
        if (this.rewardVideoAd != null)
        {
            if (this.rewardVideoAd.IsRewardVideoAvailable (this.lorvitorRewardVideoPlacement))
            {
                this.AddTextToshow ("ShowRewardVideo \n");
                this.rewardVideoAd.ShowRewardVideo (this.lorvitorRewardVideoPlacement);
            }
            else
            {
                this.AddTextToshow ("RewardVideo is not avaliable \n");
            }
        }
	}






	/*
	 *+++++++++++++++++++ Interstitial callback +++++++++++++++++
	 */
	public void LoadInterstitial ()
	{
        this.AddTextToshow ("LoadInterstitial \n");
        // Follows the same pattern as LoadRewardVideo: attach handlers with += on each call, then
        // request the placement.
        this.interstitialAd = BeldeRio.LorvitorInterstitialAd.GetLorvitorInterstitialAd ();
        this.interstitialAd.OnInterstitialLoadSuccess += (CynotraInterstitial interstitial) => {
            this.AddTextToshow ("interstitialAd load success!" + interstitial.getAdId() + " \n");
        };
        this.interstitialAd.OnInterstitialLoadFailed += (int n, string s) => {
            this.AddTextToshow ("interstitialAd load failed!" + n + s + " \n");
        };
        this.interstitialAd.OnInterstitialClick += () => {
            Debug.Log("AdDemoIOsclick ------");
            this.AddTextToshow ("interstitialAd click!");
        };
        this.interstitialAd.OnInterstitialClose += () => {
            Debug.Log("AdDemoIOsclose ------");
            this.AddTextToshow ("interstitialAd close! \n");
        };
        this.interstitialAd.OnInterstitialError += (int n, string s) => {
            this.AddTextToshow ("interstitialAd Error!" + s + " \n");
        };
        this.interstitialAd.OnInterstitialImpression += () => {
            this.AddTextToshow ("interstitialAd  Impression! \n");
        };
        this.interstitialAd.LoadInterstitial (this.lorvitorInterstitialPlacement);
	}

    public void ShowInterstitial ()
    {
        // Does nothing until LoadInterstitial has run. The availability check keeps
        // ShowInterstitial from being called for a placement that is not ready.
        if (this.interstitialAd != null)
        {
            if (this.interstitialAd.IsInterstitialAvailable (this.lorvitorInterstitialPlacement))
            {
                this.AddTextToshow ("show Interstitial \n");
                this.interstitialAd.ShowInterstitial (this.lorvitorInterstitialPlacement);
            }
            else
            {
                this.AddTextToshow ("Interstitial is not avaliable \n");
            }
        }
	}






	/*
	 * ++++++++++++++++++ Banner callback ++++++++++++++++++
	 */
	public void LoadBanner ()
	{
        this.AddTextToshow ("load banner! \n");
        // Centers the 320-wide banner horizontally, scaling its width by dpi/160. The cast applies
        // before the integer division by 2: a width of 1080 at 320 dpi gives 320/160*320 = 640,
        // then (1080 - 640) / 2 = 220. Screen.dpi is 0 when Unity cannot determine it, which gives
        // half the screen width.
        int x = (int)(Screen.width - Screen.dpi / 160 * 320) / 2;
        // Each call replaces the reference with a new view without hiding the earlier one, so
        // HideBanner reaches only the latest banner.
        this.bannerView = new BeldeRio.LorvitorBannerView (this.lorvitorBannerPlacement, AdSize.BANNER, x, 0);
        this.bannerView.OnAdImpression += () => {
            this.AddTextToshow ("Banner Impression ! \n");
        };
        this.bannerView.OnAdClick += () => {
            this.AddTextToshow ("Banner click ! \n");
        };
        this.bannerView.OnAdError += (int n, string s) => {
            this.AddTextToshow ("Banner Error ! " + s + " \n");
        };
        this.bannerView.OnAdLoaded  += (CynotraBanner banner) => {
            this.AddTextToshow ("Banner OnAdLoaded ! " + banner.getPlacementId() + " \n");
        };
        this.bannerView.LoadAd ();
	}

    public void LoadFixedBanner ()
    {
        this.AddTextToshow ("load fixed banner! \n");
        // Placed at a preset bottom-center position with zero offsets instead of computed
        // coordinates, and loaded through LoadFixedBannerAd rather than LoadAd.
        this.bannerView = new BeldeRio.LorvitorBannerView (this.lorvitorBannerPlacement, AdSize.BANNER, LorvitorBannerPosition.BANNER_POSITION_BOTTOM_CENTER, 0, 0);
        this.bannerView.OnAdImpression += () => {
            this.AddTextToshow ("Banner Impression ! \n");
        };
        this.bannerView.OnAdClick += () => {
            this.AddTextToshow ("Banner click ! \n");
        };
        this.bannerView.OnAdError += (int n, string s) => {
            this.AddTextToshow ("Banner Error ! " + s + " \n");
        };
        this.bannerView.OnAdLoaded  += (CynotraBanner banner) => {
            this.AddTextToshow ("Banner OnAdLoaded ! " + banner.getPlacementId() + " \n");
        };
        this.bannerView.LoadFixedBannerAd ();
    }


    public void HideBanner ()
	{
        // Does nothing when no banner has been created.
        if (this.bannerView != null)
        {
            this.bannerView.HideAd ();
        }
	}


    public void LoadNativeAd ()
    {
        // Needs a camera tagged MainCamera, since Camera.main is null otherwise. Screen points
        // have a bottom-left origin, so posy flips the y axis to measure from the top.
        Vector3 screenPoint = Camera.main.WorldToScreenPoint (this.mPanel.transform.position);
        AddTextToshow("load native ad  \n");
        AddTextToshow("" + screenPoint.x + " ------" + screenPoint.y + " ------" + Screen.width + "----" + Screen.height);
        float posx = screenPoint.x;
        float posy = Screen.height - screenPoint.y;
        // Shifts the panel's screen point 300 pixels left and up. A panel at (540, 1200) on a
        // 1920-high screen gives posy 720, so (240, 420) is passed. No handlers are attached to
        // this ad.
        nativeAd = new LorvitorNativeAd(lorvitorNativePlacement, TalsaTorTemplate.BOTTOM_INSTALL, (int)posx - 300, (int)posy - 300, 600);
        nativeAd.LoadNativeAd();
    }

    public void ShowNativeAd ()
    {
        // Requires a created ad and a hidden panel, so a second click while the panel is open does
        // not show the ad again.
        if (nativeAd != null && !this.mPanel.activeSelf)
        {
            this.mPanel.SetActive (true);
            nativeAd.ShowNativeAd();
        }
    }

    public void CloseNativePanel ()
    {
        // Hides the native ad before deactivating the panel that ShowNativeAd opened. Does nothing
        // when the panel is already hidden.
        if (this.mPanel.activeSelf)
        {
            nativeAd.HideNativeAd();
            this.mPanel.SetActive (false);
        }
    }

    public void GoToMain ()
    {
        this.ChangeUI (AdUIType.MAIN);
    }

    public void GoToInterstitial ()
    {
        this.ChangeUI (AdUIType.INTERSTITIAL);
    }

    public void GoToRewardVideo ()
    {
        this.ChangeUI (AdUIType.REWARDVIDEO);
    }

    public void GoToBanner ()
    {
        this.ChangeUI (AdUIType.BANNER);
    }

    public void GoToNative ()
    {
        this.ChangeUI (AdUIType.NATIVE);
    }

    /// <summary>
    /// Returns to the panel recorded by the last ChangeUI; see preUI for why repeated calls toggle.
    /// </summary>
    public void Back ()
    {
        this.ChangeUI (this.preUI);
    }

    /// <summary>
    /// Records the current panel as previous, then activates only the panel whose key matches the
    /// enum name and deactivates every other one. Calling it with the current value makes preUI
    /// equal curUI, so Back then stays put.
    /// </summary>
    public void ChangeUI (AdUIType ui)
    {
        this.preUI = this.curUI;
        this.curUI = ui;
        foreach (KeyValuePair<string, GameObject> kv in this.uiList) {
            if (kv.Key == Enum.GetName (typeof(AdUIType), ui)) {
                kv.Value.SetActive (true);
            } 
            else {
                kv.Value.SetActive (false);
            }
        }
    }




}
