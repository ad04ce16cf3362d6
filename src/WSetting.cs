/*
 * Settings window with on/off toggles for music and shock and a left/right language picker. init
 * finds each paired On/Off object, shows the one matching the saved state, and hooks it so
 * clicking the visible On turns the setting off and clicking Off turns it on. The close button and
 * a click on the window root both hide it. The language index starts at the current language and
 * wraps through LanguageType members; switchLanguage loads each icon once into a cache and applies
 * the language immediately.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class WSetting : GameWindow
{
    private GameObject musicGo_On;
    private GameObject musicGo_Off;
    private GameObject shockGo_On;
    private GameObject shockGo_Off;
    private UnityEngine.UI.Image languageIcon;
    /// <summary>
    /// Language icons keyed by index, loaded on first use.
    /// </summary>
    private Dictionary<int, Sprite> languageIconDic;
    /// <summary>
    /// Position among LanguageType members, kept within 0 to languageCount - 1.
    /// </summary>
    private int languageIndex;
    private int languageCount;

    public override void init()
    {
        languageIconDic = new Dictionary<int, Sprite>();
        musicGo_On = transform.Find("Panel/Music/On").gameObject;
        musicGo_Off = transform.Find("Panel/Music/Off").gameObject;
        shockGo_On = transform.Find("Panel/Shock/On").gameObject;
        shockGo_Off = transform.Find("Panel/Shock/Off").gameObject;
        // Music On shows only for SavePlayState 1 and Off only for 0.
        musicGo_On.SetActive(SoundManager.Manage.SavePlayState == 1);
        musicGo_Off.SetActive(SoundManager.Manage.SavePlayState == 0);
        shockGo_On.SetActive(UserData.Manage.isShock);
        shockGo_Off.SetActive(!UserData.Manage.isShock);
        languageIcon = transform.Find("Panel/Language/Icon").GetComponent<UnityEngine.UI.Image>();
        UnityEngine.UI.Button btn = musicGo_On.GetComponent<UnityEngine.UI.Button>();
        // The visible object is the current state, so clicking it flips to the opposite.
        btn.onClick.AddListener(() =>
        {
            btnCallBack_Music(false);
        });
        btn = musicGo_Off.GetComponent<UnityEngine.UI.Button>();
        btn.onClick.AddListener(() =>
        {
            btnCallBack_Music(true);
        });
        btn = shockGo_On.GetComponent<UnityEngine.UI.Button>();
        btn.onClick.AddListener(() =>
        {
            btnCallBack_Shock(false);
        });
        btn = shockGo_Off.GetComponent<UnityEngine.UI.Button>();
        btn.onClick.AddListener(() =>
        {
            btnCallBack_Shock(true);
        });
        btn = transform.Find("Panel/Language/Left").GetComponent<UnityEngine.UI.Button>();
        btn.onClick.AddListener(() =>
        {
            btnCallBack_SwitchLanguage(true);
        });
        btn = transform.Find("Panel/Language/Right").GetComponent<UnityEngine.UI.Button>();
        btn.onClick.AddListener(() =>
        {
            btnCallBack_SwitchLanguage(false);
        });
        btn = transform.Find("Panel/CloseBtn").GetComponent<UnityEngine.UI.Button>();
        btn.onClick.AddListener(btnCallBack_Close);
        // A Button on the root itself also closes the window.
        btn = transform.GetComponent<UnityEngine.UI.Button>();
        btn.onClick.AddListener(btnCallBack_Close);
        languageCount = EnumExtend.Manage.getEnumLength<LanguageType>();
        languageIndex = (int)LanguageTools.Manage.currentLanguage;
        // Applies the starting language and icon; setGameLanguage runs even though this language
        // is already current.
        switchLanguage();
    }

    public void showView()
    {
        gameObject.SetActive(true);
    }

    private void btnCallBack_Music(bool state)
    {
        musicGo_On.SetActive(state);
        musicGo_Off.SetActive(!state);
        // Stored as 1 for on and 0 for off, matching the checks in init.
        SoundManager.Manage.SavePlayState = state? 1:0;
        SoundManager.Manage.playEffectById(1001);
    }

    private void btnCallBack_Shock(bool state)
    {
        shockGo_On.SetActive(state);
        shockGo_Off.SetActive(!state);
        UserData.Manage.isShock = state;
        SoundManager.Manage.playEffectById(1001);
    }

    private void btnCallBack_SwitchLanguage(bool isLeft)
    {
        // Wraps around: with 3 languages, left from 0 gives 2 and right from 2 gives 0.
        languageIndex += isLeft ? -1 : 1;
        if (languageIndex < 0)
        {
            languageIndex = languageCount - 1;
        }
        else if(languageIndex >= languageCount)
        {
            languageIndex = 0;
        }
        switchLanguage();
        SoundManager.Manage.playEffectById(1001);
    }

    private void switchLanguage()
    {
        // Maps the index to an enum member by position; the icon is loaded from Windows/Setting/
        // with the index as its name.
        LanguageType type = EnumExtend.Manage.GetEnumMember<LanguageType>(languageIndex);
        if (!languageIconDic.ContainsKey(languageIndex))
        {
            Sprite _sprite = ResourcesManage.Manage.loadAsset<Sprite>("Windows/Setting/", languageIndex + "");
            languageIconDic.Add(languageIndex, _sprite);
        }
        languageIcon.sprite = languageIconDic[languageIndex];
        LanguageTools.Manage.setGameLanguage(type);
    }

    private void btnCallBack_Close()
    {
        gameObject.SetActive(false);
        SoundManager.Manage.playEffectById(1001);
    }

}
