/*
 * Keeps the current game language and the font that goes with it. The constructor takes the
 * language saved in PlayerPrefs, or otherwise the device language, where anything other than
 * simplified Chinese or English becomes EN. Switching language swaps the font, saves the choice
 * and dispatches OnSwitchTheLanguage so listeners can redraw. Fonts are named after the enum's
 * numeric value and cached per language.
 */
using UnityEngine;
using System.Collections.Generic;
    public class LanguageTools : SingleClass<LanguageTools>
    {


        public LanguageTools()
        {
            init();
        }


        public LanguageType currentLanguage { get; private set; }


        private const string LanguageKey = "LanguageType";

        private Font languageFont;

        private Dictionary<LanguageType, Font> _fontDic = null;
        private Dictionary<LanguageType, Font> fontDic
        {
            get
            {
                if (_fontDic == null)
                {
                    _fontDic = new Dictionary<LanguageType, Font>();
                }
                return _fontDic;
            }
            set
            {
                _fontDic = value;
            }
        }

        public void init()
        {
            // A saved number that LanguageType doesn't define makes GetEnumMember return the
            // enum's zero value.
            currentLanguage = PlayerPrefs.HasKey(LanguageKey) ? SingleClass<EnumExtend>.Manage.GetEnumMember<LanguageType>(PlayerPrefs.GetInt(LanguageKey)) : getSystemLanguage();
            setGameFont(currentLanguage);
        }


        public string getTheContentByNumber(LanguageData data)
        {
            switch (currentLanguage)
            {
                case LanguageType.CN:
                    return data.CN;
                case LanguageType.EN:
                    return data.EN;
            }
            // Any language without its own case reads the EN string.
            return data.EN;
        }


        public Font gameLanguageFont()
        {
            return languageFont;
        }

        public void setGameLanguage(LanguageType le)
        {
            if (currentLanguage == le)
            {
                // Setting the language already in use does nothing, so no event is dispatched.
                return;
            }
            currentLanguage = le;
            setGameFont(le);
            PlayerPrefs.SetInt(LanguageKey, (int)le);
            SingleClass<EventDispatcher>.Manage.Dispatch(EventKey.OnSwitchTheLanguage);
        }


        private void setGameFont(LanguageType le)
        {
            // On a cache hit TryGetValue writes the cached font straight into languageFont. On a
            // miss the font is loaded with the prefix "Fonts/" and the enum's number as text, then
            // cached.
            if (!fontDic.TryGetValue(le,out languageFont))
            {
                languageFont = SingleClass<ResourcesManage>.Manage.loadAsset<Font>("Fonts/", (int)le + string.Empty);
                fontDic.Add(le, languageFont);
            }
       
        }

        private LanguageType getSystemLanguage()
        {
            switch (Application.systemLanguage)
            {
                case SystemLanguage.ChineseSimplified:
                    return LanguageType.CN;
                case SystemLanguage.English:
                    return LanguageType.EN;
            }
            return LanguageType.EN;
        }

    }
