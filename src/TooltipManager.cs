/*
 * Shows a tooltip panel on a Tooltip event. The int is a LanguageData index, resolved to text and
 * shown in the current language font.
 */
using UnityEngine;
using UnityEngine.UI;

public class TooltipManager : MonoBehaviour {

    private GameObject panelGo;
    private Text content;

    public void init()
    {
        panelGo = transform.Find("Panel").gameObject;
        content = transform.Find("Panel/Frame/Content").GetComponent<Text>();
        //tooltip的Index
        SingleClass<EventDispatcher>.Manage.AddListener<int>(EventKey.Tooltip, showTooltip);
    }	

    void showTooltip(int index)
    {
        LanguageData temp = DataManage.Manage.getTable<LanguageData>().getData(index);
        content.font = SingleClass<LanguageTools>.Manage.gameLanguageFont();
        content.text = SingleClass<LanguageTools>.Manage.getTheContentByNumber(temp);
        // Turning the panel off and on again re-enables its components even when it is already
        // shown.
        panelGo.SetActive(false);
        panelGo.SetActive(true);
    }
}
