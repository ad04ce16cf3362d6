/*
 * Runs the main hall screen. init finds the level text and wires four buttons. Setting and Shop
 * open their windows through WindowManager and show them in the creation callback, while the last
 * two buttons only play the click sound.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主界面
/// </summary>
public class WHall : MonoBehaviour {


    private Text levelText;

    public void init()
    {
        levelText = transform.Find("Middle/Level").GetComponent<Text>();
        Button btn_Setting = transform.Find("Setting").GetComponent<Button>();
        btn_Setting.onClick.AddListener(btnCallBack_Setting);

        Button btn_Shop = transform.Find("Bottom/0").GetComponent<Button>();
        btn_Shop.onClick.AddListener(btnCallBack_Shop);

        Button btn_Vip = transform.Find("Bottom/1").GetComponent<Button>();
        btn_Vip.onClick.AddListener(btnCallBack_Vip);

        Button btn_Ads = transform.Find("Bottom/2").GetComponent<Button>();
        btn_Ads.onClick.AddListener(btnCallBack_Ads);
    }

    public void refreshTheLevel(int level)
    {
        // Plain text, e.g. 3 → "LEVEL 3", unlike the localized battle label.
        levelText.text = "LEVEL "+level;
    }

    void btnCallBack_Setting()
    {
        SoundManager.Manage.playEffectById(1001);
        // The created window is passed to this callback, which then shows it.
        SingleClass<WindowManager>.Manage.createWindow<WSetting>(WindowID.Setting, (obj)=> {
                obj.showView();
        });
    }

    void btnCallBack_Shop()
    {
        SoundManager.Manage.playEffectById(1001);
        SingleClass<WindowManager>.Manage.createWindow<WShop>(WindowID.Shop, (obj) => {
            obj.showView();
        });
    }

    void btnCallBack_Vip()
    {
        SoundManager.Manage.playEffectById(1001);
    }

    void btnCallBack_Ads()
    {
        SoundManager.Manage.playEffectById(1001);
    }
}
