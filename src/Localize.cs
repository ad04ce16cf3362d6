/*
 * Fills a sibling Text component from a language-table row chosen by LocalizeIndex, optionally
 * formatted with arguments, and redraws it whenever the language switches. Start subscribes to
 * OnSwitchTheLanguage and applies the index set in the inspector. Index 0 means no row: reset then
 * leaves the text as it is, while a refresh after a language switch clears it.
 */
using UnityEngine.UI;
using UnityEngine;


    [RequireComponent(typeof(Text))]
    public class Localize : MonoBehaviour
    {

        [SerializeField, Tooltip("多语言编号")]
        private int LocalizeIndex;

        private Text _text;
        Text text
        {
            get {
                if (_text==null)
                {
                    _text = transform.GetComponent<Text>();
                }
                return _text;
            }
        }

    LanguageData data;

        object[] args = null;


        void Start()
        {
            SingleClass<EventDispatcher>.Manage.AddListener(EventKey.OnSwitchTheLanguage, refreshTheText);
            reset(LocalizeIndex);
        }

        /// <summary>
        /// 只修改编号
        /// </summary>
        public void reset(int index)
        {
            LocalizeIndex = index;
            if (LocalizeIndex != 0)
            {
                data = DataManage.Manage.getTable<LanguageData>().getData(LocalizeIndex);
                refreshTheText();
            }
        }

        public void resetArgs(params object[] args)
        {
            // Keeps the current index and only replaces the format arguments.
            reset(LocalizeIndex, args);
        }

        public void reset(int index, params object[] args)
        {
            // Arguments persist through later reset(int) calls until replaced. Calling with no
            // arguments stores an empty array, not null, so string.Format is still used.
            this.args = args;
            reset(index);
        }


        private void refreshTheText()
        {
            if (LocalizeIndex != 0)
            {
                if (args == null)
                {
                    text.text = SingleClass<LanguageTools>.Manage.getTheContentByNumber(data);
                }
                else
                {
                    // For example, a row text "Level {0}" with args {3} shows "Level 3".
                    text.text = string.Format(SingleClass<LanguageTools>.Manage.getTheContentByNumber(data), args);
                }
                // The font is set together with the text so that both follow the current language.
                text.font = SingleClass<LanguageTools>.Manage.gameLanguageFont();
            }
            else
            {
                text.text = string.Empty;
            }
        }

    }
