/// <summary>
/// 单例基类
/// </summary>
public abstract class SingleClass<T> where T : class, new()
{
    private static T _manage;
    public static T Manage
    {
        get
        {
            // The instance is created on the first read with the parameterless constructor, and
            // later reads return that same object.
            if (_manage == null)
            {
                _manage = new T();
            }
            return _manage;
        }
    }
}
