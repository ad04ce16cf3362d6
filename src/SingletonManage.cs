using UnityEngine;

public abstract class SingletonManage<T> : MonoBehaviour where T : SingletonManage<T>
{
    public static T Instance
    {
        get
        {
            return _instance;
        }
    }

    private static T _instance;

    protected void Awake()
    {
        // Instance is null until an instance wakes, and again after OnDestroy.
        _instance = this as T;
    }

    protected void OnDestroy()
    {
        _instance = null;
    }
}
