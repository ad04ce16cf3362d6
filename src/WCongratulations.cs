/*
 * Popup that shows a skin icon under a spinning sun and offers to equip that skin. init must run
 * first: it finds the child objects, hooks the two buttons and creates the sprite cache. showView
 * stores the id, loads the skin sprite from the Skin/ folder at most once per id, and shows the
 * window. Equip dispatches the skin switch with the stored id and then closes exactly as Later
 * does.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class WCongratulations : GameWindow
{
    private Transform sun;
    private UnityEngine.UI.Image skinIcon;
    private int skinId;
    /// <summary>
    /// Sprites by skin id, kept so repeat showings skip loading.
    /// </summary>
    private Dictionary<int, Sprite> skinDic;

    public override void init()
    {
        sun = transform.Find("Sun");
        skinIcon = transform.Find("Icon").GetComponent<UnityEngine.UI.Image>();
        UnityEngine.UI.Button btn = transform.Find("EquipBtn").GetComponent<UnityEngine.UI.Button>();
        btn.onClick.AddListener(btnCallBack_Equip);
        btn = transform.Find("LaterBtn").GetComponent<UnityEngine.UI.Button>();
        btn.onClick.AddListener(btnCallBack_Later);
        skinDic = new Dictionary<int, Sprite>();
    }

    public void showView(int skinId)
    {
        this.skinId = skinId;
        Sprite _sprite;
        if(!skinDic.TryGetValue(skinId, out _sprite))
        {
            _sprite = ResourcesManage.Manage.loadAsset<Sprite>("Skin/",skinId + "");
            skinDic.Add(skinId, _sprite);
        }
        skinIcon.sprite = _sprite;
        gameObject.SetActive(true);
    }

    private void btnCallBack_Equip()
    {
        EventDispatcher.Manage.Dispatch(EventKey.WantToSwitchTheSkin, skinId);
        btnCallBack_Later();
    }

    private void btnCallBack_Later()
    {
        SoundManager.Manage.playEffectById(1001);
        gameObject.SetActive(false);
    }

    private void Update()
    {
        // Spins the sun at 30 degrees per second, negative about the z axis.
        sun.Rotate(Vector3.forward * Time.deltaTime *(-30f));
    }
}
