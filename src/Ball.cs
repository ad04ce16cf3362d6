/// <summary>
/// Pooled ball whose recycle call returns it to the shared BallPool.
/// </summary>
public class Ball : GameObjectItem
{
    public override void fallingLeaves()
    {
        BallPool.Single.doObjectDie(this);
    }
}
