/*
 * Creates each window once from a prefab and keeps it in a dictionary by WindowID, under a shared
 * parent found by scene path. Later requests for the same id return the cached window.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 窗口管理类
/// 创建/销毁/管理窗口
/// </summary>
public class WindowManager : SingleClass<WindowManager>
{
    //窗口父物体
    private Transform _gameWindow;
    private Transform gameWindow
    {
        get
        {
            if (_gameWindow == null)
            {
                _gameWindow = GameObject.Find("DQGame/GameCanvas/GameWindow").transform;
            }
            return _gameWindow;
        }
    }

    private Dictionary<WindowID, GameWindow> _windowDic;
    private Dictionary<WindowID, GameWindow> windowDic
    {
        get
        {
            if (_windowDic == null)
            {
                _windowDic = new Dictionary<WindowID, GameWindow>();
            }
            return _windowDic;
        }
    }

    /// <summary>
    /// 创建窗口
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="gwid"></param>
    /// <param name="callBack"></param>
    public void createWindow<T>(WindowID gwid, System.Action<T> callBack) where T : GameWindow
    {
        if (windowDic.ContainsKey(gwid))
        {
            callBack((T)windowDic[gwid]);
        }
        else
        {
            // The id is registered before loading and then replaced with the built window. The
            // prefab path is "Windows/W" plus the enum name, so an id named Main loads
            // Windows/WMain.
            windowDic.Add(gwid, null);
            string path = string.Format("W{0:s}", gwid.ToString());
            GameObject go = ResourcesManage.Manage.loadAsset<GameObject>("Windows/", path);

            go = Object.Instantiate(go);
            // The clone stays inactive, and init and the callback both run on the inactive window.
            go.SetActive(false);



            GameWindow gw = go.AddComponent<T>();
            gw.init();
            windowDic[gwid] = gw;

            windowDic[gwid].transform.SetParent(gameWindow, false);
            callBack((T)windowDic[gwid]);
        }
        // Moving the window to the last sibling index draws it above its siblings, for both new
        // and cached windows.
        windowDic[gwid].transform.SetSiblingIndex(gameWindow.childCount);
    }


}
