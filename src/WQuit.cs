/*
 * Quit confirmation window: init hooks the quit and cancel buttons under Panel, and showView shows
 * it. Quit only dispatches ExitGame and leaves the window open; cancel plays sound effect 1001 and
 * hides it.
 */
using UnityEngine;
using UnityEngine.Events;

public class WQuit : GameWindow
{
    public override void init()
    {
        UnityEngine.UI.Button btn = transform.Find("Panel/QuitBtn").GetComponent<UnityEngine.UI.Button>();
        btn.onClick.AddListener(btnCallBack_Quit);
        btn = transform.Find("Panel/CancelBtn").GetComponent<UnityEngine.UI.Button>();
        btn.onClick.AddListener(btnCallBack_Cancel);
    }

    public void showView()
    {
        gameObject.SetActive(true);
    }

    private void btnCallBack_Quit()
    {
        EventDispatcher.Manage.Dispatch(EventKey.ExitGame);
    }

    private void btnCallBack_Cancel()
    {
        SoundManager.Manage.playEffectById(1001);
        gameObject.SetActive(false);
    }
}
