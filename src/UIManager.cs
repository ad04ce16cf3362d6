/*
 * Owns the hall and battle screens. init adds WHall and WBattle to the HallUI and BattleUI
 * children, initialises both and pushes the saved level to them; each RefreshLevel event refreshes
 * both again. The two setters make the screens exclusive only when showing one of them.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {

    private WHall hall;
    private WBattle battleUI;

    public void init()
    {
        SingleClass<EventDispatcher>.Manage.AddListener<int>(EventKey.RefreshLevel, refreshLevel);

        hall = transform.Find("HallUI").gameObject.AddComponent<WHall>();

        hall.init();

        battleUI = transform.Find("BattleUI").gameObject.AddComponent<WBattle>();

        battleUI.init();

        // Needs both screens created above.
        refreshLevel(SingleClass<UserData>.Manage.level);
    }

    void refreshLevel(int level)
    { 
        hall.refreshTheLevel(level);
        battleUI.refreshTheLevel(level);
    }


    public void setHallUIActive(bool isActive)
    {
        hall.gameObject.SetActive(isActive);

        if (isActive)
        {
            battleUI.gameObject.SetActive(false);
        }
    }


    public void setRoomUIActive(bool isActive)
    {
        battleUI.gameObject.SetActive(isActive);

        if (isActive)
        {
            hall.gameObject.SetActive(false);
        }
    }



    public void onPassTheMap()
    {
        // Hides both screens and, through hideSkip, slides the skip button out.
        setHallUIActive(false);
        setRoomUIActive(false);
        hideSkip();
    }

    /// <summary>
    /// 隐藏广告视频
    /// </summary>
    public void hideSkip()
    {
        SingleClass<EventDispatcher>.Manage.Dispatch(EventKey.setSkipViewActive, false);
    }
}
