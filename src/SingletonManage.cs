using UnityEngine;

public abstract class SingletonManage<T> : MonoBehaviour where T : SingletonManage<T>
{
    public static T Interface
    {
        get
        {
            return _interface;
        }
    }

    private static T _interface;

    protected void Awake()
    {
        // Interface is null until an instance wakes, and again after OnDestroy.
        _interface = this as T;
    }

    protected void OnDestroy()
    {
        _interface = null;
    }
}
