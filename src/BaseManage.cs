/*
 * Gives each subclass one lazily created component, added to a shared "AllManage" object that is
 * created and kept across scene loads when missing. OnDestroy clears the cached instance, so the
 * next access adds a new one.
 */
using UnityEngine;

public abstract class BaseManage<T> : MonoBehaviour where T : BaseManage<T>
{
    private static T _manage;

    public static T Manage
    {
        get
        {
            if (BaseManage<T>._manage == null)
            {
                GameObject go = GameObject.Find("AllManage");
                if (go == null)
                {
                    go = new GameObject();
                    go.name = "AllManage";
                    DontDestroyOnLoad(go);
                }
                BaseManage<T>._manage = go.AddComponent<T>();
            }

            return BaseManage<T>._manage;
        }
    }

    void OnDestroy()
    {
        BaseManage<T>._manage = null;
    }
}
