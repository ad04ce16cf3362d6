using UnityEngine;

/// <summary> 球池 </summary>
public class BallPool : GameObjectManage<Ball>
{
    /// <summary> 对象 </summary>
    private static BallPool _Single = null;
    /// <summary> 对象 </summary>
    public static BallPool Single
    {
        get
        {
            // Created on first access and shared afterwards.
            if (_Single == null)
            {
                _Single = new BallPool();
            }
            return _Single;
        }
    }
    /// <summary> 构造函数 </summary>
    public BallPool()
    {

    }
    /// <summary> 创建对象 </summary>
    public override Ball createObject(int typeIndex)
    {
        return base.createObject(typeIndex);
    }
    /// <summary> 需要加载 新的预制体 </summary>
    protected override GameObject onNeedLoadNewPrefab(int typeIndex)
    {
        // typeIndex is ignored: every ball uses the same Ball/Ball prefab.
        return SingleClass<ResourcesManage>.Manage.loadAsset<GameObject>("Ball/", "Ball");
    }
    /// <summary> 需要创建 新的物体 </summary>
    protected override Ball onNeedCreateNewObject(int typeIndex)
    {
        GameObject go = getNewObject(typeIndex);
        // The Ball component is added at creation rather than taken from the prefab.
        return go.AddComponent<Ball>();
    }
    /// <summary> 回收对象 </summary>
    public override void doObjectDie(Ball t)
    {
        objectIntoCemetery(t);
    }
}
